/*
 * Busy state for a view model: a flag and its progress text.
 */
namespace Lanbevel.NOAAStormGenerator.Presentation.ViewModels.Interfaces
{
    public interface IShowProgressViewModel
    {
        string BusyText { get; set; }
        bool IsBusy { get; set; }
    }
}
