/*
 * Keeps one static in-memory list of accounts and runs the slow work on them as thread-pool tasks.
 * RunInBackgroundAsync fills the list from a JSON file in the roaming settings folder and then
 * from AccountChecks.GetCommandLineAccounts. WriteAccountsFile saves a given list back as JSON.
 * The remaining methods check credentials, refresh an account or fetch an image over HTTP. They
 * catch their exceptions and report failure as false or null rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Threading.Tasks;
using libmpv.Json;
using libmpv.HttpWeb;

using torvizo_player;
using torvizo_player.Classes;
using torvizo_player.Controls.OpenDialog;

public sealed class AccountStore
{
    /// <summary>
    /// Shared by all callers: GetAccounts hands out this same list object, so accounts that
    /// RunInBackgroundAsync adds later show up through it. SetAccounts replaces the list with
    /// another one.
    /// </summary>
    private static List<Account> accounts = new List<Account>();
    public static List<Account> GetAccounts() => accounts;
    public static void SetAccounts(List<Account> list) => accounts = list;

    public static Task RunInBackgroundAsync()
    {
        return Task.Run(() =>
        {
            try
            {
                // Each source has its own try block, so a missing or unreadable file still lets
                // the command-line accounts be added. Both sources append to whatever the list
                // already holds.
                var loaded = ReadAccountsFile(Path.Combine(AppConfig.AppSettings.RoamingDir, ResourceStringDecoder.LookupString(1890632073)));
                if (loaded != null)
                {
                    foreach (var account in loaded)
                    {
                        accounts.Add(account);
                    }
                }
            }
            catch { }
            try
            {
                var imported = AccountChecks.GetCommandLineAccounts().ToList();
                if (imported != null)
                {
                    foreach (var account in imported)
                    {
                        accounts.Add(account);
                    }
                }
            }
            catch { }
        });
    }

    public static void WriteAccountsFile(List<Account> list)
    {
        var directory = AppConfig.AppSettings.RoamingDir;
        if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
        var filePath = directory + ResourceStringDecoder.LookupString(1890445860);

        // Only serialization errors are swallowed here; a failure creating the folder or opening
        // the stream reaches the caller.
        using (var stream = FileExtensions.OpenWriteStream(filePath))
        {
            try
            {
                JsonSerializer.SerializeObject(stream, list);
            }
            catch { }
        }
    }

    public static Task ProcessAccountAsync(Account account)
    {
        return Task.Run(() =>
        {
            try
            {
                // Fetches a fresh copy using the stored credentials. The copy takes the original
                // AccountId so the existing object keeps its identity, and UpdateFrom is handed to
                // DispatcherHelper.Run instead of being called on this pool thread.
                var refreshed = AccountChecks.FetchAccount(account.Username, account.Password, account.Url);
                if (refreshed != null)
                {
                    refreshed.AccountId = account.AccountId;

                    DispatcherHelper.Run(() => account.UpdateFrom(refreshed));
                }
            }
            catch { }
        });
    }

    /// <summary>
    /// Only awaits ShowAccountDialogAsync, so both give the same result.
    /// </summary>
    public static async Task<bool> HandleAccountDialogAsync(Account account, AccountDialogResult dialogResult)
    {
        return await ShowAccountDialogAsync(account, dialogResult);
    }

    public static Task<bool> ShowAccountDialogAsync(Account account, AccountDialogResult dialogResult)
    {
        return Task.Run(() =>
        {
            try
            {
                // The account changes only when the dialog's credentials pass the check, and then
                // all four fields are copied. After a failed check or any exception it stays
                // untouched and the result is false.
                if (AccountChecks.CheckCredentials(dialogResult.Username, dialogResult.Password, dialogResult.Url))
                {
                    account.Username = dialogResult.Username;
                    account.Password = dialogResult.Password;
                    account.Url = dialogResult.Url;
                    account.Name = dialogResult.Name;
                    return true;
                }
            }
            catch { }
            return false;
        });
    }

    public static async Task<ImageSource> LoadImageAsync(string filePath)
    {
        // Uses a 5000 timeout and decodes with OnLoad, so the pixels are read before the stream is
        // disposed. Any failure, including a malformed URI, yields null.
        return await Task.Run<BitmapFrame>(() =>
        {
            try
            {
                using (var client = new HttpWebClient())
                {
                    client.Timeout = 5000;
                    using (var stream = client.GetClientStream(new Uri(filePath)))
                    {
                        var img = BitmapFrame.Create(stream, BitmapCreateOptions.IgnoreImageCache, BitmapCacheOption.OnLoad);
                        return img;
                    }
                }
            }
            catch { }
            return null;
        });
    }
    public static Task<bool> ValidateAccountAsync(Account account)
    {
        return Task.Run(() =>
        {
            try
            {
                if (AccountChecks.CheckCredentials(account.Username, account.Password, account.Url))
                {
                    // Both checks must pass: first the credentials check, then IsAuthorized on a
                    // URL built from looked-up strings joined with the account's Url, Username and
                    // Password in that order.
                    if (PlayerApiCheck.IsAuthorized(ResourceStringDecoder.LookupString(1890445841) + account.Url + ResourceStringDecoder.LookupString(1890445927) + account.Username + ResourceStringDecoder.LookupString(1890445956) + account.Password))
                    {
                        return true;
                    }
                }
            }
            catch { }
            return false;
        });
    }
    private static List<Account> ReadAccountsFile(string filePath)
    {
        var directory = AppConfig.AppSettings.RoamingDir;
        // A missing folder is created and null is returned at once, because the file cannot be
        // there yet. Null also comes back when the file is absent or fails to parse, and
        // RunInBackgroundAsync then adds nothing from it.
        if (!Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
            return null;
        }
        List<Account> result = null;
        if (File.Exists(filePath))
        {
            using (var stream = FileExtensions.OpenReadStream(filePath))
            {
                try
                {
                    result = JsonSerializer.DeserializeObject<List<Account>>(stream);
                }
                catch { }
            }
        }
        return result;
    }
}
