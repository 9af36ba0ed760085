/*
 * Checks a remote JSON document for a newer release and, if one exists, asks the user whether to
 * run an updater. CheckForUpdatesAsync fetches the text with FetchText from a primary address and
 * falls back to a second one. It then compares a date field with a build date built into the
 * program via GetBuildDate. The prompt runs through DispatcherHelper; a Yes answer saves settings,
 * starts the updater next to the executable and shuts the application down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

using torvizo_player;
using torvizo_player.Controls.MessageBox;
using libmpv.Extensions;
using libmpv.HttpWeb;
using libmpv.Json;

public sealed class UpdateChecker
{
    /// <summary>
    /// Set from the reply whenever it has the matching key, even when no newer release is found;
    /// otherwise left as it was.
    /// </summary>
    public static string DownloadUrl;

    public static Task CheckForUpdatesAsync()
    {
        return Task.Run(async () =>
        {
            try
            {
                var text = FetchText(ResourceStringDecoder.LookupString(1890445795));
                // A reply that does not start with '{' is treated as not JSON, so the second
                // address is tried instead.
                if (text.FirstOrDefault() != '{')
                {
                    text = FetchText(ResourceStringDecoder.LookupString(1890445652));
                }
                var data = JsonSerializer.DeserializeObject<Dictionary<string, object>>(text);

                if (data != null && data.ContainsKey(ResourceStringDecoder.LookupString(1890445575)))
                {
                    if (data.ContainsKey(ResourceStringDecoder.LookupString(1890445618)))
                    {
                        DownloadUrl = (string)data[ResourceStringDecoder.LookupString(1890445618)];
                    }
                    // The user is asked only when the date field parses and the build date is
                    // strictly earlier; an equal or later build skips the prompt.
                    if (DateTime.TryParse((string)data[ResourceStringDecoder.LookupString(1890445575)], out DateTime latest))
                    {
                        var current = GetBuildDate();
                        if (current < latest)
                        {
                            await DispatcherHelper.InvokeFunc<Task>(async () =>
                            {
                                var version = (string)data[ResourceStringDecoder.LookupString(1890445535)];

                                AppConfig.Log.WriteLog(string.Format(ResourceStringDecoder.LookupString(1890445518), version));

                                var answer = await MessageDialogs.ShowAsync(null, string.Format(ResourceStringDecoder.LookupString(1890445554), version), ResourceStringDecoder.LookupString(1890445486), MsgBoxButtons.YesNoCancel);
                                // Only Yes acts; No and Cancel both just close the dialog.
                                if (answer == MsgBoxResult.Yes)
                                {
                                    AppConfig.AppSettings.SaveConfig();
                                    var updaterPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceStringDecoder.LookupString(1890445475));
                                    System.Diagnostics.Process.Start(updaterPath);
                                    Application.Current.Shutdown();
                                }
                            }, DispatcherPriority.Send);
                        }
                    }
                }
            }
            catch { }
        });
    }

    /// <summary>
    /// Returns the body, or null for an empty body or any failure, so callers get one signal for
    /// both cases.
    /// </summary>
    public static string FetchText(string url)
    {
        try
        {
            using (var wc = new HttpWebClient())
            {
                wc.Timeout = 5000;
                wc.Accept = StringKeys.AcceptHeader;
                wc.KeepAlive = true;
                wc.AllowAutoRedirect = true;
                wc.IgnoreCertificate = false;

                var ret = wc.DownloadString(new Uri(url));
                if (ret.IsNullOrEmpty())
                {
                    ret = null;
                }
                return ret;
            }
        }
        catch
        {
        }
        return null;
    }

    /// <summary>
    /// Parses a looked-up constant with DateTime.Parse using the current culture; a parse failure
    /// throws into CheckForUpdatesAsync's catch.
    /// </summary>
    private static DateTime GetBuildDate() => DateTime.Parse(ResourceStringDecoder.LookupString(1890445393));
}
