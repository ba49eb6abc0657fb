namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Represents the method that handles a change of the undo stack.
	/// </summary>
	public delegate void UndoStackChangedHandler( object sender, UndoStackChangedEventArgs args);

	/// <summary>
	/// Benign marks an action that changes nothing undoable, unlike NotUndoable.
	/// </summary>
	public enum UndoStatus
	{
		Undoable, Benign, NotUndoable,
		// The names the commands and view controllers use: none adds a record or clears the stack.
		None, NoAction, NoSupport, FullyDisabled, DoThrough,
		// The names of the browser commands (052).
		CanUndo = Undoable, CannotUndo = NotUndoable, Unchanged = Benign
	};

	/// <summary>
	/// The reason for the undo stack being changed
	///	</summary>
	public enum UndoStackChangedReason
	{
		/// <summary>
		/// Tells UndoStackChanged subscribers why the stack changed.
		/// </summary>
		UndoStackCleared,
		UndoRecordAdded,
		UndoExecuted,
		RedoExecuted,
		RecordsRemoved
	};
}
