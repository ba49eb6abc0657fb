namespace TeltaTro.Types
{
    /// <summary>
    /// Enumeration that represents the different backstage tabs
    /// </summary>
    public enum BackStageTabs
    {
        /// <summary>
        /// The tab that contains the information about the 
        /// version of the TeltaTro Pro and MapBasic. This is the default tab that appears 
        /// on the Backstage.
        /// </summary>
        About,
        /// <summary>
        /// The tab is for the built-in help resource
        /// </summary>
        Resources,
        /// <summary>
        /// The tab for displaying the licenses of the current software
        /// </summary>
        Licenses,
        /// <summary>
        /// This tab is for displaying the options available in TeltaTro Pro 
        /// and at the same time a way of customizing it. 
        /// </summary>
        Options,
        /// <summary>
        /// This tab is for accessing the addin manager in TeltaTro Pro
        /// </summary>
        AddIns,
        /// <summary>
        /// This tab is for accessing the commerce cloud account information in TeltaTro Pro
        /// </summary>
        CommerceCloudAccountTab,

    }

    /// <summary>
    /// Represents the 3rd level options that group multiple option controls
    /// </summary>
    public enum BackStageOptionGroup
    {
        /// <summary>
        /// Group for all Addin options controls
        /// </summary>
        Addin,

        /// <summary>
        /// Group for all System options controls
        /// </summary>
        System,

        /// <summary>
        /// Group for all Window options controls
        /// </summary>
        Window,

        /// <summary>
        /// Group for all Device options controls
        /// </summary>
        Devices,
    }
}
