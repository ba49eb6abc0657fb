namespace MarketplaceContentManagement
{
    /// <summary>
    /// Issues that arise during the download process
    /// </summary>
    public enum EnumErrorType
    {
        /// <summary>
        /// Something happened during the install process
        /// </summary>
        InstallFailed,
        /// <summary>
        /// We were unable to copy the file(s) from the repository
        /// to the client machine.
        /// </summary>
        CopyFileIssue,
        /// <summary>
        /// We were unable to successfully terminate the graph and TeltaTro apps
        /// </summary>
        UnableToTerminateRunningApp,
        /// <summary>
        /// Undoscribed issue occurred.
        /// </summary>
        Unknown,
    }
}
