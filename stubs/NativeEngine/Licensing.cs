// Stand-in for the native engine's licensing: there is no licence server here, so every checkout is refused.
// The provider's own checks (TeltaTroLicenseProvider.GetLicense in 048) run as written on top of it.
namespace TeltaTro.Licensing
{
    partial class TeltaTroLicenseProvider
    {
        private void Init(string appDataPaths)
        {
        }

        private bool TeltaTroGetLicense(MIProductFeatureID productId)
        {
            return false;
        }

        private int GetNumRemainingDays()
        {
            return 0;
        }
    }
}
