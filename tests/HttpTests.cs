/*
 * Exercises HttpUtil against a LocalServer on loopback. It covers GET and POST callbacks that are
 * awaited by running engine frames, the Php variants, whose results are checked right after the
 * call, and file downloads started from C# and from Lua. A raw TcpListener plays a server that
 * answers too late or drops the connection mid-body. This checks that a failed download reports
 * false exactly once and leaves no file behind.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

public class HttpTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so Boot runs each time but returns at once after
    /// the first call.
    /// </summary>
    public HttpTests() { GameHost.Boot(); }

    [Fact]
    public void RequestsReachALocalServerAndCallBack()
    {
        using (var server = new LocalServer())
        {
            File.WriteAllText(Path.Combine(server.Folder, "hello.txt"), "hello world");
            string got = null, missing = null;
            bool? gotOk = null, missingOk = null, refusedOk = null;
            HttpUtil.Get(server.Url + "/hello.txt", (ok, text, url) => { gotOk = ok; got = text; });
            HttpUtil.Get(server.Url + "/nothing", (ok, text, url) => { missingOk = ok; missing = text; });
            // FreePort hands back a port whose probe listener was just stopped, so the connection
            // is refused and the callback must get ok == false.
            HttpUtil.Get("http://127.0.0.1:" + LocalServer.FreePort() + "/", (ok, text, url) => refusedOk = ok);
            Assert.True(GameHost.Frames(() => gotOk != null && missingOk != null && refusedOk != null));
            Assert.Equal(true, gotOk);
            Assert.Equal("hello world", got);
            // A 404 still reports ok == true, with the server's body as the text. So ok means the
            // request completed, not that the status was 200.
            Assert.Equal(true, missingOk);
            Assert.Equal("not found: /nothing", missing);
            Assert.Equal(false, refusedOk);

            string posted = null;
            HttpUtil.Post(server.Url + "/hello.txt", "a=1&b=2", (ok, text) => posted = ok + ":" + text);
            Assert.True(GameHost.Frames(() => posted != null));
            Assert.Equal("True:hello world", posted);
            Assert.Contains(("POST", "/hello.txt", "a=1&b=2"), server.Requests);

            string php = null;
            HttpUtil.PhpGet(server.Url + "/hello.txt", (ok, text) => php = ok + ":" + text);
            // No frames run between the call and the assertion, so the Php callback must already
            // have fired by the time PhpGet returns.
            Assert.Equal("True:hello world", php);
            HttpUtil.PhpGet(server.Url + "/nothing", (ok, text) => php = ok + ":" + text);
            // Unlike Get above, a 404 here reports false with an empty string.
            Assert.Equal("False:", php);
            HttpUtil.PhpPost(server.Url + "/hello.txt", (ok, text) => php = ok + ":" + text, "x=1");
            Assert.Equal("True:hello world", php);
            // The callback is null. The bytes 65 and 66 are recorded as the body "AB", because the
            // server reads bodies as text.
            HttpUtil.PhpPostBytes(server.Url + "/bytes", null, new byte[] { 65, 66 });
            Assert.Contains(("POST", "/hello.txt", "x=1"), server.Requests);
            Assert.Contains(("POST", "/bytes", "AB"), server.Requests);
        }
    }

    [Fact]
    public void DownloadWritesTheResponseToAFile()
    {
        using (var server = new LocalServer())
        {
            File.WriteAllText(Path.Combine(server.Folder, "pack.bin"), "package content");
            string save = Path.Combine(GameHost.Work, "download.bin");
            // The Lua callback stores its result in the global "downloaded". The trailing true is
            // the same fourth argument that the C# call below passes.
            GameHost.Lua("CS.HttpUtil.Download('" + server.Url + "/pack.bin', '" + save + "', function(ok, state) downloaded = ok end, true)");
            // The global is nil until the callback runs, so the test polls frames until it holds a
            // boolean.
            Assert.True(GameHost.Frames(() => GameHost.Lua("return downloaded")[0] is bool));
            Assert.Equal(true, GameHost.Lua("return downloaded")[0]);
            Assert.Equal("package content", File.ReadAllText(save));

            // Prefilling the target with 5000 zero bytes means the second download must replace
            // the file, not append to it or keep the longer old content.
            File.WriteAllBytes(save, new byte[5000]);
            var done = new ManualResetEventSlim();
            bool ok = false;
            // The callback sets an event, and the test blocks on it for up to ten seconds without
            // running frames.
            HttpUtil.Download(server.Url + "/pack.bin", save, (success, state) => { ok = success; done.Set(); }, true);
            Assert.True(done.Wait(10000));
            Assert.True(ok);
            Assert.Equal("package content", File.ReadAllText(save));
        }
    }

    [Fact]
    public void DownloadsThatTimeOutOrBreakOffFailOnceAndLeaveNoFile()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/pack.bin";
        string save = Path.Combine(GameHost.Work, "broken.bin");
        var results = new List<bool>();

        // The first accepted socket stays silent, so the download must fail on its own within the
        // ten-second wait.
        var silent = listener.AcceptSocketAsync();
        Task.Run(() => HttpUtil.Download(url, save, (ok, state) => { lock (results) results.Add(ok); }));
        Assert.True(SpinWait.SpinUntil(() => { lock (results) return results.Count > 0; }, 10000));
        // A response sent after the failure must neither add a second callback nor create the
        // file; both are checked after half a second.
        silent.Result.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 4\r\n\r\nlate"));
        Thread.Sleep(500);
        lock (results) Assert.Equal(new[] { false }, results);
        Assert.False(File.Exists(save));
        silent.Result.Close();

        results.Clear();
        var broken = listener.AcceptSocketAsync();
        Task.Run(() => HttpUtil.Download(url, save, (ok, state) => { lock (results) results.Add(ok); }));
        // The headers promise 1000 bytes, but only 10 are sent before the socket closes, so the
        // body is cut short.
        broken.Result.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 1000\r\n\r\n0123456789"));
        Thread.Sleep(200);
        broken.Result.Close();
        Assert.True(SpinWait.SpinUntil(() => { lock (results) return results.Count > 0; }, 10000));
        lock (results) Assert.Equal(new[] { false }, results);
        Assert.False(File.Exists(save));
        listener.Stop();
    }
}
