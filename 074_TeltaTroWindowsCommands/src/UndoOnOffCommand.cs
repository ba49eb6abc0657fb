#region Using directives

using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;

#endregion

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Commans for undo on/off.
	/// </summary>
	public sealed class UndoOnOffCommand : CheckCommandBase
	{
		/// <summary>
		/// Shared instance
		/// </summary>
		public static readonly UndoOnOffCommand Instance = new UndoOnOffCommand();

		/// <summary>
		/// Starts checked, so the command reports the undo system as on until the user toggles it.
		/// </summary>
		UndoOnOffCommand() : base(true, UndoStatus.None)
		{
		}

		/// <summary>
		/// Executes the command. 
		/// </summary>
		public override void Execute()
		{
			// The base call toggles Checked first, and the new value is then pushed to the
			// application.
			base.Execute();
			Application.Application.GetApplication().UndoSystemIsOn = Checked;
		}
	}
}
