namespace torvizo_player.M3U.Models
{
    /// <summary>
    /// One playable item of a loaded list. StreamId, UrlType, TypePath and Extension are what
    /// XtreamApi.BuildStreamUrl takes to build its address.
    /// </summary>
    public sealed class M3UEntry
    {
        public M3UEntry(int position, string title, string streamId, string logo, double logoSize, string extension, string typePath, string plot, int archive, UrlTypeEnum urlType)
        {
            Position = position;
            Title = title;
            StreamId = streamId;
            Logo = logo;
            LogoSize = logoSize;
            Extension = extension;
            TypePath = typePath;
            Plot = plot;
            Archive = archive;
            UrlType = urlType;
        }

        public int Position { get; }
        public string Title { get; }
        public string StreamId { get; }
        public string Logo { get; }
        public double LogoSize { get; }
        public string Extension { get; }
        public string TypePath { get; }
        public string Plot { get; }
        public int Archive { get; }
        public UrlTypeEnum UrlType { get; }
    }

    /// <summary>
    /// The account's state as the panel reports it.
    /// </summary>
    public class MagUserInfo
    {
        public string status;
        public string active_cons;
        public string max_connections;
        public string exp_date;
        public string username;
        public string password;
    }
}
