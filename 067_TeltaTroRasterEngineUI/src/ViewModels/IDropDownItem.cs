/*
 * Contract for drop-down entries that pair a settable display name with an integer Id.
 */
namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public interface IDropDownItem
    {
        string DisplayName { get; set; }

        int Id { get; set; }
    }
}
