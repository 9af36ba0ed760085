/*
 * Appends timestamped messages to a log file named from filePrefix and the current date, but only
 * while logging is switched on in the app settings.
 */
using System;
using System.IO;
using torvizo_player;


public sealed class Logger
{
    private readonly string filePrefix;
    public Logger(string prefix) { filePrefix = prefix; }
    public void WriteLog(string message)
    {
        if (!AppConfig.AppSettings.Instance.IsLogging)
        {
            return;
        }
        try
        {
            var appending = false;
            var now = DateTime.Now;
            // The path is the prefix plus the current time formatted with a looked-up pattern, so
            // messages whose formatted times match share a file.
            var filePath = filePrefix + ResourceStringDecoder.LookupString(1890449423) + now.ToString(ResourceStringDecoder.LookupString(1890449410)) + ResourceStringDecoder.LookupString(1890449459);

            FileStream stream;
            // A new file gets a header written once; later calls open it in Append mode and add
            // only the entry.
            if (!File.Exists(filePath))
            {
                stream = new FileStream(filePath, FileMode.Create);
            }
            else
            {
                appending = true;
                stream = new FileStream(filePath, FileMode.Append);
            }
            using (var writer = new StreamWriter(stream))
            {
                if (!appending)
                {
                    writer.Write(ResourceStringDecoder.LookupString(1890449446));
                    writer.WriteLine(now.ToString(ResourceStringDecoder.LookupString(1890449363)));
                    writer.WriteLine(ResourceStringDecoder.LookupString(1890449344));
                }

                // Each entry is a formatted time line, then the message, then a closing line. Any
                // IO error is swallowed so it does not reach the caller.
                writer.WriteLine(ResourceStringDecoder.LookupString(1890449304), now.ToString(ResourceStringDecoder.LookupString(1890449290)));
                writer.WriteLine(message);
                writer.WriteLine(ResourceStringDecoder.LookupString(1890449341));
            }
        }
        catch { }
    }
}
