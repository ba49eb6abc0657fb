using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// Abstract base class for an undo record which requires activation of the associated document view 
	/// before the undo/redo operation itself.
	/// </summary>
	public abstract class DocumentViewUndoRecord : IViewUndoRecord
	{
		/// <summary>
		/// The view is required; Undo and Redo dereference it without a null check.
		/// </summary>
		private IDocumentView _view;

		/// <summary>
		/// Constructor.
		/// </summary>
		public DocumentViewUndoRecord(IDocumentView view) 
		{
			_view = view;
		}

		/// <summary>
		/// Undo the operation.
		/// </summary>
		public virtual void Undo()
		{
			// Subclasses call base first so the view is active before their own undo work runs.
			_view.Activate();
		}

		/// <summary>
		/// Redo the operation.
		/// </summary>
		public virtual void Redo()
		{
			_view.Activate();
		}

		/// <summary>
		/// Tooltip text for undo menu item.
		/// </summary>
		public abstract string UndoTip
		{
			get;
		}

		/// <summary>
		/// Tooltip text for redo menu item.
		/// </summary>
		public abstract string RedoTip
		{
			get;
		}

		/// <summary>
		/// Revert all modifications completed.
		/// </summary>
		public virtual void Dispose()
		{
		}

		/// <summary>
		/// Gets the associated document view.
		/// </summary>
		public IDocumentView View
		{
			get
			{
				return _view;
			}
		}
	}
}
