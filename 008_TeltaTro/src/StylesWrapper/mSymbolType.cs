namespace TeltaTro.StylesWrapper
{
	/// <summary>
	/// Summary description for mSymbolType.
	/// </summary>
	public enum mSymbolType
	{
		/// <summary>
		/// Tells the caller which concrete symbol the ISymbol pointer refers to.
		/// </summary>
		VectorSymbolType = 0,
		FontSymbolType = 1,
		EffSymbolType = 2
	}
}
