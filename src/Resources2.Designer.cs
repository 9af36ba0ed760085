/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class Resources2 {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    internal Resources2() {
    }
    
    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        if (resourceMan == null) {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(ResourceStringDecoder.LookupString(1890429322), typeof(Resources2).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }
    
    /// <summary>
    ///   Returns the cached CultureInfo for this class.
    /// </summary>
    internal static global::System.Globalization.CultureInfo GetCulture() {
        return resourceCulture;
    }
    
    internal static void SetCulture(global::System.Globalization.CultureInfo value) {
        resourceCulture = value;
    }
}
