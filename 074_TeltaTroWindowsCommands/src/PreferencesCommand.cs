namespace TeltaTro.Windows.Commands
{
	#region Namespaces
	using TeltaTro.Mapping;
	using TeltaTro.Styles;
	using TeltaTro.Windows.Application;
	using TeltaTro.Windows.Dialogs;
	using TeltaTro.L10N;
	#endregion

	/// <summary>
	/// Shows the preferences dialog.
	/// </summary>
	public sealed class PreferencesCommand : CommandBase
	{
		public static readonly PreferencesCommand Instance = new PreferencesCommand();

		// Prevent callers from constructing their own instance
		private PreferencesCommand() : base()
		{
			// Preferences do not depend on an open document, so the command is enabled from the
			// start.
			SetEnabled(true);
		}

		public override void Execute()
		{
			// The dialog is shown modally and disposed once it closes.
			PreferencesDlg preferencesDlg = new PreferencesDlg();

			preferencesDlg.ShowDialog();

			preferencesDlg.Dispose();
		}
	}
}
