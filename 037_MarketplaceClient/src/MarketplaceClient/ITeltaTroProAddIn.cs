/*
 * Declares the contract a host uses to start and stop an add-in.
 */
namespace MarketplaceClient
{
    public interface ITeltaTroProAddIn
    {
        void Initialize(TeltaTro.Types.ITeltaTroPro teltaTroApplication, string mbxname);
        void Unload();
    }
}
