namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IValueBin
    /// </summary>
    public interface IValueBin
    {
        /// <summary>
        /// Sets the value.
        /// </summary>
        object Value { set;}

        /// <summary>
        /// Gets the style.
        /// </summary>
        IBinStyle Style { get; }
    }
}
