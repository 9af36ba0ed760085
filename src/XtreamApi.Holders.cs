/*
 * Turns Xtream API items into M3UEntry rows and adds them to the holder's shared Entries list.
 * Each row gets the holder's logo size and a UrlType, which decides how the entry's stream address
 * is built later.
 */
using torvizo_player.M3U;
using torvizo_player.M3U.Models;
using torvizo_player.M3U.Xtream.Entities;

public sealed partial class XtreamApi
{
    private enum ApiAction
    {
        Live,
        VodCategories,
        VodStreams,
        VodInfo,
        Login,
        SeriesCategories,
        Series,
        SeriesInfo,
        LiveCategories,
        EpgAll,
        EpgStream,
        EpgLimit,
        EpgLimitWithTimezone,
        EpgLimitFull,
        EpgLimitFullWithTimezone
    }

    private sealed partial class LogoHolder
    {
        /// <summary>
        /// Live entries carry no extension, type path or plot, and their position comes from the
        /// caller.
        /// </summary>
        internal void AddChannel(XtreamChannels channel, int position)
        {
            this.holder.Entries.Add(new M3UEntry(position, channel.name, channel.stream_id.ToString(), channel.stream_icon, this.logoSize, null, null, null, 0, UrlTypeEnum.Live));
        }
    }

    private sealed partial class ChannelSizeHolder
    {
        /// <summary>
        /// Movies keep the container extension, because the stream address needs it.
        /// </summary>
        internal void AddMovie(XtreamChannels channel, int position)
        {
            this.holder.Entries.Add(new M3UEntry(position, channel.name, channel.stream_id.ToString(), channel.stream_icon, this.logoSize, channel.container_extension, null, null, 0, UrlTypeEnum.Movie));
        }
    }

    private sealed partial class SeriesHolder
    {
        /// <summary>
        /// The position comes from the holder's own counter, so series are numbered in the order
        /// they are added. The type path is a string looked up by key.
        /// </summary>
        internal void AddSeries(XtreamSeries series)
        {
            this.holder.Entries.Add(new M3UEntry(this.index++, series.name, series.series_id.ToString(), series.cover, this.logoSize, null, ResourceStringDecoder.LookupString(1890436795), series.plot, 0, UrlTypeEnum.Series));
        }
    }
}
