/*
 * Generates random strings from a character list and derives hex tokens from text by hashing its
 * UTF-8 bytes. Each public token method checks its input for null or empty, calls a private hash
 * helper that returns hex in a chosen letter case or null on any exception, may keep only a prefix
 * of that hex, and otherwise returns a fixed fallback string. ToHexString and HexChar do the
 * byte-to-hex work for every helper.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using libmpv.Extensions;

public sealed class TokenGenerator
{
    /// <summary>
    /// One generator is shared by all RandomString calls; it is static and is never disposed here.
    /// </summary>
    private static readonly RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

    public static string RandomString(int size, string charList)
    {
        var buffer = new char[size];
        var randomBytes = new byte[4];
        for (var i = 0; i < buffer.Length; i++)
        {
            rng.GetBytes(randomBytes);
            // Each character takes four fresh random bytes read as an unsigned integer and reduced
            // modulo the list length; with a 62-character list, 1000 gives index 1000 % 62 = 8. An
            // empty charList divides by zero whenever size is above zero.
            buffer[i] = charList[(int) (BitConverter.ToUInt32(randomBytes, 0) % (uint) charList.Length)];
        }

        return new string(buffer);
    }

    public static string Md5Token(string text)
    {
        if (!text.IsNullOrEmpty())
        {
            // 'A' makes the hex letters uppercase, and only the first 13 of the 32 MD5 hex
            // characters are kept.
            var md5 = Md5(text, 'A');
            if (md5 != null) return md5.UnsafeSubstring(0, 13);
        }

        return "1292867331105";
    }

    public static string Sha1Token(string text)
    {
        if (!text.IsNullOrEmpty())
        {
            // 'a' gives lowercase hex; a SHA-1 digest has 40 hex characters, of which the first 32
            // are kept.
            var sha1 = Sha1(text, 'a');
            if (sha1 != null) return sha1.UnsafeSubstring(0, 32);
        }

        return "undefinedc0874f17ad8110ee574b4c9e";
    }

    public static string Sha256Token(string text)
    {
        if (!text.IsNullOrEmpty())
        {
            var sha256 = Sha256(text, 'A');
            if (sha256 != null) return sha256;
        }

        return "91f83e3306b11ff08e4be2496c055264";
    }

    public static string Sha256Digest(string text)
    {
        if (!text.IsNullOrEmpty())
        {
            var sha256 = Sha256(text, 'A');
            if (sha256 != null) return sha256;
        }

        return "6AD856B20247629C340F382B983440F6";
    }

    public static string Sha256Combined(string text, string appId)
    {
        if (!text.IsNullOrEmpty() && !appId.IsNullOrEmpty())
        {
            // The text is hashed with appId appended, so both must be non-empty to reach this
            // line.
            var sha256 = Sha256(text + appId, 'A');
            if (sha256 != null) return sha256;
        }

        return "b4e5404fc5bfcbf7c91a6b22e4731e1c";
    }

    public static string Sha1Combined(string text, string appId)
    {
        if (!text.IsNullOrEmpty() && !appId.IsNullOrEmpty())
        {
            var sha256 = Sha256(text + appId, 'A');
            if (sha256 != null) return sha256.UnsafeSubstring(0, 40);
        }

        return "fbe96fe44659204a22a7c415f0b527c3";
    }

    /// <summary>
    /// Any exception while hashing is swallowed and reported as null, which sends the caller to its
    /// fallback string.
    /// </summary>
    private static string Md5(string text, char hexCase)
    {
        try
        {
            byte[] bytes;
            using (var md5 = MD5.Create())
            {
                bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
            }

            return ToHexString(bytes, 0, bytes.Length, hexCase);
        }
        catch
        {
            // ignored
        }

        return null;
    }

    private static string Sha1(string text, char hexCase)
    {
        try
        {
            byte[] bytes;
            using (var sha1 = SHA1.Create())
            {
                bytes = sha1.ComputeHash(Encoding.UTF8.GetBytes(text));
            }

            return ToHexString(bytes, 0, bytes.Length, hexCase);
        }
        catch
        {
            // ignored
        }

        return null;
    }

    private static string Sha256(string text, char hexCase)
    {
        try
        {
            byte[] bytes;
            using (var sha256 = SHA256.Create())
            {
                bytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(text));
            }

            return ToHexString(bytes, 0, bytes.Length, hexCase);
        }
        catch
        {
            // ignored
        }

        return null;
    }

    public static string ToHexString(byte[] data, int offset, int count, char hexCase)
    {
        // Each byte becomes two characters, high nibble first; count bytes are read starting at
        // offset.
        var len = count * 2;
        var charArray = new char[len];
        for (int i = offset, j = 0; j < len; j += 2)
        {
            var b = data[i++];
            // For byte 0xAF, 175 / 16 = 10 and 175 % 16 = 15, giving "AF" with 'A' or "af" with
            // 'a'.
            charArray[j] = HexChar(b / 16, hexCase);
            charArray[j + 1] = HexChar(b % 16, hexCase);
        }

        return new string(charArray, 0, charArray.Length);
    }

    private static char HexChar(int i, char hexCase)
    {
        if (i < 10) return (char) (i + '0');

        // hexCase is the letter for ten, so 12 - 10 + 'A' gives 'C'.
        return (char) (i - 10 + hexCase);
    }
}
