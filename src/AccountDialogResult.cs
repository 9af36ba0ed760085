namespace torvizo_player.Controls.OpenDialog
{
    /// <summary>
    /// What the account dialog gives back.
    /// </summary>
    public sealed class AccountDialogResult
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
