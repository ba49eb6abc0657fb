/*
 * Stores AuthTokenDetails in a file as DPAPI-protected JSON written as Base64 text. Two static
 * fields, fileStream and hasTokenFileAccess, track an exclusive handle on the file.
 * GetTokenFileAccess takes that handle, while ReleaseTokenFileAccess and SaveTokenDetails give it
 * up. LoadTokenDetails reads through the handle while it is held and otherwise opens the file for
 * shared reading. The salt passed to save and load must match for decryption to succeed.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace Lanbevel.Oidc.Wpf.Wrapper
{
    public static class TokenDetailsHelper
    {
        static FileStream fileStream;
        static bool hasTokenFileAccess = false;

        /// <summary>
        /// Closes any stream already held, then opens the file with FileShare.None so no other
        /// handle can open it. It returns false instead of throwing when that open fails, for
        /// example while another process holds the file.
        /// </summary>
        public static bool GetTokenFileAccess(string fileName)
        {
            hasTokenFileAccess = true;
            try
            {
                ReleaseTokenFileAccess();

                fileStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                hasTokenFileAccess = true;
            }
            catch (Exception)
            {
                hasTokenFileAccess = false;
            }

            return hasTokenFileAccess;
        }
        public static void ReleaseTokenFileAccess()
        {
            if (fileStream != null) fileStream.Close();
            hasTokenFileAccess = false;
        }

        public static string ToJson(AuthTokenDetails tokenDetails)
        {
            return JsonConvert.SerializeObject(tokenDetails);
        }

        public static AuthTokenDetails FromJson(string json)
        {
            return JsonConvert.DeserializeObject<AuthTokenDetails>(json);
        }

        /// <summary>
        /// The salt, as UTF-16 bytes, is the DPAPI entropy. LocalMachine scope ties the data to
        /// this machine rather than to one user. Base64 output keeps the file pure ASCII.
        /// </summary>
        public static string Encrypt(AuthTokenDetails tokenDetails, string salt)
        {
            byte[] entropy = Encoding.Unicode.GetBytes(salt);
            string json = ToJson(tokenDetails);
            byte[] protectedData = ProtectedData.Protect(Encoding.Unicode.GetBytes(json), entropy, DataProtectionScope.LocalMachine);

            return Convert.ToBase64String(protectedData);
        }

        /// <summary>
        /// A different salt or machine makes Unprotect throw CryptographicException; text that is
        /// not Base64 throws FormatException before that.
        /// </summary>
        public static AuthTokenDetails Decrypt(string encryptedTokenDetails, string salt)
        {
            byte[] encryptedData = Convert.FromBase64String(encryptedTokenDetails);
            byte[] entropy = Encoding.Unicode.GetBytes(salt);
            byte[] decryptedData = ProtectedData.Unprotect(encryptedData, entropy, DataProtectionScope.LocalMachine);

            return FromJson(Encoding.Unicode.GetString(decryptedData));
        }

        public static void SaveTokenDetails(string fileName, AuthTokenDetails tokenDetails, string salt)
        {
            var encryptedTokenDetails = Encrypt(tokenDetails, salt);
            // Encryption runs first, so a failed encryption never empties the file. Without a held
            // handle, and with the file locked elsewhere, the IOException below is thrown.
            if (hasTokenFileAccess || GetTokenFileAccess(fileName))
            {
                // Disposing here closes the held stream, so the access is given up with it and a
                // later save takes it again.
                using (fileStream)
                {
                    using (StreamWriter objWriter = new StreamWriter(fileStream, Encoding.ASCII))
                    {
                        // Empty the file
                        fileStream.SetLength(0);
                        objWriter.Write(encryptedTokenDetails);
                    }
                }
                hasTokenFileAccess = false;
            }
            else throw new System.IO.IOException("The process cannot access the file because it is being used by another process.");
        }

        public static AuthTokenDetails LoadTokenDetails(string fileName, string salt)
        {
            string encryptedTokenDetails = string.Empty;
            string sLine = string.Empty;

            // Up to ten attempts, with a 500 ms sleep after each failure, so about five seconds
            // pass before the IOException. Any exception counts, so a missing file also ends in
            // that message.
            int iRetry = 10;
            while(iRetry > 0)
            {
                try
                {
                    // While this process holds the file, no second open may share it: it is read
                    // through the held stream, which is left open.
                    using (FileStream objFileStream = hasTokenFileAccess ? null : new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        if (hasTokenFileAccess) fileStream.Position = 0;
                        // leaveOpen true keeps the held stream open after reading. Lines are
                        // joined with no separator, which suits the single Base64 line that
                        // SaveTokenDetails writes.
                        using (StreamReader objReader = new StreamReader(objFileStream ?? fileStream, Encoding.ASCII, true, 1024, true))
                        {
                            while ((sLine = objReader.ReadLine()) != null)
                            {
                                encryptedTokenDetails = encryptedTokenDetails + sLine;
                            }
                        }
                        iRetry = 0;
                    }
                    
                }
                catch(Exception ex)
                {
                    var test = ex.Message;
                    System.Threading.Thread.Sleep(500);
                    iRetry--;
                    if (iRetry == 0) throw new System.IO.IOException("The process cannot access the file because it is being used by another process.");
                }
            }
            // Decryption runs outside the retry loop, so its errors propagate at once.
            return Decrypt(encryptedTokenDetails, salt);
        }
    }
}
