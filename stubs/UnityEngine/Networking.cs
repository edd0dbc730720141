// Stand-in for UnityWebRequest (over System.Net.Http.HttpClient; file:// read from disk) and SceneManager (scenes are not written).
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] bytes = new byte[0];
        public byte[] data { get { return bytes; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        public string url { get; set; }
        public string method { get; set; } = "GET";
        /// <summary>
        /// Every request gets a download handler here, including one built with the constructor. In
        /// Unity, the constructor leaves downloadHandler null.
        /// </summary>
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        public long responseCode { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get { return responseCode >= 400; } }
        public bool isDone { get { return task != null && task.IsCompleted; } }
        byte[] body;
        Task task;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET"); }
        public static UnityWebRequest Post(string uri, string postData)
        {
            return new UnityWebRequest(uri, "POST") { body = Encoding.UTF8.GetBytes(postData ?? string.Empty) };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            task = Task.Run(Run);
            return new UnityWebRequestAsyncOperation { doneCheck = () => isDone };
        }

        async Task Run()
        {
            try
            {
                if (url.StartsWith("file://"))
                {
                    string path = url.Substring(7);
                    if (!File.Exists(path)) { isNetworkError = true; return; }
                    downloadHandler.bytes = File.ReadAllBytes(path);
                    responseCode = 200;
                    return;
                }
                var request = new HttpRequestMessage(new HttpMethod(method), url);
                if (body != null)
                {
                    request.Content = new ByteArrayContent(body);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                using (var response = await client.SendAsync(request))
                {
                    responseCode = (long)response.StatusCode;
                    downloadHandler.bytes = await response.Content.ReadAsByteArrayAsync();
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is UriFormatException || e is IOException)
            {
                isNetworkError = true;
            }
        }

        /// <summary>
        /// Dispose only drops the body here, so a request already sent keeps running and still
        /// fills in its results. Unity's Dispose aborts the request.
        /// </summary>
        public void Dispose() { body = null; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Scenes are not written: the load completes on the next frame and leaves only the DontDestroyOnLoad roots.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            bool done = false;
            Action hook = null;
            hook = () => { EngineLoop.UnloadScene(); done = true; EngineLoop.frameHooks.Remove(hook); };
            EngineLoop.frameHooks.Add(hook);
            return new AsyncOperation { doneCheck = () => done };
        }
    }
}
