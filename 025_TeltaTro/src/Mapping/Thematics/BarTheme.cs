/*
 * Builds bar-chart themes over a map table and keeps the public settings in step with an internal
 * bar theme object. Both constructors derive a zoom factor from the map's zoom, pixel width and
 * logical units per inch. They then build the internal theme and an invisible legend, and hand the
 * internal theme to the base class through mMultiVariableTheme. Stacked, GraduatedStacked and
 * IndependentScale together choose the internal sizing method. On serialization the type is
 * redirected to BarThemeDeserializer, which finds the bar theme already on the named layer and
 * restores its state instead of building a new one.
 */
using System;
using System.Drawing;
using ThematicsWrapper = TeltaTro.ThematicsWrapper;
using StylesWrapper = TeltaTro.StylesWrapper;
using LegendWrapper = TeltaTro.LegendWrapper;
using GeoObjectDocWrapper = TeltaTro.GeoObjectDocWrapper;
using Mapping = TeltaTro.Mapping;
using Data = TeltaTro.Data;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Resources;
using System.ComponentModel;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping.Legends;
using TeltaTro.Styles;

namespace TeltaTro.Mapping.Thematics
{
	[Serializable]
	public sealed class BarTheme : MultiVariableTheme, ISerializable
	{
		internal ThematicsWrapper.mBarTheme InternalTheme
		{
			get
			{
				return _mTheme;
			}
		}

		/// <summary>
		/// Internal theme that holds the real chart settings; Framed, Stacked, Width and
		/// FrameFillStyle read and write it directly.
		/// </summary>
		private ThematicsWrapper.mBarTheme _mTheme;
		/// <summary>
		/// These two flags are kept here so that Stacked can choose the sizing method again when it
		/// is toggled, since the internal theme only holds the resulting method.
		/// </summary>
		private bool _bGraduatedStacked;
		private bool _bIndependentScale;
		private ChartEffectType _chartEffect;

		public BarTheme(Map map, Data.Table table, params string[] expressions) : base(map, table, expressions)
		{
			double zOOM = map.Zoom.Value;
			DistanceUnit mAP_DISTUNITS = map.Zoom.Unit;

			short WND_HORZRES = map.Window.GetLogUnitsPerInchV();
			short WND_VERTRES = map.Window.GetLogUnitsPerInchH();

			// Map width in inches is the pixel width divided by logical units per inch, e.g. 800 /
			// 96 ≈ 8.33.
			double wND_SCREENWIDTH = ((double)(map.Size.Width) / WND_VERTRES);
			// Zoom per inch of canvas, scaled by the canvas factor: zoom 100, width 8.33 inches
			// and factor 1 give 12.
			double ZOOMFACTOR = zOOM/(wND_SCREENWIDTH * map.CanvasScaleFactor);

			// The chart is created with inch paper units, matching the inch-based width used for
			// the zoom factor.
			_mTheme = new ThematicsWrapper.mBarTheme(Session.InternalCurrent.GetInternalApp(),
				table.InternalTable, expressions, expressions.Length,
				PaperUnit.Inch, ZOOMFACTOR,
				mAP_DISTUNITS, WND_VERTRES, WND_HORZRES);

			// The legend is built over the new internal theme and recalculated before the value at
			// maximum size is computed.
			_mLegend = new LegendWrapper.mInvisibleThemeLegend(Session.InternalCurrent.GetInternalApp(), _mTheme);
			_mLegend.Recalc(true);
			double d0 = 0d, d1 = 0d;
			// CalcValueAtMaxSize fills two values; only the second is kept as the data value drawn
			// at full bar size.
			_mTheme.CalcValueAtMaxSize(ref d0, ref d1);
			_mTheme.ValueAtMaxSize = d1;
			// The base class is given the internal theme only after it is fully set up.
			mMultiVariableTheme = _mTheme;
		}

		/// <summary>
		/// Same set-up as the first constructor, except that the caller fixes the value at maximum
		/// size instead of having it computed from the data.
		/// </summary>
		public BarTheme(Map map, TeltaTro.Data.Table table, double valueAtMaxSize, params string[] expressions) : base(map, table, expressions)
		{
			double zOOM = map.Zoom.Value;
			DistanceUnit mAP_DISTUNITS = map.Zoom.Unit;

			short WND_HORZRES = map.Window.GetLogUnitsPerInchV();
			short WND_VERTRES = map.Window.GetLogUnitsPerInchH();

			double wND_SCREENWIDTH = ((double)(map.Size.Width) / WND_VERTRES);
			double ZOOMFACTOR = zOOM/(wND_SCREENWIDTH * map.CanvasScaleFactor);

			_mTheme = new ThematicsWrapper.mBarTheme(Session.InternalCurrent.GetInternalApp(), 
				table.InternalTable, expressions, expressions.Length, 
				PaperUnit.Inch, ZOOMFACTOR,
				mAP_DISTUNITS, WND_VERTRES, WND_HORZRES);
			_mLegend = new LegendWrapper.mInvisibleThemeLegend(Session.InternalCurrent.GetInternalApp(), _mTheme);
			_mLegend.Recalc(true);
			_mTheme.ValueAtMaxSize = valueAtMaxSize;
			mMultiVariableTheme = _mTheme;
		}

		public override string ToString()
		{
			string strExprs = "";

			// Joins category expressions with commas, e.g. "A, B, C", with no trailing separator;
			// no categories give an empty list.
			for (int i = 0; i < Categories.Count; i++)
			{
				strExprs += Categories[i].Expression;
				if (i < Categories.Count - 1)
					strExprs += ", ";
			}
			
			return String.Format(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.BarTheme.ToStringFormatter"), 
				Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.BarTheme.Name"),
				_table.TableInfo.Description, 
				strExprs);
		}

		public ChartEffectType ChartEffect
		{
			get { return _chartEffect; }

			set { _chartEffect = value; }
		}

		public bool Framed
		{
			get
			{
				return _mTheme.Framed;
			}

			set
			{
				_mTheme.Framed = value;
				OnThemeChanged();
			}
		}

		public bool GraduatedStacked
		{
			get
			{
				return _bGraduatedStacked;
			}

			set
			{
				// Graduated stacking is allowed only on stacked charts: setting true while Stacked
				// is false throws and leaves the flag unchanged, while setting false is always
				// accepted.
				if (Stacked == false && value == true)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.BarTheme.GraduatedStackedInvalid"));

				_bGraduatedStacked = value;

				if (_bGraduatedStacked)
					_mTheme.SizingMethod = ThematicsWrapper.eSizingMethod.Graduated;
				else
					_mTheme.SizingMethod = ThematicsWrapper.eSizingMethod.Uniform;
				OnThemeChanged();
			}			
		}

		public bool Stacked
		{
			get
			{
				return _mTheme.Stacked;
			}

			set
			{
				// Stacked charts use Graduated or Uniform sizing depending on _bGraduatedStacked,
				// and unstacked charts use Independent or Graduated depending on
				// _bIndependentScale, so both flags survive a toggle.
				_mTheme.Stacked = value;
				if (value == true)
				{
					if (_bGraduatedStacked)
						_mTheme.SizingMethod = ThematicsWrapper.eSizingMethod.Graduated;
					else
						_mTheme.SizingMethod = ThematicsWrapper.eSizingMethod.Uniform;
				}
				else
				{
					if (_bIndependentScale)
						_mTheme.SizingMethod = ThematicsWrapper.eSizingMethod.Independent;
					else
						_mTheme.SizingMethod = ThematicsWrapper.eSizingMethod.Graduated;
				}

				OnThemeChanged();
			}			
		}

		public PaperSize Width
		{
			get
			{
				// Converts between the internal PAPERSIZE struct and the public PaperSize.
				ThematicsWrapper.PAPERSIZE val = _mTheme.Width;
				return new PaperSize(val.dVal, val.unitPaper);
			}

			set
			{
				ThematicsWrapper.PAPERSIZE val;
				val.dVal = value.Height;
				val.unitPaper = value.Unit;
				_mTheme.Width = val;
				OnThemeChanged();
			}			
		}

		public bool IndependentScale
		{
			get
			{
				return _bIndependentScale;
			}

			set
			{
				// Independent scaling applies only to unstacked charts; setting true while stacked
				// throws before any state changes.
				if (Stacked == true && value == true)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Thematics.BarTheme.IndependentScaleInvalid"));
				_bIndependentScale = value;

				if (_bIndependentScale)
					_mTheme.SizingMethod = ThematicsWrapper.eSizingMethod.Independent;
				else
					_mTheme.SizingMethod = ThematicsWrapper.eSizingMethod.Graduated;
				OnThemeChanged();
			}			
		}

		public TeltaTro.Styles.BaseInterior FrameFillStyle
		{
			get
			{
				return new SimpleInterior(_mTheme.FrameBrush);
			}

			set
			{
				// Only a SimpleInterior can be stored in the internal frame brush, and any other
				// interior throws; the getter wraps the brush in a new SimpleInterior on every
				// read.
				if (value is SimpleInterior)
				{
					_mTheme.FrameBrush = ((SimpleInterior)value).GetInternal();
					OnThemeChanged();
					return;
				}
				else
					throw new System.NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
			}
		}

		#region Serialization
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Redirects deserialization to BarThemeDeserializer so that the stream resolves to the
			// existing theme object.
			info.SetType(typeof(BarThemeDeserializer));
		}
		#endregion
	}

	#region BarThemeDeserializer
	[Serializable]
	internal sealed class BarThemeDeserializer : IObjectReference, ISerializable
	{
		BarTheme _theme;
		/// <summary>
		/// Run by the formatter in place of a BarTheme constructor. It resolves map, table and
		/// layer by alias, and each missing one raises SerializationException.
		/// </summary>
		private BarThemeDeserializer(SerializationInfo info, StreamingContext context)
		{
			string MapAlias = info.GetString("MapAlias");
			string TableAlias = info.GetString("TableAlias");
			string LayerAlias = info.GetString("LayerAlias");

			double aDouble = info.GetDouble("DataValueAtSize");

			int categoryCount = info.GetInt32("CategoryCount");
			// Category expressions are read from keys Category0 up to Category(count-1).
			string[] expressions = new string[categoryCount];
			for (int i = 0; i < categoryCount; i++)
			{
				string key = string.Format("Category{0}", i);		
				expressions[i] = info.GetString(key);
			}

			Map theMap = Session.Current.MapFactory[MapAlias];
			if (theMap == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.MapNotFound", MapAlias));
			if( Session.Current.Catalog.GetTable(TableAlias) == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.TableNotFound", TableAlias));

			ObjectThemeLayer olayer =  theMap.Layers[LayerAlias] as ObjectThemeLayer;
			if (olayer == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LayerNotFound", LayerAlias));

			// The layer's theme must already be a BarTheme, and the stored data is applied to it
			// rather than to a new instance.
			this._theme = olayer.Theme as BarTheme;
			if (_theme == null)
				throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.InvalidThemeType"));

			_theme.SetObjectData(info, context);
		}

		#region IObjectReference Members

		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// Returned to the formatter so that references to the serialized theme point at the
			// live theme.
			return _theme;			
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// Writes nothing; BarTheme.GetObjectData supplies the data this type reads.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion
	}

	#endregion
}
