/*
 * Builds the value of an HTTP Digest Authorization header from a server's WWW-Authenticate
 * challenge, for the one host fixed at construction. GetDigestHeader reads realm, nonce, qop and
 * opaque from the challenge, hashes user:realm:password and GET:path, and combines both with a
 * random client nonce and the counter _nc. The counter is kept per instance, so each call on the
 * same helper raises it by one.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace TeltaTro.MelsaNex.calvidor
{
    class DigestAuthHelper
    {
        private string _host;
        private string _user;
        private string _password;
        /// <summary>
        /// Request counter sent as nc, formatted as eight digits, e.g. 3 becomes 00000003.
        /// </summary>
        int _nc;

        public DigestAuthHelper(Uri uri, string user, string password)
        {
            _user = user;
            _password = password;
            _host = uri.GetLeftPart(UriPartial.Authority);
            _nc = 0;
        }

        private string CalculateMd5Hash(string input)
        {
            var md5 = MD5.Create();
            var inputBytes = Encoding.ASCII.GetBytes(input);
            var hash = md5.ComputeHash(inputBytes);
            var sb = new StringBuilder();
            foreach (byte b in hash)
            {
                // "x2" writes two lowercase hex digits per byte, so a 16-byte MD5 hash becomes 32
                // characters.
                sb.Append(b.ToString("x2"));
            }

            return (sb.ToString());
        }

        private string GetHeaderVar(string varName, string header)
        {
            // Only matches quoted values; an unquoted value such as qop=auth is not found and
            // yields "".
            var regHeader = new Regex(string.Format(@"{0}=""([^""]*)""", varName));
            var matchHeader = regHeader.Match(header);
            if (matchHeader.Success)
            {
                return (matchHeader.Groups[1].Value);
            }
            else
            {
                return ("");
            }
        }

        private static int NextSecureInt(int minValue, int maxValue)
        {
            uint range = (uint)(maxValue - minValue);
            // limit is the largest multiple of range; discarding values at or above it keeps the
            // modulo unbiased, giving a result in [minValue, maxValue).
            uint limit = uint.MaxValue - uint.MaxValue % range;
            var bytes = new byte[4];
            using (var rng = RandomNumberGenerator.Create())
            {
                uint value;
                do
                {
                    rng.GetBytes(bytes);
                    value = BitConverter.ToUInt32(bytes, 0);
                } while (value >= limit);
                return (int)(minValue + value % range);
            }
        }

        public string GetDigestHeader(Uri uri, string sWwwAuthHeader)
        {
            // A URI on another authority (case-insensitive compare) gets an empty header.
            if (string.Compare(_host, uri.GetLeftPart(UriPartial.Authority), true) != 0)
                return "";

            string dir = GetServerDirFromUri(uri);

            var realm = GetHeaderVar("realm", sWwwAuthHeader);
            var nonce = GetHeaderVar("nonce", sWwwAuthHeader);
            var qop = GetHeaderVar("qop", sWwwAuthHeader);
            var qopOptions = qop.Split(',').Select(q => q.Trim()).ToArray();
            // Prefers "auth" when offered, e.g. "auth,auth-int" gives "auth"; a missing qop leaves
            // "".
            qop = qopOptions.Contains("auth") ? "auth" : qopOptions[0];
            var opaque = GetHeaderVar("opaque", sWwwAuthHeader);
            var cnonce = NextSecureInt(123400, 9999999).ToString();
            _nc++;

            var ha1params = string.Format("{0}:{1}:{2}", _user, realm, _password);
            var ha2params = string.Format("{0}:{1}", "GET", dir);

            var ha1 = CalculateMd5Hash(ha1params);
            var ha2 = CalculateMd5Hash(ha2params);
            var digestparams = string.Format("{0}:{1}:{2:00000000}:{3}:{4}:{5}", ha1, nonce, _nc, cnonce, qop, ha2);
            var response = CalculateMd5Hash(digestparams);

            return (string.Format(@"Digest username=""{0}"", realm=""{1}"", nonce=""{2}"", uri=""{3}"", response=""{4}"", opaque=""{5}"", qop={6}, nc={7:00000000}, cnonce=""{8}""",
                    _user, realm, nonce, dir, response, opaque, qop, _nc, cnonce));
        }

        private string GetServerDirFromUri(Uri uri)
        {
            string sHost = uri.GetLeftPart(UriPartial.Authority);
            string querystring = uri.GetLeftPart(UriPartial.Query);
            return querystring.Replace(sHost, "");
        }
    }
}
