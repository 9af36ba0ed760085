using System.Net;

public static class ProxyProvider
{
    /// <summary>
    /// The proxy every download uses: the system's.
    /// </summary>
    public static IWebProxy GetProxy()
    {
        return WebRequest.GetSystemWebProxy();
    }
}
