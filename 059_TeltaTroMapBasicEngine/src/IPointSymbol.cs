namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// Point Symbol Interface: what the TeltaTro, bitmap and TrueType symbols have in common.
    /// </summary>
    public interface IPointSymbol
    {
    }
}
