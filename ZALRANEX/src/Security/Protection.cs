/*
 * Encrypts and decrypts text with the Windows data protection API through ProtectedData, binding
 * the result to the current user or the machine and to a salt. Encrypted bytes travel as Base64,
 * and on failure both methods log a warning and return null instead of throwing.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ZALRANEX.Security
{
    public class Protection
    {
        public enum ProtectionScope
        {
            CurrentUser,
            LocalMachine
        }

        private byte[] additionalEntropy;
        private DataProtectionScope protectionScope;

        public Protection(ProtectionScope scope, string salt)
        {
            if (scope == ProtectionScope.CurrentUser)
            {
                protectionScope = DataProtectionScope.CurrentUser;
            }
            else
            {
                protectionScope = DataProtectionScope.LocalMachine;
            }

            // The salt's UTF-16 bytes serve as the extra entropy, so Unprotect needs an instance
            // built with the same salt and scope; a null salt throws here.
            additionalEntropy = Encoding.Unicode.GetBytes(salt);
        }

        public string? Protect(string data)
        {
            try
            {
                var unprotectedBytes = Encoding.Unicode.GetBytes(data);
                var protectedBytes = ProtectedData.Protect(unprotectedBytes, additionalEntropy, protectionScope);

                return Convert.ToBase64String(protectedBytes);
            }
            catch (Exception ex)
            {
                Diagnostics.Log.Warning("Unable to protect text.", ex);
                return null;
            }
        }

        public string? Unprotect(string data)
        {
            try
            {
                var protectedBytes = Convert.FromBase64String(data);
                // Fails, and so returns null, for text that is not Base64 or that was protected
                // with another salt, scope or user.
                var unprotectedBytes = ProtectedData.Unprotect(protectedBytes, additionalEntropy, protectionScope);

                return Encoding.Unicode.GetString(unprotectedBytes, 0, unprotectedBytes.Length);
            }
            catch (Exception ex)
            {
                Diagnostics.Log.Warning("Unable to unprotect text.", ex);
                return null;
            }
        }
    }
}
