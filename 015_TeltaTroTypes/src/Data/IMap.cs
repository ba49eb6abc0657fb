using System;
using System.Windows;
using System.Windows.Media;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Describes MapBasic Map statement and its dependent functions
    /// </summary>
    [MapBasicExclude]
    public interface IMap
    {
        /// <summary>
        /// Gets or sets the title of the map window.
        /// </summary>
        string Title
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the distance units.
        /// </summary>
        DistanceUnit DistanceUnits
        {
            // This is separate from the unit argument of Pan and ZoomTo, which defaults to
            // DistanceUnit.none.
            get; set;
        }

        /// <summary>
        /// Gets or sets the area units.
        /// </summary>
        AreaUnit AreaUnits
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the coordinates units.
        /// </summary>
        CoordinateUnit CoordinateUnits
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the coordinates display.
        /// </summary>
        CoordinatesDisplay MapCoordinatesDisplay
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the distance calculation method.
        /// </summary>
        DistanceCalculationMethod DistanceCalculationType
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the coordinate system such as for the Set Map "CoordSys" statement for rendering the map.
        /// </summary>
        string CoordSysClause
        {
            // Setting this re-renders in the new projection. Wrap several such changes in
            // DisableRedraw, as in its example, so the map redraws once when the scope is
            // disposed.
            get; set;
        }

        /// <summary>
        /// Gets or sets the coordinate system such as for the Set Map "CoordSys" statement with the corresponding Bounds clause for rendering the map.
        /// </summary>
        string CoordSysClauseWithBounds
        {
            // This is the same clause as CoordSysClause plus a Bounds clause. Both can be set, so
            // set only the one whose form you hold.
            get; set;
        }

        /// <summary>
        /// Gets the name of the map coordinate system
        /// </summary>
        string CoordSysName
        {
            // Read-only. Change the coordinate system through CoordSysClause or
            // CoordSysClauseWithBounds.
            get;
        }

        /// <summary>
        /// Returns the .prj string that represents the map's coordinate system.
        /// </summary>
        string CoordSysPrjString
        {
            // Read-only. Assign the coordinate system through the clause properties, not as .prj
            // text.
            get;
        }

        /// <summary>
        /// Gets the zoom level.
        /// </summary>
        double Zoom
        {
            // Read-only. Change it with ZoomTo, or with ZoomEntire for the full extent.
            get;
        }

        /// <summary>
        /// Gets the map's bounds.
        /// </summary>
        Rect Bounds
        {
            // Read-only. Move the view with Center, Pan, ZoomTo or ZoomEntire.
            get;
        }

        /// <summary>
        /// Gets or sets the option of showing the scroll bars for this map's window.
        /// </summary>
        bool ShowScrollbars
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the option of allowing labels in this map window.
        /// </summary>
        bool SelectableLabels
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the option of allowing duplicate vertex in this map window.
        /// </summary>
        bool AllowMoveDuplicateNodes
        {
            get; set;
        }

        /// <summary>
        /// Gets the option of whether this map window has any custom labels.
        /// </summary>
        bool HasCustomLabels
        {
            // Read-only. This interface has no member that sets it.
            get;
        }

        /// <summary>
        /// Gets the option of whether this map window has any Map Adornments
        /// </summary>
        int AdornmentsCount
        {
            // This is an int count, so test it with > 0 rather than reading it as a flag. Zero
            // means no adornments.
            get;
        }

        /// <summary>
        /// Gets the option of whether this map window has any themes applied to tables
        /// </summary>
        int ThematicCount
        {
            // This is an int count as well. Zero means no themes, and any positive value means at
            // least one.
            get;
        }

        /// <summary>
        /// Gets or sets the type of clipping for this map.
        /// </summary>
        ClipType ClippingType
        {
            // Set this before ClippingEnabled, because enabling clipping reports errors unless
            // this is Clipping.
            get; set;
        }

        /// <summary>
        /// Gets/sets whether clipping will be applied. If ClipType has not been set to Clipping, the ClipEnabled functions will return errors.
        /// </summary>
        bool ClippingEnabled
        {
            get; set;
        }

        /// <summary>
        /// Gets the editable layer of this map.
        /// </summary>
        ILayer CurrentEditLayer
        {
            // Read-only. This interface offers no way to choose the edit layer.
            get;
        }

        /// <summary>
        /// Gets the Layer collection for this map.
        /// </summary>
        ILayers Layers
        {
            // Read-only reference. Change layers through the returned ILayers; the collection
            // itself cannot be replaced.
            get;
        }

        /// <summary>
        /// Returns the window system-specific information for the specific map.
        /// </summary>
        TeltaTro.Types.IWindowInfo WindowInfo
        {
            // This is fully qualified because TeltaTro.Types.Data declares its own IWindowInfo.
            // Inside this namespace the short name would bind to that type instead.
            get;
        }

        /// <summary>
        /// Gets or sets the center of the map.
        /// </summary>
        Point Center
        {
            // Uses System.Windows.Point, and Bounds uses System.Windows.Rect, so callers need the
            // WPF types referenced.
            get; set;
        }

        /// <summary>
        /// Gets or sets the map's scale. Use "MapScale" to easily retrieve all display scale options in a one-line statement.
        /// </summary>
        MapScale Scale
        {
            get; set;
        }

        /// <summary>
        /// Returns the cartographic scale for the map.
        /// </summary>
        double CartographicScale
        {
            // Read-only double, unlike Scale, which is settable and typed as MapScale.
            get;
        }

        /// <summary>
        /// Gets or sets the map's display information option used when loading this workspace and displaying the map.
        /// </summary>
        MapDisplayInfo MapDisplay
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the map's preserve information option used when loading this workspace and displaying the map.
        /// </summary>
        MapPreserveInfo MapPreserve
        {
            // MapPreserveInfo has only Scale and Zoom, so fewer options can be preserved than
            // MapDisplay can show.
            get; set;
        }

        /// <summary>
        /// Gets or sets the options that indicate the map image source reprojection of raster's containing multiple resolutions in the image.
        /// </summary>
        ImageReprojection ImageReprojection
        {
            // An unset value is 0, which is ImageReprojection.none.
            get; set;
        }

        /// <summary>
        /// Gets or sets the option that indicates any of the visible rasters' resampling engine to use when reprojecting raster images.
        /// </summary>
        ImageResampling ImageResampling
        {
            // An unset value is 0, which is CubicConvolution.
            get; set;
        }

        /// <summary>
        /// Gets or sets whether the time extent is activated in this map.
        /// </summary>
        bool TimeEnabled
        {
            // Group this with other time settings inside DisableTimeProcessing, as in its example,
            // so processing resumes once, when the scope is disposed.
            get; set;
        }

        /// <summary>
        /// Gets the start of the time extent for this map window.
        /// </summary>
        DateTime TimeExtentStart
        {
            // Read-only. Start and end are set together by SetTimeExtents, so both change in one
            // call.
            get;
        }

        /// <summary>
        /// Gets the end of the time extent for this map window.
        /// </summary>
        DateTime TimeExtentEnd
        {
            get;
        }

        /// <summary>
        /// Returns whether the time extents has meaningful Date values.
        /// </summary>
        bool TimeExtentHasDate
        {
            // A DateTime always holds both a date and a time. This flag and TimeExtentHasTime say
            // which part carries a real value.
            get;
        }

        /// <summary>
        /// Returns whether the time extents has meaningful Time values.
        /// </summary>
        bool TimeExtentHasTime
        {
            get;
        }

        /// <summary>
        /// Sets the time extent range with the specified start and end.
        /// </summary>
        /// <param name="extentStart">The specified map time extent start.</param>
        /// <param name="extentEnd">The specified map time extent end.</param>
        void SetTimeExtents(DateTime extentStart, DateTime extentEnd);

        /// <summary>
        /// Gets the time interval in the map.
        /// </summary>
        int TimeInterval
        {
            // Read-only, and paired with TimeIntervalUnit. Both are set in one SetTimeInterval
            // call, for example (1, DateTimeUnit.TimeMonth).
            get;
        }

        /// <summary>
        /// Gets the time interval's unit in the map.
        /// </summary>
        DateTimeUnit TimeIntervalUnit
        {
            get;
        }

        /// <summary>
        /// Sets the time interval in the specified map.
        /// </summary>
        /// <param name="interval">The specified map time interval.</param>
        /// <param name="intervalUnit">The specified map time interval's unit.</param>
        void SetTimeInterval(int interval, DateTimeUnit intervalUnit);

        /// <summary>
        /// Gets the time step of a map.
        /// </summary>
        int TimeStep
        {
            // Read-only. SetTimeStep sets this value and its unit together.
            get;
        }

        /// <summary>
        /// Gets the time step's unit of a map.
        /// </summary>
        DateTimeUnit TimeStepUnit
        {
            get;
        }

        /// <summary>
        /// Sets the time step of a map.
        /// </summary>
        /// <param name="step">The step of a time period.</param>
        /// <param name="stepUnit">The unit of a time period.</param>
        void SetTimeStep(int step, DateTimeUnit stepUnit);

        /// <summary>
        /// Gets whether the map snaps times to the units of the map time step.
        /// </summary>
        bool TimeSnap
        {
            // Read-only. SetTimeSnap sets the flag and its unit together.
            get;
        }

        /// <summary>
        /// Gets the map time snap's unit.
        /// </summary>
        DateTimeUnit TimeSnapUnit
        {
            get;
        }

        /// <summary>
        /// Sets the map time snap.
        /// </summary>
        /// <param name="snap">Whether the map snaps times to the units of the map time step.</param>
        /// <param name="snapUnit">The unit of a map's time snap.</param>
        void SetTimeSnap(bool snap, DateTimeUnit snapUnit);

        /// <summary>
        /// Gets the value that indicates whether to include the rows that start within the time extent.
        /// </summary>
        bool TimeStartInclude
        {
            // The Include and Inclusive flags are independent booleans, so one can be on while the
            // other is off.
            get; set;
        }

        /// <summary>
        /// Gets the value that indicates whether to include the rows that start at the start of the time extent.
        /// </summary>
        bool TimeStartInclusive
        {
            get; set;
        }

        /// <summary>
        /// Gets the value that indicates whether to include the rows that end within the time extent.
        /// </summary>
        bool TimeEndInclude
        {
            get; set;
        }

        /// <summary>
        /// Gets the value that indicates whether to include the rows that end within the time extent.
        /// </summary>
        bool TimeEndInclusive
        {
            get; set;
        }

        /// <summary>
        /// Gets the preview time animation speed control.
        /// </summary>
        double PlaybackSpeed
        {
            get; set;
        }

        /// <summary>
        /// Gets the preview time animation runtime direction control.
        /// </summary>
        PlaybackDirection PlaybackDirection
        {
            // The enum is signed: Backward is -1, None is 0 and Forward is 1. An unset value
            // therefore means None.
            get; set;
        }

        /// <summary>
        /// Gets the value that indicates whether the preview time animation that will run from end to start of the time extent.
        /// </summary>
        bool PlaybackReverse
        {
            // This is a separate settable flag from PlaybackDirection; this interface does not
            // link the two.
            get; set;
        }

        /// <summary>
        /// Gets the value that indicates whether to repeat the preview time animation after it run.
        /// </summary>
        bool PlaybackRepeat
        {
            get; set;
        }

        /// <summary>
        /// Returns the number of Time Periods within a Time Extent.
        /// </summary>
        int TimePeriodCount
        {
            // Read-only. RemoveEmptyTimePeriods can lower it by dropping periods that have no
            // records.
            get;
        }

        /// <summary>
        /// Gets the value of the time aggregate period that made current time extent "current" and displayed in the map.
        /// </summary>
        int TimePeriodCurrent
        {
            get; set;
        }

        /// <summary>
        /// Gets the string representation of the date/time for the current time aggregate period.
        /// </summary>
        string TimeFormatString
        {
            get; set;
        }

        /// <summary>
        /// Gets the type of the time format for the map.
        /// </summary>
        TimeFormatType TimeFormatType
        {
            // TimeFormatType starts at StartOnly = 1, so a default-initialised value of 0 matches
            // no named member.
            get; set;
        }

        /// <summary>
        /// Gets the start times for all the time aggregate periods of a TimeExtent.
        /// </summary>
        DateTime[] TimePeriodStart
        {
            get;
        }

        /// <summary>
        /// Gets the end times for all the time aggregate periods of a TimeExtent.
        /// </summary>
        DateTime[] TimePeriodEnd
        {
            get;
        }

        /// <summary>
        /// Gets the value that indicates how to do the start and end of the extents of the aggregate time period.
        /// </summary>
        int TimeExtentsFrom
        {
            // A plain int, so the compiler does not restrict it to any named set of options.
            get; set;
        }

        /// <summary>
        /// Gets the start time of the current time aggregate period.
        /// </summary>
        DateTime TimeCurrentStart
        {
            // Read-only. Custom current extents are set through SetCustomTimePeriodExtents.
            get;
        }

        /// <summary>
        /// Gets the end time of the current time aggregate period.
        /// </summary>
        DateTime TimeCurrentEnd
        {
            get;
        }

        /// <summary>
        /// Gets the current actual DggrsLvl for H3 Time and Animation Grouping.
        /// </summary>
        int H3Level
        {
            // Read-only. This interface has no setter for the H3 or GeoHash level.
            get;
        }

        /// <summary>
        /// Gets the current actual DggrsLvl for GeoHash Time and Animation Grouping.
        /// </summary>
        int GeohashLevel
        {
            get;
        }

        /// <summary>
        /// Gets the H3/GeoHash Time and Animation Grouping Count Metadata value with an optional different initial value as page numbers.
        /// </summary>
        int LevelOffset
        {
            get; set;
        }

        /// <summary>
        /// Sets custom Time extents with this map instance
        /// </summary>
        /// <param name="start">The custom set start Date-time.</param>
        /// <param name="end">The custom set end Date-time.</param>
        void SetCustomTimePeriodExtents(DateTime start, DateTime end);

        /// <summary>
        /// Gets whether the current time period extent is a custom period.
        /// </summary>
        bool TimePeriodCurrentIsCustom
        {
            // Read-only. Custom periods come in through SetCustomTimePeriodExtents.
            get;
        }

        /// <summary>
        /// Removes the period with no records.
        /// </summary>
        void RemoveEmptyTimePeriods();

        /// <summary>
        /// Pans the map from center location to the specified direction and distance.
        /// </summary>
        /// <param name="distance">The distance of map panning.</param>
        /// <param name="direction">The direction of map panning.</param>
        /// <param name="unit">The unit of map panning distance.</param>
        void Pan(double distance, Direction direction = Direction.East, DistanceUnit unit = DistanceUnit.none);

        /// <summary>
        /// Zooms the map to the specified distance.
        /// </summary>
        /// <param name="distance">The specified zoom distance.</param>
        /// <param name="unit">The unit of the zoom distance.</param>
        void ZoomTo(double distance, DistanceUnit unit = DistanceUnit.none);

        /// <summary>
        /// Zooms the entire map.
        /// </summary>
        void ZoomEntire();

        /// <summary>
        /// Exports the current Time Series Image for each Time Extent in the file format of the file name specified
        /// </summary>
        /// <param name="fileName">The specified file name of the image to be exported.</param>
        /// <param name="suffix">Suffix type to generate in filenames.</param>
        /// <param name="dirLocation">The specified folder location to save the image.</param>
        /// <param name="format">The format of the image to export.</param>
        /// <param name="width">The width for the image to export.</param>
        /// <param name="widthUnit">The units type for the image export width.</param>
        /// <param name="height">The height for the image to export.</param>
        /// <param name="heightUnit">The units type for the image export height.</param>
        /// <param name="resolution">The resolution for the image to export.</param>
        /// <param name="exportTimeSlider">Whether includes the map Time Slider in export image.</param>
        /// <param name="gifGenerateProperties">GIF generate properties.</param>
        /// <param name="videoGenerateProperties">Video generate properties.</param>
        bool ExportTimeSeriesImages(string fileName, SuffixesEnum suffix, string dirLocation, ImageFormat format,
            double width, SizeUnit widthUnit, double height, SizeUnit heightUnit, int resolution,
            bool exportTimeSlider = true, GIFGenerateProperties gifGenerateProperties = null, VideoGenerateProperties videoGenerateProperties = null);

        /// <summary>
        /// Exports the current Time Series Image
        /// for each Time Extent in the file format of the file name specified
        /// </summary>
        /// <param name="fileName">The specified file name of the image to be exported.</param>
        /// <param name="suffix">Suffix type to generate in filenames.</param>
        /// <param name="dirLocation">The specified folder location to save the image.</param>
        /// <param name="format">The format of the image to export.</param>
        /// <param name="exportTimeSlider">Whether includes the map Time Slider in export image.</param>
        /// <param name="gifGenerateProperties">GIF generate properties.</param>
        /// <param name="videoGenerateProperties">Video generate properties.</param>
        bool ExportTimeSeriesImages(string fileName, SuffixesEnum suffix, string dirLocation, ImageFormat format,
            bool exportTimeSlider = true, GIFGenerateProperties gifGenerateProperties = null, VideoGenerateProperties videoGenerateProperties = null);

        /// <summary>
        /// Disable the map redraw when making changes to the map.  After this call and the object is Disposed, (eg.in a using block)
        /// the map will be redrawn.
        /// </summary>
        /// <example>
        /// 
        ///  using (map.DisableRedraw())
        ///  {
        ///     map.CoordSysClause = "CoordSys Earth Projection 3, 79, \"m\", -100";
        ///  }
        /// </example>
        /// <returns></returns>
        IDisposable DisableRedraw();

        /// <summary>
        /// Disable the map Time Series processing when making changes to the map.  After this call and the object is Disposed, (eg.in a using block)
        /// the Time Series processing will be enabled/visible.
        /// </summary>
        /// <example>
        /// 
        ///  using (map.DisableTimeProcessing())
        ///  {
        ///     map.TimeEnabled = True;
        ///     map.SetTimeInterval(1, DateTimeUnit.TimeMonth);
        ///  }
        /// </example>
        /// <returns></returns>
        IDisposable DisableTimeProcessing();

        /// <summary>
        /// Create/Add a new Text Adornment
        /// </summary>
        /// <param name="smartText">The text to add to the Adornment.</param>
        /// <param name="relativePos">The position of the Adornment.</param>
        /// <param name="border">Option of visible/invisible the Adornment's border or not.</param>
        /// <param name="fontClause">The font style of the Adornment.</param>
        void CreateSmartTextAdornment(string smartText, AdornmentRelativePosition relativePos = AdornmentRelativePosition.TopCenter, bool border = true, string fontClause = "Font (\"Arial\",0,10,0)");

        /// <summary>
        /// Sets the SmartText object Text for Map Adornment.
        /// </summary>
        /// <param name="windowID">The window Id/instance that this map lies in.</param>
        /// <param name="smartText">The text to add into the Adornment.</param>
        void SetSmartTextAdornmentText(Int32 windowID, string smartText);

        /// <summary>
        /// Sets the SmartText object Position for Map Adornment.
        /// </summary>
        /// <param name="windowID">The window Id/instance that this map lies in.</param>
        /// <param name="relativePos">The layout of this Adornment.</param>
        void SetSmartTextAdornmentPosition(Int32 windowID, AdornmentRelativePosition relativePos);

        /// <summary>
        /// Sets the SmartText object Border for Map Adornment.
        /// </summary>
        /// <param name="windowID">The window Id/instance that this map lies in.</param>
        /// <param name="border">Whether this Adornment has a border or not.</param>
        void SetSmartTextAdornmentBorder(Int32 windowID, bool border);

        /// <summary>
        /// Sets the SmartText object Font for Map Adornment.
        /// </summary>
        /// <param name="windowID">The window Id/instance that this map lies in.</param>
        /// <param name="fontClause">The font style of the Adornment.</param>
        void SetSmartTextAdornmentFont(Int32 windowID, string fontClause);

        /// <summary>
        /// Calculates the ZoomLevel for a Tile Server map if it were to be rendered in a Web Map or Native Maps App.
        /// </summary>
        /// <param name="tileSize">The tile size in pixels. This should match the tile size as served by the Tile Server.</param>
        /// <param name="minumumTileLevel">The minimum tile level. This should match the minimum tile level as served by the Tile Server.</param>
        double TileServerZoomLevel(int tileSize, int minumumTileLevel, double zoom);

        /// <summary>
        /// Calculates the ZoomLevel for a Tile Server map if it were to be rendered in a Web Map or Native Maps App without the  size and minimum tile value.
        /// When these are not known or defined then it is better to use the TileServerZoomLevel function that accepts these.
        /// </summary>
        double TileServerZoomLevel();
    }
}
