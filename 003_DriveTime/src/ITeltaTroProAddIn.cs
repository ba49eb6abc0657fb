using TeltaTro.Types;

namespace DriveTime
{
    /// <summary>
    /// What the host calls on the add-in (by name): Initialize after loading it, Unload before
    /// unloading it.
    /// </summary>
    public interface ITeltaTroProAddIn
    {
        void Initialize(ITeltaTroPro teltaTroApplication, string mbxname);
        void Unload();
    }
}
