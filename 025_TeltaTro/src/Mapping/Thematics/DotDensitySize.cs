namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	/// Defines the size of the dots used to display a thematic dot-density map.
	/// </summary>
	public enum DotDensitySize
	{
		/// <summary>Small dots.</summary>
		Small = 0,
		
		/// <summary>Large dots.</summary>
		Large = 1
	}
}
