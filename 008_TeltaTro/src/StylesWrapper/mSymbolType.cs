namespace TeltaTro.StylesWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/mStyleWrapper_Automatic_layout_only.cs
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
#endif
}
