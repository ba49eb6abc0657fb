/*
 * Login result: token and error fields plus authentication time as text.
 */
namespace Lanbevel.Oidc.Wpf.Wrapper
{
    public class AuthLoginResponse : AuthResponse
    {
        public string AuthenticationTimeUtc { get; set; }
    }
}
