/// <summary>
/// Exposes four named strings and an array of 58 strings, each filled once during the class's
/// static initialization by passing a fixed integer key to ResourceStringDecoder.LookupString. The
/// array holds the results in the same order as its keys, so code that reads an entry by position
/// depends on that order. The readonly modifier only fixes which array the field refers to: code
/// can still replace its elements. If any lookup throws, the runtime wraps the exception in a
/// TypeInitializationException. After that, every member of the class stays unusable for the rest
/// of the process.
/// </summary>
public static class StringKeys {
    public static readonly string KeyOne = ResourceStringDecoder.LookupString(1890447241);
    public static readonly string AcceptHeader = ResourceStringDecoder.LookupString(1890447118);
    public static readonly string KeyThree = ResourceStringDecoder.LookupString(1890446992);
    public static readonly string KeyFour = ResourceStringDecoder.LookupString(1890447038);
    public static readonly string[] Keys = new string[] {
        ResourceStringDecoder.LookupString(1890446513), ResourceStringDecoder.LookupString(1890446500), ResourceStringDecoder.LookupString(1890446427), ResourceStringDecoder.LookupString(1890446415), ResourceStringDecoder.LookupString(1890446403),
        ResourceStringDecoder.LookupString(1890446454), ResourceStringDecoder.LookupString(1890446445), ResourceStringDecoder.LookupString(1890446432), ResourceStringDecoder.LookupString(1890446359), ResourceStringDecoder.LookupString(1890446346),
        ResourceStringDecoder.LookupString(1890446398), ResourceStringDecoder.LookupString(1890446388), ResourceStringDecoder.LookupString(1890446379), ResourceStringDecoder.LookupString(1890446302), ResourceStringDecoder.LookupString(1890446293),
        ResourceStringDecoder.LookupString(1890446280), ResourceStringDecoder.LookupString(1890446335), ResourceStringDecoder.LookupString(1890446322), ResourceStringDecoder.LookupString(1890446310), ResourceStringDecoder.LookupString(1890446237),
        ResourceStringDecoder.LookupString(1890446224), ResourceStringDecoder.LookupString(1890446215), ResourceStringDecoder.LookupString(1890446266), ResourceStringDecoder.LookupString(1890446254), ResourceStringDecoder.LookupString(1890446245),
        ResourceStringDecoder.LookupString(1890446169), ResourceStringDecoder.LookupString(1890446156), ResourceStringDecoder.LookupString(1890446147), ResourceStringDecoder.LookupString(1890446199), ResourceStringDecoder.LookupString(1890446184),
        ResourceStringDecoder.LookupString(1890446109), ResourceStringDecoder.LookupString(1890446094), ResourceStringDecoder.LookupString(1890446085), ResourceStringDecoder.LookupString(1890446137), ResourceStringDecoder.LookupString(1890446124),
        ResourceStringDecoder.LookupString(1890446115), ResourceStringDecoder.LookupString(1890446038), ResourceStringDecoder.LookupString(1890446029), ResourceStringDecoder.LookupString(1890446016), ResourceStringDecoder.LookupString(1890446071),
        ResourceStringDecoder.LookupString(1890446058), ResourceStringDecoder.LookupString(1890446048), ResourceStringDecoder.LookupString(1890445975), ResourceStringDecoder.LookupString(1890445965), ResourceStringDecoder.LookupString(1890445953),
        ResourceStringDecoder.LookupString(1890446004), ResourceStringDecoder.LookupString(1890445994), ResourceStringDecoder.LookupString(1890445985), ResourceStringDecoder.LookupString(1890445908), ResourceStringDecoder.LookupString(1890445899),
        ResourceStringDecoder.LookupString(1890445951), ResourceStringDecoder.LookupString(1890445938), ResourceStringDecoder.LookupString(1890445929), ResourceStringDecoder.LookupString(1890445852), ResourceStringDecoder.LookupString(1890445843),
        ResourceStringDecoder.LookupString(1890445830), ResourceStringDecoder.LookupString(1890445885), ResourceStringDecoder.LookupString(1890445872)
    };
}
