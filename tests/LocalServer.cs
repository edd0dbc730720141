/*
 * Runs an HttpListener on a loopback port chosen by FreePort, with one background loop that
 * records each request and answers it from files under Folder. Tests read Requests to see what was
 * sent. Dispose closes the listener, which makes the pending GetContextAsync throw and ends the
 * loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

/// <summary>An HTTP server on 127.0.0.1 and a free port: it serves files under Folder and records each request.</summary>
public sealed class LocalServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    /// <summary>
    /// The serving loop appends under a lock on this list. Tests read it after their callbacks have
    /// run.
    /// </summary>
    public readonly List<(string method, string path, string body)> Requests = new List<(string, string, string)>();
    public string Folder { get; }
    public string Url { get; }

    public LocalServer(string folder = null)
    {
        Folder = folder ?? Path.Combine(Path.GetTempPath(), "server-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Folder);
        Url = "http://127.0.0.1:" + FreePort();
        listener.Prefixes.Add(Url + "/");
        listener.Start();
        Task.Run(Serve);
    }

    /// <summary>
    /// Binding port 0 lets the OS pick an unused port. The probe is stopped so the caller can bind
    /// that port itself.
    /// </summary>
    public static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            // The body is read as text, so posted bytes 65 and 66 are recorded as "AB".
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            string path = context.Request.Url.AbsolutePath;
            lock (Requests) Requests.Add((context.Request.HttpMethod, path, body));
            // The path is unescaped and its leading slash trimmed, so "/hello.txt" maps to
            // Folder/hello.txt. A missing file gets a 404 whose body is "not found: " plus the
            // request path.
            string file = Path.Combine(Folder, Uri.UnescapeDataString(path).TrimStart('/'));
            byte[] data = File.Exists(file) ? File.ReadAllBytes(file) : System.Text.Encoding.UTF8.GetBytes("not found: " + path);
            context.Response.StatusCode = File.Exists(file) ? 200 : 404;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
    }

    public void Dispose() { listener.Close(); }
}
