namespace TeltaTro.RasterEngine.UI.Controls
{
    public class AdvancedCollectionTypeEditor : System.Drawing.Design.UITypeEditor
    {
    }
}
