/*
 * Sends HTTP requests and downloads files for C# and Lua callers. Get and Post run UnityWebRequest
 * coroutines on the TimeManager singleton and return text through callbacks. PhpGet, PhpPost and
 * PhpPostBytes block the calling thread on HttpWebRequest and report the UTF-8 body or failure.
 * Download opens the target file and starts an asynchronous response. A RequestState then travels
 * through ResponseCallback and a chain of ReadCallback calls that stream the body to disk, while
 * TimeoutCallback races the response. Download blocks on one static ManualResetEvent until
 * ResponseCallback sets it.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.Networking;
using XLua;

[Hotfix]
[LuaCallCSharp]
public class HttpUtil
{
    /// <summary>
    /// Milliseconds. Only Download uses it, as the longest wait for a response to begin.
    /// </summary>
    private const int DefaultTimeout = 3000;

    /// <summary>
    ///     get请求，文本
    /// </summary>
    private static IEnumerator PrivateGet(string url, Action<bool, string, string> action)
    {
        var req = UnityWebRequest.Get(url);
        req.method = "GET";
        yield return req.SendWebRequest();
        // Success depends on isNetworkError alone, so an HTTP error status still gives true with
        // the server's body text. The url is passed back so one callback can serve several
        // requests.
        if (action != null) action(!req.isNetworkError, req.isNetworkError ? null : req.downloadHandler.text, url);
        // Disposed only after the callback has received the text.
        req.Dispose();
    }

    /// <summary>
    ///     post请求，文本
    /// </summary>
    private static IEnumerator PrivatePost(string url, string postData, Action<bool, string> action)
    {
        // The string overload of Post sends postData as a form body.
        var request = UnityWebRequest.Post(url, postData);
        yield return request.SendWebRequest();
        if (action != null) action(!request.isNetworkError, request.isNetworkError ? null : request.downloadHandler.text);
        request.Dispose();
    }


    public static void Get(string url, Action<bool, string, string> action = null)
    {
        // Returns at once; the callback runs on a later frame, inside the coroutine hosted by the
        // TimeManager singleton.
        SingletonMono<TimeManager>.Instance.StartCoroutine(PrivateGet(url, action));
    }

    public static void Post(string url, string postData = "", Action<bool, string> action = null)
    {
        SingletonMono<TimeManager>.Instance.StartCoroutine(PrivatePost(url, postData, action));
    }


    /// <summary>
    ///     备用方法，get请求
    /// </summary>
    public static void PhpGet(string url, Action<bool, string> action = null)
    {
        // Synchronous: GetResponse blocks the caller's thread until the server answers or the
        // request fails.
        var request = (HttpWebRequest) WebRequest.Create(url);
        request.Method = "GET";
        WebResponse webResponse = null;
        try
        {
            webResponse = request.GetResponse();
            var webStream = webResponse.GetResponseStream();
            var responseReader = new StreamReader(webStream, Encoding.UTF8);
            var resultStr = responseReader.ReadToEnd();
            responseReader.Close();
            webStream.Close();
            if (action != null) action(true, resultStr);
        }
        catch (Exception)
        {
            if (webResponse != null) webResponse.Close();
            // Any exception becomes action(false, null), including an HTTP error status, which
            // GetResponse raises as a WebException.
            if (action != null) action(false, null);
        }
    }

    /// <summary>
    ///     备用方法，post请求
    /// </summary>
    public static void PhpPost(string url, Action<bool, string> action = null, string paramData = null)
    {
        // A null paramData becomes an empty array, so a POST with Content-Length 0 is still sent.
        var bytes = Encoding.UTF8.GetBytes(paramData ?? string.Empty);
        PhpPostBytes(url, action, bytes);
    }

    /// <summary>
    ///     备用方法，传二进制数据
    /// </summary>
    public static void PhpPostBytes(string url, Action<bool, string> action = null, byte[] bytes = null)
    {
        if (bytes == null) bytes = new byte[0];
        Log.Debug("PhpPostBytes:" + url);
        // The validation callback is process-wide on ServicePointManager, so once set it also
        // applies to later HttpWebRequest calls, including PhpGet and Download.
        if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
        var request = (HttpWebRequest) WebRequest.Create(new Uri(url));
        request.Method = "POST";
        request.ContentType = "application/x-www-form-urlencoded";
        // Must be set before GetRequestStream and must equal the number of bytes written.
        request.ContentLength = bytes.Length;

        // A failure to connect while the body is written calls action(false, null) as well.
        WebResponse response = null;
        try
        {
            using (var reqStream = request.GetRequestStream())
            {
                reqStream.Write(bytes, 0, bytes.Length);
            }

            response = request.GetResponse();
            var result = response.GetResponseStream();
            var stream = new MemoryStream();
            var buffer = new byte[1024];
            int i;
            while ((i = result.Read(buffer, 0, 1024)) > 0) stream.Write(buffer, 0, i);
            buffer = stream.ToArray();
            // The whole body is decoded at once, so a multi-byte UTF-8 character split across
            // chunks still decodes correctly.
            var resultStr = Encoding.UTF8.GetString(buffer);
            stream.Dispose();
            result.Close();
            // A callback that throws lands in the catch below and is then called again with
            // (false, null).
            if (action != null) action(true, resultStr);
            Log.Debug("HTTP POST Response : " + resultStr);
        }
        catch (Exception e)
        {
            if (response != null) response.Close();
            Log.Debug("HTTP POST ERROR!!!\n" + e);
            if (action != null) action(false, null);
        }
    }

    private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain,
        SslPolicyErrors errors)
    {
        // Accepts a certificate only when the platform reported no policy errors at all.
        return errors == SslPolicyErrors.None;
    }

    /// <summary>
    /// Holds one download's request, response, streams, buffer and callback while it passes between
    /// the asynchronous callbacks. On success the same instance is handed to the user callback.
    /// </summary>
    [Hotfix]
    [LuaCallCSharp]
    public class RequestState
    {
        public int BUFFER_SIZE { get; set; }
        public Action<bool, RequestState> Callback;
        public string Url { get; set; }

        public byte[] BufferRead { get; set; }

        public string SavePath { get; set; }

        public HttpWebRequest Request { get; set; }

        public HttpWebResponse Response { get; set; }

        public Stream ResponseStream { get; set; }

        public FileStream FileStream { get; set; }

        /// <summary>
        /// When true, ReadCallback disposes the file stream before reporting success.
        /// </summary>
        public bool immediateDispose { get; set; }
    }

    /// <summary>
    /// Static, so every Download call shares one event.
    /// </summary>
    private static ManualResetEvent allDone = new ManualResetEvent(false);

    public static void Download(string url, string savePath, Action<bool, RequestState> Callback = null,
        bool immediateDispose = false)
    {
        try
        {
            var webRequest = (HttpWebRequest) WebRequest.Create(new Uri(url));
            var state = new RequestState();
            state.Url = url;
            state.BUFFER_SIZE = 1024;
            state.BufferRead = new byte[state.BUFFER_SIZE];
            state.Request = webRequest;
            state.SavePath = savePath;
            // FileMode.Create creates or truncates the file before any byte arrives, so the
            // failure paths below delete it.
            state.FileStream = new FileStream(state.SavePath, FileMode.Create);
            state.Callback = Callback;
            state.immediateDispose = immediateDispose;
            allDone.Reset();
            var asyncResult = webRequest.BeginGetResponse(ResponseCallback, state);
            // If the response has not begun within DefaultTimeout (3000 ms), TimeoutCallback
            // cancels the request, deletes the file and reports failure.
            ThreadPool.RegisterWaitForSingleObject(
                asyncResult.AsyncWaitHandle, TimeoutCallback, state, DefaultTimeout, true);
            // Blocks the caller until ResponseCallback signals that the response has begun or failed;
            // the event is reset above for each call.
            allDone.WaitOne();
        }
        catch (Exception)
        {
            // Covers failures before or while the request starts, such as a malformed url or a
            // savePath that cannot be opened.
            if (Callback != null) Callback(false, null);
        }
    }

    private static void TimeoutCallback(object state, bool timedOut)
    {
        // timedOut is false when the response handle signalled first; then nothing is done.
        if (timedOut)
        {
            var rs = state as RequestState;
            if (rs != null)
            {
                // A late response can no longer write the file or report success.
                rs.Request.Abort();
                rs.FileStream.Close();
            }
            if (rs != null && rs.Callback != null)
            {
                // The partial file is deleted only when a callback was given.
                if (File.Exists(rs.SavePath))
                {
                    File.Delete(rs.SavePath);
                    Log.Error("分包下载超时：" + rs.Url);
                }

                rs.Callback(false, null);
            }
        }
    }

    private static void ResponseCallback(IAsyncResult asyncResult)
    {
        var rs = (RequestState) asyncResult.AsyncState;
        try
        {
            // EndGetResponse raises a WebException on an HTTP error status, such as a missing file
            // on the server, which sends control to the catch.
            rs.Response = (HttpWebResponse) rs.Request.EndGetResponse(asyncResult);
            var responseStream = rs.Response.GetResponseStream();
            rs.ResponseStream = responseStream;
            // Download returns now: the read below may call back at once, and the callback (a Lua
            // function takes the Lua lock) must not wait for the caller that waits for this signal.
            allDone.Set();
            // Starts the read chain; ReadCallback issues each following BeginRead itself.
            responseStream.BeginRead(rs.BufferRead, 0, rs.BufferRead.Length, ReadCallback, rs);
        }
        catch (Exception e)
        {
            // Set on the failure path too, so Download never waits on a failed request.
            allDone.Set();
            rs.FileStream.Close();
            // A request TimeoutCallback cancelled has been reported there.
            var cancelled = e is WebException && ((WebException) e).Status == WebExceptionStatus.RequestCanceled;
            if (rs.Callback != null && !cancelled)
            {
                if (File.Exists(rs.SavePath))
                {
                    File.Delete(rs.SavePath);
                    Log.Error("分包配置错误，不存在：" + rs.Url);
                }

                rs.Callback(false, null);
            }
        }
    }

    private static void ReadCallback(IAsyncResult asyncResult)
    {
        var rs = (RequestState) asyncResult.AsyncState;
        int read;
        try
        {
            read = rs.ResponseStream.EndRead(asyncResult);
            if (read > 0)
            {
                // Chunks reach the file in order because the next read starts only after this
                // write.
                rs.FileStream.Write(rs.BufferRead, 0, read);
                rs.ResponseStream.BeginRead(rs.BufferRead, 0, rs.BufferRead.Length, ReadCallback, rs);
            }
        }
        catch (Exception)
        {
            // A dropped connection or a failed write closes both and reports failure, as a failed
            // response does.
            rs.Response.Close();
            rs.FileStream.Close();
            // The file stream is closed first, so the partial file can be deleted.
            File.Delete(rs.SavePath);
            if (rs.Callback != null) rs.Callback(false, null);
            return;
        }
        // A read of zero bytes marks the end of the body.
        if (read <= 0)
        {
            rs.Response.Close();
            rs.FileStream.Close();
            if (rs.immediateDispose)
            {
                rs.FileStream.Dispose();
            }

            // The file is complete and closed; rs gives the caller SavePath and Url.
            if (rs.Callback != null) rs.Callback(true, rs);
        }
    }
}
