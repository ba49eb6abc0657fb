/*
 * Refresh result; adds nothing to the token and error fields of AuthResponse.
 */
namespace Lanbevel.Oidc.Wpf.Wrapper
{
    public class AuthRefreshTokenResponse : AuthResponse
    {
    }
}
