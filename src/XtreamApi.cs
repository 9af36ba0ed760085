/*
 * Wraps the JSON API of an Xtream-style panel. A private URL builder turns host, port,
 * credentials, an optional id and an ApiAction into a request URL, and each request becomes a
 * blocking download on a thread-pool task that is deserialized into the requested type.
 * Higher-level loaders turn these results into LoadResult objects tagged with a one-character
 * marker, such as '0' for failure and 'X', 'L', 'V' or 'S' for the loaded content. They fill
 * M3UEntry lists through small holder objects whose methods are handed to ForEachEnumerable.
 * Download failures come back as null or default instead of exceptions, and the static user agent
 * set by SetUserAgent is read by every request.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using libmpv.Extensions;
using libmpv.HttpWeb;
using libmpv.Json;
using torvizo_player.M3U;
using torvizo_player.M3U.Models;
using torvizo_player.M3U.Xtream.Entities;
using AppSettings = torvizo_player.AppConfig.AppSettings;

public sealed partial class XtreamApi
{
	/// <summary>
	/// Shared by every download on any thread, so a SetUserAgent call changes the header for all
	/// later requests. It stays null until SetUserAgent has run.
	/// </summary>
	private static string userAgent;

	public XtreamApi()
	{
	}

	public static string GetUserAgent()
	{
		return XtreamApi.userAgent;
	}

	/// <summary>
	/// A non-empty value has two different substrings replaced by the same replacement string
	/// before it is stored. An empty value stores a default agent looked up by key.
	/// </summary>
	public static void SetUserAgent(string value)
	{
		if (value.Any())
		{
			XtreamApi.userAgent = value.Replace(ResourceStringDecoder.LookupString(1890445251), ResourceStringDecoder.LookupString(1890445304)).Replace(ResourceStringDecoder.LookupString(1890445296), ResourceStringDecoder.LookupString(1890445304));
		}
		else
		{
			XtreamApi.userAgent = ResourceStringDecoder.LookupString(1890436780);
		}
	}

	/// <summary>
	/// Fails with the '0' marker for an empty host, when neither account request returns data, or
	/// when the answer has no server info, as a panel gives for wrong credentials. On
	/// success it uses 'X' and carries the server url and port reported by the panel, not the host
	/// that was passed in.
	/// </summary>
	public static async Task<LoadResult> GetAccountInfoAsync(string host, string port, string username, string password, CancellationToken token)
	{
		// An empty host returns the failure marker before any network request is made.
		if (host.IsNullOrEmpty())
		{
			return new LoadResult(null, null, null, null, '0', null, null, null, null);
		}
		// Tries the ApiAction.Live request first and falls back to the Login request when that
		// returns null, as GetPlayerApiAsync does.
		XtreamPlayerApi playerApi = await XtreamApi.GetPlayerApiAsync(host, port, username, password, token);
		if (playerApi?.server_info == null)
		{
			return new LoadResult(null, null, null, null, '0', null, null, null, null);
		}
		// Only server_info was checked above. These account fields are copied into MagUserInfo so
		// the result carries them.
		MagUserInfo userInfo = new MagUserInfo
		{
			status = playerApi.user_info.status,
			active_cons = playerApi.user_info.active_cons,
			max_connections = playerApi.user_info.max_connections,
			exp_date = playerApi.user_info.exp_date,
			username = playerApi.user_info.username,
			password = playerApi.user_info.password
		};
		// The three category requests run one after another. Any of them can come back null on its
		// own while the result is still marked 'X'.
		List<XtreamCategory> categories = await XtreamApi.GetCategoriesWithIdAsync(host, port, username, password, token);
		List<XtreamCategory> liveCategories = await XtreamApi.GetLiveCategoriesAsync(host, port, username, password, token);
		List<XtreamCategory> vodCategories = await XtreamApi.GetVodCategoriesAsync(host, port, username, password, token);
		return new LoadResult(null, categories, liveCategories, vodCategories, 'X', null, playerApi.server_info.url, playerApi.server_info.port, userInfo);
	}

	/// <summary>
	/// A non-empty categoryId selects the id-filtered request, otherwise the unfiltered list is
	/// fetched. A failed or empty download still returns marker 'L', with null Entries, so '0' here
	/// only means an empty host.
	/// </summary>
	public static async Task<LoadResult> GetChannelsAsync(string host, string port, string username, string password, string categoryId, CancellationToken token)
	{
		ChannelListHolder listHolder = new ChannelListHolder();
		if (host.IsNullOrEmpty())
		{
			return new LoadResult(null, null, null, null, '0', null, null, null, null);
		}
		listHolder.Entries = null;
		List<XtreamChannels> channels;
		if (categoryId.Any())
		{
			channels = await XtreamApi.GetChannelsWithIdAsync(host, port, username, password, categoryId, token);
		}
		else
		{
			channels = await XtreamApi.GetChannelsByCategoryAsync(host, port, username, password, token);
		}
		if (channels != null && channels.Count > 0)
		{
			LogoHolder logoHolder = new LogoHolder();
			logoHolder.holder = listHolder;
			logoHolder.logoSize = AppSettings.Instance.LogoSize;
			// The list is created only when channels arrived and is pre-sized to their count.
			// AddChannel appends each converted channel to holder.Entries, and that list is what
			// the method returns.
			logoHolder.holder.Entries = new List<M3UEntry>(channels.Count);
			channels.ForEachEnumerable(logoHolder.AddChannel, 1, token);
		}
		return new LoadResult(null, listHolder.Entries, null, null, 'L', null, null, null, null);
	}

	/// <summary>
	/// Same shape as GetChannelsAsync, but with different requests, ChannelSizeHolder.AddMovie as
	/// the converter and marker 'V' on the result.
	/// </summary>
	public static async Task<LoadResult> LoadChannelsListAsync(string host, string port, string username, string password, string categoryId, CancellationToken token)
	{
		EntriesHolder entriesHolder = new EntriesHolder();
		if (host.IsNullOrEmpty())
		{
			return new LoadResult(null, null, null, null, '0', null, null, null, null);
		}
		entriesHolder.Entries = null;
		List<XtreamChannels> channels;
		if (categoryId.Any())
		{
			channels = await XtreamApi.GetChannelsFilteredAsync(host, port, username, password, categoryId, token);
		}
		else
		{
			channels = await XtreamApi.GetLiveChannelsAsync(host, port, username, password, token);
		}
		// A null or empty download leaves entriesHolder.Entries null, so the caller receives 'V'
		// with no list.
		if (channels != null && channels.Count > 0)
		{
			ChannelSizeHolder sizeHolder = new ChannelSizeHolder();
			sizeHolder.holder = entriesHolder;
			sizeHolder.logoSize = AppSettings.Instance.LogoSize;
			sizeHolder.holder.Entries = new List<M3UEntry>(channels.Count);
			channels.ForEachEnumerable(sizeHolder.AddMovie, 1, token);
		}
		return new LoadResult(null, entriesHolder.Entries, null, null, 'V', null, null, null, null);
	}

	/// <summary>
	/// With streamType 1, streamId is used as a category id and the series list is loaded. With 2,
	/// it is used as a series id and its episodes are loaded. Any other value returns an empty,
	/// non-null list marked 'S', unlike the null Entries of the failure paths.
	/// </summary>
	public static async Task<LoadResult> GetStreamInfoAsync(string host, string port, string username, string password, string streamId, int streamType, CancellationToken token)
	{
		switch (streamType)
		{
		case 1:
			return await XtreamApi.GetSeriesListAsync(host, port, username, password, streamId, token);
		case 2:
			return await XtreamApi.GetSeriesEpisodesAsync(host, port, username, password, streamId, token);
		default:
			return new LoadResult(null, new List<M3UEntry>(), null, null, 'S', null, null, null, null);
		}
	}

	public static async Task<LoadResult> GetSeriesListAsync(string host, string port, string username, string password, string categoryId, CancellationToken token)
	{
		ListHolder listHolder = new ListHolder();
		// Both host and categoryId must be non-empty, otherwise no request is made.
		if (host.IsNullOrEmpty() || categoryId.IsNullOrEmpty())
		{
			return new LoadResult(null, null, null, null, '0', null, null, null, null);
		}
		listHolder.Entries = null;
		List<XtreamSeries> series = await XtreamApi.GetSeriesByCategoryAsync(host, port, username, password, categoryId, token);
		if (series != null && series.Count > 0)
		{
			SeriesHolder seriesHolder = new SeriesHolder();
			seriesHolder.holder = listHolder;
			// Numbering of the series entries starts at 1.
			seriesHolder.index = 1;
			seriesHolder.logoSize = AppSettings.Instance.LogoSize;
			seriesHolder.holder.Entries = new List<M3UEntry>(series.Count);
			series.ForEachEnumerable(seriesHolder.AddSeries, token);
		}
		return new LoadResult(null, listHolder.Entries, null, null, 'S', null, null, null, null);
	}

	public static async Task<LoadResult> GetSeriesEpisodesAsync(string host, string port, string username, string password, string seriesId, CancellationToken token)
	{
		EntryCollector collector = new EntryCollector();
		// The token is kept on the collector so that SeriesEpisodeLoader can pass it to the nested
		// ForEachEnumerable calls for each episode group.
		collector.Token = token;
		if (host.IsNullOrEmpty() || seriesId.IsNullOrEmpty())
		{
			return new LoadResult(null, null, null, null, '0', null, null, null, null);
		}
		collector.Entries = null;
		XtreamSeriesInfo seriesInfo = await XtreamApi.GetSeriesDetailsAsync(host, port, username, password, seriesId, collector.Token);
		// episodes is walked as key and list pairs, one pair per group. The list is pre-sized to
		// the number of groups, not episodes, and grows as episodes are added.
		if (seriesInfo?.episodes != null && seriesInfo.episodes.Count > 0)
		{
			SeriesEpisodeLoader loader = new SeriesEpisodeLoader();
			loader.collector = collector;
			// One counter runs across all groups, so numbering is continuous. For example, groups
			// of 3 and 2 episodes give indexes 1 to 5.
			loader.index = 1;
			loader.logoSize = AppSettings.Instance.LogoSize;
			loader.collector.Entries = new List<M3UEntry>(seriesInfo.episodes.Count);
			seriesInfo.episodes.ForEachEnumerable(loader.AddEpisodeGroup, loader.collector.Token);
		}
		return new LoadResult(null, collector.Entries, null, null, 'S', null, null, null, null);
	}

	/// <summary>
	/// Returns null for an empty host. Otherwise the Live action is tried, and the Login action is
	/// used when that yields null, which covers a failed download, an empty body or JSON that
	/// deserializes to null.
	/// </summary>
	public static async Task<XtreamPlayerApi> GetPlayerApiAsync(string host, string port, string username, string password, CancellationToken token)
	{
		if (host.IsNullOrEmpty())
		{
			return null;
		}
		XtreamPlayerApi playerApi = await XtreamApi.GetPlayerApiInfoAsync(host, port, username, password, token);
		if (playerApi == null)
		{
			playerApi = await XtreamApi.GetPlayerApiLoginAsync(host, port, username, password, token);
		}
		return playerApi;
	}

	public static async Task<List<XtreamEpgListings>> GetShortEpgAsync(string host, string port, string username, string password, string streamId, CancellationToken token)
	{
		// Unlike the LoadResult loaders, an empty host yields null here rather than a failure
		// marker.
		if (host.IsNullOrEmpty())
		{
			return null;
		}
		return await XtreamApi.GetEpgWithIdAsync(host, port, username, password, streamId, token);
	}

	/// <summary>
	/// Picks one of three format strings looked up by key. Live without an extension uses six
	/// arguments and no typePath. Other types without an extension add typePath for seven
	/// arguments. Any type with an extension shares one eight-argument format. An empty host
	/// returns an empty string.
	/// </summary>
	public static string BuildStreamUrl(string host, string port, string username, string password, string streamId, UrlTypeEnum urlType, string typePath, string extension, string scheme)
	{
		string text;
		if (!host.IsNullOrEmpty())
		{
			if (urlType == UrlTypeEnum.Live)
			{
				if (extension.IsNullOrEmpty())
				{
					text = string.Format(ResourceStringDecoder.LookupString(1890436657), scheme, host, port, username, password, streamId);
				}
				else
				{
					text = string.Format(ResourceStringDecoder.LookupString(1890436561), new object[]
					{
						scheme,
						host,
						port,
						typePath,
						username,
						password,
						streamId,
						extension
					});
				}
			}
			else if (extension.IsNullOrEmpty())
			{
				text = string.Format(ResourceStringDecoder.LookupString(1890436585), new object[]
				{
					scheme,
					host,
					port,
					typePath,
					username,
					password,
					streamId
				});
			}
			else
			{
				text = string.Format(ResourceStringDecoder.LookupString(1890436561), new object[]
				{
					scheme,
					host,
					port,
					typePath,
					username,
					password,
					streamId,
					extension
				});
			}
		}
		else
		{
			text = StringExtensions.Empty;
		}
		return text;
	}

	/// <summary>
	/// Each wrapper below is one typed RequestAsync call. The ApiAction chooses the URL format and
	/// the generic type chooses how the JSON is read, so changing either changes which endpoint is
	/// hit or how its answer parses.
	/// </summary>
	public static async Task<XtreamPlayerApi> GetPlayerApiInfoAsync(string host, string port, string username, string password, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<XtreamPlayerApi>(host, port, username, password, null, ApiAction.Live, token);
	}

	public static async Task<XtreamPlayerApi> GetPlayerApiLoginAsync(string host, string port, string username, string password, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<XtreamPlayerApi>(host, port, username, password, null, ApiAction.Login, token);
	}

	/// <summary>
	/// Uses the same action as GetPlayerApiLoginAsync, but the same response is deserialized as
	/// XtreamPanel.
	/// </summary>
	public static async Task<XtreamPanel> GetPanelInfoAsync(string host, string port, string username, string password, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<XtreamPanel>(host, port, username, password, null, ApiAction.Login, token);
	}

	public static async Task<List<XtreamCategory>> GetLiveCategoriesAsync(string host, string port, string username, string password, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<List<XtreamCategory>>(host, port, username, password, null, ApiAction.SeriesCategories, token);
	}

	public static async Task<List<XtreamChannels>> GetLiveChannelsAsync(string host, string port, string username, string password, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<List<XtreamChannels>>(host, port, username, password, null, ApiAction.Series, token);
	}

	public static async Task<List<XtreamChannels>> GetChannelsFilteredAsync(string host, string port, string username, string password, string categoryId, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<List<XtreamChannels>>(host, port, username, password, categoryId, ApiAction.SeriesInfo, token);
	}

	public static async Task<List<XtreamCategory>> GetVodCategoriesAsync(string host, string port, string username, string password, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<List<XtreamCategory>>(host, port, username, password, null, ApiAction.LiveCategories, token);
	}

	public static async Task<List<XtreamSeries>> GetSeriesCategoriesAsync(string host, string port, string username, string password, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<List<XtreamSeries>>(host, port, username, password, null, ApiAction.EpgAll, token);
	}

	public static async Task<List<XtreamSeries>> GetSeriesByCategoryAsync(string host, string port, string username, string password, string categoryId, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<List<XtreamSeries>>(host, port, username, password, categoryId, ApiAction.EpgStream, token);
	}

	public static async Task<XtreamSeriesInfo> GetSeriesDetailsAsync(string host, string port, string username, string password, string seriesId, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<XtreamSeriesInfo>(host, port, username, password, seriesId, ApiAction.EpgLimit, token);
	}

	public static async Task<List<XtreamChannels>> GetChannelsByCategoryAsync(string host, string port, string username, string password, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<List<XtreamChannels>>(host, port, username, password, null, ApiAction.VodStreams, token);
	}

	public static async Task<List<XtreamChannels>> GetChannelsWithIdAsync(string host, string port, string username, string password, string categoryId, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<List<XtreamChannels>>(host, port, username, password, categoryId, ApiAction.VodInfo, token);
	}

	public static async Task<List<XtreamCategory>> GetCategoriesWithIdAsync(string host, string port, string username, string password, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<List<XtreamCategory>>(host, port, username, password, null, ApiAction.VodCategories, token);
	}

	public static async Task<List<XtreamEpgListings>> GetEpgListingsAsync(string host, string port, string username, string password, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<List<XtreamEpgListings>>(host, port, username, password, null, ApiAction.EpgLimitFull, token);
	}

	public static async Task<List<XtreamEpgListings>> GetEpgWithIdAsync(string host, string port, string username, string password, string streamId, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<List<XtreamEpgListings>>(host, port, username, password, streamId, ApiAction.EpgLimitWithTimezone, token);
	}

	public static async Task<XtreamPlayerApi> GetAccountDetailsAsync(string host, string port, string username, string password, CancellationToken token)
	{
		return await XtreamApi.RequestAsync<XtreamPlayerApi>(host, port, username, password, null, ApiAction.EpgLimitFullWithTimezone, token);
	}

	private static async Task<T> RequestAsync<T>(string host, string port, string username, string password, string id, ApiAction apiAction, CancellationToken token)
	{
		// A URL the Uri constructor rejects, such as the empty string from BuildApiUrl's default
		// case, throws here before the download starts. That exception is outside JsonDownloader's
		// catch and reaches the caller.
		return await XtreamApi.DownloadJsonAsync<T>(new Uri(XtreamApi.BuildApiUrl(host, port, username, password, id, apiAction)), token);
	}

	private static string BuildApiUrl(string host, string port, string username, string password, string id, ApiAction apiAction)
	{
		// Each action maps to a format string looked up by key. Cases that pass id use five format
		// arguments, the others four. Actions without a case return an empty string.
		switch (apiAction)
		{
		case ApiAction.Live:
			return string.Format(ResourceStringDecoder.LookupString(1890436485), host, port, username, password);
		case ApiAction.VodCategories:
			return string.Format(ResourceStringDecoder.LookupString(1890436423), host, port, username, password);
		case ApiAction.VodStreams:
			return string.Format(ResourceStringDecoder.LookupString(1890436396), host, port, username, password);
		case ApiAction.VodInfo:
			return string.Format(ResourceStringDecoder.LookupString(1890436246), new object[]
			{
				host,
				port,
				username,
				password,
				id
			});
		case ApiAction.Login:
			return string.Format(ResourceStringDecoder.LookupString(1890436208), host, port, username, password);
		case ApiAction.SeriesCategories:
			return string.Format(ResourceStringDecoder.LookupString(1890436149), host, port, username, password);
		case ApiAction.Series:
			return string.Format(ResourceStringDecoder.LookupString(1890435997), host, port, username, password);
		case ApiAction.SeriesInfo:
			return string.Format(ResourceStringDecoder.LookupString(1890435910), new object[]
			{
				host,
				port,
				username,
				password,
				id
			});
		case ApiAction.LiveCategories:
			return string.Format(ResourceStringDecoder.LookupString(1890435875), host, port, username, password);
		case ApiAction.EpgAll:
			return string.Format(ResourceStringDecoder.LookupString(1890435718), host, port, username, password);
		case ApiAction.EpgStream:
			return string.Format(ResourceStringDecoder.LookupString(1890435702), new object[]
			{
				host,
				port,
				username,
				password,
				id
			});
		case ApiAction.EpgLimit:
			return string.Format(ResourceStringDecoder.LookupString(1890435542), new object[]
			{
				host,
				port,
				username,
				password,
				id
			});
		case ApiAction.EpgLimitWithTimezone:
			return string.Format(ResourceStringDecoder.LookupString(1890435509), new object[]
			{
				host,
				port,
				username,
				password,
				id
			});
		case ApiAction.EpgLimitFull:
			return string.Format(ResourceStringDecoder.LookupString(1890435346), new object[]
			{
				host,
				port,
				username,
				password,
				id
			});
		case ApiAction.EpgLimitFullWithTimezone:
			return string.Format(ResourceStringDecoder.LookupString(1890435307), host, port, username, password);
		default:
			return StringExtensions.Empty;
		}
	}

	private static async Task<T> DownloadJsonAsync<T>(Uri url, CancellationToken token)
	{
		JsonDownloader<T> downloader = new JsonDownloader<T>();
		downloader.Url = url;
		// The download itself is blocking, so it runs on the thread pool. The token only stops it
		// if it is cancelled before the task starts, in which case awaiting throws a cancellation
		// exception. A running download does not observe it.
		return await Task.Run<T>(downloader.Download, token).ConfigureAwait(false);
	}

	/// <summary>
	/// Holds the Url as a field so that Download can be passed to Task.Run as a parameterless
	/// delegate.
	/// </summary>
	internal sealed class JsonDownloader<T>
	{
		public Uri Url;

		public JsonDownloader()
		{
		}

		internal T Download()
		{
			try
			{
				T result = default(T);
				using (HttpWebClient httpWebClient = new HttpWebClient())
				{
					// A new client is set up for each request with a timeout, the shared user
					// agent, a Referer built from the target's own host and port, keep-alive,
					// redirect following and the current proxy.
					httpWebClient.Timeout = 5000;
					httpWebClient.UserAgent = XtreamApi.GetUserAgent();
					httpWebClient.Referer = string.Format(ResourceStringDecoder.LookupString(1890448337), this.Url.Host, this.Url.Port);
					httpWebClient.Accept = StringKeys.AcceptHeader;
					httpWebClient.KeepAlive = true;
					httpWebClient.AllowAutoRedirect = true;
					httpWebClient.IgnoreCertificate = false;
					httpWebClient.HttpProxy = ProxyProvider.GetProxy();
					// An empty body leaves result at default(T). Any exception from client setup,
					// the download or deserialization is swallowed and also yields default(T), so
					// callers cannot tell a network error from an empty answer.
					string text = httpWebClient.DownloadString(this.Url);
					if (text.Any())
					{
						result = JsonSerializer.DeserializeObject<T>(text);
					}
				}
				return result;
			}
			catch
			{
				return default(T);
			}
		}
	}

	/// <summary>
	/// Shares the result list and the cancellation token between GetSeriesEpisodesAsync and
	/// SeriesEpisodeLoader.
	/// </summary>
	private sealed class EntryCollector
	{
		public List<M3UEntry> Entries;

		public CancellationToken Token;

		public EntryCollector()
		{
		}
	}

	/// <summary>
	/// A box for the entry list, so that LogoHolder can fill a list which GetChannelsAsync then
	/// returns.
	/// </summary>
	private sealed class ChannelListHolder
	{
		public List<M3UEntry> Entries;

		public ChannelListHolder()
		{
		}
	}

	private sealed class SeriesEpisodeLoader
	{
		/// <summary>
		/// The running entry number, shared across every episode group.
		/// </summary>
		public int index;

		public double logoSize;

		public EntryCollector collector;

		/// <summary>
		/// Created on the first group and reused for later ones, so the same delegate instance
		/// serves every group.
		/// </summary>
		public Action<XtreamSeriesEpisode> episodeAction;

		public SeriesEpisodeLoader()
		{
		}

		internal void AddEpisodeGroup(KeyValuePair<string, List<XtreamSeriesEpisode>> group)
		{
			// Each group's episodes are appended in order through AddEpisode, with the token
			// stored on the collector.
			group.Value.ForEachEnumerable(this.episodeAction ?? (this.episodeAction = this.AddEpisode), this.collector.Token);
		}

		internal void AddEpisode(XtreamSeriesEpisode episode)
		{
			// Each episode takes the current index and then increments it. The numeric id is
			// turned into a string. Image and plot are null when info is missing, and a fixed
			// looked-up string, 0 and UrlTypeEnum.Series are passed for every episode.
			this.collector.Entries.Add(new M3UEntry(this.index++, episode.title, episode.id.ToString(), episode.info?.movie_image, this.logoSize, episode.container_extension, ResourceStringDecoder.LookupString(1890436795), episode.info?.plot, 0, UrlTypeEnum.Series));
		}
	}

	private sealed partial class LogoHolder
	{
		/// <summary>
		/// Copied from AppSettings once per load, so every entry in one list gets the same logo
		/// size.
		/// </summary>
		public double logoSize;

		public ChannelListHolder holder;

		public LogoHolder()
		{
		}
	}

	private sealed partial class ChannelSizeHolder
	{
		public double logoSize;

		/// <summary>
		/// Points at the EntriesHolder whose list LoadChannelsListAsync returns after AddMovie has
		/// filled it.
		/// </summary>
		public EntriesHolder holder;

		public ChannelSizeHolder()
		{
		}
	}

	/// <summary>
	/// A box for the entry list that ChannelSizeHolder fills.
	/// </summary>
	private sealed class EntriesHolder
	{
		public List<M3UEntry> Entries;

		public EntriesHolder()
		{
		}
	}

	/// <summary>
	/// A box for the entry list that SeriesHolder fills and GetSeriesListAsync returns.
	/// </summary>
	private sealed class ListHolder
	{
		public List<M3UEntry> Entries;

		public ListHolder()
		{
		}
	}

	private sealed partial class SeriesHolder
	{
		/// <summary>
		/// Set to 1 by GetSeriesListAsync before any series is added.
		/// </summary>
		public int index;

		public double logoSize;

		public ListHolder holder;

		public SeriesHolder()
		{
		}
	}
}
