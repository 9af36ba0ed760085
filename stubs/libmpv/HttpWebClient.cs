// Stand-in for libmpv's web client, an outside library that no registry serves: a WebClient that
// applies its settings to every request it makes.
using System;
using System.IO;
using System.Net;

namespace libmpv.HttpWeb
{
    public class HttpWebClient : WebClient
    {
        /// <summary>
        /// In milliseconds.
        /// </summary>
        public int Timeout { get; set; } = 100000;

        public string UserAgent { get; set; }

        public string Referer { get; set; }

        public string Accept { get; set; }

        public bool KeepAlive { get; set; } = true;

        public bool AllowAutoRedirect { get; set; } = true;

        public bool IgnoreCertificate { get; set; }

        public IWebProxy HttpProxy { get; set; }

        /// <summary>
        /// The whole reply, downloaded, in a stream that can seek.
        /// </summary>
        public Stream GetClientStream(Uri address)
        {
            return new MemoryStream(DownloadData(address));
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = base.GetWebRequest(address);
            request.Timeout = Timeout;
            if (HttpProxy != null)
            {
                request.Proxy = HttpProxy;
            }
            if (request is HttpWebRequest http)
            {
                http.UserAgent = UserAgent;
                http.Referer = Referer;
                http.Accept = Accept;
                http.KeepAlive = KeepAlive;
                http.AllowAutoRedirect = AllowAutoRedirect;
                if (IgnoreCertificate)
                {
                    http.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
                }
            }
            return request;
        }
    }
}
