namespace TeltaTro.Types
{
    /// <summary>
    /// Value is a string whatever the MapBasic type of the global, so the caller converts it.
    /// </summary>
    public interface IGlobalVariable
    {
        /// <summary>
        /// A string that specifies the name of the global (case-insensitive).
        /// </summary>
        [MapBasicAlias("GlobalVarName")]
        string Name { get; }

        /// <summary>
        /// Access to the global lib item
        /// </summary>
        [MapBasicAlias("GlobalVarValue")]
        string Value { get; set; }
    }
}
