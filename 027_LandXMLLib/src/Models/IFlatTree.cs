namespace LandXmlLib.Models
{
    public interface IFlatTree
    {
        /// <summary>
        /// Adds one flattened entry at the given depth level and returns the node it creates.
        /// </summary>
        IFlatTreeNode AddEntry(int level, string name, string type, bool enabled);
    }
}
