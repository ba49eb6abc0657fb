/*
 * A layout mini toolbar that holds controls and can be opened or closed.
 */
namespace TeltaTro.Types
{
    public interface ILayoutMiniToolBar : IControl, IControlGroup
    {
        bool IsOpen { get; set; }
    }
}
