/*
 * Singleton data type named "Symbol". The static constructor creates the only instance, Ref
 * returns it, and the private constructor prevents any other.
 */
namespace TeltaTro.MapBasic.Symbols
{
    public class SymbolType : DataType
    {
        private static SymbolType only;

        public static SymbolType Ref {get{return only;}}

        static SymbolType()
        {
            only = new SymbolType();
        }

        private SymbolType() : base("Symbol") { }
    }
}
