/*
 * Holds every option for one layer, mostly as nullable OnOffClause or Expression values and plain
 * flags that start false. Label objects are gathered through AddLabelObject into a list the
 * constructor creates. The nested LabelClause, InflectClause and ActivateClause are attached
 * whole. Gen hands the finished object to the target's LayerClause overload; none of the
 * properties are checked against one another here.
 */
using TeltaTro.MapBasic.Symbols;
namespace TeltaTro.MapBasic.Program
{
	public class LayerClause
	{
		public LayerClause()
		{
			// Created here so AddLabelObject can append without a null check. If the
			// LabelObjectList setter replaces the list with null, the next AddLabelObject throws
			// NullReferenceException.
			_labelObjectList = new System.Collections.ArrayList();
		}

		private Expression _layerID;
		public Expression LayerID
		{
			get{return _layerID;}
			set{_layerID = value;}
		}
		private OnOffClause _arrows;
		public OnOffClause Arrows
		{
			get{return _arrows;}
			set{_arrows = value;}
		}
		private OnOffClause _centroids;
		public OnOffClause Centroids
		{
			get{return _centroids;}
			set{_centroids = value;}
		}
		private bool _defaultZoom;
		public bool DefaultZoom
		{
			get{return _defaultZoom;}
			set{_defaultZoom = value;}
		}
		
		/// <summary>
		/// The four Display flags are independent booleans, and nothing here stops more than one of
		/// them being true at once.
		/// </summary>
		private bool _displayOff;
		public bool DisplayOff
		{
			get{return _displayOff;}
			set{_displayOff = value;}
		}

		private bool _displayGraphic;
		public bool DisplayGraphic
		{
			get{return _displayGraphic;}
			set{_displayGraphic = value;}
		}
		private bool _displayValue;
		public bool DisplayValue
		{
			get{return _displayValue;}
			set{_displayValue = value;}
		}
		private bool _displayGlobal;
		public bool DisplayGlobal
		{
			get{return _displayGlobal;}
			set{_displayGlobal = value;}

		}
		private LabelClause _label;
		public LabelClause Label
		{
			get{return _label;}
			set{_label = value;}
		}
		private OnOffClause _editable;
		public OnOffClause Editable
		{
			get{return _editable;}
			set{_editable = value;}
		}
		/// <summary>
		/// Each Global expression has its own Seen flag, which defaults to false. Assigning the
		/// expression never sets the flag, so both must be set together.
		/// </summary>
		private Expression _globalPen;
		public Expression GlobalPen
		{
			get{return _globalPen;}
			set{_globalPen = value;}
		}
		
		private bool _globalForPenSeen = false;
		public bool GlobalForPenSeen
		{
			get {return _globalForPenSeen;}
			set {_globalForPenSeen = value;}
		}
		private Expression _globalLine;
		public Expression GlobalLine
		{
			get{return _globalLine;}
			set{_globalLine = value;}
		}
		
		private bool _globalForLineSeen = false;
		public bool GlobalForLineSeen
		{
			get {return _globalForLineSeen;}
			set {_globalForLineSeen = value;}
		}
		private Expression _globalBrush;
		public Expression GlobalBrush
		{
			get{return _globalBrush;}
			set{_globalBrush = value;}
		}
		
		private bool _globalForBrushSeen = false;
		public bool GlobalForBrushSeen
		{
			get {return _globalForBrushSeen;}
			set {_globalForBrushSeen = value;}
		}
		private Expression _globalSymbol;
		public Expression GlobalSymbol
		{
			get{return _globalSymbol;}
			set{_globalSymbol = value;}
		}
		
		private bool _globalForSymbolSeen = false;
		public bool GlobalForSymbolSeen
		{
			get {return _globalForSymbolSeen;}
			set {_globalForSymbolSeen = value;}
		}
		private Expression _globalFont;
		public Expression GlobalFont
		{
			get{return _globalFont;}
			set{_globalFont = value;}
		}
		
		private bool _globalForFontSeen = false;
		public bool GlobalForFontSeen
		{
			get {return _globalForFontSeen;}
			set {_globalForFontSeen = value;}
		}
		private OnOffClause _nodes;
		public OnOffClause Nodes
		{
			get{return _nodes;}
			set{_nodes = value;}
		}
		private OnOffClause _selectable;
		public OnOffClause Selectable
		{
			get{return _selectable;}
			set{_selectable = value;}
		}
		/// <summary>
		/// Zoom limits and units are kept as unevaluated expressions, and no ordering between
		/// MinZoom and MaxZoom is checked at this stage.
		/// </summary>
		private Expression _minZoom;
		public Expression MinZoom
		{
			get{return _minZoom;}
			set{_minZoom = value;}
		}
		private Expression _maxZoom;
		public Expression MaxZoom
		{
			get{return _maxZoom;}
			set{_maxZoom = value;}
		}
		private Expression _zoomUnits;
		public Expression ZoomUnits
		{
			get{return _zoomUnits;}
			set{_zoomUnits = value;}
		}
		private OnOffClause _zoomLayering;
		public OnOffClause ZoomLayering
		{
			get{return _zoomLayering;}
			set{_zoomLayering = value;}
		}
		/// <summary>
		/// The setter swaps the whole list, so label objects added before a replacement are no
		/// longer reachable from this clause.
		/// </summary>
		private System.Collections.ArrayList _labelObjectList;
		public System.Collections.ArrayList LabelObjectList
		{
			get{return _labelObjectList;}
			set{_labelObjectList = value;}
		}
		private InflectClause _inflect;
		public InflectClause Inflect
		{
			get{return _inflect;}
			set{_inflect = value;}
		}
	
		/// <summary>
		/// Contrast, Brightness, Alpha and Translucency are stored as raw expressions with no range
		/// checks; Transparency, Grayscale and Relief are on/off clauses.
		/// </summary>
		private Expression _contrast;
		public Expression Contrast
		{
			get {return _contrast;}
			set {_contrast = value;}
		}
		private Expression _brightness;
		public Expression Brightness
		{
			get {return _brightness;}
			set {_brightness = value;}
		}
		
		private Expression _alpha;
		public Expression Alpha
		{
			get {return _alpha;}
			set {_alpha = value;}
		}

		private Expression _translucency;
		public Expression Translucency
		{
			get {return _translucency;}
			set {_translucency = value;}
		}

		private OnOffClause _transparency;
		public OnOffClause Transparency
		{
			get {return _transparency;}
			set {_transparency = value;}
		}
		private Expression _color;
		public Expression Color
		{
			get {return _color;}
			set {_color = value;}
		}
		private OnOffClause _grayscale;
		public OnOffClause Grayscale
		{
			get {return _grayscale;}
			set {_grayscale = value;}
		}
		private OnOffClause _relief;
		public OnOffClause Relief
		{
			get {return _relief;}
			set {_relief = value;}
		}
		private ActivateClause _activate;
		public ActivateClause Activate
		{
			get {return _activate;}
			set {_activate = value;}
		}

		/// <summary>
		/// Appends in call order and keeps duplicates.
		/// </summary>
		public void AddLabelObject(LabelObjectClause label)
		{
			_labelObjectList.Add(label);
		}

		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
		
	}
}
