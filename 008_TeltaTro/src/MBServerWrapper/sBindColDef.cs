/*
 * Holds one pending column binding: its ordinal (at least 1), the AllType that receives the
 * column, and a second AllType passed as stat.
 */
namespace TeltaTro.MBServerWrapper
{
    internal class sBindColDef
    {
        public int Ordinal;
        public TeltaTro.AllTypeWrapper.AllType AllTypeColumn;
        public TeltaTro.AllTypeWrapper.AllType Stat;

        public sBindColDef(int ord, TeltaTro.AllTypeWrapper.AllType palt, TeltaTro.AllTypeWrapper.AllType stat)
        {
            Ordinal = ord;
            AllTypeColumn = palt;
            Stat = stat;
        }
    }
}
