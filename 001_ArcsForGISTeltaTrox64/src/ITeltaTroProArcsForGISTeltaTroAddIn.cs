using TeltaTro.Types;

namespace ArcsForGISTeltaTrox64
{
    /// <summary>
    /// What the host calls on the add-in (by name): Initialize after loading it, Unload before
    /// unloading it.
    /// </summary>
    public interface ITeltaTroProArcsForGISTeltaTroAddIn
    {
        IMapBasicApplication ThisApplication { get; set; }

        void Initialize(ITeltaTroPro teltaTroApplication, string mbxname);

        void Unload();
    }
}
