/*
 * Keeps the program's settings and its log in the user's roaming folder. The settings are read
 * from a JSON file the first time Instance is used, and SaveConfig writes them back to that file.
 */
using System;
using System.IO;
using libmpv.Json;

namespace torvizo_player
{
    public static class AppConfig
    {
        /// <summary>
        /// This is built when AppConfig is first touched, from RoamingDir's value at that moment,
        /// so a later change to RoamingDir does not move it.
        /// </summary>
        public static readonly Logger Log = new Logger(AppSettings.RoamingDir + Path.DirectorySeparatorChar);

        public sealed class AppSettings
        {
            /// <summary>
            /// This program's folder under the user's roaming application data.
            /// </summary>
            public static string RoamingDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), typeof(AppConfig).Assembly.GetName().Name);

            /// <summary>
            /// The settings file's content when there is one, else the defaults.
            /// </summary>
            public static AppSettings Instance { get; } = Load();

            public bool IsLogging { get; set; }

            public double LogoSize { get; set; } = 48;

            /// <summary>
            /// This is worked out on each access, so it follows a new RoamingDir, as the tests rely
            /// on.
            /// </summary>
            private static string FilePath => Path.Combine(RoamingDir, "settings.json");

            public static void SaveConfig()
            {
                // FileMode.Create cannot make a missing folder, so the folder is created first.
                Directory.CreateDirectory(RoamingDir);
                using (var stream = FileExtensions.OpenWriteStream(FilePath))
                {
                    JsonSerializer.SerializeObject(stream, Instance);
                }
            }

            private static AppSettings Load()
            {
                // Any failure, such as a missing or malformed file, gives the defaults, and so
                // does a file holding JSON null.
                try
                {
                    using (var stream = FileExtensions.OpenReadStream(FilePath))
                    {
                        return JsonSerializer.DeserializeObject<AppSettings>(stream) ?? new AppSettings();
                    }
                }
                catch
                {
                    return new AppSettings();
                }
            }
        }
    }
}
