/*
 * String helpers for result checks and for joining the domain with endpoint paths;
 * DebuggerStepThrough makes the debugger step over them.
 */
using System.Diagnostics;

namespace Lanbevel.Oidc.Wpf.Wrapper
{
    internal static class InternalStringExtensions
    {
        [DebuggerStepThrough]
        public static bool IsMissing(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        [DebuggerStepThrough]
        public static bool IsPresent(this string value)
        {
            return !value.IsMissing();
        }

        [DebuggerStepThrough]
        public static string EnsureTrailingSlash(this string url)
        {
            // A null url throws here, since EndsWith is called on it.
            if (!url.EndsWith("/"))
            {
                return url + "/";
            }

            return url;
        }

        /// <summary>
        /// Removes the trailing slash.
        /// </summary>
        /// <param name="url">The URL.</param>
        [DebuggerStepThrough]
        public static string RemoveTrailingSlash(this string url)
        {
            // Only one slash is removed, so "a//" becomes "a/"; null comes back unchanged.
            if (url != null && url.EndsWith("/"))
            {
                url = url.Substring(0, url.Length - 1);
            }

            return url;
        }
    }
}
