using System;
using System.Security.Cryptography;
using System.Text;
namespace Obsalin;

public static class StringExtensions
{
    // Right and Left give at most n characters from that end: the whole string when it is shorter,
    // "" when n ≤ 0.
    public static string Right(this string s, int n)
    {
        return n <= 0 ? "" : s.Substring(Math.Max(0, s.Length - n));
    }

    public static string Left(this string s, int n)
    {
        return n <= 0 ? "" : s.Substring(0, Math.Min(n, s.Length));
    }

    /// <summary>
    /// The text between the first start and the next end after it; "" when either is missing.
    /// </summary>
    public static string GetBetween(this string s, string start, string end)
    {
        int i = s.IndexOf(start, StringComparison.Ordinal);
        if (i < 0) return "";
        i += start.Length;
        int j = s.IndexOf(end, i, StringComparison.Ordinal);
        return j < 0 ? "" : s.Substring(i, j - i);
    }

    /// <summary>
    /// RSA with the key pair kept in the key container named key; the cipher text is Base64.
    /// </summary>
    public static string EncryptRSA(this string s, string key)
    {
        using (var rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key }))
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(s), false));
    }

    public static string DecryptRSA(this string s, string key)
    {
        using (var rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key }))
            return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(s), false));
    }
}
