/*
 * Stand-in for the Z.ExtensionMethods library, which no registry here serves: RSA encryption with
 * the key pair kept in a named key container, and a string split on a string separator.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Z.ExtensionMethods
{
    public static class ZExtensionMethods
    {
        // Mono makes a new random key for an unnamed container, so the empty name gets a fixed one.
        private static RSACryptoServiceProvider Rsa(string key)
        {
            return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key == "" ? "Obsalin" : key });
        }

        public static string EncryptRSA(this string text, string key)
        {
            return Convert.ToBase64String(Rsa(key).Encrypt(Encoding.UTF8.GetBytes(text), true));
        }

        public static string DecryptRSA(this string text, string key)
        {
            return Encoding.UTF8.GetString(Rsa(key).Decrypt(Convert.FromBase64String(text), true));
        }

        public static string[] Split(this string text, string separator, StringSplitOptions options)
        {
            return text.Split(new[] { separator }, options);
        }
    }
}
