namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// How a wizard step (a dialog shown by <see cref="CreateThemeWizard"/>) was left.
	/// </summary>
	public enum WizardStepResult
	{
		None,
		Next,
		Previous,
		/// <summary>The Back button: the same step as <see cref="Previous"/>.</summary>
		Back = Previous,
		Done,
		Cancel,
		/// <summary>Cancelled after changes were applied.</summary>
		FinishedWithoutApplying,
		ApplyCancel = FinishedWithoutApplying,
		AppliedCancel = FinishedWithoutApplying
	}

	/// <summary>
	/// A dialog that can be a step of a wizard.
	/// </summary>
	public interface IWizardEnabled
	{
		WizardStepResult WizardStepResult { get; }
	}

	/// <summary>
	/// The kinds of theme the theme wizard creates.
	/// </summary>
	public enum ThemeType
	{
		Ranged,
		IndividualValue,
		DotDensity,
		GraduatedSymbol,
		Bar,
		Pie,
		RangedLabel,
		IndividualValueLabel
	}

	/// <summary>
	/// Which columns a table and column step offers.
	/// </summary>
	public enum ColumnTypeFilter
	{
		Numeric,
		NumericAndDate,
		Alphanumeric
	}
}
