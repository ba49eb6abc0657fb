using System;
using System.Windows.Forms;

using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Controller to enable or disable the event source based on the command's Enabled property, and execute
	/// the command when the event source is activated.
	/// </summary>
	public class UndoCommandController : CommandController
	{
		/// <summary>
		/// Constructs an instance of the UndoCommandController class with the parameters specified.
		/// </summary>
		/// <param name="command">The command to associate with this controller.  Must not be null.</param>
		/// <param name="initiatingEventSource">The event source to associate with this controller.</param>
		/// <exception cref="ArgumentNullException">
		/// Thrown if command is null.
		/// </exception>
		public UndoCommandController(ICommand command, object initiatingEventSource) : base(command, initiatingEventSource)
		{
		}

		public override void Activate()
		{
			if(Command != null)
			{
				// Normally one undo step; a pending selection on the undo list instead undoes
				// ActionCount steps at once.
				int times = 1;
				// Handle undoing a select item
				UndoItem undoItem = this.InitiatingEventSource as UndoItem;
				if(undoItem != null && undoItem.UndoList.PendingSelection)
				{
					times = undoItem.UndoList.ActionCount;
					// Cleared before executing, so later activations go back to single steps.
					undoItem.UndoList.PendingSelection = false;
				}
				for(int i = 1; i <= times; i++)
					Command.Execute();
			}
		}
	}
}
