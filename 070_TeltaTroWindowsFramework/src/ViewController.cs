using System;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Base controller of a document view: it holds the view, the view's pop-up menu and the view's undo
	/// status, and is the base of the chain that the view's tool controllers decorate. Registering it with
	/// the application starts it; closing it unregisters it.
	/// </summary>
	public abstract class ViewController : Controller
	{
		private IDocumentView _documentView;
		private PopupMenu _popupMenu;

		/// <summary>
		/// Creates the controller of a view; the pop-up menu may be null.
		/// </summary>
		protected ViewController(IDocumentView documentView, PopupMenu popupMenu, UndoStatus undoStatus) : base(undoStatus)
		{
			if (documentView == null)
				throw new ArgumentNullException("documentView");
			_documentView = documentView;
			_popupMenu = popupMenu;
		}

		/// <summary>
		/// The view this controller watches.
		/// </summary>
		public IDocumentView DocumentView
		{
			get { return _documentView; }
		}

		/// <summary>
		/// The pop-up menu shown over the view, or null.
		/// </summary>
		public PopupMenu PopupMenu
		{
			get { return _popupMenu; }
		}

		/// <summary>
		/// Removes the controller from the application's event system and drops its chain.
		/// </summary>
		public override void Close()
		{
			Unregister();
			base.Close();
		}
	}
}
