using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using libmpv.Extensions;
using torvizo_player.Classes;

/// <summary>
/// The account checks: the credential check, the refresh from the panel, and the accounts given on
/// the command line.
/// </summary>
public static class AccountChecks
{
    /// <summary>
    /// Passes when username and password are given and url is a host name or address with an
    /// optional numeric port.
    /// </summary>
    public static bool CheckCredentials(string username, string password, string url)
    {
        if (username.IsNullOrEmpty() || password.IsNullOrEmpty() || !SplitUrl(url, out var host, out var port))
        {
            return false;
        }
        return Uri.CheckHostName(host) != UriHostNameType.Unknown && (port == null || ushort.TryParse(port, NumberStyles.None, CultureInfo.InvariantCulture, out _));
    }

    /// <summary>
    /// Asks the panel for the account's state; null when the panel gives nothing.
    /// </summary>
    public static Account FetchAccount(string username, string password, string url)
    {
        SplitUrl(url, out var host, out var port);
        var result = XtreamApi.GetAccountInfoAsync(host, port, username, password, CancellationToken.None).GetAwaiter().GetResult();
        if (result.Marker == '0')
        {
            return null;
        }
        return new Account { Url = url, Username = username, Password = password, UserInfo = result.UserInfo };
    }

    /// <summary>
    /// Each http(s) address on the command line that carries username and password in its query.
    /// </summary>
    public static IEnumerable<Account> GetCommandLineAccounts()
    {
        foreach (var arg in Environment.GetCommandLineArgs())
        {
            if (!arg.IsHttp())
            {
                continue;
            }
            var uri = new Uri(arg);
            string username = null;
            string password = null;
            foreach (var pair in uri.Query.TrimStart('?').Split('&'))
            {
                var parts = pair.Split(new[] { '=' }, 2);
                if (parts.Length == 2 && parts[0] == "username")
                {
                    username = Uri.UnescapeDataString(parts[1]);
                }
                else if (parts.Length == 2 && parts[0] == "password")
                {
                    password = Uri.UnescapeDataString(parts[1]);
                }
            }
            if (!username.IsNullOrEmpty() && !password.IsNullOrEmpty())
            {
                yield return new Account { Name = uri.Host, Url = uri.Host + ":" + uri.Port, Username = username, Password = password };
            }
        }
    }

    /// <summary>
    /// Splits host[:port]; port is null when there is none. False for a null url or more than one
    /// colon.
    /// </summary>
    private static bool SplitUrl(string url, out string host, out string port)
    {
        var parts = (url ?? StringExtensions.Empty).Split(':');
        host = parts[0];
        port = parts.Length > 1 ? parts[1] : null;
        return parts.Length <= 2;
    }
}

public static class PlayerApiCheck
{
    /// <summary>
    /// Fetches url as the other downloads do; passes when the reply is a player-API answer whose
    /// user info has auth 1.
    /// </summary>
    public static bool IsAuthorized(string url)
    {
        var playerApi = new XtreamApi.JsonDownloader<torvizo_player.M3U.Xtream.Entities.XtreamPlayerApi> { Url = new Uri(url) }.Download();
        return playerApi?.user_info?.auth == 1;
    }
}
