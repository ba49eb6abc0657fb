/*
 * Collects every clause a set-map statement can carry as independent properties on one node:
 * window, coordinate system, layers and layer order, center, clipping, zoom, pan, scale, preserve,
 * display, units and node moving. Expression and clause fields stay null and booleans false until
 * the parser sets them, so that is what a target sees for a clause that was never given. The two
 * lists grow through AddLayer and AddOrder, and Gen hands the finished node to the Target overload
 * for SetMapCommand. No property is checked against any other.
 */
using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/*
	 * Définir La Carte Expression De Fenêtre CoordSysClause Ensemble OnOffClause Colonne En Triant ORDRE Et ClippingClause
	 * Et Booléen ID De Calque Expression De Centre Expression Expression Et Booléen De Zoom Expression D'unités Et Booléen De Déplacement Expression Unité De MapDirection Et Booléen Vers Expression De Distance Le Long Des Expression D'étendue Expression D'unités Et Booléen Expression De Mappage Long Expression D'unités Et Booléen Ne Changez Pas Booléen Expression Booléen Booléen Display_on Booléen Et Échelle Booléen Et position Booléen Expression Unités X Y OnOffClause Et Expression Booléen D'unités Grille Expression Longue Et Booléen Cartésien Expression Aire D'unités Booléen Expression Que Les Nœuds Expression
	 */
	/// <summary>
	/// Summary description for SetMapCommand.
	/// </summary>
	public class SetMapCommand: Statement
	{
		private Expression _windowID;
		private OnOffClause _redraw;
		private CoordSysClause _csys;
		/// <summary>
		/// Holds LayerClause objects in the order AddLayer appended them.
		/// </summary>
		private ArrayList _layersList;
		/// <summary>
		/// Holds layer id expressions in the order AddOrder appended them. It is kept apart from
		/// _layersList, so the two lists need not have the same length.
		/// </summary>
		private ArrayList _orderList;
		private Expression _centerX;
		private Expression _centerY;
		private ClippingClause _clipping;
		/// <summary>
		/// The ZoomEntire flag and the optional layer id below are separate fields, so a target can
		/// see the flag true with a null layer id.
		/// </summary>
		private bool _zoomEntire;
		private Expression _zoomEntireLayerID;
		private Expression _zoomValue;
		private Expression _zoomUnits;
		private Expression _panDistance;
		private Expression _panUnits;
		/// <summary>
		/// The constructor sets this to MapDirection.Undefined, so an unset pan direction is a
		/// named value rather than an enum field's default.
		/// </summary>
		private MapDirection _panDirection;
		private bool _panSmartRedraw;
		private Expression _scaleScreenDistance;
		private Expression _scaleScreenDistanceUnits;
		private Expression _scaleMapDistance;
		private Expression _scaleMapDistanceUnits;
		/// <summary>
		/// Preserve, PreserveScale and PreserveZoom are independent booleans, and nothing stops
		/// more than one being true.
		/// </summary>
		private bool _preserve;
		private bool _preserveScale;
		private bool _preserveZoom;
		/// <summary>
		/// Display and its scale, zoom and position flags are likewise independent booleans.
		/// </summary>
		private bool _display;
		private bool _displayScale;
		private bool _displayZoom;
		private bool _displayPosition;
		private Expression _xYUnits;
		private OnOffClause _xYDisplayDecimal;
		private bool _xYDisplayGrid;
		private Expression _distanceUnits;
		/// <summary>
		/// Spherical and cartesian distance are two booleans, both false by default, and the class
		/// allows both to be true at once.
		/// </summary>
		private bool _distanceSpherical;
		private bool _distanceCartesian;
		private Expression _areaUnits;
		private bool _moveNodesDefault;
		/// <summary>
		/// _centerSmartRedraw shares this line with _moveNodesValue and is initialised to false,
		/// the same value an unassigned bool field would hold.
		/// </summary>
		private Expression _moveNodesValue;    private bool _centerSmartRedraw = false;
    
	    

		public CoordSysClause Csys
		{
			get
			{
				return this._csys;
			}
			set
			{
				this._csys = value;
			}
		}
		public Expression WindowID
		{
			get
			{
				return this._windowID;
			}
			set
			{
				this._windowID = value;
			}
		}
		public OnOffClause Redraw
		{
			get
			{
				return this._redraw;
			}
			set
			{
				this._redraw = value;
			}
		}
		/// <summary>
		/// The setter replaces the list object itself, so a later AddLayer appends to the new list;
		/// storing null here makes AddLayer throw NullReferenceException.
		/// </summary>
		public ArrayList LayersList
		{
			get
			{
				return this._layersList;
			}
			set
			{
				this._layersList = value;
			}
		}
		/// <summary>
		/// As with LayersList, AddOrder writes to whatever list this setter last stored.
		/// </summary>
		public ArrayList OrderList
		{
			get
			{
				return this._orderList;
			}
			set
			{
				this._orderList = value;
			}
		}
		public Expression CenterX
		{
			get
			{
				return this._centerX;
			}
			set
			{
				this._centerX = value;
			}
		}
		public Expression CenterY
		{
			get
			{
				return this._centerY;
			}
			set
			{
				this._centerY = value;
			}
		}
		/// <summary>
		/// Separate from PanSmartRedraw: center and pan each keep their own smart-redraw flag.
		/// </summary>
		public bool CenterSmartRedraw
		{
			get
			{
				return this._centerSmartRedraw;
			}
			set
			{
				this._centerSmartRedraw = value;
			}
		}
		public ClippingClause Clipping
		{
			get
			{
				return this._clipping;
			}
			set
			{
				this._clipping = value;
			}
		}
		public bool ZoomEntire
		{
			get
			{
				return this._zoomEntire;
			}
			set
			{
				this._zoomEntire = value;
			}
		}
		/// <summary>
		/// Stored independently of ZoomEntire; this class does not require the flag to be set when
		/// a layer id is given.
		/// </summary>
		public Expression ZoomEntireLayerID
		{
			get
			{
				return this._zoomEntireLayerID;
			}
			set
			{
				this._zoomEntireLayerID = value;
			}
		}
		public Expression ZoomValue
		{
			get
			{
				return this._zoomValue;
			}
			set
			{
				this._zoomValue = value;
			}
		}
		public Expression ZoomUnits
		{
			get
			{
				return this._zoomUnits;
			}
			set
			{
				this._zoomUnits = value;
			}
		}
		public Expression PanDistance
		{
			get
			{
				return this._panDistance;
			}
			set
			{
				this._panDistance = value;
			}
		}
		public Expression PanUnits
		{
			get
			{
				return this._panUnits;
			}
			set
			{
				this._panUnits = value;
			}
		}
		public MapDirection PanDirection
		{
			get
			{
				return this._panDirection;
			}
			set
			{
				this._panDirection = value;
			}
		}
		public bool PanSmartRedraw
		{
			get
			{
				return this._panSmartRedraw;
			}
			set
			{
				this._panSmartRedraw = value;
			}
		}
		public Expression ScaleScreenDistance
		{
			get
			{
				return this._scaleScreenDistance;
			}
			set
			{
				this._scaleScreenDistance = value;
			}
		}
		public Expression ScaleScreenDistanceUnits
		{
			get
			{
				return this._scaleScreenDistanceUnits;
			}
			set
			{
				this._scaleScreenDistanceUnits = value;
			}
		}
		public Expression ScaleMapDistance
		{
			get
			{
				return this._scaleMapDistance;
			}
			set
			{
				this._scaleMapDistance = value;
			}
		}
		public Expression ScaleMapDistanceUnits
		{
			get
			{
				return this._scaleMapDistanceUnits;
			}
			set
			{
				this._scaleMapDistanceUnits = value;
			}
		}
		public bool Preserve
		{
			get
			{
				return this._preserve;
			}
			set
			{
				this._preserve = value;
			}
		}
		public bool PreserveZoom
		{
			get
			{
				return this._preserveZoom;
			}
			set
			{
				this._preserveZoom = value;
			}
		}
		public bool PreserveScale
		{
			get
			{
				return this._preserveScale;
			}
			set
			{
				this._preserveScale = value;
			}
		}
		public bool Display
		{
			get
			{
				return this._display;
			}
			set
			{
				this._display = value;
			}
		}
		public bool DisplayScale
		{
			get
			{
				return this._displayScale;
			}
			set
			{
				this._displayScale = value;
			}
		}
		public bool DisplayZoom
		{
			get
			{
				return this._displayZoom;
			}
			set
			{
				this._displayZoom = value;
			}
		}
		public bool DisplayPosition
		{
			get
			{
				return this._displayPosition;
			}
			set
			{
				this._displayPosition = value;
			}
		}
		public Expression XYUnits
		{
			get
			{
				return this._xYUnits;
			}
			set
			{
				this._xYUnits = value;
			}
		}
		public OnOffClause XYDisplayDecimal
		{
			get
			{
				return this._xYDisplayDecimal;
			}
			set
			{
				this._xYDisplayDecimal = value;
			}
		}
		public bool XYDisplayGrid
		{
			get
			{
				return this._xYDisplayGrid;
			}
			set
			{
				this._xYDisplayGrid = value;
			}
		}
		public Expression DistanceUnits
		{
			get
			{
				return this._distanceUnits;
			}
			set
			{
				this._distanceUnits = value;
			}
		}
		public bool DistanceSpherical
		{
			get
			{
				return this._distanceSpherical;
			}
			set
			{
				this._distanceSpherical = value;
			}
		}
		public bool DistanceCartesian
		{
			get
			{
				return this._distanceCartesian;
			}
			set
			{
				this._distanceCartesian = value;
			}
		}
		public Expression AreaUnits
		{
			get
			{
				return this._areaUnits;
			}
			set
			{
				this._areaUnits = value;
			}
		}
		public bool MoveNodesDefault
		{
			get
			{
				return this._moveNodesDefault;
			}
			set
			{
				this._moveNodesDefault = value;
			}
		}
		public Expression MoveNodesValue
		{
			get
			{
				return this._moveNodesValue;
			}
			set
			{
				this._moveNodesValue = value;
			}
		}

		/// <summary>
		/// Both lists start empty rather than null, so AddLayer and AddOrder work on a fresh node
		/// and a target can iterate them without a null check.
		/// </summary>
		public SetMapCommand()
		{
			_layersList = new ArrayList();
			_orderList = new ArrayList();
			_panDirection = MapDirection.Undefined;
		}

		/// <summary>
		/// Appends without checking for duplicates or null, so the same LayerClause can appear
		/// twice.
		/// </summary>
		public void AddLayer(LayerClause layer)
		{
			_layersList.Add(layer);
		}
		/// <summary>
		/// Order of calls is the order kept in OrderList.
		/// </summary>
		public void AddOrder(Expression layer_id)
		{
			_orderList.Add(layer_id);
		}
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			// Binds to the Target overload for SetMapCommand, which reads back the properties set
			// above.
			target.Gen(this);
		}
	}
}
