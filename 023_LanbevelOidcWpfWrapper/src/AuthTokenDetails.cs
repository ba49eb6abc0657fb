/*
 * Token strings with expiry as text; TokenDetailsHelper stores this shape as encrypted JSON.
 */
namespace Lanbevel.Oidc.Wpf.Wrapper
{
    public class AuthTokenDetails
    {
        public string AccessToken { get; set; }
        public string IdentityToken { get; set; }
        public string RefreshToken { get; set; }
        public string AccesessTokenExpirationUtc { get; set; }
    }
}
