/*
 * Add-in lifecycle contract: Initialize on load, Unload on removal, plus its MapBasic instance.
 */
using TeltaTro.Types;

namespace TeltaTro.MelsaNex.Samples.AdvancedPackTableAddIn
{
    public  interface IAdvancedPackTable
    {
        IMapBasicApplication CurrentInstance { get; set; }
        void Initialize(ITeltaTroPro app, string addInName);
        void Unload();
    }
}
