using System;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Represents a single undoable/redoable action in a series of (@see UndoArray).
	/// </summary>
	public interface IUndoRecord : IDisposable
	{
		/// <summary>
		/// Text that will be shown in tooltips or menu item.
		/// </summary>
		string UndoTip { get; }

		/// <summary>
		/// Text that will be shown in tooltips or menu item.
		/// </summary>
		string RedoTip { get; }

		/// <summary>
		/// Undo the steps recorded in the record.
		/// </summary>
		void Undo();

		///<summary>
		/// Redo the steps already undone in the record.
		///</summary>
		void Redo();
	}

	/// <summary>
	/// An undo record that is always associated with a view.
	/// </summary>
	public interface IViewUndoRecord : IUndoRecord
	{
		/// <summary>
		/// The view associated with the undo record.
		/// </summary>
		IDocumentView View { get; }
	}
}
