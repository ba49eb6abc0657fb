/*
 * Distinguishes whether an authentication request is a login or a logout.
 */
namespace Lanbevel.Oidc.Wpf.Wrapper
{
    public enum AuthRequestType
    {
        Login,
        Logout
    }
}
