namespace TeltaTro.Types.Data
{
    /// <summary>
    /// A hotlink defintion
    /// </summary>
    [MapBasicExclude]
    public interface IHotLinkDefinition
    {
        /// <summary>
        /// Gets the hotlink definition id
        /// </summary>
        int Id { get; }
        /// <summary>
        /// Gets or set whether the hotlink should relate to the currently selected objects
        /// </summary>
        bool Relative { get; set; }
        /// <summary>
        /// Gets or set whether the hotlink is enabled
        /// </summary>
        bool Enabled { get; set; }
        /// <summary>
        /// Gets or sets when the hotlink should be active
        /// </summary>
        HotlinkMode Mode { get; set; }
        /// <summary>
        /// Gets or sets the hotlink expression (expression yields URL)
        /// </summary>
        string Expression { get; set; }
        /// <summary>
        /// Gets or sets the alias of table to use when evaluating the hotlink. When null, the caption field is used.
        /// NB! For Grid layers this is the name of the grid tile source and will be indentical to the Layer title.
        /// </summary>
        string Alias { get; set; }
    }
}
