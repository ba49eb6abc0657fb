namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IMapTask Interface: a map window to be opened.
    /// </summary>
    public interface IMapTask : IWindowTask
    {
    }
}
