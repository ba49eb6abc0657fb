/*
 * Exposes a settable storm number for a view model to implement.
 */
namespace Lanbevel.NOAAStormGenerator.Presentation.ViewModels.Interfaces
{
    public interface IProjectViewModel
	{
		int StormNo { get; set; }
	}
}
