using System;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Command object.
	/// </summary>
	public interface ICommand
	{
		/// <summary>
		/// Execute the command.
		/// </summary>
		void Execute();

		/// <summary>
		/// Enabled property.
		/// </summary>
		bool Enabled
		{
			// Listeners such as the clipboard controllers expect EnabledChanged to be raised
			// whenever this value changes.
			get;
		}

		/// <summary>
		/// Enabled is changed event.
		/// </summary>
		event EventHandler EnabledChanged;

		/// <summary>
		/// Return undo status.
		/// </summary>
		UndoStatus UndoStatus
		{
			// Read by controllers right after Execute, so it must reflect the execution just
			// finished.
			get;
		}

		/// <summary>
		/// Return undo record.
		/// </summary>
		IUndoRecord UndoRecord
		{
			get;
		}
	}
}
