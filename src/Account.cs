using torvizo_player.M3U.Models;

namespace torvizo_player.Classes
{
    /// <summary>
    /// A saved panel account. Url is the panel's address as host or host:port.
    /// </summary>
    public sealed class Account
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string AccountId { get; set; }
        public MagUserInfo UserInfo { get; set; }

        /// <summary>
        /// Takes on a refreshed account's values. The refresh knows no name, so Name stays.
        /// </summary>
        public void UpdateFrom(Account refreshed)
        {
            Url = refreshed.Url;
            Username = refreshed.Username;
            Password = refreshed.Password;
            AccountId = refreshed.AccountId;
            UserInfo = refreshed.UserInfo;
        }
    }
}
