using System;
using System.Windows.Forms;
using TeltaTro.Tools;
using TeltaTro.Windows.Framework;
using TeltaTro.Layout.Windows;
using TeltaTro.Windows.Application;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// View controller for the layout document view
	/// </summary>
	public class LayoutController : ViewController
	{
		/// <summary>
		/// Definition for the default popup menu for your control.
		/// </summary>
		public static PopupMenu	DefaultPopupMenu;
		/// <summary>
		/// A private copy of the default items, kept so the shared menu can be restored after a
		/// port replaced its contents.
		/// </summary>
		private PopupMenu _defaultMenuCopy;

		private ILayoutDocumentView LayoutView
		{
			get {return DocumentView as ILayoutDocumentView;}
		}
		private LayoutControl LayoutControl
		{
			// Throws if the document view is not a layout view; the constructor only accepts
			// ILayoutDocumentView.
			get {return LayoutView.LayoutControl;}
		}
		
		/// <summary>
		/// Creates a new instance of the layout view controller
		/// </summary>
		/// <param name="layoutView"></param>
		public LayoutController(ILayoutDocumentView layoutView) : 
			base(layoutView, DefaultPopupMenu, UndoStatus.NoSupport)
		{
			if (PopupMenu != null)
			{
				// Attaches the shared popup menu to this control and hooks BeforePopup so the
				// items can be swapped per click.
				PopupMenu.AddControl(LayoutControl);
				PopupMenu.BeforePopup +=new MouseEventHandler(BeforePopupHandler);
			}
			// The application may be absent, for example when the control is hosted elsewhere;
			// tabbed MDI is then left alone.
			if (TeltaTro.Windows.Framework.Application.GetApplication() != null)
			{
				LayoutControl.TabbedMdi = TeltaTro.Windows.Framework.Application.GetApplication().WindowManager.TabbedMdi;
				TeltaTro.Windows.Framework.Application.GetApplication().WindowManager.TabbedMdiChanged +=new EventHandler(TabbedMdiChangedHandler);
			}
			// create a copy of the default popup menu
			if (DefaultPopupMenu != null)
			{
				// Copies the items at construction, so items added to DefaultPopupMenu later are
				// not seen by this controller.
				_defaultMenuCopy      = new PopupMenu(LayoutControl);
				for (int i = 0; i < DefaultPopupMenu.Count; i++)
				{
					_defaultMenuCopy.AddItem(DefaultPopupMenu[i]);
				}
			}			
		}

		private void TabbedMdiChangedHandler(object sender, EventArgs args)
		{
			// Assumes the event sender is the WindowManager; any other sender would cause a null
			// reference.
			LayoutControl.TabbedMdi = ( sender as WindowManager).TabbedMdi;
		}
		/// <summary>
		/// Called after the view is activated
		/// </summary>
		public override void Start()
		{
			base.Start();
		}

		/// <summary>
		/// Called when the view ceases to have active focus
		/// </summary>
		public override void Stop()
		{
			base.Stop();
		}

		/// <summary>
		/// Called to close down the view controller. This unregisters
		/// all of the event handlers and commands
		/// </summary>
		public override void Close()
		{
			if (TeltaTro.Windows.Framework.Application.GetApplication() != null)
			{
				// Unhooked before base.Close so no tabbed MDI change reaches a closed controller.
				TeltaTro.Windows.Framework.Application.GetApplication().WindowManager.TabbedMdiChanged -= new EventHandler(TabbedMdiChangedHandler);
			}
			if (PopupMenu != null)
			{
				// Detaches from the shared menu so it stops routing popups to this control.
				PopupMenu.RemoveControl(LayoutControl);
				PopupMenu.BeforePopup -= new MouseEventHandler(BeforePopupHandler);
			}
			base.Close();
		}
		/// <summary>
		/// Change the entire context menu; used for new style ports
		/// </summary>
		/// <param name="replacementMenu"></param>
		private void ReplacePopupMenu(PopupMenu replacementMenu)
		{
			// Empties the menu item by item from the front, because the items belong to the shared
			// menu.
			while (PopupMenu.Count > 0)
			{
				PopupMenu.RemoveAt(0);
			}
			// A null replacement leaves the menu empty.
			if (replacementMenu != null)
			{
				for (int i = 0; i < replacementMenu.Count; i++)
				{
					PopupMenu.AddItem(replacementMenu[i]);
				}
			}
		}
		/// <summary>
		/// Handle before popup for replacing the right menu as appropriate
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void BeforePopupHandler(object sender, MouseEventArgs e)
		{
			// A port under the cursor supplies its own full menu; otherwise the saved default
			// items are put back.
			LayoutPort port = LayoutControl.PortForContextMenu;

			if (port != null)
			{
				// replace the entire context menu
				ReplacePopupMenu(port.ContextMenu);
			}
			else
			{
				ReplacePopupMenu(_defaultMenuCopy);
			}			
		}
	}

}
