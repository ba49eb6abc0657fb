/*
 * Declares a lookup of a string by resource table name and resource name.
 */
namespace TeltaTro.Engine
{
    public partial interface IResources
    {
        string GetTableString(string resourceTable, string resName);
    }
}
