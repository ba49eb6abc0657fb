namespace TeltaTro.Windows.Controls
{	
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using TeltaTro.Data;
	using TeltaTro.Mapping;
	using TeltaTro.Engine;
	using System.Windows.Forms.Design;
	using Microsoft.Win32;
	using TeltaTro.Windows.Dialogs;
	using System.Drawing.Design;
	using TeltaTro.Design;

	/// <summary>
	/// An instance of MapToolBar exposes a subset of the code used by the Map MDI app 
	/// to generate its MapToolBar and other map editing tools.  The main difference 
	/// is that you can associate the toolbar with a MapControl that you place in a 
	/// regular (that is, non-MDI) Windows form.
	/// </summary>
	/// <remarks>
	/// Typical usage is to place a MapControl on a Windows form, then drag 
	/// 	a MapToolBar on the form and associate it with that MapControl by
	/// 	setting its <see cref='TeltaTro.Windows.Controls.MapToolBar.MapControl'/>
	/// 	property.	To associate the toolbar with a map control programmatically
	/// 	as well by setting the 
	/// 	<see cref='TeltaTro.Windows.Controls.MapToolBar.MapControl'/>
	/// 	property to an existing MapControl instance.
	/// </remarks>
	public class MapToolBar: System.Windows.Forms.ToolBar
	{
		#region Private member variable(s)
		private ImageList buttonImages;
		private MapControl _mapControl;
		/// <summary>
		/// Button state is left alone until the toolbar has first become visible; OnVisibleChanged
		/// then sets it from the map control.
		/// </summary>
		private bool _shownOnce;
		private Dialogs.LayerControlDlg _layerControlDlg;
		private LoadMapWizard _loadMapWizard;
		#endregion Private member variables

		#region Constructor(s)
		/// <summary>
		/// Default instance constructor
		/// </summary>
		public MapToolBar() 
		{
			InitButtonImages();
		}
		#endregion Constructor(s)

		#region Public properties
		/// <summary>
		/// Collection of <see cref="TeltaTro.Windows.Controls.MapToolBarButton"/> 
		/// objects assigned to the MapToolBar.
		/// </summary>
		[Editor(typeof(TeltaTro.Windows.Controls.MapToolBarButtonCollectionEditor), typeof(UITypeEditor))]
		new public ToolBarButtonCollection Buttons
		{
			get {return base.Buttons;}
		}
		
		/// <summary>
		/// The MapControl object to display in and manage with this MapToolBar.
		/// </summary>
		[TeltaTro.Design.Category("strMappingCategory", "TeltaTro.Windows.Resources.Strings", typeof (TeltaTro.Windows.Resources))]
		public MapControl MapControl
		{
			get
			{
				return _mapControl;
			}
			// Handlers are unhooked from the old control's map before the field is replaced,
			// otherwise the old map would keep calling Layers_CountChanged.
			set
			{
				// Handle MapControl Change
				if (_mapControl != null && !DesignMode)
					UnhookMapEvents(_mapControl.Map);

				// Set the new MapControl
				_mapControl = value;

				// Map events are not hooked in design mode, so the designer does not attach to a
				// live map.
				if (_mapControl != null && !DesignMode)
				{
					// Handle New MapControl
					HookMapEvents(_mapControl.Map);
					if (_shownOnce)
					{
						// Tool buttons are only usable once the map has at least one layer.
						EnableMapButtons(true);
						EnableToolButtons(_mapControl.Map.Layers.Count > 0);
						CheckToolButton(_mapControl.Tools.LeftButtonTool);
					}
				}
				else
				{
					// With no map control, all tool buttons are unpushed. Buttons stay enabled
					// only in design mode, so they can still be edited.
					if (_shownOnce)
					{
						CheckToolButton(string.Empty);
						EnableMapButtons(this.DesignMode);
					}
				}
			}
		}

		/// <summary>
		/// LayerControlDlg dlg
		/// </summary>
		[Browsable(false)]    
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LayerControlDlg LayerControlDlg
		{
			get
			{
				// The dialog is created on first use and then reused, so its state carries over
				// between openings.
				if (_layerControlDlg == null)
				{
					_layerControlDlg = new LayerControlDlg();
				}
				return _layerControlDlg;
			}
		}
        
		/// <summary>
		/// LoadMapWizard dlg
		/// </summary>
		[Browsable(false)]    
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LoadMapWizard LoadMapWizard
		{
			get
			{
				if (_loadMapWizard == null)
				{
					_loadMapWizard = new LoadMapWizard();
                    // The wizard is created once and set to show database sources as well as
                    // files.
                    _loadMapWizard.ShowDbms = true;
				}
				return _loadMapWizard;
			}
		}

		/// <summary>
		/// List of <see cref="System.Windows.Forms.ImageList"/> images used by this MapToolBar.
		/// </summary>
		[Browsable(false)]    
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public ImageList ImageList
		{
			get {return base.ImageList;}
			set {base.ImageList = value;}
		}

		#endregion Public properties

		#region Overridden Method Overrides
		/// <summary>
		/// Handler when visible changes - enables the buttons appropriately
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			// First time shown?
			if (Visible && !_shownOnce)
			{
				// This runs only on the first time the toolbar becomes visible; later visibility
				// changes just pass through to the base class.
				_shownOnce=true;

				// Enable/Disable buttons
				if (_mapControl != null)
				{
					EnableToolButtons (_mapControl.Map.Layers.Count > 0);
					CheckToolButton(_mapControl.Tools.LeftButtonTool);
				}
				else
				{
					EnableMapButtons(false);
				}
			}
			base.OnVisibleChanged(e);
		}
		
		/// <summary>
		/// Handler for any ToolBarButton being clicked.
		/// </summary>
		/// <param name="e">ToolBarButtonClickEventArgs</param>
		protected override void OnButtonClick(ToolBarButtonClickEventArgs e)
		{
			// Plain ToolBarButtons added through the collection editor are ignored here and only
			// reach the base handler.
			MapToolBarButton b = (e.Button as MapToolBarButton);
			if (b != null)
			{
				// Any button with a ToolId sets the map control's left-button tool. This assumes
				// MapControl is set, or a NullReferenceException is thrown.
				if (b.ToolId != null)
				{
					// We have a MapControl tool button
					_mapControl.Tools.LeftButtonTool = b.ToolId;
					CheckToolButton(b.ToolId);
				}
				else if (b.ButtonType == MapToolButtonType.OpenTable)
					DoOpenFile();
				else if (b.ButtonType == MapToolButtonType.LayerControl)
					DoLayerControlDialog();
			}

			// The base handler is called last, so ButtonClick subscribers see the tool already
			// switched.
			base.OnButtonClick (e);
		}

		#endregion Overridden Method Overrides

		#region Private - Handlers
		/// <summary>
		/// Try to open a table
		/// </summary>
		private void DoOpenFile()
		{
			LoadMapWizard.Run(this, _mapControl.Map);
		}


		/// <summary>
		/// Do the layer control dlg
		/// </summary>
		private void DoLayerControlDialog()
		{
			LayerControlDlg dlg = LayerControlDlg;
			// The reused dialog is pointed at the current map and tools before every showing, in
			// case MapControl has changed since.
			dlg.Map = _mapControl.Map; 
			dlg.LayerControl.Tools = _mapControl.Tools;
			dlg.ShowDialog(this);
		}
		#endregion Private - Handlers

		#region Private - Initialization
		/// <summary>
		/// Initialization of the images for the buttons
		/// </summary>
		private void InitButtonImages()
		{
			// build the strip for the mappings
			buttonImages = new ImageList();
			// the strip contains buttons in groups of 5
			buttonImages.ImageSize = new Size(18,16);
			// The 18x16 size splits each bitmap strip into images, and the silver color is treated
			// as transparent. Indexes in the button table depend on the strip order and length.
			buttonImages.ColorDepth = ColorDepth.Depth4Bit;
			buttonImages.TransparentColor = Color.FromArgb(192,192,192);
			// add the strip to the image list

			TeltaTro.Windows.Resources resources = TeltaTro.Windows.Resources.GetResources();
			//<GRAPHIC - Misc Tools & Label>
			buttonImages.Images.AddStrip(resources.GetBitmap("ToolbarImages1"));
			//<GRAPHIC - Annotation Tools>
			buttonImages.Images.AddStrip(resources.GetBitmap("ToolbarImages2"));
			//<GRAPHIC - Graphing Tools>
			buttonImages.Images.AddStrip(resources.GetBitmap("ToolbarImages3"));
			//<GRAPHIC - Graphing Tools/Selection Tools>
			buttonImages.Images.AddStrip(resources.GetBitmap("ToolbarImages4"));
			//<GRAPHIC - Selection Tools>
			buttonImages.Images.AddStrip(resources.GetBitmap("ToolbarImages5"));
				
			// add the midpoint image
			buttonImages.Images.Add(resources.GetBitmap("ToolbarImageCenter"));
			// add the autopan image
			buttonImages.Images.Add(resources.GetBitmap("ToolbarImageAutoPan"));
			// add the ellipse image
			buttonImages.Images.Add(resources.GetBitmap("ToolbarImageAddEllipse"));
			// add the ruler image
			buttonImages.Images.Add(resources.GetBitmap("ToolBarImageDistance"));
			// The four single images come after the strips, so their indexes follow the strip
			// images. The button table uses 53, 55 and 56 for center, ellipse and distance.
			ImageList = buttonImages;
		}
		#endregion

		#region Private - Helper methods
		/// <summary>
		/// Check only the button we need
		/// </summary>
		/// <param name="toolId">The member of what to check</param>
		private void CheckToolButton(string toolId)
		{
			// Only tool buttons take part, so at most the button for the matching tool stays
			// pushed. An empty toolId unpushes all of them.
			foreach (ToolBarButton tbb in Buttons)
			{
				MapToolBarButton b = tbb as MapToolBarButton;
				if (b != null && b.ToolId != null)
				{
					if (b.ToolId == toolId)
						b.Pushed = true;
					else
						b.Pushed = false;
				}
			}
		}
	
		/// <summary>
		/// Enable or disable the mapcontrol tool buttons
		/// </summary>
		/// <param name="enable">Enable or disable</param>
		private void EnableToolButtons(bool enable)
		{
			// Action buttons (open table, layer control) have no ToolId and stay enabled whatever
			// the layer count.
			foreach (ToolBarButton tbb in Buttons)
			{
				MapToolBarButton b = tbb as MapToolBarButton;
				if (b != null && b.ToolId != null)
					b.Enabled = enable;
			}
		}

		/// <summary>
		/// Disable all of the buttons if we are showing no map control
		/// </summary>
		private void EnableMapButtons(bool enable)
		{
			// Unlike EnableToolButtons, this affects every MapToolBarButton, including the
			// open-table and layer-control buttons.
			foreach (ToolBarButton tbb in Buttons)
			{
				MapToolBarButton b = tbb as MapToolBarButton;
				if (b != null)
					b.Enabled = enable;
			}
		}

		/// <summary>
		/// Add the event handlers
		/// </summary>
		/// <param name="map">map object</param>
		private void HookMapEvents(Map map)
		{
			// The same method handles both add and remove, so it has to read the current count
			// again each time.
			map.Layers.Added += new TeltaTro.Engine.CollectionEventHandler(Layers_CountChanged);	
			map.Layers.Removed += new TeltaTro.Engine.CollectionEventHandler(Layers_CountChanged);	
		}

		/// <summary>
		/// Remove the event handlers
		/// </summary>
		/// <param name="map">map object</param>
		private void UnhookMapEvents(Map map)
		{
			// Removing works with a new delegate because delegates to the same method on the same
			// target compare equal.
			map.Layers.Added -= new TeltaTro.Engine.CollectionEventHandler(Layers_CountChanged);	
			map.Layers.Removed -= new TeltaTro.Engine.CollectionEventHandler(Layers_CountChanged);	
		}


		/// <summary>
		/// Label on/off based on the number of layers.
		/// </summary>
		/// <param name="o">Sender</param>
		/// <param name="e">CollectionEvent args</param>
		private void Layers_CountChanged(object o, TeltaTro.Engine.CollectionEventArgs e) 
		{
			// Before the toolbar has first been shown, changes are ignored; OnVisibleChanged sets
			// the initial state.
			if (_shownOnce)
				EnableToolButtons (_mapControl.Map.Layers.Count > 0);
		}
		#endregion 
	}

	#region MapToolBarButtonCollectionEditor
	/// <summary>
	/// MapToolBarButtonCollectionEditor is used in the design of the CollectionEditor for
	/// MapToolBarButtonCollection.
	/// </summary>
	/// <remarks>
	/// Allows MapToolBarButton and it's related members to be edited correctly in the
	/// IDE using the MapToolBarButtonCollectionEditor.
	/// </remarks>
	internal class MapToolBarButtonCollectionEditor : CollectionEditor
	{
		/// <summary>
		/// Standard constructor for the collection editor. 
		/// </summary>
		/// <param name="type">The Type of object it edits.</param>
		public MapToolBarButtonCollectionEditor(Type type)
			: base(type) {}

		/// <summary>
		/// Creates the allowable EditorTypes of the collection editor.
		/// </summary>
		protected override Type[] CreateNewItemTypes()
		{
			// Plain ToolBarButtons are allowed too, for example as separators; the toolbar's click
			// handling skips them.
			return new Type[] { 
								 typeof(MapToolBarButton), 
								 typeof(System.Windows.Forms.ToolBarButton)
							  };
		}
	}

	#endregion

	#region MapToolBarButton
	/// <summary>
	/// Represents MapControl ToolBarButtons and contains button logic.
	/// </summary>
	public class MapToolBarButton : ToolBarButton
	{
		#region Private member variables
		private MapToolButtonType _buttonType;
		private string _toolId;

		private class ToolButtonProperties
		{
			private string _toolId;
			private string _toolTipText;
			private int _imageIndex;

			public ToolButtonProperties(string toolId, string toolTipText, int imageIndex)
			{
				_toolId= toolId;
				_toolTipText = toolTipText;
				_imageIndex = imageIndex;
			}

			public string ToolId {get{return _toolId;}}
			public string ToolTipText {get{return _toolTipText;}}
			public int ImageIndex {get{return _imageIndex;}}
		}
		/// <summary>
		/// This table is shared by all buttons and filled by the first constructor. It is static
		/// and unlocked, so it assumes buttons are created on the UI thread.
		/// </summary>
		private static Hashtable _toolProperties = null;		
		#endregion Private member variables
		
		#region Constructor(s)
		///<summary>
		/// Create instance of MapToolBarButton. 
		///</summary>
		public MapToolBarButton() : this(MapToolButtonType.Select)
		{			
		}

		///<summary>
		/// Create instance of MapToolBarButton with a specific MapToolButtonType.
		///</summary>
		///<param name="buttonType">The type of button to use.</param>
		public MapToolBarButton(MapToolButtonType buttonType) 
		{
			// The table must exist before ButtonType is set, because the setter looks the type up
			// in it.
			CreateHashTable();
			this.ButtonType = buttonType;
		}
		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Specifies the MapToolButton type.
		/// </summary>
		/// <remarks>
		/// Specifies the MapToolButton type. If the type specified is MapToolButtonType.OpenTable,
		/// the load map wizard is shown when clicked.  This ToolBarButton's Style property is set to
		/// ToolBarButtonStyle.PushButton.  Otherwise, if the type specified is MapToolButtonType.LayerControl,
		/// this button's Style is set to ToolBarButtonStyle.PushButton and the layer control dialog
		/// is shown when clicked.  For all other MapToolButtonTypes, the Style is set to 
		/// ToolBarButtonStyle.ToggleButton.  Finally, this Method sets this ToolBarButton's ToolTipText, 
		/// ToolId and ImageIndex properties.
		/// </remarks>
		[RefreshProperties(RefreshProperties.All)]
		public MapToolButtonType ButtonType
		{
			get{return _buttonType;}
			set
			{
				_buttonType = value;
				// Every MapToolButtonType value needs an entry; a missing one makes properties
				// null and throws a NullReferenceException.
				ToolButtonProperties properties = (ToolButtonProperties)_toolProperties [_buttonType];
				// Set the toolId
				_toolId = properties.ToolId;
				// Set the tooltip text
				this.ToolTipText = properties.ToolTipText;
				// Set the image text;
				this.ImageIndex = properties.ImageIndex;

				// Open-table and layer-control buttons run an action once and have no ToolId, so
				// they do not stay pressed.
				if 	(_buttonType == MapToolButtonType.OpenTable             ||
					_buttonType == MapToolButtonType.LayerControl)
				{
					this.Style = ToolBarButtonStyle.PushButton;
				}
				else
				{
					this.Style = ToolBarButtonStyle.ToggleButton;
				}
			}
		}
		/// <summary>
		/// Specifies the toolId to associate this ToolBarButton with, if button type is custom
		/// </summary>
		/// <remarks>
		/// Specifies the toolId to associate this ToolBarButton with, if button type is custom
		/// </remarks>
		public string ToolId
		{
			get{return _toolId;}
			set{
				// Only custom buttons accept a ToolId; the others take theirs from the table when
				// ButtonType is set.
				if (_buttonType == MapToolButtonType.CustomTool)
				{
					_toolId = value;
				}
				else
				{
					throw new ArgumentException(TeltaTro.Windows.Resources.GetResources().GetString("MapToolBarButton.InvalidToolIdException"));
				}
			}
		}

		/// <summary>
		/// Determines whether calls to the ToolId Property to be serialized.
		/// </summary>
		/// <remarks>
		/// Determines whether calls to the ToolId Property to be serialized. Returns TRUE
		/// if the type of MapToolButtonType is CustomTool.
		/// </remarks>
		private bool ShouldSerializeToolId()
		{
			// Other types get their ToolId again from ButtonType when loaded, so only custom
			// buttons need it saved.
			return _buttonType == MapToolButtonType.CustomTool;
		}

		/// <summary>
		/// No need to display Text property in designer
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public string Text
		{
			get {return base.Text;}
			set {base.Text= value;}
		}

		/// <summary>
		/// No need to display Style property in designer
		/// </summary>
		[Browsable(false)]    
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public System.Windows.Forms.ToolBarButtonStyle Style
		{
			get {return base.Style;}
			set {base.Style = value;}
		}

		/// <summary>
		/// No need to display DropDownMenu member in designer
		/// </summary>
		[Browsable(false)]    
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public System.Windows.Forms.Menu DropDownMenu
		{
			get {return base.DropDownMenu;}
			set {base.DropDownMenu = value;}
		}

		/// <summary>
		/// No need to display ImageIndex member in designer
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public int ImageIndex
		{
			get {return base.ImageIndex;}
			set {base.ImageIndex = value;}
		}

		/// <summary>
		/// No need to display PartialPush member in designer
		/// </summary>
		[Browsable(false)]    
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public bool PartialPush
		{
			get {return base.PartialPush;}
			set {base.PartialPush = value;}
		}

		/// <summary>
		/// No need to display Pushed member in designer
		/// </summary>
		[Browsable(false)]    
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public bool Pushed
		{
			get {return base.Pushed;}
			set {base.Pushed = value;}
		}

		/// <summary>
		/// No need to display Enabled member in designer
		/// </summary>
		[Browsable(false)]    
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public bool Enabled
		{
			get {return base.Enabled;}
			set {base.Enabled = value;}
		}
		#endregion Public properties


		#region Private utility methods
		private void CreateHashTable()
		{
			if (_toolProperties == null)
			{
				TeltaTro.Windows.Resources resources = TeltaTro.Windows.Resources.GetResources();
				_toolProperties  = new Hashtable();

                // The last number is the image index in MapToolBar's image list; -1 means no image
                // for custom tools.
                _toolProperties.Add (MapToolButtonType.OpenTable, new ToolButtonProperties(null, resources.GetString("MapToolButtonTooltip.OpenTable"), 39));
				_toolProperties.Add (MapToolButtonType.LayerControl, new ToolButtonProperties(null, resources.GetString("MapToolButtonTooltip.LayerControl"), 10));
				_toolProperties.Add (MapToolButtonType.Arrow, new ToolButtonProperties("Arrow", resources.GetString("MapToolButtonTooltip.Arrow"), 0));
				_toolProperties.Add (MapToolButtonType.ZoomIn, new ToolButtonProperties("ZoomIn", resources.GetString("MapToolButtonTooltip.ZoomIn"), 4));
				_toolProperties.Add (MapToolButtonType.ZoomOut, new ToolButtonProperties("ZoomOut", resources.GetString("MapToolButtonTooltip.ZoomOut"), 5));
				_toolProperties.Add (MapToolButtonType.Center, new ToolButtonProperties("Center", resources.GetString("MapToolButtonTooltip.Center"), 53));
				_toolProperties.Add (MapToolButtonType.Pan, new ToolButtonProperties("Pan", resources.GetString("MapToolButtonTooltip.Pan"), 7));
				_toolProperties.Add (MapToolButtonType.Select, new ToolButtonProperties("Select", resources.GetString("MapToolButtonTooltip.Select"), 0));
				_toolProperties.Add (MapToolButtonType.SelectRectangle, new ToolButtonProperties("SelectRect", resources.GetString("MapToolButtonTooltip.SelectRectangle"), 1));
				_toolProperties.Add (MapToolButtonType.SelectRadius, new ToolButtonProperties("SelectRadius", resources.GetString("MapToolButtonTooltip.SelectRadius"), 2));
				_toolProperties.Add (MapToolButtonType.SelectPolygon, new ToolButtonProperties("SelectPolygon", resources.GetString("MapToolButtonTooltip.SelectPolygon"), 47));
				_toolProperties.Add (MapToolButtonType.SelectRegion, new ToolButtonProperties("SelectRegion", resources.GetString("MapToolButtonTooltip.SelectRegion"), 3));
				_toolProperties.Add (MapToolButtonType.AddCircle, new ToolButtonProperties("AddCircle", resources.GetString("MapToolButtonTooltip.AddCircle"), 21));
				_toolProperties.Add (MapToolButtonType.AddEllipse, new ToolButtonProperties("AddEllipse", resources.GetString("MapToolButtonTooltip.AddEllipse"), 55));
				_toolProperties.Add (MapToolButtonType.AddLine, new ToolButtonProperties("AddLine", resources.GetString("MapToolButtonTooltip.AddLine"), 17));
				_toolProperties.Add (MapToolButtonType.AddPoint, new ToolButtonProperties("AddPoint", resources.GetString("MapToolButtonTooltip.AddPoint"), 16));
				_toolProperties.Add (MapToolButtonType.AddPolygon, new ToolButtonProperties("AddPolygon", resources.GetString("MapToolButtonTooltip.AddPolygon"), 20));
				_toolProperties.Add (MapToolButtonType.AddPolyline, new ToolButtonProperties("AddPolyline", resources.GetString("MapToolButtonTooltip.AddPolyline"), 18));
				_toolProperties.Add (MapToolButtonType.AddRectangle, new ToolButtonProperties("AddRectangle", resources.GetString("MapToolButtonTooltip.AddRectangle"), 22));
				_toolProperties.Add (MapToolButtonType.AddText, new ToolButtonProperties("AddText", resources.GetString("MapToolButtonTooltip.AddText"), 24));
				_toolProperties.Add (MapToolButtonType.Label, new ToolButtonProperties("Label", resources.GetString("MapToolButtonTooltip.Label"), 9));
				// A custom tool starts with a null ToolId, so its clicks are ignored until ToolId
				// is set.
				_toolProperties.Add (MapToolButtonType.CustomTool, new ToolButtonProperties(null, String.Empty, -1));
				_toolProperties.Add (MapToolButtonType.Distance, new ToolButtonProperties("Distance", resources.GetString("MapToolButtonTooltip.DistanceTool"), 56));
				
			}
		}
		#endregion 
	}
	#endregion
}
