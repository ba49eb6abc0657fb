/*
 * Turns OidcClient login, refresh and browser results, plus the Forge login and refresh results,
 * into the wrapper's own response objects and logout enum. Each converter copies IsError first and
 * then branches: on error only Error is copied, otherwise the tokens are copied and each timestamp
 * goes through AsUtc to become a fixed-format UTC string. The class holds no state, so the
 * extension methods can be called in any order.
 */
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using IdentityModel.OidcClient.Results;
using System;

namespace Lanbevel.Oidc.Wpf.Wrapper.Helpers
{
    public static class TokenResponseHelper
    {
        /// <summary>
        /// Builds an AuthLoginResponse from an OidcClient LoginResult; when IsError is true the
        /// token and time fields are left at their defaults, so callers should check IsError before
        /// reading them.
        /// </summary>
        public static AuthLoginResponse ToLoginResponse(this LoginResult loginResult)
        {
            var loginResponse = new AuthLoginResponse()
            {
                IsError = loginResult.IsError
            };

            // Only one branch runs, so this method never fills Error on success and never fills
            // tokens on failure.
            if (loginResult.IsError)
            {
                loginResponse.Error = loginResult.Error;
            }
            else
            {
                loginResponse.AccesessTokenExpirationUtc = AsUtc(loginResult.AccessTokenExpiration);
                loginResponse.AccessToken = loginResult.AccessToken;
                loginResponse.AuthenticationTimeUtc = AsUtc(loginResult.AuthenticationTime);
                loginResponse.RefreshToken = loginResult.RefreshToken;
                loginResponse.IdentityToken = loginResult.IdentityToken;
            }

            return loginResponse;
        }

        /// <summary>
        /// Same mapping as the LoginResult overload, for ForgeLoginResult; the two timestamps are
        /// cast to DateTimeOffset before AsUtc formats them.
        /// </summary>
        public static AuthLoginResponse ToLoginResponse(this ForgeLoginResult loginResult)
        {
            var loginResponse = new AuthLoginResponse()
            {
                IsError = loginResult.IsError
            };

            if (loginResult.IsError)
            {
                loginResponse.Error = loginResult.Error;
            }
            else
            {
                loginResponse.AccesessTokenExpirationUtc = AsUtc((DateTimeOffset)loginResult.AccessTokenExpiration);
                loginResponse.AccessToken = loginResult.AccessToken;
                loginResponse.AuthenticationTimeUtc = AsUtc((DateTimeOffset)loginResult.AuthenticationTime);
                loginResponse.RefreshToken = loginResult.RefreshToken;
                loginResponse.IdentityToken = loginResult.IdentityToken;
            }

            return loginResponse;
        }

        /// <summary>
        /// Like ToLoginResponse but produces an AuthRefreshTokenResponse, which gets no
        /// authentication time, only the expiration and the three tokens.
        /// </summary>
        public static AuthRefreshTokenResponse ToRefreshTokenResponse(this RefreshTokenResult refreshTokenResult)
        {
            var refreshTokenResponse = new AuthRefreshTokenResponse()
            {
                IsError = refreshTokenResult.IsError
            };

            if (refreshTokenResult.IsError)
            {
                refreshTokenResponse.Error = refreshTokenResult.Error;
            }
            else
            {
                refreshTokenResponse.AccesessTokenExpirationUtc = AsUtc(refreshTokenResult.AccessTokenExpiration);
                refreshTokenResponse.AccessToken = refreshTokenResult.AccessToken;
                refreshTokenResponse.RefreshToken = refreshTokenResult.RefreshToken;
                refreshTokenResponse.IdentityToken = refreshTokenResult.IdentityToken;
            }

            return refreshTokenResponse;
        }

        /// <summary>
        /// ForgeRefreshTokenResult counterpart of the method above, casting the expiration to
        /// DateTimeOffset before formatting.
        /// </summary>
        public static AuthRefreshTokenResponse ToRefreshTokenResponse(this ForgeRefreshTokenResult refreshTokenResult)
        {
            var refreshTokenResponse = new AuthRefreshTokenResponse()
            {
                IsError = refreshTokenResult.IsError
            };

            if (refreshTokenResult.IsError)
            {
                refreshTokenResponse.Error = refreshTokenResult.Error;
            }
            else
            {
                refreshTokenResponse.AccesessTokenExpirationUtc = AsUtc((DateTimeOffset)refreshTokenResult.AccessTokenExpiration);
                refreshTokenResponse.AccessToken = refreshTokenResult.AccessToken;
                refreshTokenResponse.RefreshToken = refreshTokenResult.RefreshToken;
                refreshTokenResponse.IdentityToken = refreshTokenResult.IdentityToken;
            }

            return refreshTokenResponse;
        }

        /// <summary>
        /// Maps each BrowserResultType member to the AuthLogoutResult member of the same name.
        /// </summary>
        public static AuthLogoutResult ToLogoutResult(this BrowserResultType result)
        {
            switch (result)
            {
                case BrowserResultType.HttpError:
                    return AuthLogoutResult.HttpError;

                case BrowserResultType.Success:
                    return AuthLogoutResult.Success;

                case BrowserResultType.Timeout:
                    return AuthLogoutResult.Timeout;

                case BrowserResultType.UnknownError:
                    return AuthLogoutResult.UnknownError;

                case BrowserResultType.UserCancel:
                    return AuthLogoutResult.UserCancel;

                // Any value outside the five cases above, such as an undefined numeric enum value,
                // falls back to UnknownError instead of throwing.
                default:
                    return AuthLogoutResult.UnknownError;
            }
        }

        /// <summary>
        /// Formats an optional timestamp as an ISO 8601 UTC string with milliseconds, or returns
        /// null when no value is given.
        /// </summary>
        public static string AsUtc(DateTimeOffset? dt)
        {
            if (dt == null)
            {
                return null;
            }

            // The offset is converted to UTC before formatting, and the quoted separators and
            // literal Z keep the text fixed whatever the current culture; for example 14:30:05.123
            // at +02:00 becomes a string ending in T12:30:05.123Z.
            return dt.Value.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'");
        }
    }
}
