/*
 * Builds a pie-chart theme for a map from one or more expressions on a table. Both constructors
 * turn the map's zoom and window size into a scale and pass it, with the expressions, to a wrapped
 * native pie theme. They also attach an invisible legend to that theme. Most properties read and
 * write the wrapped theme directly, and their setters then raise OnThemeChanged. On serialization
 * the type is redirected to PieThemeDeserializer, which on load finds the live map, layer and pie
 * theme by alias and restores the stored state into that existing theme instead of building a new
 * one.
 */
using TeltaTro.Engine;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace TeltaTro.Mapping.Thematics
{
    [Serializable]
    public sealed class PieTheme : MultiVariableTheme
    {
        /// <summary>
        /// Wrapped native theme. Every property except ChartEffect reads or writes through it, and
        /// it is also handed to the base class as mMultiVariableTheme.
        /// </summary>
        TeltaTro.ThematicsWrapper.mPieTheme _mTheme;
        /// <summary>
        /// Held only on this object. The shown code never passes it to _mTheme.
        /// </summary>
        ChartEffectType _chartEffect;


        public PieTheme(Map map, TeltaTro.Data.Table table, params string[] expressions)
            : base(map, table, expressions)
        {
            double mapZoomValue = map.Zoom.Value;
            TeltaTro.Geometry.DistanceUnit mapZoomUnits = map.Zoom.Unit;
            short logUnitsPerInchV = map.Window.GetLogUnitsPerInchV();
            short logUnitsPerInchH = map.Window.GetLogUnitsPerInchH();
            // Converts the window width from logical units to inches. For example, 960 units at 96
            // units per inch gives 10 inches.
            double mapWindowWidth = (double)map.Size.Width / (double)logUnitsPerInchH;
            // Gives zoom units per paper inch, matching PaperUnit.Inch below. For example, a zoom
            // of 50 over 10 inches with a canvas factor of 1 gives 5.
            double mMapScale = mapZoomValue / (mapWindowWidth * map.CanvasScaleFactor);

            _mTheme = new TeltaTro.ThematicsWrapper.mPieTheme(TeltaTro.Engine.Session.InternalCurrent.GetInternalApp(),
                table.InternalTable, expressions, expressions.Length, TeltaTro.Geometry.PaperUnit.Inch, mMapScale, mapZoomUnits, logUnitsPerInchV);

            _mLegend = new TeltaTro.LegendWrapper.mInvisibleThemeLegend(TeltaTro.Engine.Session.InternalCurrent.GetInternalApp(),
                _mTheme);
            // Recalculates the legend once, right after it is created over the theme.
            _mLegend.Recalc(true);
            double dataValue = 0.0;
            double dataValueAtSize = 0.0;
            // Fills both values from the data, but only dataValueAtSize is kept, as the theme's
            // ValueAtMaxSize.
            _mTheme.CalcValueAtMaxSize(ref dataValue, ref dataValueAtSize);
            _mTheme.ValueAtMaxSize = dataValueAtSize;
            // Gives the base class its reference to the wrapped theme as the last step, after the
            // theme is fully set up.
            mMultiVariableTheme = _mTheme;
        }

        /// <summary>
        /// Matches the first constructor, except that the caller's valueAtMaxSize replaces the
        /// value computed from the data.
        /// </summary>
        public PieTheme(Map map, TeltaTro.Data.Table table, double valueAtMaxSize, params string[] expressions)
            : base(map, table, expressions)
        {
            double mapZoomValue = map.Zoom.Value;
            TeltaTro.Geometry.DistanceUnit mapZoomUnits = map.Zoom.Unit;
            short logUnitsPerInchV = map.Window.GetLogUnitsPerInchV();
            short logUnitsPerInchH = map.Window.GetLogUnitsPerInchH();
            double mapWindowWidth = (double)map.Size.Width / (double)logUnitsPerInchH;
            double mMapScale = mapZoomValue / (mapWindowWidth * map.CanvasScaleFactor);

            _mTheme = new TeltaTro.ThematicsWrapper.mPieTheme(TeltaTro.Engine.Session.InternalCurrent.GetInternalApp(),
                table.InternalTable, expressions, expressions.Length, TeltaTro.Geometry.PaperUnit.Inch, mMapScale, mapZoomUnits, logUnitsPerInchV);

            _mLegend = new TeltaTro.LegendWrapper.mInvisibleThemeLegend(TeltaTro.Engine.Session.InternalCurrent.GetInternalApp(),
                _mTheme);
            _mLegend.Recalc(true);

            _mTheme.ValueAtMaxSize = valueAtMaxSize;
            mMultiVariableTheme = _mTheme;
        }

        public override string ToString()
        {
            string commaDelimSubExprList = "";
            // Joins the category expressions with ", ". For example, expressions A and B give "A,
            // B", and no categories give an empty string.
            for (int i = 0; i < Categories.Count; i++)
            {
                commaDelimSubExprList += Categories[i].Expression;
                if (i < Categories.Count - 1)
                    commaDelimSubExprList += ", ";
            }

            return String.Format(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.PieTheme.ToStringFormatter"),
                Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.PieTheme.Name"),
                this._table.TableInfo.Description,
                commaDelimSubExprList);
        }

        internal TeltaTro.ThematicsWrapper.mPieTheme InternalTheme
        {
            get
            {
                return _mTheme;
            }
        }

        public ChartEffectType ChartEffect
        {
            get { return this._chartEffect; }
            set { this._chartEffect = value; }
        }

        public bool Clockwise
        {
            get
            {
                return _mTheme.Clockwise;
            }
            set
            {
                _mTheme.Clockwise = value;
                OnThemeChanged();
            }
        }

        public bool Graduated
        {
            get
            {
                // Reads true only when the theme sizes by scaling. Any other sizing method reads
                // false.
                if (_mTheme.SizingMethod == TeltaTro.ThematicsWrapper.eSizingMethod.eSizeByScaling )
                    return true;
                else
                    return false;
            }
            set
            {
                // Switches between sizing by scaling (true) and sizing by value (false).
                if (value == true)
                    _mTheme.SizingMethod = TeltaTro.ThematicsWrapper.eSizingMethod.eSizeByScaling;
                else
                    _mTheme.SizingMethod = TeltaTro.ThematicsWrapper.eSizingMethod.eSizeByValue;

                OnThemeChanged();
            }
        }

        public bool Half
        {
            get
            {
                return _mTheme.HalfPie;
            }
            set
            {
                _mTheme.HalfPie = value;
                OnThemeChanged();
            }
        }

        public short StartAngle
        {
            get
            {
                return _mTheme.StartAngle;
            }
            set
            {
                _mTheme.StartAngle = value;
                OnThemeChanged();
            }

        }

        override public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Makes the formatter rebuild the object as PieThemeDeserializer, which then resolves
            // to the live theme.
            info.SetType(typeof(PieThemeDeserializer));
        }
    }

    [Serializable]
    internal sealed class PieThemeDeserializer : IObjectReference, ISerializable
    {
        PieTheme _theme;

        private PieThemeDeserializer(SerializationInfo info, StreamingContext context)
        {
            string mapAlias = info.GetString("MapAlias");
            string tableAlias = info.GetString("TableAlias");
            string layerAlias = info.GetString("LayerAlias");

            // The value is read from the stored data but is not applied in this constructor.
            double valueAtMaxSize = info.GetDouble("DataValueAtSize");
            int categoryCount = info.GetInt32("CategoryCount");

            string[] expr = new string[categoryCount];
            // Category keys are numbered from zero. With a count of 3, the keys read are
            // Category0, Category1 and Category2.
            for (int i = 0; i < categoryCount; i++)
            {
                string categoryName = string.Format("Category{0}", i);
                expr[i] = info.GetString(categoryName);

            }

            // Each lookup below throws SerializationException when its map, table, layer or theme
            // type cannot be found.
            Map map = TeltaTro.Engine.Session.Current.MapFactory[mapAlias];
            if (map == null)
                throw new SerializationException(
                    TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.MapNotFound", mapAlias));

            // The table is only checked for existence and is not otherwise used here.
            if (TeltaTro.Engine.Session.Current.Catalog.GetTable(tableAlias) == null)
                throw new SerializationException(
                    TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.TableNotFound", tableAlias));

            ObjectThemeLayer themeLayer = map.Layers[layerAlias] as ObjectThemeLayer;
            if (themeLayer == null)
                throw new SerializationException(
                    TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.LayerNotFound", layerAlias));

            // The layer must already carry a PieTheme, and the stored state is written into that
            // existing instance.
            _theme = themeLayer.Theme as PieTheme;
            if (_theme == null)
                throw new SerializationException(
                    TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.InvalidThemeType"));

            _theme.SetObjectData(info, context);
        }

        /// <summary>
        /// Returns the existing theme, so any reference to the deserialized object points to the
        /// theme already on the layer.
        /// </summary>
        object IObjectReference.GetRealObject(StreamingContext context)
        {
            return _theme;
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            //nothing here because everything is handled by the IObjectReference functions.
        }
    }

}
