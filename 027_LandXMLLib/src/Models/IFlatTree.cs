namespace LandXmlLib.Models
{
    public interface IFlatTree
    {
        /// <summary>
        /// Adds one flattened entry at the given depth level and returns the node it creates; an entry
        /// is enabled (exported) unless told otherwise.
        /// </summary>
        IFlatTreeNode AddEntry(int level, string name, string type, bool enabled = true);
    }
}
