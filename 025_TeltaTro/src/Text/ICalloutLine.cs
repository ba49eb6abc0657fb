namespace TeltaTro.Text
{
	/// <summary>Establishes a method of defining a callout line.</summary>
	public interface ICalloutLine
	{
		/// <summary>Gets or sets to use a callout line.</summary>
		bool Use{get;set;}

		/// <summary>Gets or sets the type of callout line.</summary>
		CalloutLineType Type{get;set;}

		/// <summary>Gets or sets the point where the callout line ends.</summary>
		TeltaTro.Geometry.Point Target{get;set;}
	}
}
