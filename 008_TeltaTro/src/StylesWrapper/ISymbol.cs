namespace TeltaTro.StylesWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/StylesWrapper/ISymbol.cs
	/// <summary>
	/// Summary description for mISymbol.
	/// </summary>
	public interface ISymbol
	{
		/// <summary>
		/// Returns an unmanaged pointer and requires an unsafe context to call.
		/// </summary>
		unsafe void* GetUnManagedcSymbolInternal (); // returns : System.IntPtr
		mSymbolType SymbolType ();
	}
#endif
}
