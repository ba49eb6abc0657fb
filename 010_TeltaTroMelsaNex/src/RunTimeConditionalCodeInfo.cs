namespace galnebex
{
    /// <summary>
    /// Switches that the host sets once at start-up (TeltaTroCore.StartUp) and the shared code reads.
    /// </summary>
    public static class RunTimeConditionalCodeInfo
    {
        public static bool NewUx { get; set; }

        public static bool IsTeltaTroProExe { get; set; }
    }
}
