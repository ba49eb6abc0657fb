/*
 * Adds an error flag and message to the token fields returned to callers.
 */
namespace Lanbevel.Oidc.Wpf.Wrapper
{
    public class AuthResponse : AuthTokenDetails
    {
        public bool IsError { get; set; }
        public string Error { get; set; }
    }
}
