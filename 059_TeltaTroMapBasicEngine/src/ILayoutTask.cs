namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ILayoutTask Interface: a layout window to be opened.
    /// </summary>
    public interface ILayoutTask : IWindowTask
    {
    }
}
