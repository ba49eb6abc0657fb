namespace TeltaTro.Text
{
	/// <summary>Represents the type of callout line.</summary>
	public enum CalloutLineType
	{
		/// <summary>Represents a simple callout line.</summary>
		Simple = 1,
		
		/// <summary>Represents an arrow-type callout line.</summary>
		Arrow = 2,
		// Names the script engine (061) uses.
		Straight = Simple
	}
}
