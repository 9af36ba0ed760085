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
        internal void qv(XtreamChannels e, int position)
        {
            this.holder.Entries.Add(new M3UEntry(position, e.name, e.stream_id.ToString(), e.stream_icon, this.logoSize, null, null, null, 0, UrlTypeEnum.Live));
        }
    }

    private sealed partial class ChannelSizeHolder
    {
        internal void sp(XtreamChannels e, int position)
        {
            this.holder.Entries.Add(new M3UEntry(position, e.name, e.stream_id.ToString(), e.stream_icon, this.logoSize, e.container_extension, null, null, 0, UrlTypeEnum.Movie));
        }
    }

    private sealed partial class SeriesHolder
    {
        internal void xp(XtreamSeries e)
        {
            int position = this.index;
            this.index = position + 1;
            this.holder.Entries.Add(new M3UEntry(position, e.name, e.series_id.ToString(), e.cover, this.logoSize, null, ResourceStringDecoder.LookupString(1890436795), e.plot, 0, UrlTypeEnum.Series));
        }
    }
}
