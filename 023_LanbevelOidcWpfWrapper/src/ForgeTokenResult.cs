/*
 * Outcome of the code-for-token exchange: the parsed token response, or an error.
 */
using IdentityModel.Client;

namespace Lanbevel.Oidc.Wpf.Wrapper
{
    internal class ForgeTokenResult : ForgeResult
    {
        public TokenResponse TokenResponse { get; set; }
    }
}
