/*
 * Turns a URL string into a WPF image: HTTP addresses are downloaded and decoded on a pool thread,
 * and anything else gets a shared placeholder.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using libmpv.Extensions;

internal static class ImageExtensions
{
    /// <summary>
    /// Built once when the class loads; the same instance is returned for every non-HTTP URL.
    /// </summary>
    public static readonly ImageSource Placeholder = new BitmapImage(new Uri(ResourceStringDecoder.LookupString(1890449657), UriKind.Absolute));

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static async Task<ImageSource> LoadImageFromUrlAsync(
		this string url, 
		string key, 
		CancellationToken token)
	{
		if (url.IsHttp())
		{
			// The token is passed only to Task.Run, so it can stop the task before it starts but
			// not a download in progress. A download or decode failure returns null, not the
			// placeholder.
			return await Task.Run<ImageSource>(() => { 
                try
                {
                    using (var client = new libmpv.HttpWeb.HttpWebClient())
                    {
                        client.Timeout = 5000;
                        client.Accept = StringKeys.AcceptHeader;
                        client.KeepAlive = true;
                        client.AllowAutoRedirect = true;
                        client.IgnoreCertificate = false;

                        using (var stream = client.GetClientStream(new Uri(url)))
                        {
                            var frame = BitmapFrame.Create(stream, BitmapCreateOptions.IgnoreImageCache, BitmapCacheOption.OnLoad);
                            if (frame != null)
                                return frame;
                        }
                    
                    }
                }
                catch { }
                return null;
            }, token);                   
		}
		return ImageExtensions.Placeholder;
	}
}
