#region Using directives

using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;

#endregion

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Command for redoing an undo operation.
	/// </summary>
	public sealed class RedoCommand : CommandBase
	{
		/// <summary>
		/// The field initializer runs before the constructor body, so the application object must
		/// already exist when the shared instance is first created; Attach in the constructor
		/// relies on it.
		/// </summary>
		Application.Application _app = Application.Application.GetApplication() as Application.Application;
		/// <summary>
		/// Shared instance
		/// </summary>
		public static readonly RedoCommand Instance = new RedoCommand();

		RedoCommand() : base(false, UndoStatus.None)
		{
			// Subscribing at construction keeps the enabled state in step with the redo stack from
			// the first change onward.
			Attach();
		}

		/// <summary>
		/// Attaches this command to its application's <see cref="UndoStackChanged"/> event. This causes the command to
		/// enable or disable itself as necessary as the undo stack changes.
		/// </summary>
		public void Attach()
		{
			_app.UndoStackChanged += HandleRedoStackChanged;
		}

		/// <summary>
		/// Detaches this command from its application's <see cref="UndoStackChanged"/> event. This causes the command to
		/// no longer involuntarily enable or disable itself as the undo stack changes.
		/// </summary>
		public void Detach()
		{
			_app.UndoStackChanged -= HandleRedoStackChanged;
		}

		/// <summary>
		/// Enabled state follows RedoEnabled after every undo stack change, whatever kind of change
		/// raised the event.
		/// </summary>
		private void HandleRedoStackChanged(object o, UndoStackChangedEventArgs e)
		{
			SetEnabled(_app.RedoEnabled);
		}

		/// <summary>
		/// Executes the command. Simply tells its application to redo the most recently undone operation.
		/// </summary>
		public override void Execute()
		{
			_app.Redo();
		}
	}
}
