namespace TeltaTro.StylesWrapper
{
    /// <summary>
    /// Provides access to symbol properties.
    /// </summary>
    public partial interface ISymbol
    {
        /// <summary>
        /// Returns a raw unmanaged pointer, so callers need an unsafe context.
        /// </summary>
        unsafe void* GetUnManagedcSymbolInternal();
        mSymbolType SymbolType();
    }
}
