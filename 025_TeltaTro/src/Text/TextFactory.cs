using System;
using System.Drawing;

using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Tools;
using TeltaTro.Mapping;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Windows.Controls;
using TeltaTro.WindowWrapper;
using TeltaTro.ToolsWrapper;

namespace TeltaTro.Text
{
    /// <summary>
    /// Provides access to TeltaTro Text Processing capabilities
    /// </summary>
    public sealed class TextFactory
    {
        // Prevent users from constructing instances
        private TextFactory()
        {}

        /// <summary>
        /// Create text at a known scale and with known mapping properties.
        /// </summary>
        /// <param name="coordSys">CoordSys of the current table</param>
        /// <param name="anchorPoint">Underlying point that the caption starts at. e.g. vertex of text.</param>
        /// <param name="alignment">Alignment of the caption relative to the anchor point.</param>
        /// <param name="caption">Caption description.</param>
        /// <param name="angle">Angle of the caption.</param>
        /// <param name="spacing">Spacing between the characters of the caption</param>
        /// <param name="map">Map to call.</param>
        /// <param name="font">Font of the caption.</param>
        /// <returns>LegacyText object containing the text parameters, your styling, and corresponding shape geometry</returns>
        public static LegacyText CreateLegacyText(
            TeltaTro.Geometry.CoordSys coordSys,
            DPoint anchorPoint,
            Alignment alignment,
            string caption,
            double angle,
            Spacing spacing,
            TeltaTro.Mapping.Map map,
            TeltaTro.Styles.Font font)
        {
            // The engine takes the angle as a short in tenths of a degree, wrapped at 3600. For
            // example 370.5 degrees gives 3705 % 3600 = 105, which is 10.5 degrees. A negative
            // angle keeps its sign, so -30 gives -300. The cast drops any fraction, so 12.34
            // degrees becomes 123.
            short anglevalue = (short)((angle * 10) % 3600);

            // The text is built against the view of the map that is passed in, so its size
            // reflects that map's current zoom.
            mGeoObject mtext = mGeoObject.CreateText(
                map.ViewDoc,
                map.Window,
                font.GetInternal(),
                ref anchorPoint,
                caption,
                anglevalue,
                (TeltaTro.GeoObjectWrapper.eTextJustify)alignment,
                (TeltaTro.GeoObjectWrapper.eTextSpacing)spacing,
                coordSys.GetInternal(),
                1);

            // The LegacyText takes the coordinate system that was passed in, which should be the
            // same one used to create the text.
            return new LegacyText(coordSys, mtext, false);
        }

        /// <summary>
        /// <para>Creates a legacy text object using the current view of the passed map.  Generally, this method 
        /// is useful for programmatic manipulation of non-visual map objects (which the CreateLegacyText method 
        /// will create, as well).  To create active text objects that can be shown on the screen with other map 
        /// features, use the more-complex override.</para>
        /// <para>The results of this call will be the same as calling the more complex override and supplying 
        /// 0 for the angle, Normal for the spacing, the map's center for the anchor, Center for the 
        /// alignment, map.Zoom.Scale for the scale, and the map's CoordSys for the coordinate system.</para>
        /// </summary>
        /// <param name="coordSys">CoordSys of the current table</param>
        /// <param name="anchorPoint">Underlying point that the caption starts at. e.g. vertex of text.</param>
        /// <param name="alignment">Alignment of the caption relative to the anchor point.</param>
        /// <param name="caption">Caption description.</param>
        /// <param name="map">Map that contains the scale and center</param>
        /// <param name="font">Font of the caption.</param>
        /// <returns>LegacyText created given the passed parameters</returns>
        public static LegacyText CreateLegacyText(
            CoordSys coordSys, 
            DPoint anchorPoint, 
            Alignment alignment,
            string caption,
            TeltaTro.Mapping.Map map,
            TeltaTro.Styles.Font font)
        {
            // This overload uses an angle of 0 and eTHExact spacing. The anchor point and
            // alignment are still taken from the caller and not from the map.
            mGeoObject mtext = mGeoObject.CreateText(
                map.ViewDoc,
                map.Window,
                font.GetInternal(),
                ref anchorPoint,
                caption,
                (short) 0,
                (TeltaTro.GeoObjectWrapper.eTextJustify)alignment,
                eTextSpacing.eTHExact,
                coordSys.GetInternal(),
                1);

            return new LegacyText(coordSys, mtext, false);
        }

        /// <summary>
        /// <para>
        /// Create text at a known scale and with known mapping properties.
        /// </para>
        /// <para>
        /// The equivalent geometry to be passed to one of the Table.InsertFeature() overrides.
        /// 
        /// If you need to know the size of your text, e.g. to align with a marker,
        /// See <see cref="TeltaTro.Text.TextFactory.CalculateTextBounds(CoordSys,DPoint,Alignment,string,double,Spacing,double,TeltaTro.Styles.Font)"/>.
        /// </para>
        /// </summary>
        /// <param name="coordSys">CoordSys of the current table</param>
        /// <param name="anchorPoint">Underlying point that the caption starts at. e.g. vertex of text.</param>
        /// <param name="alignment">Alignment of the caption relative to the anchor point.</param>
        /// <param name="caption">Caption description.</param>
        /// <param name="angle">Angle of the caption.</param>
        /// <param name="spacing">Spacing between the characters of the caption</param>
        /// <param name="scale">The map zoom scale</param>
        /// <param name="font">Font of the caption.</param>
        /// <returns>LegacyText created given the passed information</returns>
        public static LegacyText CreateLegacyText(
            TeltaTro.Geometry.CoordSys coordSys,
            DPoint anchorPoint,
            Alignment alignment,
            string caption,
            double angle,
            Spacing spacing,
            double scale,
            TeltaTro.Styles.Font font)
        {
            // A 400 by 400 control is created only to give a temporary renderer a window. Text
            // size depends on the view scale, so the text needs a map whose view has been set.
            MapControl viewswinctl = new MapControl();
            viewswinctl.Size = new Size(400, 400);
            
            Map map = 
                Session.Current.MapFactory.CreateFeatureRenderer("textsample", "textsample", viewswinctl.Map.Handle, viewswinctl.Map.Size, coordSys);
            
            // The view must be set before the text is created, so that the caption is measured at
            // the requested scale and centred on the anchor point.
            map.SetView(anchorPoint, coordSys, scale);

            // The angle is in tenths of a degree, wrapped at 3600, exactly as in the overload that
            // takes a map.
            short anglevalue = (short) ((angle * 10) % 3600);

            mGeoObject mtext = mGeoObject.CreateText(
                map.ViewDoc,
                map.Window,
                font.GetInternal(),
                ref anchorPoint,
                caption,
                anglevalue,
                (TeltaTro.GeoObjectWrapper.eTextJustify)alignment,
                (TeltaTro.GeoObjectWrapper.eTextSpacing)spacing,
                coordSys.GetInternal(),
                1);

            // The temporary map and control are released after the text is created, because the
            // returned text no longer needs them. If anything above throws, neither is released.
            Session.Current.MapFactory.Remove(map);
            viewswinctl.Dispose();

            return new LegacyText(coordSys, mtext, false);
        }

        /// <summary>
        /// <para>Creates a legacy caption given parameters important for working with non-visual maps and 
        /// programmatically manipulating geometry.</para>
        /// <para>The results of this call will be the same as calling the more complex override and supplying 
        /// 0 for the angle, Normal for the spacing, the given scale for the view, and the given CoordSystem.</para>
        /// </summary>
        /// <param name="coordSys">CoordSys of the current table or given geometry</param>
        /// <param name="anchorPoint">Underlying point that the caption starts at. e.g. vertex of text.</param>
        /// <param name="alignment">Alignment of the caption relative to the anchor point.</param>
        /// <param name="caption">Caption description.</param>
        /// <param name="scale">The map zoom scale</param>
        /// <param name="font">Font of the caption.</param>
        /// <returns>LegacyText object crated from the given parameters</returns>
        public static LegacyText CreateLegacyText(
            TeltaTro.Geometry.CoordSys coordSys,
            DPoint anchorPoint,
            Alignment alignment,
            string caption, 
            double scale,
            TeltaTro.Styles.Font font)
        {
            // A hidden 400 by 400 control and renderer supply the view that the scale is applied
            // to.
            MapControl viewswinctl = new MapControl();
            viewswinctl.Size = new Size(400, 400);
            
            Map map = 
                Session.Current.MapFactory.CreateFeatureRenderer("textsample", "textsample", viewswinctl.Map.Handle, viewswinctl.Map.Size, coordSys);
            
            // The view is centred on the anchor point at the given scale before the text is
            // created.
            map.SetView(anchorPoint, coordSys, scale);

            mGeoObject mtext = mGeoObject.CreateText(
                map.ViewDoc,
                map.Window,
                font.GetInternal(),
                ref anchorPoint,
                caption,
                (short) 0,
                (TeltaTro.GeoObjectWrapper.eTextJustify)alignment,
                eTextSpacing.eTHExact,
                coordSys.GetInternal(),
                1);

            // The temporary map is removed and the control disposed. This is skipped if an
            // exception is thrown earlier.
            Session.Current.MapFactory.Remove(map);
            viewswinctl.Dispose();

            return new LegacyText(coordSys, mtext, false);
        }

        /// <summary>
        /// Creates text for a layout: the caption at the angle, filling the bounds given in the
        /// layout's own (paper) coordinates; the caller gives the text its font through the style
        /// it adds with it.
        /// </summary>
        public static LegacyText CreateLayoutText(FeatureViewer layout, double paperScale, DRect bounds, string caption, double angle, TeltaTro.Styles.Font font)
        {
            return new LegacyText(layout.GetDisplayCoordSys(), bounds, angle, caption);
        }

        /// <summary>
        /// Calculate the bounding box of a caption at a known scale and with known mapping properties.
        /// </summary>
        /// <param name="coordSys">CoordSys of the current table or given geometry</param>
        /// <param name="anchorPoint">Underlying point that the caption starts at. e.g. vertex of text.</param>
        /// <param name="alignment">Alignment of the caption relative to the anchor point.</param>
        /// <param name="caption">Caption description.</param>
        /// <param name="angle">Angle of the caption.</param>
        /// <param name="spacing">Spacing between the characters of the caption</param>
        /// <param name="map">Map to calculate text bounds onl.</param>
        /// <param name="font">Font of the caption.</param>
        /// <returns>The CalculatedBounds</returns>
        public static DRect CalculateTextBounds(
            TeltaTro.Geometry.CoordSys coordSys,
            DPoint anchorPoint,
            Alignment alignment,
            string caption,
            double angle,
            Spacing spacing,
            TeltaTro.Mapping.Map map,
            TeltaTro.Styles.Font font)
        {
            // The angle is in tenths of a degree, wrapped at 3600. For example 45 degrees becomes
            // 450.
            short anglevalue = (short)((angle * 10) % 3600);

            // The text object is created only to be measured and is not returned.
            mGeoObject msgtext = mGeoObject.CreateText(
                map.ViewDoc,
                map.Window,
                font.GetInternal(),
                ref anchorPoint,
                caption,
                anglevalue,
                (TeltaTro.GeoObjectWrapper.eTextJustify)alignment,
                (TeltaTro.GeoObjectWrapper.eTextSpacing)spacing,
                coordSys.GetInternal(),
                1);

            DRect newmbrout = new DRect(0, 0, 0, 0);
            // TextMBR gives the bounding box in the engine's internal integer coordinates.
            // SysToUserRect converts it into the user units of coordSys.
            LRect mrectbounds = msgtext.TextMBR();
            coordSys.GetInternal().SysToUserRect(ref mrectbounds, ref newmbrout);

            return newmbrout;
        }

        /// <summary>
        /// <para>Creates a caption using the current view of the passed map in order to calculate the bounds.
        /// Generally, this method is useful for programmatic manipulation
        /// of non-visual map objects (which the CalculateTextBounds method
        /// will create, as well).  To create active text objects that can be
        /// shown on the screen with other map features, use the more-complex override.</para>
        /// <para>The results of this call will be the same as calling the more complex override and 
        /// supplying 0 for the angle, Normal for the spacing, the map's center for the anchor, Center 
        /// for the alignment, map.Zoom.Scale for the scale, and the map's CoordSys for the coordinate 
        /// system.</para>
        /// </summary>
        /// <param name="coordSys">CoordSys of the current table or given geometry</param>
        /// <param name="anchorPoint">Underlying point that the caption starts at. e.g. vertex of text.</param>
        /// <param name="alignment">Alignment of the caption relative to the anchor point.</param>
        /// <param name="caption">Caption description.</param>
        /// <param name="map">Map that contains the scale and center</param>
        /// <param name="font">Font of the caption.</param>
        /// <returns>The CalculatedBounds</returns>
        public static DRect CalculateTextBounds(
            TeltaTro.Geometry.CoordSys coordSys,
            DPoint anchorPoint,
            Alignment alignment,
            string caption,
            TeltaTro.Mapping.Map map,
            TeltaTro.Styles.Font font)
        {
            // The bounds are measured with an angle of 0 and eTHExact spacing, at the view of the
            // map that is passed in.
            mGeoObject msgtext = mGeoObject.CreateText(
                map.ViewDoc,
                map.Window,
                font.GetInternal(),
                ref anchorPoint,
                caption,
                (short) 0,
                (TeltaTro.GeoObjectWrapper.eTextJustify)alignment,
                eTextSpacing.eTHExact,
                coordSys.GetInternal(),
                1);

            DRect newmbrout = new DRect(0, 0, 0, 0);
            // The integer engine rectangle is converted into the units of coordSys before it is
            // returned.
            LRect mrectbounds = msgtext.TextMBR();
            coordSys.GetInternal().SysToUserRect(ref mrectbounds, ref newmbrout);

            return newmbrout;

        }

        /// <summary>
        /// <para>Calculate the bounding box of a caption at a known scale and with known mapping properties.</para>
        /// <para>The equivalent results can be derived from a geometry that was creataed and inserted into a 
        /// table through one of the Table.InsertFeature() overrides.</para>
        /// </summary>
        /// <param name="coordSys">CoordSys of the current table or given geometry</param>
        /// <param name="anchorPoint">Underlying point that the caption starts at. e.g. vertex of text.</param>
        /// <param name="alignment">Alignment of the caption relative to the anchor point.</param>
        /// <param name="caption">Caption description.</param>
        /// <param name="angle">Angle of the caption.</param>
        /// <param name="spacing">Spacing between the characters of the caption</param>
        /// <param name="scale">map zoom scale</param>
        /// <param name="font">Font of the caption.</param>
        /// <returns>The CalculatedBounds</returns>
        public static DRect CalculateTextBounds(
            TeltaTro.Geometry.CoordSys coordSys,
            DPoint anchorPoint,
            Alignment alignment,
            string caption,
            double angle,
            Spacing spacing,
            double scale,
            TeltaTro.Styles.Font font)
        {
            // This overload passes a zero window handle and null names, so it creates no control,
            // unlike the CreateLegacyText overloads. The 400 by 400 size only defines the view
            // extent.
            Size size = new Size(400, 400);
            IntPtr sampleWHnd = new IntPtr(0);

            Map map =
                Session.Current.MapFactory.CreateFeatureRenderer(null, null, sampleWHnd, size, coordSys);

            // The scale is applied to the view before measuring, because the text extent depends
            // on it.
            map.SetView(anchorPoint, coordSys, scale);

            short anglevalue = (short)((angle * 10) % 3600);

            mGeoObject msgtext = mGeoObject.CreateText(
                map.ViewDoc,
                map.Window,
                font.GetInternal(),
                ref anchorPoint,
                caption,
                anglevalue,
                (TeltaTro.GeoObjectWrapper.eTextJustify)alignment,
                (TeltaTro.GeoObjectWrapper.eTextSpacing)spacing,
                coordSys.GetInternal(),
                1);

            // The map is removed before TextMBR is read. The measurement therefore relies only on
            // the text object that was already created.
            Session.Current.MapFactory.Remove(map);

            DRect newmbrout = new DRect(0, 0, 0, 0);
            LRect mrectbounds = msgtext.TextMBR();
            coordSys.GetInternal().SysToUserRect(ref mrectbounds, ref newmbrout);

            return newmbrout;
        }

        /// <summary>
        /// <para>Calculate the bounding box of a caption at a known scale and with known mapping properties.</para>
        /// <para>The equivalent results can be derived from a geometry that was creataed and inserted into a table through one of the Table.InsertFeature() overrides.</para>
        /// </summary>
        /// <param name="coordSys">CoordSys of the current table or given geometry</param>
        /// <param name="anchorPoint">Underlying point that the caption starts at. e.g. vertex of text.</param>
        /// <param name="alignment">Alignment of the caption relative to the anchor point.</param>
        /// <param name="caption">Caption description.</param>
        /// <param name="scale">map zoom scale</param>
        /// <param name="font">Font of the caption.</param>
        /// <returns>The CalculatedBounds</returns>
        public static DRect CalculateTextBounds(
            TeltaTro.Geometry.CoordSys coordSys,
            DPoint anchorPoint,
            Alignment alignment,
            string caption,
            double scale,
            TeltaTro.Styles.Font font)
        {
            // A renderer with no window and a 400 by 400 size is enough to measure text at a given
            // scale.
            Size size = new Size(400, 400);
            IntPtr sampleWHnd = new IntPtr(0);

            Map map =
                Session.Current.MapFactory.CreateFeatureRenderer(null, null, sampleWHnd, size, coordSys);

            map.SetView(anchorPoint, coordSys, scale);

            mGeoObject msgtext = mGeoObject.CreateText(
                map.ViewDoc,
                map.Window,
                font.GetInternal(),
                ref anchorPoint,
                caption,
                (short) 0,
                (TeltaTro.GeoObjectWrapper.eTextJustify)alignment,
                eTextSpacing.eTHExact,
                coordSys.GetInternal(),
                1);

            // The temporary map is released before the bounds are read from the text object.
            Session.Current.MapFactory.Remove(map);

            DRect newmbrout = new DRect(0, 0, 0, 0);
            LRect mrectbounds = msgtext.TextMBR();
            coordSys.GetInternal().SysToUserRect(ref mrectbounds, ref newmbrout);

            return newmbrout;
        }

    }
}
