namespace TeltaTro.Engine
{
    /// <summary>
    /// AssemblyVersionInfo - version information for this assembly.
    /// </summary>
    class AssemblyVersionInfo
    {
        #region Build Settings - Major.Minor.Build.Revision

        /// <summary>
        /// Major part of the version number.
        /// </summary>
        public const string MajorVersion = "19";

        /// <summary>
        /// Minor part of the version number.
        /// </summary>
        public const string MinorVersion = "0";

        /// <summary>
        /// Build number part of the version number.
        /// </summary>
        public const string BuildNumber = "27";

        /// <summary>
        /// Revision part of the version number.
        /// </summary>
        public const string Revision = "0";

        #endregion

    }
}
