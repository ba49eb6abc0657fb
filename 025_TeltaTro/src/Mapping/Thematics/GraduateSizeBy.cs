namespace TeltaTro.Mapping.Thematics
{
	/// <summary>
	/// Defines the scale on which the size of the symbols on a thematic graduated symbol map are based.
	/// </summary>
	public enum GraduateSizeBy
	{
		/// <summary>
		/// Symbol size is varied by square root of the range.
		/// </summary>
		SquareRoot = 0,
		
		/// <summary>
		/// Size of symbols varies linearly with range values.
		/// </summary>
		Constant = 1,
		
		/// <summary>
		/// Symbol size is varied by the logarithm of the range.
		/// </summary>
		Log = 2,
		// Names the script engine (061) uses.
		Logarithmic = Log
	}
}
