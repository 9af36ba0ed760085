/*
 * Xunit tests pin XtreamApi's behaviour on edge input: empty or null hosts, an empty series
 * category, stream type 3, stream URL building and the user agent fallback.
 */
using System.Threading;
using System.Threading.Tasks;
using torvizo_player.M3U;
using Xunit;

public class XtreamApiTests
{
    /// <summary>
    /// Shorthand passed to every async call, so no test cancels its request.
    /// </summary>
    private static readonly CancellationToken None = CancellationToken.None;

    [Fact]
    public async Task LoadersGiveNothingLoadedForAnEmptyHost()
    {
        Assert.Equal('0', (await XtreamApi.GetAccountInfoAsync("", "80", "u", "p", None)).Marker);
        // A null host is treated like an empty one and still yields marker '0'.
        Assert.Equal('0', (await XtreamApi.GetChannelsAsync(null, "80", "u", "p", "1", None)).Marker);
        Assert.Equal('0', (await XtreamApi.LoadChannelsListAsync("", "80", "u", "p", null, None)).Marker);
        // Stream types 1 and 2 both give marker '0' when the host is empty.
        Assert.Equal('0', (await XtreamApi.GetStreamInfoAsync("", "80", "u", "p", "1", 1, None)).Marker);
        Assert.Equal('0', (await XtreamApi.GetStreamInfoAsync("", "80", "u", "p", "1", 2, None)).Marker);
        // Loaders that return a plain object give null rather than a marked result.
        Assert.Null(await XtreamApi.GetPlayerApiAsync("", "80", "u", "p", None));
        Assert.Null(await XtreamApi.GetShortEpgAsync("", "80", "u", "p", "1", None));
    }

    [Fact]
    public async Task SeriesListNeedsACategory()
    {
        var result = await XtreamApi.GetSeriesListAsync("host", "80", "u", "p", "", None);
        Assert.Equal('0', result.Marker);
        // Items stays null here, unlike the empty list in the stream type 3 case.
        Assert.Null(result.Items);
    }

    [Fact]
    public async Task OtherStreamTypeGivesAnEmptySeriesList()
    {
        var result = await XtreamApi.GetStreamInfoAsync("host", "80", "u", "p", "1", 3, None);
        Assert.Equal('S', result.Marker);
        Assert.Empty(result.Items);
    }

    [Fact]
    public void StreamUrlIsEmptyForAnEmptyHost()
    {
        Assert.Equal("", XtreamApi.BuildStreamUrl("", "80", "u", "p", "1", UrlTypeEnum.Live, null, "ts", "http"));
    }

    [Fact]
    public void UserAgentFallsBackToTheDefaultOnlyWhenEmpty()
    {
        // The user agent is static state, so these two steps must run in this order.
        XtreamApi.SetUserAgent("Agent/1.0");
        Assert.Equal("Agent/1.0", XtreamApi.GetUserAgent());
        XtreamApi.SetUserAgent("");
        // An empty value restores the default looked up through ResourceStringDecoder.
        Assert.Equal(ResourceStringDecoder.LookupString(1890436780), XtreamApi.GetUserAgent());
    }
}
