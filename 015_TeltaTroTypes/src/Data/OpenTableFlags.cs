namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Members are single bits meant to be combined, e.g. Hide | ReadOnly = 0x3. Without [Flags],
    /// ToString of such a combination prints 3. No member is 0.
    /// </summary>
    [MapBasicExclude]
    public enum OpenTableFlags
    {
        /// <summary>
        /// Hides the table from list of tables opened by Mapper
        /// </summary>
        Hide = 0x1,

        /// <summary>
        /// Read Only (cannot be modified)
        /// </summary>
        ReadOnly = 0x2,

        /// <summary>
        /// When indexing a file using Mapper or the programmable API. See Table Indexes in the Mapper documentation for more information.
        /// </summary>
        NoIndex = 0x4,

        /// <summary>
        /// Deny write to table
        /// </summary>
        DenyWrite = 0x8,

        /// <summary>
        /// Make the table editable
        /// </summary>
        Interactive = 0x10
    }
}
