#region Namespaces
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
#endregion Namespaces

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Defines the interface to a Document View
	/// </summary>
	[DesignerCategory("")]
	public abstract class DocumentForm : BaseForm, IDocumentForm
	{
		#region Data members
		private Rectangle _normalBounds;
		private Menu _menu = null;
		private PopupMenu _contextMenu = null;
		private string _initialMenuId = null;
		#endregion
		#region Constructors
		public DocumentForm()
		{
			// The base size is set before _normalBounds is read, so the first restored bounds
			// already reflect it.
			this.AutoScaleBaseSize = new Size(5, 13);

			// This seeds RestoredBounds in case the form is never moved or resized while in the
			// normal state.
			_normalBounds = this.Bounds;

			//window must have a minimum size ... this doesn't matter in a floating state
			//but when docked this value prevents the window size from becoming zero
			MinimumSize = new Size(100, 100);
		}
		#endregion
		#region Abstract methods
		public abstract void Redraw();
		public abstract bool IsPrintable();
		public abstract void Print();
		public abstract void PrintPreview();
		public abstract void PageSetup();
		#endregion

		#region Menus
		/// <summary>
		/// Gets or sets the menu of the document window.
		/// </summary>
		public new Menu Menu
		{
			get
			{
				return _menu;
			}
			set
			{
				_menu = value;
			}
		}

		/// <summary>
		/// Gets or sets the context menu of the document window.
		/// </summary>
		public PopupMenu PopupMenu
		{
			get
			{
				return _contextMenu;
			}
			set
			{
				_contextMenu = value;
			}
		}

		/// <summary>
		/// Gets or sets the id of the menu shown initially.
		/// </summary>
		public string InitialMenuId
		{
			get
			{
				return _initialMenuId;
			}
			set
			{
				_initialMenuId = value;
			}
		}
		#endregion

		#region IDocumentView
		/// <summary>
		/// Activates the window unless it already is the active document window.
		/// </summary>
		void IDocumentView.Activate()
		{
			// The window is not activated again when it is already active, which avoids repeating
			// activation events.
			if (!object.ReferenceEquals(Application.GetApplication().WindowManager.ActiveDocumentForm, this))
			{
				base.Activate();
			}
		}
		#endregion

		#region Window State handling

		/// <summary>
		/// Handle resizing by keeping track of window size and location
		/// as long as window state is normal (not maximized or minimized)
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			if (WindowState == FormWindowState.Normal)
			{
				// Bounds taken while maximized or minimized would overwrite the restored
				// rectangle, so they are ignored.
				_normalBounds = this.Bounds;
			}
			base.OnResize(e);
		}

		/// <summary>
		/// Handle window movement by keeping track of window size and location
		/// as long as window state is normal (not maximized or minimized)
		/// </summary>
		protected override void OnMove(EventArgs e)
		{
			if (WindowState == FormWindowState.Normal)
			{
				_normalBounds = this.Bounds;
			}
			base.OnMove (e);
		}

		/// <summary>
		/// Gets the bounds of the window the last time it was 
		/// in the normal (restored) state (that is, not maximized
		/// or minimized).
		/// </summary>
		public Rectangle RestoredBounds
		{
			get
			{
				return _normalBounds;
			}
		}

		#endregion
	}
}
