/*
 * Checks the token and digest helpers against the digests of "abc", their fixed results for empty
 * or null input, hex formatting and random strings. Parallel runs are turned off for the whole
 * assembly, so tests that share static state, such as the account store and the settings, never
 * run at the same time.
 */
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TokenGeneratorTests
{
    // Published digests of "abc".
    private const string Md5Abc = "900150983cd24fb0d6963f7d28e17f72";
    private const string Sha1Abc = "a9993e364706816aba3e25717850c26c9cd0d89d";
    private const string Sha256Abc = "ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad";

    [Fact]
    public void TokensAndDigestsOfAKnownInput()
    {
        // Md5Token is the first 13 hex digits in upper case, and Sha1Token is the first 32 in
        // lower case.
        Assert.Equal(Md5Abc.Substring(0, 13).ToUpperInvariant(), TokenGenerator.Md5Token("abc"));
        Assert.Equal(Sha1Abc.Substring(0, 32), TokenGenerator.Sha1Token("abc"));
        Assert.Equal(Sha256Abc.ToUpperInvariant(), TokenGenerator.Sha256Token("abc"));
        Assert.Equal(Sha256Abc.ToUpperInvariant(), TokenGenerator.Sha256Digest("abc"));
        // The combined forms hash the parts joined together, so "ab" and "c" give the digest of
        // "abc". Sha1Combined gives SHA-256's digest cut to 40 digits.
        Assert.Equal(Sha256Abc.ToUpperInvariant(), TokenGenerator.Sha256Combined("ab", "c"));
        Assert.Equal(Sha256Abc.Substring(0, 40).ToUpperInvariant(), TokenGenerator.Sha1Combined("a", "bc"));
    }

    [Fact]
    public void EmptyInputGivesEachFallback()
    {
        // Null or empty input gives a fixed string instead of a digest, and for the combined forms
        // this holds for an empty part in either place.
        Assert.Equal("1292867331105", TokenGenerator.Md5Token(""));
        Assert.Equal("undefinedc0874f17ad8110ee574b4c9e", TokenGenerator.Sha1Token(null));
        Assert.Equal("91f83e3306b11ff08e4be2496c055264", TokenGenerator.Sha256Token(""));
        Assert.Equal("6AD856B20247629C340F382B983440F6", TokenGenerator.Sha256Digest(""));
        Assert.Equal("b4e5404fc5bfcbf7c91a6b22e4731e1c", TokenGenerator.Sha256Combined("abc", ""));
        Assert.Equal("fbe96fe44659204a22a7c415f0b527c3", TokenGenerator.Sha1Combined("", "abc"));
    }

    [Fact]
    public void ToHexStringReadsFromTheOffsetInEitherCase()
    {
        var data = new byte[] { 0x01, 0xAB, 0x0F, 0xFF };
        // Offset 1 with count 2 reads 0xAB and 0x0F, and the last argument sets the letter case.
        Assert.Equal("AB0F", TokenGenerator.ToHexString(data, 1, 2, 'A'));
        Assert.Equal("ab0fff", TokenGenerator.ToHexString(data, 1, 3, 'a'));
    }

    [Fact]
    public void RandomStringHasTheSizeAndAlphabetAskedFor()
    {
        var text = TokenGenerator.RandomString(64, "xyz");
        Assert.Equal(64, text.Length);
        Assert.All(text, c => Assert.Contains(c, "xyz"));
        // An empty alphabet throws DivideByZeroException.
        Assert.Throws<DivideByZeroException>(() => TokenGenerator.RandomString(1, ""));
    }
}
