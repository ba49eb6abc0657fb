namespace TeltaTro.StylesWrapper
{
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
}
