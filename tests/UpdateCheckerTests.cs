/*
 * Checks UpdateChecker.FetchText against a local HTTP listener that answers once, and against a
 * port where nothing listens.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

public class UpdateCheckerTests
{
    private static int FreePort()
    {
        // Port 0 lets the system pick a free port, which is read back and then released.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private static string FetchFromListener(string body)
    {
        var prefix = "http://127.0.0.1:" + FreePort() + "/";
        using (var listener = new HttpListener())
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            // Serves one request on a worker thread while FetchText waits for the reply.
            var reply = Task.Run(() =>
            {
                var context = listener.GetContext();
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            });
            var text = UpdateChecker.FetchText(prefix + "feed");
            // Waiting lets the reply finish before the listener is disposed.
            reply.Wait();
            return text;
        }
    }

    [Fact]
    public void FetchTextGivesTheReply()
    {
        Assert.Equal("{\"version\":\"2\"}", FetchFromListener("{\"version\":\"2\"}"));
    }

    [Fact]
    public void FetchTextGivesNullForAnEmptyReplyOrARefusal()
    {
        // An empty body gives null, and so does a refused connection.
        Assert.Null(FetchFromListener(""));
        Assert.Null(UpdateChecker.FetchText("http://127.0.0.1:" + FreePort() + "/feed"));
    }
}
