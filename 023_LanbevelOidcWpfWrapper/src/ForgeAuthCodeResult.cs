/*
 * Outcome of the authorize step: the code, or an error.
 */
namespace Lanbevel.Oidc.Wpf.Wrapper
{
    internal class ForgeAuthCodeResult : ForgeResult
    {
        public string AuthCode { get; set; }
    }
}
