/// <summary>
/// Stand-in for the program's hidden-string runtime, which is not part of this repository. It
/// decodes nothing: each key is given back as its own text.
/// </summary>
public static class ResourceStringDecoder
{
    public static string LookupString(int key)
    {
        return key.ToString();
    }
}
