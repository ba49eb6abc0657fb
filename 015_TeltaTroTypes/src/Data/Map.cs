/*
 * Wraps one map window of the host application. Every reading is a MapperInfo query, sent through
 * EvalMapBasicCommand with the window id cached at construction and then parsed. Every change is a
 * "Set Map Window" style MapBasic statement built as a string and run through RunMapBasicCommand.
 * The read helpers swallow any failure and return a default, while a write failure reported as an
 * ExternalException surfaces as a MapBasicException. Time values cross the boundary as
 * seventeen-digit yyyyMMddHHmmssfff strings. Time-series exports go to the application and can
 * then be combined into a GIF or a video. Dispose releases the layers and drops the definition and
 * window info.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;

namespace TeltaTro.Types.Data
{
  /// <summary>
  /// Holds no map state of its own beyond the definition snapshot, the window id and a few UI
  /// flags. Almost every property asks the host again on each get, so two reads of the same
  /// property can differ if the window changed in between.
  /// </summary>
  internal sealed class Map : CrossAppDomainObject, IMap, global::System.ComponentModel.INotifyPropertyChanged
  {

    #region Constructor

    /// <summary>
    /// The layer collection is built once here, from the definition's layers and this map. The
    /// window id is copied out of windowInfo so that later commands do not depend on WindowInfo,
    /// which Dispose sets to null.
    /// </summary>
    internal Map(TeltaTro.MelsaNex.Dialogs.MapDefinition mapDefinition, TeltaTro.Types.IWindowInfo windowInfo)
    {
      // Statements start out not echoed, because RunMapBasicCommand passes this flag on with every
      // command it runs.
      this.EchoMBStatement = false;
      _mapDefinition = mapDefinition;
      this.WindowInfo = windowInfo;
      _windowId = this.WindowInfo.WindowId;
      this.Layers = new Layers(_mapDefinition.Layers, this);
    }
    #endregion

    #region Private variables

    /// <summary>
    /// Excluded from serialization. It is used only for Title, SelectableLabels and the initial
    /// layer list, so those reflect the definition captured at construction.
    /// </summary>
    [NonSerialized]
    private TeltaTro.MelsaNex.Dialogs.MapDefinition _mapDefinition;
    private int _windowId;
    private bool _playbackPlaying;
    private bool _disposed;

    #region Animation Playback

    /// <summary>
    /// These three flags are static, so every Map instance shares one value. Setting them through
    /// any instance raises PropertyChanged only on that instance.
    /// </summary>
    internal static bool _playbackSliderPoppedOut = true;
    internal static bool _playbackSliderPinned = false;
    internal static bool _playbackSliderPlacedBottom = true;

    #endregion
		
    #endregion

    #region Private methods

    /// <summary>
    /// Sends "MapperInfo(id, attr)" and parses the reply as an invariant-culture integer. Any
    /// exception inside the try, including a reply that does not parse, yields 0. A caller
    /// therefore cannot tell a real zero from a failed query.
    /// </summary>
    private int GetInt(string attr)
    {
      // Runs before the try, so whatever CheckIfDisposed raises is not turned into a default
      // value.
      CheckIfDisposed();
      try
      {
        return Int32.Parse(TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(String.Format("MapperInfo({0}, {1})", _windowId, attr), false), CultureInfo.InvariantCulture);
      }
#pragma warning disable 168
      catch (Exception ex)
#pragma warning restore 168
      {
        return 0;
      }
    }

    /// <summary>
    /// Builds a MapperInfo call with one to four arguments. Each optional argument is appended only
    /// when it is not null, and the check is made for each one separately. With attr1 "A", attr2
    /// null and attr3 "3" on window 5, the text is "MapperInfo(5, A, 3)". A null in the middle is
    /// simply dropped, not sent as an empty argument.
    /// </summary>
    private Double GetDouble(string attr1, string attr2 = null, string attr3 = null, string attr4 = null)
    {
      CheckIfDisposed();
      try
      {
        var attribute = String.Format("MapperInfo({0}, {1}", _windowId, attr1);
        attribute += attr2 != null ? ", " + attr2 : "";
        attribute += attr3 != null ? ", " + attr3 : "";
        attribute += attr4 != null ? ", " + attr4 : "";
        attribute += ")";
        // Invariant culture is needed because the host replies with a period as the decimal
        // separator. A failed query or a failed parse returns 0.
        return Double.Parse(TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(attribute, false), CultureInfo.InvariantCulture);
      }
#pragma warning disable 168
      catch (Exception ex)
#pragma warning restore 168
      {
        return 0;
      }
    }

    private Double GetDouble(string attr)
    {
      CheckIfDisposed();
      try
      {
        return Double.Parse(TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(String.Format("MapperInfo({0}, {1})", _windowId, attr), false), CultureInfo.InvariantCulture);
      }
#pragma warning disable 168
      catch (Exception ex)
#pragma warning restore 168
      {
        return 0;
      }
    }

    /// <summary>
    /// Same as GetString but with a third, integer argument, used for per-period lookups such as
    /// the time period start and end. It returns String.Empty on any failure.
    /// </summary>
    private String GetStringEx(string attr, int i)
    {
      CheckIfDisposed();
      try
      {
        return TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(String.Format("MapperInfo({0}, {1}, {2})", _windowId, attr, i), false);
      }
#pragma warning disable 168
      catch (Exception ex)
#pragma warning restore 168
      {
        return String.Empty;
      }
    }

    private String GetString(string attr)
    {
      CheckIfDisposed();
      try
      {
        return TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(String.Format("MapperInfo({0}, {1})", _windowId, attr), false);
      }
#pragma warning disable 168
      catch (Exception ex)
#pragma warning restore 168
      {
        return String.Empty;
      }
    }

    /// <summary>
    /// The reply counts as true only when it equals "T", ignoring case under the current culture.
    /// Any other text, or an exception, gives false.
    /// </summary>
    private Boolean GetBool(string attr)
    {
      CheckIfDisposed();
      try
      {
        return String.Compare(TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(String.Format("MapperInfo({0}, {1})", _windowId, attr), false), "T",
            StringComparison.CurrentCultureIgnoreCase) == 0;
      }
#pragma warning disable 168
      catch (Exception ex)
#pragma warning restore 168
      {
        return false;
      }
    }

    /// <summary>
    /// Unlike the read helpers, failures are not swallowed here. Only ExternalException is
    /// converted, into a MapBasicException that keeps its message and error code, and every other
    /// exception passes through unchanged.
    /// </summary>
    private void RunMapBasicCommand(String command)
    {
      CheckIfDisposed();
      try
      {
        TeltaTroProApplication.ApplicationInstance.RunMapBasicCommand(command, EchoMBStatement, false);
      }
      catch (System.Runtime.InteropServices.ExternalException e)
      {
        throw new MapBasicException(e.Message, e.ErrorCode);
      }
    }
    #endregion

    #region Animation Playback

    internal bool PlaybackSliderPoppedOut
    {
      get { return _playbackSliderPoppedOut; }
      set { _playbackSliderPoppedOut = value; OnPropertyChanged(); }
    }

    internal bool PlaybackSliderPinned
    {
      get { return _playbackSliderPinned; }
      set { _playbackSliderPinned = value; OnPropertyChanged(); }
    }

    internal bool PlaybackSliderPlacedBottom
    {
      get { return _playbackSliderPlacedBottom; }
      set { _playbackSliderPlacedBottom = value; OnPropertyChanged(); }
    }

    #endregion

    public bool PlaybackPlaying
    {
      get { return _playbackPlaying; }
      set
      {
        _playbackPlaying = value;
        OnPropertyChanged();
      }
    }

    internal bool EchoMBStatement { get; set; }

    /// <summary>
    /// Converts the current coordsys clause into a PRJ string by calling the host's
    /// CoordSysStringToPRJ$ function. It returns null when the clause is blank or the call fails.
    /// </summary>
    public string CoordSysPrjString
    {
      get
      {
        var cordSys = CoordSysClause;
        if (!string.IsNullOrWhiteSpace(cordSys))
        {
          try
          {
            //mb: replace " with ""
            cordSys = cordSys.Replace("\"", "\"\"");
            // The clause is embedded in a MapBasic string literal, so each quote was doubled
            // first. A clause containing PROJCS["X" is sent as PROJCS[""X"" inside the outer
            // quotes.
            return TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand("CoordSysStringToPRJ$(\"" + cordSys + "\")", false);
          }
#pragma warning disable 168
          catch (Exception ex)
#pragma warning restore 168
          {
            return null;
          }
        }
        return null;
      }
    }

    /// <summary> Returns map zoom level.
    /// </summary>
    public double TileServerZoomLevel()
    {
      return GetDouble("MAPPER_INFO_TILE_SERVER_ZOOM_LEVEL");
    }

    /// <summary> For a given map zoom level, calculates the tile server zoom level.
    /// </summary>
    public double TileServerZoomLevel(int tileSize, int minumumTileLevel, double zoomlevel)
    {
      // The zoom level is formatted with the invariant culture so it reaches the host with a
      // period decimal point. The integers use default formatting. All four values go into one
      // MapperInfo call through the multi-argument GetDouble.
      return GetDouble("MAPPER_INFO_TILE_SERVER_ZOOM_LEVEL", tileSize.ToString(), minumumTileLevel.ToString(), zoomlevel.ToString(CultureInfo.InvariantCulture));
    }

    #region Implements IMap
    
    public String Title
    {
      get
      {
        CheckIfDisposed();
        return _mapDefinition.Title?.Value;
      }
      set
      {
        CheckIfDisposed();
        // The comparison is against the title held in the construction-time definition, not a
        // fresh query. Null and equal titles send nothing.
        var currentTitle = _mapDefinition.Title?.Value;
        if (value != null && value != currentTitle)
          RunMapBasicCommand(string.Format("Set Window {0} Title \"{1}\"", _windowId, value.Replace("\"", "\"\"")));
      }
    }

    public ILayers Layers { get; private set; }

    public TeltaTro.Types.IWindowInfo WindowInfo { get; private set; }

    public Boolean SelectableLabels
    {
      get
      {
        CheckIfDisposed();
        // A definition without a SelectableLabels value reads as false.
        return _mapDefinition.SelectableLabels != null && _mapDefinition.SelectableLabels.Value;
      }
      set
      {
        CheckIfDisposed();
        // Nothing is sent when the definition has no SelectableLabels value at all, so labels
        // cannot be switched on for such a map through this setter.
        if (_mapDefinition.SelectableLabels != null && _mapDefinition.SelectableLabels.Value != value)
          RunMapBasicCommand(string.Format("Set Map Window {0} Label Selection {1}", _windowId, value ? "On" : "Off"));
      }
    }

    public Point Center
    {
      get
      {
        CheckIfDisposed();
        // X and Y come from two separate queries. A failure in either one gives 0 for that axis,
        // not an exception.
        double centerX = GetDouble("MAPPER_INFO_CENTERX");
        double centerY = GetDouble("MAPPER_INFO_CENTERY");
        return new Point(centerX, centerY);
      }
      set
      {
        CheckIfDisposed();
        var point = value;
        // The invariant culture keeps a period as the decimal separator, so a point of (1.5, 2) on
        // window 3 becomes "Set Map Window 3 Center (1.5, 2)" in every locale.
        RunMapBasicCommand(string.Format(CultureInfo.InvariantCulture, "Set Map Window {0} Center ({1}, {2})", _windowId, point.X, point.Y));
      }
    }

    public MapScale Scale
    {
      get
      {
        CheckIfDisposed();
        // The scale factor is paired with the window's current distance units, which costs a
        // second query.
        return new MapScale(GetDouble("MAPPER_INFO_SCALE"), DistanceUnits);
      }
      set
      {
        CheckIfDisposed();
        var mapScale = value;
        var distanceUnit = mapScale.MapDistanceUnit.GetDescription();
        // A map distance unit of none means "use the window's own units", which are read through
        // DistanceUnits before the statement is built.
        if (mapScale.MapDistanceUnit == DistanceUnit.none)
          distanceUnit = DistanceUnits.GetDescription();
        // The statement has the form Scale <screen distance> Units "<screen unit>" For <map
        // distance> Units "<map unit>". It is built in two parts, each formatted with the
        // invariant culture.
        RunMapBasicCommand(string.Format(CultureInfo.InvariantCulture, "Set Map Window {0} Scale {1} Units \"{2}\" ", _windowId, mapScale.ScreenDistance,
            mapScale.ScreenDistanceUnit.GetDescription()) + string.Format(CultureInfo.InvariantCulture, "For {0} Units \"{1}\"", mapScale.MapDistance, distanceUnit));
      }
    }

    public DistanceUnit DistanceUnits
    {
      get
      {
        CheckIfDisposed();
        return GetString("MAPPER_INFO_DISTUNITS").GetEnumFromDescription<DistanceUnit>();
      }
      set
      {
        CheckIfDisposed();
        // DistanceUnit.none is ignored and sends nothing. The same rule holds for the area and
        // coordinate unit setters below.
        if (value != DistanceUnit.none)
          RunMapBasicCommand(string.Format("set map window {0} Distance Units \"{1}\"", _windowId, value.GetDescription()));
      }
    }

    public AreaUnit AreaUnits
    {
      get
      {
        return GetString("MAPPER_INFO_AREAUNITS").GetEnumFromDescription<AreaUnit>();
      }
      set
      {
        CheckIfDisposed();
        if (value != AreaUnit.none)
          RunMapBasicCommand(string.Format("set map window {0} Area Units \"{1}\"", _windowId, value.GetDescription()));
      }
    }

    public CoordinateUnit CoordinateUnits
    {
      get
      {
        return GetString("MAPPER_INFO_XYUNITS").GetEnumFromDescription<CoordinateUnit>();
      }
      set
      {
        CheckIfDisposed();
        if (value != CoordinateUnit.none)
          RunMapBasicCommand(string.Format("set map window {0} XY Units \"{1}\"", _windowId, value.GetDescription()));
      }
    }

    public CoordinatesDisplay MapCoordinatesDisplay
    {
      get
      {
        // The integer reply is cast straight to the enum, so a failed query reads as whichever
        // member has the value 0.
        return (CoordinatesDisplay)GetInt("MAPPER_INFO_DISPLAY_DMS");
      }
      set
      {
        CheckIfDisposed();
        // Any value other than the four named cases falls back to decimal display.
        string displayOption = "Decimal On";
        if (value == CoordinatesDisplay.DMS)
          displayOption = "Decimal Off";
        else if (value == CoordinatesDisplay.MGRS)
          displayOption = "Grid MGRS";
        else if(value == CoordinatesDisplay.USNG_NAD27)
          displayOption = "Grid USNG Datum 62";
        else if (value == CoordinatesDisplay.USNG_WGS84)
          displayOption = "Grid USNG Datum 104";
        // Display options are a clause of the XY Units statement, so the current coordinate units
        // are read and sent again alongside the chosen display.
        RunMapBasicCommand(string.Format("set map window {0} XY Units \"{1}\" ", _windowId, CoordinateUnits.GetDescription()) + "Display " + displayOption);
      }
    }

    public DistanceCalculationMethod DistanceCalculationType
    {
      get
      {
        return (DistanceCalculationMethod)GetInt("MAPPER_INFO_DIST_CALC_TYPE");
      }
      set
      {
        CheckIfDisposed();
        // The enum value is formatted by its member name, not by a description, so the member
        // names must match the host's keywords.
        RunMapBasicCommand(string.Format("set map window {0} Distance Type {1}", _windowId, value));
      }
    }

    /// <summary>
    /// Sets/Gets the coordsys clause the map window. Use the ‘Set CoordSys’ syntax as used with Set Map
    /// Example: “PROJCS[""France_Zone_II"", GEOGCS[""NTF"", DATUM[""Nouvelle_Triangulation_Francaise"",
    /// SPHEROID[""Clarke_1880_IGN"", 6378249.2, 293.466021293627, 7113.4893788885]], PRIMEM[""Paris"",
    /// 2.33722917, AUTHORITY[""EPSG"",""8903""]], UNIT[""Grad"", 0.0157079632679490, AUTHORITY[""EPSG"",""9105""]],
    /// AXIS[""Lon"", EAST], AUTHORITY[""EPSG"",""4275""]], PROJECTION[""Lambert Conformal Conic (2SP)"",
    /// AUTHORITY[""EPSG"",""9802""]], PARAMETER[""standard_parallel_1"", 47 GRAD], PARAMETER[""central_meridian"",
    /// 0 GRAD], PARAMETER[""false_easting"", 600000], PARAMETER[""false_northing"", 2200000], PARAMETER[""latitude_of_origin"",
    /// 46.8 GRAD], UNIT[""Meters"", 1, AUTHORITY[""EPSG"",""9001""]]]”
    /// </summary>
    public String CoordSysClause
    {
      get
      {
        return GetString("MAPPER_INFO_COORDSYS_CLAUSE");
      }
      set
      {
        // The "CoordSys " keyword is added unless the value already starts with "coordsys " in any
        // case, so both full clauses and bare clauses work. A null value throws at ToLower before
        // anything is sent.
        string coordsysClause = value.ToLower().StartsWith("coordsys ") ? "" : "CoordSys ";
        RunMapBasicCommand(String.Format("set map window {0} {1}{2}", _windowId, coordsysClause, value));
      }
    }

    public String CoordSysClauseWithBounds
    {
      get
      {
        // Reads attribute "22" as given. The setter below sends the value exactly as
        // CoordSysClause does.
        return GetString("22");
      }
      set
      {
        string coordsysClause = value.ToLower().StartsWith("coordsys ") ? "" : "CoordSys ";
        RunMapBasicCommand(String.Format("set map window {0} {1}{2}", _windowId, coordsysClause, value));
      }
    }

    public String CoordSysName
    {
      get
      {
        return GetString("MAPPER_INFO_COORDSYS_NAME");
      }
    }

    /// <summary>
    /// Gets the Bounds of this mapper
    /// </summary>
    public Rect Bounds
    {
      get
      {
        var minPoint = new Point(GetDouble("MAPPER_INFO_MINX"), GetDouble("MAPPER_INFO_MINY"));
        var maxPoint = new Point(GetDouble("MAPPER_INFO_MAXX"), GetDouble("MAPPER_INFO_MAXY"));
        // WPF's Rect built from two points spans both of them whatever their order. The result
        // stays valid even when min and max come back swapped. A failed query contributes a 0
        // coordinate.
        return new Rect(minPoint, maxPoint);
      }
    }
    /// <summary>
    /// Gets the current edit layer
    /// </summary>
    public ILayer CurrentEditLayer
    {
      get
      {
        var layerId = GetInt("MAPPER_INFO_EDIT_LAYER");
        // Only a negative id means there is no edit layer. A failed query gives 0 from GetInt,
        // which passes this check and looks up layer 0.
        if (layerId >= 0)
          return ((ILayersList)Layers).GetLayer(layerId);
        return null;
      }

    }

    public Double Zoom
    {
      get
      {
        return GetDouble("MAPPER_INFO_ZOOM");
      }
    }

    public Boolean ShowScrollbars
    {
      get
      {
        return GetBool("MAPPER_INFO_SCROLLBARS");
      }
      set
      {
        RunMapBasicCommand(String.Format("set window {0} ScrollBars {1}", _windowId, value ? "On" : "Off"));
      }
    }

    public Boolean AllowMoveDuplicateNodes
    {
      get
      {
        // Reads attribute "19" as given. Only a reply of exactly 1 counts as true, and the setter
        // writes 1 or 0 to match.
        return GetInt("19") == 1;
      }
      set
      {
        RunMapBasicCommand(String.Format("set map window {0} Move Nodes {1}", _windowId, value ? 1 : 0));
      }
    }

    /// <summary>
    /// Are custom lables on (example: set map... label location) and at least one item is visible
    /// </summary>
    public bool HasCustomLabels
    {
      get
      {
        return GetBool("MAPPER_INFO_HAS_CUSTOM_LABELS");
      }
    }

    public int AdornmentsCount
    {
      get
      {
        return GetInt("MAPPER_INFO_NUM_ADORNMENTS");
      }
    }

    public MapDisplayInfo MapDisplay
    {
      get
      {
        return (MapDisplayInfo)GetInt("MAPPER_INFO_DISPLAY");
      }
      set
      {
        // The enum member name is sent as the keyword. Cartographic alone needs the longer "Scale
        // Cartographic" wording.
        string displayType = string.Format("{0}", value);
        if (value == MapDisplayInfo.Cartographic)
          displayType = "Scale Cartographic";
        RunMapBasicCommand(String.Format("set map window {0} Display {1}", _windowId, displayType));
      }
    }

    public ClipType ClippingType
    {
      get
      {
        return (ClipType)GetInt("MAPPER_INFO_CLIP_TYPE");
      }
      set
      {
        // Overlay clipping has its own syntax. Every other clip type is sent by member name after
        // "Display".
        if (value == ClipType.Overlay)
          RunMapBasicCommand(String.Format("set map window {0} Clipping using Overlay", _windowId));
        else
          RunMapBasicCommand(String.Format("set map window {0} Clipping using Display {1}", _windowId, value));
      }
    }

    public bool ClippingEnabled
    {
      get
      {
        // Compared ordinally and ignoring case, so "ON" and "On" both count as enabled.
        return String.Compare(GetString("MAPPER_INFO_CLIP_REGION"), "on", StringComparison.OrdinalIgnoreCase) == 0;
      }
      set
      {
        RunMapBasicCommand(String.Format("set map window {0} Clipping {1}", _windowId, value ? "on" : "off"));
      }
    }

    public int ThematicCount
    {
      get
      {
        return GetInt("MAPPER_INFO_NUM_THEMATIC");
      }
    }

    public Double CartographicScale
    {
      get
      {
        return GetDouble("MAPPER_INFO_CARTO_SCALE");
      }
    }


    /// <summary>
    /// Pan the map window by the specified distance
    /// </summary>
    /// <param name="distance">Distance to pan by</param>
    /// <param name="direction">Pan Direction</param>
    ///The default is in the direction East(right list).You can pan North to an area above the current center using "Map_Instance.Pan(0.2, Direction.North, DistanceUnit.Inch)"
    public void Pan(double distance, Direction direction = Direction.East, DistanceUnit unit = DistanceUnit.none)
    {
      CheckIfDisposed();
      // A zero or negative distance is silently ignored, so the direction cannot be reversed by
      // passing a negative distance. Use the direction argument instead.
      if (distance > 0)
      {
        var distanceUnit = unit.GetDescription();

        if (unit == DistanceUnit.none)
          distanceUnit = DistanceUnits.GetDescription();
        // With the defaults, Pan(0.2) on window 4 in a window using miles becomes "Set Map Window
        // 4 Pan 0.2 Units "<miles description>" East". The direction is written by its enum member
        // name.
        RunMapBasicCommand(string.Format(CultureInfo.InvariantCulture, "Set Map Window {0} Pan {1} Units \"{2}\" {3}", _windowId, distance, distanceUnit, direction));
      }
    }

    /// <summary>
    /// Zoom the Map in or out by a specified distance
    /// </summary>
    /// <param name="distance">Distance to zoom to</param>
    public void ZoomTo(double distance, DistanceUnit unit = DistanceUnit.none)
    {
      CheckIfDisposed();
      // A zero or negative distance sends nothing. DistanceUnit.none means the window's current
      // distance units, read just before the statement is built.
      if (distance > 0)
      {
        var distanceUnit = unit.GetDescription();
        if (unit == DistanceUnit.none)
          distanceUnit = DistanceUnits.GetDescription();
        RunMapBasicCommand(string.Format(CultureInfo.InvariantCulture, "Set Map Window {0} Zoom {1} Units \"{2}\"", _windowId, distance, distanceUnit));
      }
    }

    /// <summary>
    /// Zoom to the entire layer
    /// </summary>
    public void ZoomEntire()
    {
      RunMapBasicCommand(string.Format("Set Map Window {0} Zoom Entire", _windowId));
    }

    public ImageReprojection ImageReprojection
    {
      get
      {
        return GetString("MAPPER_INFO_REPROJECTION").GetEnumFromDescription<ImageReprojection>();
      }
      set
      {
        // The setter writes the enum member name, while the getter maps the reply back through the
        // enum descriptions. Names and descriptions must both match the host's wording. The same
        // holds for ImageResampling below.
        RunMapBasicCommand(string.Format("Set Map window {0} Image Reprojection {1}", _windowId, value));
      }
    }

    public ImageResampling ImageResampling
    {
      get
      {
        return GetString("MAPPER_INFO_RESAMPLING").GetEnumFromDescription<ImageResampling>();
      }
      set
      {
        RunMapBasicCommand(string.Format("Set Map window {0} Image Resampling {1}", _windowId, value));
      }
    }

    public MapPreserveInfo MapPreserve
    {
      get
      {
        return (MapPreserveInfo)GetInt("MAPPER_INFO_PRESERVE");
      }
      set
      {
        RunMapBasicCommand(string.Format("Set Map Window {0} Preserve {1}", _windowId, value));
      }
    }

    /// <summary>
    /// Turn time on/off in this window
    /// </summary>
    public bool TimeEnabled
    {
      get
      {
        return GetBool("MAPPER_INFO_TIME_ENABLED");
      }
      set
      {
        RunMapBasicCommand(string.Format("Set Map window {0} time {1}", _windowId, value ? "on" : "off"));
      }
    }

    public DateTime TimeExtentStart
    {
      get
      {
        DateTime result;
        // Seventeen digits are expected: year, month, day, hour, minute, second and milliseconds,
        // with no separators. A blank or malformed reply falls back to the fixed minimum date that
        // SetTimeExtents also uses as its lower limit.
        var success = DateTime.TryParseExact(GetString("MAPPER_INFO_TIME_START"), "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture,
            DateTimeStyles.None, out result);
        if (!success)
          return new DateTime(1601, 1, 1);
        return result;
      }
    }

    public DateTime TimeExtentEnd
    {
      get
      {
        DateTime result;
        var success = DateTime.TryParseExact(GetString("MAPPER_INFO_TIME_END"), "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture,
            DateTimeStyles.None, out result);
        if (!success)
          return new DateTime(1601, 1, 1);
        return result;
      }
    }

    public bool TimeExtentHasDate
    {
      get { return GetBool("MAPPER_INFO_TIME_EXTENT_HAS_DATE"); }
    }

    public bool TimeExtentHasTime
    {
      get { return GetBool("MAPPER_INFO_TIME_EXTENT_HAS_TIME"); }
    }

    public void SetTimeExtents(DateTime extentStart, DateTime extentEnd)
    {
      var minDate = new DateTime(1601, 1, 1);
      // Both ends must be at or after that minimum, or nothing is sent. The order of start and end
      // is not checked here.
      if (extentStart >= minDate && extentEnd >= minDate)
        RunMapBasicCommand(String.Format("Set Map window {0} time extents begin ", _windowId) + "\"" + extentStart.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture) + "\" " +
            "end \"" + extentEnd.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture) + "\"");
    }

    public int TimeInterval
    {
      get
      {
        return GetInt("MAPPER_INFO_TIME_INTERVAL");
      }
    }

    public DateTimeUnit TimeIntervalUnit
    {
      get
      {
        return GetString("MAPPER_INFO_TIME_INTERVAL_UNIT").GetEnumFromDescription<DateTimeUnit>();
      }
    }

    public void SetTimeInterval(int interval, DateTimeUnit intervalUnit)
    {
      // A non-positive interval or DateTimeUnit.None leaves the window unchanged without any
      // error. SetTimeStep below follows the same rule.
      if (interval <= 0 || intervalUnit == DateTimeUnit.None)
        return;
      RunMapBasicCommand(String.Format("Set Map window {0} time interval {1} \"{2}\"", _windowId, interval, intervalUnit.GetDescription()));
    }

    public int TimeStep
    {
      get
      {
        return GetInt("MAPPER_INFO_TIME_STEP");
      }
    }

    public DateTimeUnit TimeStepUnit
    {
      get
      {
        return GetString("MAPPER_INFO_TIME_STEP_UNIT").GetEnumFromDescription<DateTimeUnit>();
      }
    }

    public void SetTimeStep(int step, DateTimeUnit stepUnit)
    {
      if (step <= 0 || stepUnit == DateTimeUnit.None)
        return;
      RunMapBasicCommand(String.Format("Set Map window {0} time step {1} \"{2}\"", _windowId, step, stepUnit.GetDescription()));
    }

    /// <summary>
    /// Toggles the time start exclude flag .Upon calling of method
    /// "exclusive" flag turns "inclusive". Setting TimeStartInclude 
    /// specifies whether or not the time start value is included 
    /// in the time period.
    /// </summary>
    public bool TimeStartInclude
    {
      get
      {
        return GetBool("MAPPER_INFO_TIME_START_INCLUDE");
      }
      set
      {
        // The host's time interval statement carries the interval and unit along with the begin
        // option, so both are read from the window first and sent back unchanged. The unit is
        // passed as the raw reply string, not parsed to an enum and re-described.
        if (value == false)
        {
          RunMapBasicCommand(String.Format("Set Map window {0} time interval {1} ", _windowId, TimeInterval) + "\"" + GetString("MAPPER_INFO_TIME_INTERVAL_UNIT") + "\" begin off");
        }
        else
        {
          // Turning inclusion on keeps the current inclusive or exclusive choice, read through
          // TimeStartInclusive, instead of forcing one of them.
          RunMapBasicCommand(String.Format("Set Map window {0} time interval ", _windowId) +
              String.Format("{0} \"{1}\" ", TimeInterval, GetString("MAPPER_INFO_TIME_INTERVAL_UNIT")) +
              "begin " + (TimeStartInclusive ? "inclusive" : "exclusive"));
        }
      }
    }

    /// <summary>
    /// Toggles the time start exclude flag .Upon calling of method
    /// "exclusive" flag turns "inclusive". Setting TimeStartInclude 
    /// specifies whether Start timeextent time is included in the time period or not
    /// </summary>
    public bool TimeStartInclusive
    {
      get
      {
        return GetBool("MAPPER_INFO_TIME_START_INCLUSIVE");
      }
      set
      {
        // This rewrites the whole interval statement, with the current interval and unit, so that
        // only the begin option changes.
        RunMapBasicCommand(String.Format("Set Map window {0} time interval ", _windowId) +
            String.Format("{0} \"{1}\" ", TimeInterval, GetString("MAPPER_INFO_TIME_INTERVAL_UNIT")) +
            "begin " + (value ? "inclusive" : "exclusive"));
      }
    }

    public bool TimeEndInclude
    {
      get
      {
        return GetBool("MAPPER_INFO_TIME_END_INCLUDE");
      }
      set
      {
        // Mirrors TimeStartInclude for the end of the interval, using "end off" or the current
        // TimeEndInclusive choice.
        if (value == false)
        {
          RunMapBasicCommand(String.Format("Set Map window {0} time interval {1} ", _windowId, TimeInterval) + "\"" + GetString("MAPPER_INFO_TIME_INTERVAL_UNIT") + "\" end off");
        }
        else
        {
          RunMapBasicCommand(String.Format("Set Map window {0} time interval ", _windowId) +
              String.Format("{0} \"{1}\" ", TimeInterval, GetString("MAPPER_INFO_TIME_INTERVAL_UNIT")) +
              "end " + (TimeEndInclusive ? "inclusive" : "exclusive"));
        }
      }
    }

    public bool TimeEndInclusive
    {
      get
      {
        return GetBool("MAPPER_INFO_TIME_END_INCLUSIVE");
      }
      set
      {
        RunMapBasicCommand(String.Format("Set Map window {0} time interval ", _windowId) +
            String.Format("{0} \"{1}\" ", TimeInterval, GetString("MAPPER_INFO_TIME_INTERVAL_UNIT")) +
            "end " + (value ? "inclusive" : "exclusive"));
      }
    }

    public Double PlaybackSpeed
    {
      get
      {
        return GetDouble("MAPPER_INFO_TIME_PLAYBACK_SPEED");
      }
      set
      {
        // The invariant culture keeps a period decimal point, so a speed of 1.5 is sent as 1.5 and
        // not as 1,5.
        RunMapBasicCommand(String.Format(CultureInfo.InvariantCulture, "Set Map window {0} time playback speed {1}", _windowId, value));
      }
    }

    public PlaybackDirection PlaybackDirection
    {
      get
      {
        return (PlaybackDirection)GetInt("MAPPER_INFO_TIME_PLAYBACK_DIRECTION");
      }
      set
      {
        RunMapBasicCommand(String.Format("Set Map window {0} time playback {1}", _windowId, value.GetDescription()));
      }
    }

    public bool PlaybackReverse
    {
      get
      {
        return GetBool("MAPPER_INFO_TIME_PLAYBACK_REVERSE");
      }
      set
      {
        RunMapBasicCommand(String.Format("Set Map window {0} time playback reverse {1}", _windowId, value ? "on" : "off"));
      }
    }

    public bool PlaybackRepeat
    {
      get
      {
        return GetBool("MAPPER_INFO_TIME_PLAYBACK_REPEAT");
      }
      set
      {
        RunMapBasicCommand(String.Format("Set Map window {0} time playback repeat {1}", _windowId, value ? "on" : "off"));
      }
    }

    /// <param name="fileName">Name of the files with or without the extension</param>
    /// <param name="dirLocation">folder path to store time series images</param>
    /// <param name="format">format type on which time series images to be stored</param>
    /// <param name="width">Time series maps image width</param>
    /// <param name="widthUnit">width with respect to the unit specified</param>
    /// <param name="height">Time series maps image height</param>
    /// <param name="heightUnit">Height with respect to the unit specified</param>
    /// <param name="resolution">Resolution for the file</param>
    /// <param name="exportTimeSlider">Should export time slider with the map</param>
    /// <param name="gifGenerateProperties">Generate GIF of all the exported images</param>
    /// <param name="videoGenerateProperties">Generate video of all the exported images</param>
    /// <returns>result</returns>
    /// <remarks>
    /// Example
    /// mapDefn.ExportTimeSeriesImages(file.txt, SuffixesEnum.number, imagedirectory, ImageFormat.jpg, 500, SizeUnit.pixel, 500, SizeUnit.pixel, 96);
    /// </remarks>
    public bool ExportTimeSeriesImages(string fileName, SuffixesEnum suffix, string dirLocation, ImageFormat format, double width,
        SizeUnit widthUnit, double height, SizeUnit heightUnit, int resolution, bool exportTimeSlider = true, GIFGenerateProperties gifGenerateProperties = null,
        VideoGenerateProperties videoGenerateProperties = null)
    {
      // The list exists only when a GIF or a video is requested. The code then reads its Count, so
      // the export call is expected to add the written image paths to it.
      List<string> outFiles = null;
      if (gifGenerateProperties != null || videoGenerateProperties != null)
      {
        outFiles = new List<string>();
      }

      var result = TeltaTroProApplication.ApplicationInstance.ExportTimeSeriesImages(_windowId, fileName, (int)suffix, dirLocation, format.GetDescription(), width,
          widthUnit.GetDescription(), height, heightUnit.GetDescription(), resolution, exportTimeSlider, outFiles);

      // Combining needs at least two frames, so a single exported image never produces a GIF or a
      // video. The result of the export itself is returned either way.
      if (result && outFiles != null && outFiles.Count > 1)
      {
        // The output base path is the directory joined with the given file name. Its extension is
        // replaced later for each output format.
        GenerateGIFAndVideo(System.IO.Path.Combine(dirLocation, fileName), outFiles, gifGenerateProperties, videoGenerateProperties);
      }
      return result;
    }

    /// <summary>
    /// Export to image this window timeseries (time slider should be enabled)
    /// </summary>
    /// <param name="fileName">File name to be given while exporting image</param>
    /// <param name="suffix">type of name to be given to generated files</param>
    /// <param name="dirLocation">Directory to export image</param>
    /// <param name="format">Image format</param>
    /// <param name="exportTimeSlider">Should export time slider with the map</param>
    /// <param name="gifGenerateProperties">Generate GIF of all the exported images</param>
    /// <param name="videoGenerateProperties">Generate video of all the exported images</param>
    /// <returns>bool, true if operation is successful</returns>
    /// <remarks>
    /// <para>
    /// Morbad001Map_00001, name will be given automatically.
    /// Morbad001Map_0, name will be given automatically.
    /// Morbad001Map.0. name will be given automatically.
    /// Morbad001Map0000, name will be given automatically.
    /// </para>
    /// </remarks>
    public bool ExportTimeSeriesImages(string fileName, SuffixesEnum suffix, string dirLocation, ImageFormat format, bool exportTimeSlider = true,
        GIFGenerateProperties gifGenerateProperties = null, VideoGenerateProperties videoGenerateProperties = null)
    {
      // Same flow as the overload above, except that image size and resolution are left to the
      // host's defaults.
      List<string> outFiles = null;
      if (gifGenerateProperties != null || videoGenerateProperties != null)
      {
        outFiles = new List<string>();
      }
      var result = TeltaTroProApplication.ApplicationInstance.ExportTimeSeriesImages(_windowId, fileName, (int)suffix, dirLocation, format.GetDescription(),
         exportTimeSlider, outFiles);

      if (result && outFiles != null && outFiles.Count > 1)
      {
        GenerateGIFAndVideo(System.IO.Path.Combine(dirLocation, fileName), outFiles, gifGenerateProperties, videoGenerateProperties);
      }
      return result;
    }

    /// <summary>
    /// Encodes input images to GIF and video formats
    /// </summary>
    /// <param name="fileName">Name of the output GIF or Video file</param>
    /// <param name="outFiles">Input files to be encoded</param>
    /// <param name="gifGenerateProperties">GIF generation properties</param>
    /// <param name="videoGenerateProperties">Video generation properties</param>
    private void GenerateGIFAndVideo(string fileName, List<string> outFiles, GIFGenerateProperties gifGenerateProperties, VideoGenerateProperties videoGenerateProperties)
    {
      // Nothing happens for fewer than two inputs or a blank base name. This repeats the callers'
      // count check, so the method is also safe to reach from another path.
      if (outFiles != null && outFiles.Count > 1 && !string.IsNullOrWhiteSpace(fileName))
      {
        try
        {
          if (gifGenerateProperties != null)
          {
            // The GIF is written first. If it throws, the video step is skipped because both share
            // one try.
            GifEncoder.ExportImagesToGIF(outFiles, Path.ChangeExtension(fileName, "gif"), gifGenerateProperties.DelayBetweenFrames);
          }
          // Any format other than AVI gets the .mp4 extension. When Instance is not an
          // TeltaTroProApplicationImpl the video step is skipped without notice.
          if (videoGenerateProperties != null)
          {
            (TeltaTroProApplication.Instance as TeltaTroProApplicationImpl)?.ExportToVideo(outFiles.ToArray(), Path.ChangeExtension(fileName, videoGenerateProperties.VideoExportFormat == VideoExportFormat.AVI ? "avi" : "mp4"),
                videoGenerateProperties.DelayBetweenFrames, videoGenerateProperties.FrameRate, videoGenerateProperties.VideoExportFormat);
          }
        }
        catch (Exception ex)
        {
          // Every failure becomes a MapBasicException carrying only the message. The original
          // exception type and stack are not kept as an inner exception.
          throw new MapBasicException(ex.Message);
        }
      }
    }

    public int TimePeriodCount
    {
      get { return GetInt("MAPPER_INFO_TIME_PERIOD_COUNT"); }
    }

    public int TimePeriodCurrent
    {
      // The host numbers periods from 1 and this property from 0, so a host period of 3 reads as
      // 2. A failed query reads as -1.
      get { return GetInt("MAPPER_INFO_TIME_CURRENT_PERIOD") - 1; } //TeltaTro time starts at 1
      set
      {
        // Out-of-range indexes are ignored rather than rejected. With 4 periods, values 0 to 3 are
        // sent as 1 to 4, and 4 sends nothing.
        if (value >= 0 && value < TimePeriodCount)
          RunMapBasicCommand(String.Format("Set Map window {0} time current {1}", _windowId, value + 1)); //TeltaTro time starts at 1
      }
    }

    public String TimeFormatString
    {
      get { return GetString("MAPPER_INFO_TIME_FORMAT"); }
      set
      {
        // Blank formats are ignored. Quotes are doubled because the format is placed inside a
        // MapBasic string literal.
        if (!String.IsNullOrWhiteSpace(value))
          RunMapBasicCommand(String.Format("Set Map window {0} time format string \"{1}\"", _windowId, value.Replace("\"", "\"\"")));
      }
    }

    public TimeFormatType TimeFormatType
    {
      get { return (TimeFormatType)GetInt("MAPPER_INFO_TIME_FORMAT_TYPE"); }
      set
      {
        RunMapBasicCommand(String.Format("Set Map window {0} time format type {1}", _windowId, value.GetDescription()));
      }
    }

    public int TimeExtentsFrom
    {
      get { return GetInt("MAPPER_INFO_TIME_EXTENT_FROM"); }
      set
      {
        var cmd = string.Format("Set Map window {0} time extents", _windowId);
        // -1 selects automatic extents and a positive value selects that layer. Zero and values
        // below -1 send nothing.
        if (value == -1)
        {
          RunMapBasicCommand(cmd + " auto");
        }
        else if (value > 0)
        {
          RunMapBasicCommand(string.Format("{0} layer {1}", cmd, value));
        }
      }
    }

    public int H3Level
    {
      get { return GetInt("MAPPER_INFO_H3_LEVEL"); }
    }

    public int GeohashLevel
    {
      get { return GetInt("MAPPER_INFO_GEOHASH_LEVEL"); }
    }

    public int LevelOffset
    {
      get { return GetInt("MAPPER_INFO_LEVEL_OFFSET"); }
      set
      {
        // The value is sent as given, with no range check on this side.
        var cmd = string.Format("Set Map window {0} leveloffset {1}", _windowId, value);
        RunMapBasicCommand(cmd);
      }
    }


    public DateTime[] TimePeriodStart
    {
      get
      {
        // This reads the count once and then makes one host query per period, using the 1-based
        // index the host expects. A count of 0, which is also what a failed count query gives,
        // returns an empty array.
        var n = TimePeriodCount;
        var arr = new DateTime[n];
        for (var i = 0; i < n; i++)
        {
          DateTime result;
          var success = DateTime.TryParseExact(GetStringEx("MAPPER_INFO_TIME_PERIOD_START", i + 1),
              "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
          // Each period falls back on its own, so one bad reply does not discard the others.
          // TimePeriodEnd below works the same way.
          if (!success)
            result = new DateTime(1601, 1, 1);
          arr[i] = result;
        }
        return arr;
      }
    }

    public DateTime[] TimePeriodEnd
    {
      get
      {
        var n = TimePeriodCount;
        var arr = new DateTime[n];
        for (var i = 0; i < n; i++)
        {
          DateTime result;
          var success = DateTime.TryParseExact(GetStringEx("MAPPER_INFO_TIME_PERIOD_END", i + 1),
              "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
          if (!success)
            result = new DateTime(1601, 1, 1);
          arr[i] = result;
        }
        return arr;
      }
    }

    public Boolean TimeSnap
    {
      get { return GetBool("MAPPER_INFO_TIME_SNAP"); }
    }

    public DateTimeUnit TimeSnapUnit
    {
      get { return GetString("MAPPER_INFO_TIME_SNAP_UNIT").GetEnumFromDescription<DateTimeUnit>(); }
    }


    public DateTime TimeCurrentStart
    {
      get
      {
        DateTime result;
        var success = DateTime.TryParseExact(GetString("MAPPER_INFO_TIME_CURRENT_START_EXTENT"), "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture,
            DateTimeStyles.None, out result);
        // Uses the same seventeen-digit format and the same fixed minimum fallback as
        // TimeExtentStart.
        if (!success)
          return new DateTime(1601, 1, 1);
        return result;
      }
    }

    public DateTime TimeCurrentEnd
    {
      get
      {
        DateTime result;
        var success = DateTime.TryParseExact(GetString("MAPPER_INFO_TIME_CURRENT_END_EXTENT"), "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture,
            DateTimeStyles.None, out result);
        if (!success)
          return new DateTime(1601, 1, 1);
        return result;
      }
    }

    public Boolean TimePeriodCurrentIsCustom
    {
      get { return GetBool("MAPPER_INFO_TIME_CUSTOM_TIMEPERIOD"); }
    }

    public void SetCustomTimePeriodExtents(DateTime start, DateTime end)
    {
      var minDate = new DateTime(1601, 1, 1);
      // Both dates must be at or after the fixed minimum. Otherwise the custom period is left as
      // it was and no error is raised.
      if (start >= minDate && end >= minDate)
        RunMapBasicCommand(String.Format("Set Map window {0} time current extents begin ", _windowId) + "\"" + start.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture) + "\" " +
            "end \"" + end.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture) + "\"");
    }


    public void SetTimeSnap(bool snap, DateTimeUnit snapUnit)
    {
      // With DateTimeUnit.None nothing is sent, even when snap is being turned off.
      if (snapUnit != DateTimeUnit.None)
        RunMapBasicCommand(String.Format("Set Map window {0} time snap {1}", _windowId, snap ? "on \"" + snapUnit.GetDescription() + "\"" : "off"));
    }

    public void RemoveEmptyTimePeriods()
    {
      RunMapBasicCommand(String.Format("Set Map window {0} time remove empty", _windowId));
    }

    /// <summary>
    /// Disable map redraw on updates to its layers
    /// </summary>
    /// <returns>Disposable :- Use + using (mapper.DisableRedraw()) { ...commands...}
    /// </returns>
    public IDisposable DisableRedraw()
    {
      // Only the window id is passed in, so the returned object does not keep this Map alive and
      // works even after this instance is disposed.
      return new MapRedrawSuspender(_windowId);
    }

    /// <summary>
    /// Disables time processing on updates to its layers.
    /// </summary>
    public IDisposable DisableTimeProcessing()
    {
      return new TimeProcessingSuspender(_windowId);
    }

    public void CreateSmartTextAdornment(String smartText, AdornmentRelativePosition relativePos =
        AdornmentRelativePosition.TopCenter, Boolean border = true, String fontClause = "Font (\"Arial\",0,10,0)")
    {
      // This call targets this map's window. The Set... adornment methods below instead take an
      // explicit window id, so they can address any window and ignore the one this instance wraps.
      TeltaTroProApplication.ApplicationInstance.CreateSmartTextAdornment(smartText, _windowId, relativePos, border, fontClause);
    }

    public void SetSmartTextAdornmentText(Int32 windowId, String smartText)
    {
      TeltaTroProApplication.ApplicationInstance.SetSmartTextAdornmentText(windowId, smartText);
    }

    public void SetSmartTextAdornmentPosition(Int32 windowId, AdornmentRelativePosition relativePos)
    {
      TeltaTroProApplication.ApplicationInstance.SetSmartTextAdornmentPosition(windowId, relativePos);
    }

    public void SetSmartTextAdornmentBorder(Int32 windowId, Boolean border)
    {
      TeltaTroProApplication.ApplicationInstance.SetSmartTextAdornmentBorder(windowId, border);
    }

    public void SetSmartTextAdornmentFont(Int32 windowId, String fontClause)
    {
      TeltaTroProApplication.ApplicationInstance.SetSmartTextAdornmentFont(windowId, fontClause);
    }

    #endregion

    #region Implements INotifyPropertyChanged

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises the <see cref="E:PropertyChanged" /> event.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    internal void OnPropertyChanged([CallerMemberName] String propertyName = null)
    {
      // The property name is filled in by the compiler from the calling member, so the playback
      // properties raise events under their own names without passing a string.
      if (PropertyChanged != null) PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }

    #endregion

    #region IDisposable

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources
    /// </summary>
    /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
    protected override void Dispose(Boolean disposing)
    {
      // Makes repeated Dispose calls do nothing.
      if (_disposed) return;
      try
      {
        if (disposing)
        {
          // Layers is released only if it implements IDisposable. Either way, every reference is
          // cleared so the definition and window info can be collected.
          if (Layers is IDisposable) ((IDisposable)Layers).Dispose();
          Layers = null;
          _mapDefinition = null;
          WindowInfo = null;
        }
      }
      finally
      {
        // In the finally block, the flag is set and the base class disposed even when disposing
        // the layers throws.
        _disposed = true;
        base.Dispose(disposing);
      }
    }
    #endregion
  }
}
