// Stand-in for the host program's string helpers (Serenity). EncryptRSA/DecryptRSA do real RSA with
// one key pair kept in this user's key store; they do not use their key argument, since callers
// pass different keys to the two.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Serenity
{
    public static class StringHelper
    {
        public static string Left(string s, int length)
        {
            return s.Substring(0, Math.Min(length, s.Length));
        }

        public static string Right(string s, int length)
        {
            return s.Substring(Math.Max(0, s.Length - length));
        }

        public static string GetBetween(string s, string start, string end)
        {
            int from = s.IndexOf(start, StringComparison.Ordinal);
            if (from < 0) return "";
            from += start.Length;
            int to = s.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? "" : s.Substring(from, to - from);
        }

        public static string[] Split(this string s, string separator, StringSplitOptions options)
        {
            return s.Split(new[] { separator }, options);
        }

        static RSACryptoServiceProvider Rsa()
        {
            return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "Obsalin.Host" });
        }

        public static string EncryptRSA(this string text, string key)
        {
            using (var rsa = Rsa()) return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
        }

        public static string DecryptRSA(this string text, string key)
        {
            using (var rsa = Rsa()) return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
        }
    }
}
