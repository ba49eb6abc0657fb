namespace TeltaTro.Text
{
	/// <summary>Defines the space between multiple lines of text.</summary>
	public enum Spacing
	{
		/// <summary>The space between lines of text or TeltaTro.Mapping.ILabelProperties.</summary>
		Single = 0,
		
		/// <summary>1.5 times the single line space between lines of text.</summary>
		OnePointFive = 1,
		
		/// <summary>Two times the single line space between lines of text.</summary>
		Double = 2,
		// Names the script engine (061) uses.
		SpacingSingle = Single,
		Spacing15Lines = OnePointFive,
		Spacing2Lines = Double
	}
}
