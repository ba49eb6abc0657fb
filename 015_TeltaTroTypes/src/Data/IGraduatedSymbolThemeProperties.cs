namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An interface used to set/retrieve properties of the graduated symbol thematic.
    /// </summary>
    [MapBasicExclude]
    public interface IGraduatedSymbolThemeProperties : IThemeProperties
    {
        /// <summary>
        /// Gets or sets the symbol graduation method.
        /// </summary>
        GraduationMethodVaryBy MethodVaryBy { get; set; }
        /// <summary>
        /// Gets or sets whether negative values in the expression are displayed using different symbol.
        /// </summary>
        bool ShowNegativeValueSymbol { get; set; }
        /// <summary>
        /// Gets or sets the symbol used to display objects for the lowest possible value.
        /// </summary>
        string SymbolStyleClause { get; set; }
        /// <summary>
        /// Gets or sets the symbol used to display objects with negative values.
        /// </summary>
        string NegativeSymbolStyleClause { get; set; }
        /// <summary>
        /// Gets or sets the value used to denote the maximum value in the thematic.
        /// </summary>
        double ValueAtMax { get; set; }
    }
}
