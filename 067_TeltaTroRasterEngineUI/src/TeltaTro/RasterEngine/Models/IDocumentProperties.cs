/*
 * Read-only width, height and name of a document, plus a settable Scale.
 */
namespace TeltaTro.RasterEngine.Models
{
    public interface IDocumentProperties
    {
        ulong Width { get; }
        ulong Height { get; }
        string Name { get; }
        int Scale { get; set; }
    }
}
