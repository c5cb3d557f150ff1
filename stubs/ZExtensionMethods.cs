// Stand-in for Z.ExtensionMethods, which no package registry serves: the string extensions this
// program calls, on the global class Extensions.
using System;
using System.Security.Cryptography;
using System.Text;

public static class Extensions
{
    public static string Right(this string text, int length) => text.Substring(Math.Max(0, text.Length - length));

    public static string Left(this string text, int length) => text.Substring(0, Math.Min(length, text.Length));

    // The text between the first 'before' and the next 'after'; "" when either is missing.
    public static string GetBetween(this string text, string before, string after)
    {
        int start = text.IndexOf(before, StringComparison.Ordinal);
        int end = start < 0 ? -1 : text.IndexOf(after, start + before.Length, StringComparison.Ordinal);
        return end < 0 ? "" : text.Substring(start + before.Length, end - start - before.Length);
    }

    public static string[] Split(this string text, string separator, StringSplitOptions options) => text.Split(new[] { separator }, options);

    // RSA with the key kept in the key container that 'key' names; the cipher text is Base64.
    public static string EncryptRSA(this string text, string key)
    {
        using (var rsa = Rsa(key))
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
    }

    public static string DecryptRSA(this string text, string key)
    {
        using (var rsa = Rsa(key))
            return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), false));
    }

    static RSACryptoServiceProvider Rsa(string key) => new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key });
}

namespace Z.ExtensionMethods
{
    // The library's namespace, which the program imports; its string extensions stand on the global class above.
    internal static class Namespace { }
}
