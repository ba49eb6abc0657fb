/*
 * Contract that takes several file paths and one output file name.
 */
namespace LandXmlLib.Exporter
{
    public interface IConsolidatorExporter
    {
        void ConsolidateAndExport(string[] filesToBeConsolidated, string outFileName);
    }
}
