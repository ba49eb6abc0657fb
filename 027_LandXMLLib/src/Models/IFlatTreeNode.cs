/*
 * One flattened tree entry with its depth level, name, type and enabled and visible flags.
 */
namespace LandXmlLib.Models
{
    public interface IFlatTreeNode
    {
        int Level { get; set; }
        string Name { get; set; }
        string Type { get; set; }
        bool Enabled { get; set; }
        bool Visible { get; set; }
    }
}
