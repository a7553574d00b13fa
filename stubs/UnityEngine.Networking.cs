// Stand-in for UnityWebRequest: no network. The folder that FEEDS_PATH names stands for the feed
// servers, and a URL is read from <folder>/<host>/<path>. A request is complete once sent.
using System;
using System.IO;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data;
        public string text => data == null ? null : System.Text.Encoding.UTF8.GetString(data);
    }

    public class DownloadHandlerTexture : DownloadHandler
    {
        /// <summary>The texture takes its width and height from the PNG header.</summary>
        public static Texture2D GetContent(UnityWebRequest request)
        {
            byte[] png = request.downloadHandler.data;
            int Read(int at) => (png[at] << 24) | (png[at + 1] << 16) | (png[at + 2] << 8) | png[at + 3];
            // Unlike Unity's version, which decodes the image, this texture holds no pixels.
            return new Texture2D(Read(16), Read(20)) { name = Path.GetFileName(new Uri(request.url).LocalPath) };
        }
    }

    public class UnityWebRequestAsyncOperation
    {
        public UnityWebRequest webRequest;
    }

    public class UnityWebRequest : System.IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public string url;
        public Result result = Result.InProgress;
        public string error;
        public DownloadHandler downloadHandler = new DownloadHandler();

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { url = uri };

        public void Dispose() => downloadHandler = null;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            string folder = Environment.GetEnvironmentVariable("FEEDS_PATH");
            Uri uri = new Uri(url);
            string path = string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, uri.Host, Uri.UnescapeDataString(uri.AbsolutePath.TrimStart('/')));
            if (path == null)
            {
                result = Result.ConnectionError;
                error = "Cannot resolve destination host";
            }
            else if (!File.Exists(path))
            {
                result = Result.ProtocolError;
                error = "HTTP/1.1 404 Not Found";
            }
            else
            {
                downloadHandler.data = File.ReadAllBytes(path);
                result = Result.Success;
            }
            return new UnityWebRequestAsyncOperation { webRequest = this };
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => new UnityWebRequest { url = uri, downloadHandler = new DownloadHandlerTexture() };
    }
}
