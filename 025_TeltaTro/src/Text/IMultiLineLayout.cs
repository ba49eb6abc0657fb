namespace TeltaTro.Text
{
	/// <summary>Defines an object that manages multi-line labeling. MultiLine allows the user to manage Justification and Space of multiple lines of text.
	/// </summary>
	public interface IMultiLineLayout
	{
		/// <summary>Gets whether the label currently displays more than one line of text.</summary>
		bool IsMultiLine {get;}

		/// <summary>Gets/sets the Justification of displayed text.</summary>
		Justification Justification {get; set;}

		/// <summary>Gets/sets the Spacing of displayed text.</summary>
		Spacing Spacing{get;set;}
	}
}
