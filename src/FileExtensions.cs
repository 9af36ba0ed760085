using System.IO;

public static class FileExtensions
{
    public static Stream OpenReadStream(string filePath)
    {
        return new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
    }

    /// <summary>
    /// Replaces the file's whole content, so a shorter write leaves no tail of the old one.
    /// </summary>
    public static Stream OpenWriteStream(string filePath)
    {
        return new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
    }
}
