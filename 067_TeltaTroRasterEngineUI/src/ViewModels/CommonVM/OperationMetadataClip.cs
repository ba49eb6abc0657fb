/*
 * Adds a second input file name to the operation metadata fields.
 */
namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    public class OperationMetadataClip : OperationMetaData
    {
        public string OperationSecondaryInputFileName;
        public OperationMetadataClip()
        {

        }
    }
}
