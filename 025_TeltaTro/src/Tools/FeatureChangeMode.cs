namespace TeltaTro.Tools
{
	/// <summary>
	/// Enumeration for the particular type of change that occurs to a 
	/// geographic feature in the map control. 
	/// </summary>
	public enum FeatureChangeMode
	{
		/// <summary>Move.</summary>
		Move = 0,

		/// <summary>Resize.</summary>
		Resize = 1,

		/// <summary>Rotate.</summary>
		Rotate = 2,

		/// <summary>Delete.</summary>
		Delete = 3
	}
}
