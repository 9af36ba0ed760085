/*
 * Plain field classes that the JSON reader fills by field name. The player-API user info reuses
 * MagUserInfo's fields and adds auth, which PlayerApiCheck.IsAuthorized compares with 1.
 */
using System.Collections.Generic;
using torvizo_player.M3U.Models;

// The Xtream player API's replies, with its JSON field names.
namespace torvizo_player.M3U.Xtream.Entities
{
    public sealed class XtreamPlayerApi
    {
        /// <summary>
        /// This is null when the reply has no user_info, and IsAuthorized then gives false.
        /// </summary>
        public UserInfo user_info;
        public ServerInfo server_info;

        /// <summary>
        /// Because it is a MagUserInfo, it can be stored as an account's UserInfo.
        /// </summary>
        public sealed class UserInfo : MagUserInfo
        {
            public int auth;
        }

        public sealed class ServerInfo
        {
            public string url;
            public string port;
        }
    }

    public sealed class XtreamPanel
    {
    }

    public sealed class XtreamCategory
    {
        public string category_id;
        public string category_name;
    }

    public sealed class XtreamChannels
    {
        /// <summary>
        /// The id arrives as a number, but the entries built from it hold it as text, as series_id
        /// does.
        /// </summary>
        public int stream_id;
        public string name;
        public string stream_icon;
        public string container_extension;
    }

    public sealed class XtreamSeries
    {
        public int series_id;
        public string name;
        public string cover;
        public string plot;
    }

    public sealed class XtreamSeriesInfo
    {
        /// <summary>
        /// Episodes by season.
        /// </summary>
        public Dictionary<string, List<XtreamSeriesEpisode>> episodes;
    }

    public sealed class XtreamSeriesEpisode
    {
        public int id;
        public string title;
        public string container_extension;
        public EpisodeInfo info;

        public sealed class EpisodeInfo
        {
            public string movie_image;
            public string plot;
        }
    }

    public sealed class XtreamEpgListings
    {
        public string id;
        public string title;
    }
}
