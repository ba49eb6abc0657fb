using System;
using System.Resources;
using System.Windows.Forms;

using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Tools;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Forms;



namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// abstract tool CommandBase class.
	/// This enables reuse of the certain code that all
	/// tools share, such as enable/disble the command's state
	/// (default is that if not on a map window than disable, else enable)
	/// Also, some tools have properties, if so, those are
	/// also shared by subclasses
	/// </summary>
	public abstract class SelectToolCommandBase: ToolCommandBase
	{
		/// <summary>
		/// Kept so the filter-changed handler can be removed from this map view's properties when
		/// the active view changes.
		/// </summary>
		private ISelectMapToolProperties _selProps = null;
		private Map _map = null;

		protected SelectToolCommandBase()
		{
			WindowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);
			SetUndoStatus(UndoStatus.None);
		}

		public virtual bool RequireSelectableFeatureLayer
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Recomputes enabled state; also called from layer add and remove, so it must undo every
		/// subscription first or handlers would pile up on each call.
		/// </summary>
		private void WindowManager_ActiveDocumentViewChanged(object o, EventArgs e)
		{
			if (_map != null)
			{
				UnsubscribeFromMapCollectionEvents(_map);
				_map = null;
			}
			if (_selProps != null)
			{
				_selProps.SelectableLayerFilterChanged -= new MapLayerFilterChangedEventHandler(WindowMgr_SelectableChanged);
				_selProps = null;
			}
			// Get the active document view as a document to test the views type
			IFeatureViewerDocumentView docView = this.WindowManager.ActiveDocumentView as IFeatureViewerDocumentView;

			// If the document is not null, then the returned view is a Map or Layout view
			if (docView != null)
			{
				// Always enable the command if the tool does not require a selectable layer
				if (!RequireSelectableFeatureLayer)
				{
					// Tools that need no selectable layer are on for any map or layout view.
					SetEnabled(true);
				}
				else
				{
					// Only enable if this is a map, and it contains at least one selectable layer
					if (docView is IMapDocumentView)
					{
						MapTools tools = docView.Tools;
						SelectMapTool selectTool = tools[toolName] as SelectMapTool;
						bool valid = false;
						if (selectTool != null)
						{
							MapLayerEnumerator myLayerEnum = selectTool.GetMapLayerEnumerator(((ISelectMapToolProperties)selectTool).SelectableLayerFilter);
							// Enabled if the selectable-layer filter yields at least one layer;
							// one MoveNext is enough to know.
							valid = myLayerEnum.MoveNext();
						}
						SetEnabled(valid);
						_selProps = docView.Tools.SelectMapToolProperties;
						if (_selProps != null)
						{
							_selProps.SelectableLayerFilterChanged += new MapLayerFilterChangedEventHandler(WindowMgr_SelectableChanged);
						}
						// Subscirbe to the Layers collection of the map to ensure commands get updated when
						// layers are removed from the map
						_map = ((IMapDocumentView)docView).MapControl.Map;
						// Layer add and remove on this map rerun this method, so the state follows
						// layer changes.
						SubscribeToMapCollectionEvents(_map);
					}
						// Otherwise only enable on the layout document
					else
					{
						if (docView is ILayoutDocumentView)
						{
							// Layout views enable the tool without checking layers.
							SetEnabled(true);
						}
						else
						{
							SetEnabled(false);
						}
					}
				}
			}
			else
			{
				// Off when no map or layout view is active.
				SetEnabled(false);
			}

		}
		protected override void LayerAddedHandler(object sender, CollectionEventArgs e)
		{
			WindowManager_ActiveDocumentViewChanged(sender, e);
		}
		/// <summary>
		/// Group layers carry their own Added and Removed subscriptions; they are dropped here so a
		/// removed group layer no longer calls back.
		/// </summary>
		protected override void LayerRemovedHandler(object sender, CollectionEventArgs e)
		{
			// If the layer being removed is a group layer we need to unsubscribe those handlers
			GroupLayer groupLayer = e.Item as GroupLayer;
			if (groupLayer != null)
			{
				groupLayer.Added -= new CollectionEventHandler(LayerAddedHandler);
				groupLayer.Removed -= new CollectionEventHandler(LayerRemovedHandler);
			}

			// Always call the re-enable command to account for any case where the command
			// should be disabled
			WindowManager_ActiveDocumentViewChanged(sender, e);
		}
		/// <summary>
		/// Reruns only the layer check when the user changes which layers are selectable; it never
		/// changes subscriptions.
		/// </summary>
		private void WindowMgr_SelectableChanged(object sender, MapLayerFilterChangedEventArgs e)
		{
			if (RequireSelectableFeatureLayer)
			{
				IFeatureViewerDocumentView docView = this.WindowManager.ActiveDocumentView as IMapDocumentView;
				if (docView != null)
				{
					MapTools tools = docView.Tools;
					SelectMapTool selectTool = tools[toolName] as SelectMapTool;
					bool valid = false;
					if (selectTool != null)
					{
						MapLayerEnumerator myLayerEnum = selectTool.GetMapLayerEnumerator(((ISelectMapToolProperties)selectTool).SelectableLayerFilter);
						valid = myLayerEnum.MoveNext();
					}
					SetEnabled(valid);
				}
			}
			else
			{
				SetEnabled(true);
			}
		}
	}
	/// <summary>
	/// select tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class SelectToolCommand:SelectToolCommandBase
	{
		private SelectToolCommand()
		{
			toolName = "Select";
		}

		/// <summary>
		/// The plain select tool stays enabled on maps with no selectable layer.
		/// </summary>
		public override bool RequireSelectableFeatureLayer
		{
			get
			{
				return false;
			}
		}

		public static readonly SelectToolCommand Instance = new SelectToolCommand();
	}
	/// <summary>
	/// rect select tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class SelectRectToolCommand:SelectToolCommandBase
	{
		private SelectRectToolCommand()
		{
			toolName = "SelectRect";
		}

		public static readonly SelectRectToolCommand Instance = new SelectRectToolCommand();
	}
	/// <summary>
	/// radius select tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class SelectRadiusToolCommand:SelectToolCommandBase
	{
		private SelectRadiusToolCommand()
		{
			toolName = "SelectRadius";
		}

		public static readonly SelectRadiusToolCommand Instance = new SelectRadiusToolCommand();
	}
	/// <summary>
	/// polygon tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class SelectPolygonToolCommand:SelectToolCommandBase
	{
		private SelectPolygonToolCommand()
		{
			toolName = "SelectPolygon";
		}

		public static readonly SelectPolygonToolCommand Instance = new SelectPolygonToolCommand();
	}
	/// <summary>
	/// area select tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class SelectRegionToolCommand:SelectToolCommandBase
	{
		private SelectRegionToolCommand()
		{
			toolName = "SelectRegion";
		}

		public static readonly SelectRegionToolCommand Instance = new SelectRegionToolCommand();
	}

	/// <summary>
	/// abstract tool CommandBase class.
	/// This enables reuse of the certain code that all
	/// tools share, such as enable/disble the command's state
	/// (default is that if not on a map window than disable, else enable)
	/// Also, some tools have properties, if so, those are
	/// also shared by subclasses
	/// </summary>
	public abstract class AddToolCommandBase: ToolCommandBase
	{
		private IAddMapToolProperties _addProps = null;
		private Map _map = null;

		protected AddToolCommandBase()
		{
			WindowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);
			SetUndoStatus(UndoStatus.None); //set default undo statuts
		}

		/// <summary>
		/// Same pattern as the select tools, using the insertion layer filter; earlier
		/// subscriptions are removed first so repeated calls do not add duplicate handlers.
		/// </summary>
		private void WindowManager_ActiveDocumentViewChanged(object o, EventArgs e)
		{
			if (_map != null)
			{
				UnsubscribeFromMapCollectionEvents(_map);
				_map = null;
			}
			if (_addProps != null)
			{
				_addProps.InsertionLayerFilterChanged -= new MapLayerFilterChangedEventHandler(Tools_InsertableChanged);
				_addProps = null;
			}
			// Get the active document view as a document to test the views type
			IFeatureViewerDocumentView docView = this.WindowManager.ActiveDocumentView as IFeatureViewerDocumentView;

			// If the document is not null, then the returned view is a Map or Layout view
			if (docView != null)
			{
				// Only enable if this is a map, and it contains at least one insertable layer
				if (docView is IMapDocumentView)
				{
					MapTools tools = GetTools();
					AddMapTool addTool = tools[toolName] as AddMapTool;
					bool valid = false;
					if (addTool != null)
					{
						MapLayerEnumerator myLayerEnum = addTool.GetMapLayerEnumerator(addTool.InsertionLayerFilter);
						// Enabled only if at least one layer passes the insertion filter.
						valid = myLayerEnum.MoveNext();
					}
					SetEnabled(valid);

					// Listen to changes in the insertable layer filter
					_addProps = docView.Tools.AddMapToolProperties;
					if (_addProps != null)
					{
						_addProps.InsertionLayerFilterChanged += new MapLayerFilterChangedEventHandler(Tools_InsertableChanged);
					}
					// Subscirbe to the Layers collection of the map to ensure commands get updated when
					// layers are removed from the map
					_map = ((IMapDocumentView)docView).MapControl.Map;
					SubscribeToMapCollectionEvents(_map);
				}
					// Otherwise only enable on the layout document
				else
				{
					if (docView is ILayoutDocumentView)
					{
						SetEnabled(true);
					}
					else
					{
						SetEnabled(false);
					}
				}
			}
			else
			{
				SetEnabled(false);
			}
		}
		/// <summary>
		/// Reruns the insertable-layer check when the insertion filter changes, with no change to
		/// subscriptions.
		/// </summary>
		private void Tools_InsertableChanged(object sender, MapLayerFilterChangedEventArgs e)
		{
			IFeatureViewerDocumentView docView = this.WindowManager.ActiveDocumentView as IMapDocumentView;
			if (docView != null)
			{
				MapTools tools = docView.Tools;
				AddMapTool addTool = tools[toolName] as AddMapTool;
				bool valid = false;
				if (addTool != null)
				{
					MapLayerEnumerator myLayerEnum = addTool.GetMapLayerEnumerator(addTool.InsertionLayerFilter);
					valid = myLayerEnum.MoveNext();
				}
				SetEnabled(valid);
			}
		}
		protected override void LayerAddedHandler(object sender, CollectionEventArgs e)
		{
			WindowManager_ActiveDocumentViewChanged(sender, e);
		}
		/// <summary>
		/// Group layer handlers are removed before the state is recomputed, so a detached group
		/// layer no longer raises updates.
		/// </summary>
		protected override void LayerRemovedHandler(object sender, CollectionEventArgs e)
		{
			// If the layer being removed is a group layer we need to unsubscribe those handlers
			GroupLayer groupLayer = e.Item as GroupLayer;
			if (groupLayer != null)
			{
				groupLayer.Added -= new CollectionEventHandler(LayerAddedHandler);
				groupLayer.Removed -= new CollectionEventHandler(LayerRemovedHandler);
			}

			// Always call the re-enable command to account for any case where the command
			// should be disabled
			WindowManager_ActiveDocumentViewChanged(sender, e);
		}
	}
	/// <summary>
	/// add point tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class AddPointToolCommand:AddToolCommandBase
	{
		private AddPointToolCommand()
		{
			toolName = "AddPoint";
		}

		public static readonly AddPointToolCommand Instance = new AddPointToolCommand();
	}
	/// <summary>
	/// add line tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class AddLineToolCommand:AddToolCommandBase
	{
		private AddLineToolCommand()
		{
			toolName = "AddLine";
		}

		public static readonly AddLineToolCommand Instance = new AddLineToolCommand();
	}
	/// <summary>
	/// add polyline tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class AddPolylineToolCommand:AddToolCommandBase
	{
		private AddPolylineToolCommand()
		{
			toolName = "AddPolyline";
		}

		public static readonly AddPolylineToolCommand Instance = new AddPolylineToolCommand();
	}
	/// <summary>
	/// add polygon tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class AddPolygonToolCommand:AddToolCommandBase
	{
		private AddPolygonToolCommand()
		{
			toolName = "AddPolygon";
		}

		public static readonly AddPolygonToolCommand Instance = new AddPolygonToolCommand();
	}
	/// <summary>
	/// add rectangle tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class AddRectangleToolCommand:AddToolCommandBase
	{
		private AddRectangleToolCommand()
		{
			toolName = "AddRectangle";
		}

		public static readonly AddRectangleToolCommand Instance = new AddRectangleToolCommand();
	}
	/// <summary>
	/// add circle tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class AddCircleToolCommand:AddToolCommandBase
	{
		private AddCircleToolCommand()
		{
			toolName = "AddCircle";
		}

		public static readonly AddCircleToolCommand Instance = new AddCircleToolCommand();
	}
	/// <summary>
	/// add ellipse tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class AddEllipseToolCommand:AddToolCommandBase
	{
		private AddEllipseToolCommand()
		{
			toolName = "AddEllipse";
		}

		public static readonly AddEllipseToolCommand Instance = new AddEllipseToolCommand();
	}
	/// <summary>
	/// add arc tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class AddArcToolCommand:AddToolCommandBase
	{
		private AddArcToolCommand()
		{
			toolName = "AddArc";
		}

		public static readonly AddArcToolCommand Instance = new AddArcToolCommand();
	}
	/// <summary>
	/// add text tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class EditTextToolCommand:AddToolCommandBase
	{
		private EditTextToolCommand()
		{
			// This command drives the tool named AddText, so toolName differs from the class name.
			toolName = "AddText";
		}

		public static readonly EditTextToolCommand Instance = new EditTextToolCommand();
	}
	/// <summary>
	/// zoom in tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class ZoomInToolCommand:MiscToolCommandBase
	{
		private ZoomInToolCommand()
		{
			toolName = "ZoomIn";
		}

		public static readonly ZoomInToolCommand Instance = new ZoomInToolCommand();
	}
	/// <summary>
	/// label tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class LabelToolCommand:MiscToolCommandBase
	{
		private LabelToolCommand()
		{
			toolName = "Label";
			WindowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);
			SetEnabled(false);
		}

		/// <summary>
		/// Enabled only for a map view with at least one layer; layout views and other documents
		/// disable it.
		/// </summary>
		private void WindowManager_ActiveDocumentViewChanged(object o, EventArgs e)
		{
			// Get the active document view as a document to test the views type
			IFeatureViewerDocumentView docView = WindowManager.ActiveDocumentView as IFeatureViewerDocumentView;

			// If the document is not null, then the returned view is a Map or Layout view
			if (docView != null)
			{
				// For map windows, the command is enabled, but if there are no layers
				// in the map, then it will be disabled
				if (docView is IMapDocumentView)
				{
					Map map = ((IMapDocumentView)docView).MapControl.Map;
					// With a null map the enabled state is left as it was.
					if (map != null)
					{
						SetEnabled(map.Layers.Count > 0);
					}
				}
					// For the layout view, we need to disable the command since the Label
					// Tool is not used.
				else if (docView is ILayoutDocumentView)
				{
					SetEnabled(false);
				}
				else
				{
					SetEnabled(false);
				}
			}
			else
			{
				SetEnabled(false);
			}
		}

		public static readonly LabelToolCommand Instance = new LabelToolCommand();
	}
	/// <summary>
	/// zoom out tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class ZoomOutToolCommand:MiscToolCommandBase
	{
		private ZoomOutToolCommand()
		{
			toolName = "ZoomOut";
		}

		public static readonly ZoomOutToolCommand Instance = new ZoomOutToolCommand();
	}
	/// <summary>
	/// center tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class CenterToolCommand:MiscToolCommandBase
	{
		private CenterToolCommand()
		{
			toolName = "Center";
		}

		public static readonly CenterToolCommand Instance = new CenterToolCommand();
	}
	/// <summary>
	/// pan tool CommandBase object
	/// implements singleton pattern
	/// </summary>
	public sealed class PanToolCommand:MiscToolCommandBase
	{
		private PanToolCommand()
		{
			toolName = "Pan";
		}

		public static readonly PanToolCommand Instance = new PanToolCommand();
	}

	/// <summary>
	/// View Statistics Window
	/// </summary>
	public sealed class ViewStatisticsCommand : CommandBase
	{
		private ViewStatisticsCommand()
			: base()
		{
			SetEnabled(true);	// This command is always enabled
		}
		public override void Execute()
		{
			StatisticsForm statisticsForm = this.WindowsApplication.StatisticsForm;

			if (statisticsForm != null)
			{
				if (!statisticsForm.DockProperties.Docked)
				{
					// Docked on the left at width 200 only if not already docked, so a position
					// the user chose is kept.
					statisticsForm.DockProperties.Dock(DockingStyle.Left, 200, null);
				}
				if (!statisticsForm.DockProperties.Visible)
				{
					statisticsForm.DockProperties.Visible = true;
				}
				// Activated every time so a docked but hidden-behind panel comes to the front.
				statisticsForm.DockProperties.Activate();
			}
		}
		public static readonly ViewStatisticsCommand Instance = new ViewStatisticsCommand();
	}
	/// <summary>
	/// View layer Control Window
	/// </summary>
	public sealed class ViewLayerControlCommand : CommandBase
	{
		private ViewLayerControlCommand()
			: base(true)
		{
		}
		public override void Execute()
		{
			LayerControlForm layerControlForm = this.WindowsApplication.LayerControlForm;
			if (layerControlForm != null)
			{
				if (!layerControlForm.DockProperties.Docked)
				{
					// Same as the statistics panel but at width 300; an existing dock position is
					// kept.
					layerControlForm.DockProperties.Dock(DockingStyle.Left, 300, null);
				}
				if (!layerControlForm.DockProperties.Visible)
				{
					layerControlForm.DockProperties.Visible = true;
				}
				layerControlForm.DockProperties.Activate();
			}
		}
		public static readonly ViewLayerControlCommand Instance = new ViewLayerControlCommand();
	}

	/// <summary>
	/// ViewStatusbar command class
	/// </summary>
	public sealed class ViewStatusBarCommand: TeltaTro.Windows.CheckCommandBase
	{
		public static readonly ViewStatusBarCommand Instance = new ViewStatusBarCommand();
		IApplicationForm _form = null;

		/// <summary>
		/// The status bar is reachable only through this framework's Application type; any other
		/// host leaves the command disabled.
		/// </summary>
		ViewStatusBarCommand():base(true)
		{
			// Check to see if the application is our application, then we can initialize this command correctly
			TeltaTro.Windows.Framework.Application a = WindowsApplication as TeltaTro.Windows.Framework.Application;

			if(a != null)
			{
				SetEnabled(true);	// This command is always enabled
				_form = a.ApplicationForm;
				// With no status bar the command is enabled but unchecked, and Execute does
				// nothing.
				if(_form.StatusBar != null)
				{
					_form.StatusBar.VisibleChanged += new EventHandler(VisibleChangedHandler);

					SetChecked(_form.StatusBar.Visible);	// Set the command to the current state.
				}
			}
			else
			{
				// For all other applications, the command is always disabled since it can't find the status bar.
				SetEnabled(false);
			}
		}

		public override void  Execute()
		{
			// Toggle the state of the status bar
			if(_form != null && _form.StatusBar != null)
				_form.StatusBar.Visible = !_form.StatusBar.Visible;			
		}

		void VisibleChangedHandler(object sender, EventArgs e)
		{
			// Bound only when _form and its status bar were found, so those references are present
			// here.
			SetChecked(_form.StatusBar.Visible);	// Stay in sync with the status bar.
		}
	}

	/// <summary>
	/// Go Back to the Previous View
	/// </summary>
	public sealed class PreviousViewCommand : CommandBase
	{
		public static readonly PreviousViewCommand Instance = new PreviousViewCommand();
		FeatureViewerViewList _viewList = null;

		/// <summary>
		/// Undo-style status so it behaves like Undo for map views.
		/// </summary>
		private PreviousViewCommand()
		{
			// This command is Benign since it effectively acts as an Undo command but for views.
			SetUndoStatus(UndoStatus.Benign);

			// Disabled by default since it does not apply for the majority of the documents in the DocumentWindow.
			SetEnabled(false);

			Attach();
		}

		public void Attach()
		{
			WindowManager.ActiveDocumentViewChanged += new EventHandler(WindowManager_ActiveDocumentViewChanged);
		}
		public void Detach()
		{
			WindowManager.ActiveDocumentViewChanged -= new EventHandler(WindowManager_ActiveDocumentViewChanged);
		}
		public override void Execute()
		{
			if (_viewList != null)
				_viewList.BackView();
		}
		/// <summary>
		/// The previous view list is unsubscribed first so a list from an inactive view cannot
		/// change this command's state.
		/// </summary>
		private void WindowManager_ActiveDocumentViewChanged(object o, EventArgs e)
		{
			if (_viewList != null)
			{
				_viewList.CurrentIndexChanged -= new EventHandler(ViewList_CurrentIndexChanged);
				_viewList = null;
				SetEnabled(false);
			}

			// Get the active document view as a document to test the views type
			IFeatureViewerDocumentView docView = WindowManager.ActiveDocumentView as IFeatureViewerDocumentView;

			// If the document is not null, then the returned view is a Map or Layout view
			if (docView != null)
			{
				_viewList = docView.ViewList;

				
				if (_viewList != null)
				{
					_viewList.CurrentIndexChanged += new EventHandler(ViewList_CurrentIndexChanged);
					// Enabled only while the active view's list has an earlier view to go back to.
					SetEnabled(_viewList.HasBackView);
				}
			}
		}
		private void ViewList_CurrentIndexChanged(object o, EventArgs e)
		{
			FeatureViewerViewList viewList = o as FeatureViewerViewList;
			if (viewList != null)
			{
				// Ignores events from any list other than the one currently tracked.
				if (object.ReferenceEquals(viewList,_viewList))
				{
					SetEnabled(_viewList.HasBackView);
				}
			}
		}
	}
}
