namespace TeltaTro.MelsaNex.Preferences
{
    /// <summary>
    /// Which group of the host's session preferences changed (ManagedSessionPreferencesChanged).
    /// </summary>
    public enum ManagedPreferenceType
    {
        Unknown = 0
    }
}
