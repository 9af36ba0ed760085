using System;
using System.Windows;

namespace torvizo_player
{
    /// <summary>
    /// The start: loads the accounts, checks for updates and shows the program's window; closing
    /// it ends the program.
    /// </summary>
    public sealed class App : Application
    {
        [STAThread]
        public static void Main()
        {
            new App().Run();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            DispatcherHelper.EnsureDispatcher();
            XtreamApi.SetUserAgent(string.Empty);
            AccountStore.RunInBackgroundAsync();
            UpdateChecker.CheckForUpdatesAsync();
            MainWindow = new DialogOwner();
            MainWindow.Show();
        }
    }
}
