public static class FileSignature
{
    #region Extended Methods

    /// <summary>
    /// True when a file's first three bytes are those of a BMP, PNG, JPEG, GIF or TIFF image.
    /// </summary>
    public static bool IsKnownImageHeader(byte prefix, byte middle, byte suffix)
    {
        switch (prefix)
        {
            case 0x42:
                // This signature checks only two bytes, so suffix is ignored here.
                if (middle == 0x4D) return true;
                break;
            case 0x89:
                if (middle == 0x50 && suffix == 0x4E) return true;
                break;
            case 0xFF:
                if (middle == 0xD8 && suffix == 0xFF) return true;
                break;
            case 0x47:
                if (middle == 0x49 && suffix == 0x46) return true;
                break;
            case 0x49:
                // These two cases differ only in byte order, with 0x49 0x49 or 0x4D 0x4D before
                // 0x2A.
                if (middle == 0x49 && suffix == 0x2A) return true;
                break;
            case 0x4D:
                if (middle == 0x4D && suffix == 0x2A) return true;
                break;
        }

        return false;
    }
    #endregion
}
