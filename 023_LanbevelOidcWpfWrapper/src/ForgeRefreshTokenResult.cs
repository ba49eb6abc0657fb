/*
 * Refresh outcome of ForgeAuth0Client; ExpiresIn keeps the raw seconds next to the computed expiry
 * time.
 */
using System;

namespace Lanbevel.Oidc.Wpf.Wrapper
{
    public class ForgeRefreshTokenResult : ForgeResult
    {
        public virtual string AccessToken { get; set; }
        public virtual string IdentityToken { get; set; }
        public virtual string RefreshToken { get; set; }
        public virtual DateTime AccessTokenExpiration { get; set; }
        public virtual int ExpiresIn { get; set; }
    }
}
