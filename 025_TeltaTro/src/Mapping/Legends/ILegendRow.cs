namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// Defines a row of text within a legend.
	/// </summary>
	public interface ILegendRow
	{
		/// <summary>Gets whether the row text has been manually changed.</summary>
		bool Manual{get;}

		/// <summary>Gets/sets the text that appears in the row of the legend.</summary>
		string Text{get; set;}

		/// <summary>Gets or sets whether the text appears in the row of the legend.</summary>
		bool Visible{get; set;}
	}
}
