/*
 * Tests the account store, the credential rules, the logger and the saved settings against a
 * temporary roaming folder. The store and the settings are static and shared, so each test starts
 * with a new folder path and an empty account list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using libmpv.Json;
using torvizo_player.Classes;
using torvizo_player.Controls.OpenDialog;
using Xunit;
using AppSettings = torvizo_player.AppConfig.AppSettings;

public class AccountStoreTests : IDisposable
{
    /// <summary>
    /// The folder name is random per instance, and xUnit makes a new instance for each test, so
    /// tests never see each other's files.
    /// </summary>
    private readonly string roamingDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;

    public AccountStoreTests()
    {
        AppSettings.RoamingDir = roamingDir;
        // This clears any accounts left by an earlier test.
        AccountStore.SetAccounts(new List<Account>());
    }

    public void Dispose()
    {
        if (Directory.Exists(roamingDir)) Directory.Delete(roamingDir, true);
    }

    private static Account NewAccount(string name) =>
        new Account { Name = name, Url = name + ".example:8080", Username = "user", Password = "pass", AccountId = name + "-id" };

    [Fact]
    public async Task StartLoadsTheAccountsFileInOrder()
    {
        Directory.CreateDirectory(roamingDir);
        // This is the store's accounts file name, looked up by the same key the store uses.
        using (var stream = File.Create(Path.Combine(roamingDir, ResourceStringDecoder.LookupString(1890632073))))
        {
            JsonSerializer.SerializeObject(stream, new List<Account> { NewAccount("first"), NewAccount("second") });
        }
        // Awaiting the load makes the accounts visible before the assert runs.
        await AccountStore.RunInBackgroundAsync();
        Assert.Equal(new[] { "first", "second" }, AccountStore.GetAccounts().Select(x => x.Name));
    }

    [Fact]
    public async Task MissingRoamingDirIsCreatedAndAddsNothing()
    {
        // No folder exists yet, because the constructor only sets the path.
        await AccountStore.RunInBackgroundAsync();
        Assert.True(Directory.Exists(roamingDir));
        Assert.Empty(AccountStore.GetAccounts());
    }

    [Fact]
    public void WrittenAccountsReadBackWhole()
    {
        AccountStore.WriteAccountsFile(new List<Account> { NewAccount("one"), NewAccount("two") });
        // The second write must replace the first one whole. A file that reads back as only
        // "three" shows that nothing of the longer first write is left.
        AccountStore.WriteAccountsFile(new List<Account> { NewAccount("three") });
        List<Account> read;
        // Single also proves that the store writes exactly one file.
        using (var stream = FileExtensions.OpenReadStream(Directory.GetFiles(roamingDir).Single()))
        {
            read = JsonSerializer.DeserializeObject<List<Account>>(stream);
        }
        var account = Assert.Single(read);
        Assert.Equal(new[] { "three", "three.example:8080", "user", "pass", "three-id" },
            new[] { account.Name, account.Url, account.Username, account.Password, account.AccountId });
    }

    [Fact]
    public async Task DialogChangesTheAccountOnlyWhenTheCheckPasses()
    {
        var account = NewAccount("old");
        var good = new AccountDialogResult { Name = "new", Url = "127.0.0.1:25461", Username = "u2", Password = "p2" };
        Assert.True(await AccountStore.HandleAccountDialogAsync(account, good));
        Assert.Equal(new[] { "new", "127.0.0.1:25461", "u2", "p2" }, new[] { account.Name, account.Url, account.Username, account.Password });

        // Each bad result breaks one rule. The first has an empty password. The second has a
        // scheme, so splitting at ':' leaves the port part "//panel.example", which is not a
        // number. The third has a port that is not numeric.
        foreach (var bad in new[]
        {
            new AccountDialogResult { Name = "x", Url = "panel.example", Username = "u3", Password = "" },
            new AccountDialogResult { Name = "x", Url = "http://panel.example", Username = "u3", Password = "p3" },
            new AccountDialogResult { Name = "x", Url = "panel.example:port", Username = "u3", Password = "p3" },
        })
        {
            Assert.False(await AccountStore.ShowAccountDialogAsync(account, bad));
            // A failed check must leave the account as the good result set it.
            Assert.Equal(new[] { "new", "127.0.0.1:25461", "u2", "p2" }, new[] { account.Name, account.Url, account.Username, account.Password });
        }
    }

    [Fact]
    public async Task UnreachablePanelLeavesTheAccountAsItWas()
    {
        var account = NewAccount("kept");
        // Nothing is expected to answer on loopback port 1, so the refresh finds nothing.
        account.Url = "127.0.0.1:1";
        await AccountStore.ProcessAccountAsync(account);
        Assert.Equal(new[] { "kept", "127.0.0.1:1", "user", "pass", "kept-id" },
            new[] { account.Name, account.Url, account.Username, account.Password, account.AccountId });
        // A failed refresh leaves UserInfo unset.
        Assert.Null(account.UserInfo);
        Assert.False(await AccountStore.ValidateAccountAsync(account));
    }

    [Fact]
    public void LoggerWritesOnlyWhileLoggingIsOnAndHeadsANewFileOnce()
    {
        Directory.CreateDirectory(roamingDir);
        var logger = new Logger(Path.Combine(roamingDir, "log"));
        // Instance is shared, so the flag is set here and put back in the finally block for the
        // other tests.
        AppSettings.Instance.IsLogging = false;
        logger.WriteLog("hidden");
        // With logging off, not even the file is created.
        Assert.Empty(Directory.GetFiles(roamingDir));

        AppSettings.Instance.IsLogging = true;
        try
        {
            logger.WriteLog("first");
            logger.WriteLog("second");
        }
        finally
        {
            AppSettings.Instance.IsLogging = false;
        }
        var text = File.ReadAllText(Directory.GetFiles(roamingDir).Single());
        var header = ResourceStringDecoder.LookupString(1890449446);
        Assert.StartsWith(header, text);
        // The header appears once, even though there are two writes.
        Assert.Equal(text.IndexOf(header), text.LastIndexOf(header));
        Assert.True(text.IndexOf("first") < text.IndexOf("second"));
    }

    [Fact]
    public void SavedSettingsReadBack()
    {
        var saved = AppSettings.Instance.LogoSize;
        // The value is restored in the finally block because Instance is shared, but the file
        // keeps 72.5.
        AppSettings.Instance.LogoSize = 72.5;
        try
        {
            AppSettings.SaveConfig();
        }
        finally
        {
            AppSettings.Instance.LogoSize = saved;
        }
        using (var stream = FileExtensions.OpenReadStream(Directory.GetFiles(roamingDir).Single()))
        {
            Assert.Equal(72.5, JsonSerializer.DeserializeObject<AppSettings>(stream).LogoSize);
        }
    }
}
