/*
 * Checks the three-byte header test against accepted and rejected leading bytes.
 */
using Xunit;

public class FileSignatureTests
{
    /// <summary>
    /// Both 0x00 and 0xFF pass after 0x42 0x4D, so that pair ignores its third byte.
    /// </summary>
    [Theory]
    [InlineData(0x42, 0x4D, 0x00)]
    [InlineData(0x42, 0x4D, 0xFF)]
    [InlineData(0x89, 0x50, 0x4E)]
    [InlineData(0xFF, 0xD8, 0xFF)]
    [InlineData(0x47, 0x49, 0x46)]
    [InlineData(0x49, 0x49, 0x2A)]
    [InlineData(0x4D, 0x4D, 0x2A)]
    public void KnownHeadersPass(byte prefix, byte middle, byte suffix)
    {
        Assert.True(FileSignature.IsKnownImageHeader(prefix, middle, suffix));
    }

    /// <summary>
    /// 0x89 0x50 needs its third byte. 0x49 0x4D mixes the start of two accepted headers, so it
    /// must fail.
    /// </summary>
    [Theory]
    [InlineData(0x00, 0x00, 0x00)]
    [InlineData(0x89, 0x50, 0x00)]
    [InlineData(0x49, 0x4D, 0x2A)]
    public void UnknownHeadersFail(byte prefix, byte middle, byte suffix)
    {
        Assert.False(FileSignature.IsKnownImageHeader(prefix, middle, suffix));
    }
}
