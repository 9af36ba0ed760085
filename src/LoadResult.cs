using System.Collections;
using System.Collections.Generic;
using torvizo_player.M3U.Models;
using torvizo_player.M3U.Xtream.Entities;

namespace torvizo_player.M3U
{
    public enum UrlTypeEnum
    {
        Live,
        Movie,
        Series
    }

    /// <summary>
    /// What a loader gives back. Marker tells which loader made it; '0' marks a result with nothing
    /// loaded. Items holds entries, or the categories of an account load.
    /// </summary>
    public sealed class LoadResult
    {
        public LoadResult(string playlist, IList items, List<XtreamCategory> liveCategories, List<XtreamCategory> vodCategories, char marker, string epg, string serverUrl, string serverPort, MagUserInfo userInfo)
        {
            Playlist = playlist;
            Items = items;
            LiveCategories = liveCategories;
            VodCategories = vodCategories;
            Marker = marker;
            Epg = epg;
            ServerUrl = serverUrl;
            ServerPort = serverPort;
            UserInfo = userInfo;
        }

        public string Playlist { get; }
        public IList Items { get; }
        public List<XtreamCategory> LiveCategories { get; }
        public List<XtreamCategory> VodCategories { get; }
        public char Marker { get; }
        public string Epg { get; }
        public string ServerUrl { get; }
        public string ServerPort { get; }
        public MagUserInfo UserInfo { get; }
    }
}
