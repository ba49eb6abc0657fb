/*
 * Login outcome of ForgeAuth0Client: token strings and expiry times, or an error from ForgeResult;
 * the constructors only preset the error fields.
 */
using System;

namespace Lanbevel.Oidc.Wpf.Wrapper
{
    public class ForgeLoginResult : ForgeResult
    {
        public ForgeLoginResult() { }

        public ForgeLoginResult(string error)
        {
            Error = error;
        }

        public ForgeLoginResult(string error, string errorDescription)
        {
            Error = error;
            ErrorDescription = errorDescription;
        }

        public virtual string AccessToken { get; set; }
        public virtual string IdentityToken { get; set; }
        public virtual string RefreshToken { get; set; }
        /// <summary>
        /// LoginAsync sets this as local time now plus ExpiresIn seconds.
        /// </summary>
        public virtual DateTime AccessTokenExpiration { get; set; }
        public virtual DateTime AuthenticationTime { get; set; }
    }
}
