using System;
using System.Windows.Forms;
using System.Drawing;
using TeltaTro.Geometry;
using TeltaTro.Layout;
using TeltaTro.Layout.Windows;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Framework;
using TeltaTro.Tools;

namespace TeltaTro.Layout.Windows
{
	/// <summary>
	/// This is a subclass of LayoutDocumentPort, which produces a
	/// document typical to the standard  Windows Layout window.
	/// It supports all of the tools and commands applicable to a Map view, plus
	/// others that effect its display in the Layout window.
	/// </summary>
	public class EmptyMapLayoutPort : LayoutDocumentPort, IMapDocumentView
	{
		#region Member variables and instantiation
		private EmbeddedMapControl _mapControl = null;
		private TeltaTro.Windows.MapProperties _mapProperties = null;
		private TeltaTro.Mapping.FeatureViewerViewList _viewList = null;
		private TeltaTro.Windows.Commands.MapViewController _mapViewController;

		/// <summary>
		/// Constructor that initializes an EmptyMapLayoutPort object.  Inserting this port allows
		/// you to submit your own drawing method to render 
		/// </summary>
		public EmptyMapLayoutPort()
		{
			//init the map for the map control
			_mapControl = new EmbeddedMapControl(this, null);
			// The map is read from the control because none is passed in; the control must have
			// created its own map.
			Map m = _mapControl.Map;

			// Make the title sensitive to changes on a setting for the document level info then.
			base.Caption = m.Alias;
			// Setup the placeholder tag
			this.PlaceholderTag = AppResourceManager.Resources.GetString("MapLayoutPort.DefaultPlaceholderTag");

			// A placeholder cannot be dragged, although it still accepts maps dropped onto it.
			this.IsDraggable = false;
			
			_viewList = new MapViewList(_mapControl.Map);

			// This port is specific to map documents as well as 
			// specific menus on the window menubar.  Set it's initial menu Id. 
			InitialMenuId = MenuId.Map;

			_mapProperties = new TeltaTro.Windows.MapProperties();

			// Get the map view commad controller for the menu controls.
			_mapViewController = new MapViewController(this);
            _mapViewController.Register();

            if (null != _mapViewController.PopupMenu)
			{
				// Remove MapControl from the popup menu because it will be passed to the parent LayoutControl.
				_mapViewController.PopupMenu.RemoveControl(MapControl);
			}
		}
		#endregion

		/// <summary>
		/// Clone to create another map document.
		/// </summary>
		/// <returns>The new map document.</returns>
		public override object Clone()
		{
			// Clone the Map
			Map newWindowMap =
				(Map)MapControl.Map.Clone();    

			// Create the new win32 window, parenting the view map to the embedded map control.
			MapLayoutPort langBarAddMapPort =  new MapLayoutPort(newWindowMap);

			// Parent the view's map to the new management win32 window.
			// Replace the embedded window handle with null so the ParentHandle or Visibility is not set in OnChanged 
			(langBarAddMapPort.Control as TeltaTro.Windows.Controls.MapControl).Map.Handle = IntPtr.Zero;

			// Return new map platform document
			return langBarAddMapPort;
		}

		/// <summary>
		/// Return the actual Windows Form control that is doing the drawing.
		/// </summary>
		override public Control Control
		{
			get { return _mapControl; }
		}

		override public void Dispose() 
		{ 
			base.Dispose(); // closes the win32 frame
		}

		#region MapLayoutPort
		/// <summary>
		/// Returns the EmbeddedMapControl
		/// </summary>
		public TeltaTro.Windows.Controls.MapControl MapControl
		{
			get { return _mapControl; }
		}

		/// <summary>
		/// Returns the property sheet for reconcilling with the LayoutDocumentPort.
		/// </summary>
		public TeltaTro.Windows.MapProperties MapProperties
		{
			get { return _mapProperties; }
		}

		/// <summary>
		/// Update the display of the map.
		/// </summary>
		override public void Redraw()
		{
			_mapControl.Map.Invalidate();
		}

		/// <summary>
		/// Draws a white area with the border and the placeholder tag.
		/// </summary>
		/// <param name="graphic">Graphic that holds the image</param>
		/// <param name="rectBounds">Bounds to draw into</param>
		/// <param name="printing">True, if doing a print else false</param>
		public override void DrawInactiveView(Graphics graphic, ref System.Drawing.Rectangle rectBounds, bool printing)
		{
			// Fill the layout view with white
			SolidBrush bkgroundBrush = new SolidBrush(Color.White);
			graphic.FillRectangle(bkgroundBrush, rectBounds);
			
			// Draw border
			this.DrawBorder(graphic, ref rectBounds, printing);

			// Draw placeholder tag
			this.DrawPlaceholderTag(graphic, ref rectBounds, printing);
		}

		/// <summary>
		/// An empty map has no image to update for the DpiX.
		/// </summary>
		/// <param name="dpi">Amount to use as "dots/Inch</param>
		public override void SetDpiX(float dpi)
		{
		}

		/// <summary>
		/// Updates the draw attributes if necessary when the layout uses the high contrast mode.
		/// </summary>
		/// <param name="drawingAttributes">drawing attributes for themes, styles, pointmaps, etc.</param>
		public override void SetDrawingAttributes(DrawingAttributes drawingAttributes)
		{

		}

		public override void Activate()
		{
			// Disallow activation of the port unless placeholder editing mode
			// through the Layout Command Controller. Without this, the toolbar
			// buttons will still be enabled and map tools will be active.
			if (this.PlaceholderEditingMode)
				base.Activate();
		}

		/// <summary>
		/// Handle the pre checks that must pass for the map or MapControl 
		/// to accept the dragging object as a source.
		/// </summary>
		/// <param name="dea">The MapControl or Map being passed.</param>
		/// <returns>If the drag source is accepted or not.</returns>
		override public bool AcceptsDragSource(DragEventArgs dea)
		{
			return dea.Data.GetDataPresent(typeof(IMapDocumentView));
		}

		public TeltaTro.Tools.MapTools Tools
		{
			get { return _mapControl.Tools; }
		}

		public TeltaTro.Mapping.FeatureViewerViewList ViewList
		{
			get { return _viewList; }
		}
		#endregion


		#region Scale bar

		public event System.EventHandler ScaleBarAdded;
		public event System.EventHandler ScaleBarRemoved;

		public ScaleBarAdornmentControl ScaleBarAdornmentControl
		{
			get { return null; }
		}

		/// <summary>
		/// Does nothing; an empty map has no scale bar.
		/// </summary>
		public void AddScaleBar()
		{
		}

		/// <summary>
		/// Removes and returns the current ScaleBarAdornmentControl, if there is one.
		/// </summary>
		public ScaleBarAdornmentControl RemoveScaleBar()
		{
			return null;
		}

		#endregion

		#region IDocumentView Members

		public override string Title
		{
			get
			{
				return _mapControl.Map.Name;
			}
		}

		bool IDocumentView.IsPrintable()
		{
			return false;
		}

		void IDocumentView.Print()
		{
		}

		void IDocumentView.PrintPreview()
		{
		}

		void IDocumentView.PageSetup()
		{
		}

		void IDocumentView.Close()
		{
			base.Close();
		}

		TeltaTro.Windows.Framework.Menu IDocumentView.Menu
		{
			get { return base.Menu; }
			set { base.Menu = value; }
		}

		PopupMenu IDocumentView.PopupMenu
		{
			get { return base.PopupMenu; }
			set { base.PopupMenu = value; }
		}

		string IDocumentView.InitialMenuId
		{
			get { return base.InitialMenuId; }
			set { base.InitialMenuId = value; }
		}

		event EventHandler IDocumentView.Closed
		{
			add { base.Closed += value; }
			remove { base.Closed -= value; }
		}
		#endregion
	}

	internal class EmbeddedMapControl : TeltaTro.Windows.Controls.MapControl
	{
		private LayoutPort _port;
        private bool _bToolInProgress;
     
        internal EmbeddedMapControl(LayoutPort port, Map map): base(map)
		{
			_bToolInProgress = false;

            // This control owns the map, so disposing the control also disposes the map.
            ownsMap = true;

			// The control starts at the map's pixel size so that the first layout matches the map
			// extent.
			this.Size = new Size(this.Map.Size.Width, this.Map.Size.Height);
			_port = port;

            Tools.Used += new ToolUsedEventHandler(OnToolUsed);
		}

        private void OnToolUsed(object sender, ToolUsedEventArgs e)
        {
            // The flag is cleared on completion or cancel so that Escape deactivates the port only
            // when no tool is mid-use.
            _bToolInProgress = (e.ToolStatus == ToolStatus.InProgress); 
        }

        protected override void OnKeyDown(KeyEventArgs kea)
        {
            // Escape deactivates only an active port. While a tool is in progress it goes to the
            // base class to cancel that tool instead.
            if (kea.KeyCode == Keys.Escape && _port.Activated)
            {
                // If a tool is in progress let base class deal with the escape key first.
                if (_bToolInProgress)
                    base.OnKeyDown(kea);
                else
                    _port.Deactivate();
            }
            else
                base.OnKeyDown(kea);
        }       
	}
}
