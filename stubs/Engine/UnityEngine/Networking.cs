// Stand-in for UnityEngine.Networking (UnityWebRequest, its handlers) and UnityEngine.WWW (engine not available here):
// only the members src/ calls. Real HTTP through HttpClient on a background task; a request completes on a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine.Networking
{
    /// <summary>Points a host name at another address, e.g. "stickeralbum.example" at "127.0.0.1:5123" (then over http).</summary>
    public static class HostMap
    {
        static readonly Dictionary<string, string> hosts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static void Set(string host, string hostAndPort)
        {
            lock (hosts) hosts[host] = hostAndPort;
        }

        /// <summary>The URL with its host rewritten when the host is mapped.</summary>
        public static string Apply(string url)
        {
            int start = url.IndexOf("://", StringComparison.Ordinal);
            if (start < 0) return url;
            start += 3;
            int end = url.IndexOfAny(new[] { '/', '?', '#' }, start);
            if (end < 0) end = url.Length;
            string authority = url.Substring(start, end - start);
            int colon = authority.IndexOf(':');
            string host = colon < 0 ? authority : authority.Substring(0, colon);
            string target;
            lock (hosts)
            {
                if (!hosts.TryGetValue(host, out target)) return url;
            }
            return "http://" + target + url.Substring(end);
        }
    }

    /// <summary>The outcome of one transfer, made on a background thread.</summary>
    class HttpResult
    {
        public long Status;
        public byte[] Body = new byte[0];
        public string Error;
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        /// <summary>Reads file:// (and jar:file://apk!/entry as a folder) locally; anything else over HTTP.</summary>
        public static async Task<HttpResult> Fetch(string url, string method, Dictionary<string, string> headers, UploadHandler upload, int timeoutSeconds)
        {
            var result = new HttpResult();
            try
            {
                string path = url.StartsWith("jar:file://") ? url.Substring(11).Replace("!/", "/")
                    : url.StartsWith("file://") ? url.Substring(7)
                    : url.Contains("://") ? null : url;
                if (path != null)
                {
                    result.Body = File.ReadAllBytes(path);
                    result.Status = 200;
                    return result;
                }
                var request = new HttpRequestMessage(new HttpMethod(method), HostMap.Apply(url));
                if (upload != null && upload.data != null)
                {
                    request.Content = new ByteArrayContent(upload.data);
                    if (upload.contentType != null) request.Content.Headers.TryAddWithoutValidation("Content-Type", upload.contentType);
                }
                foreach (var h in headers)
                {
                    if (request.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                    {
                        request.Content.Headers.Remove(h.Key);
                        request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                    else request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
                using (var cts = timeoutSeconds > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds)) : new CancellationTokenSource())
                using (var response = await client.SendAsync(request, cts.Token).ConfigureAwait(false))
                {
                    result.Status = (long)response.StatusCode;
                    result.Body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    foreach (var h in response.Headers) result.Headers[h.Key] = string.Join(", ", h.Value);
                    foreach (var h in response.Content.Headers) result.Headers[h.Key] = string.Join(", ", h.Value);
                }
            }
            catch (Exception e)
            {
                result.Status = 0;
                result.Body = new byte[0];
                result.Error = e is OperationCanceledException ? "Request timeout" : "Cannot connect to destination host (" + e.Message + ")";
            }
            return result;
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        Dictionary<string, string> responseHeaders;

        public UnityWebRequest(string url) : this(url, "GET")
        {
        }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        /// <summary>Requests sent whose answer has not been posted to the main loop yet (the Player waits for them).</summary>
        public static int InFlight;

        public static UnityWebRequest Get(string url)
        {
            return new UnityWebRequest(url) { downloadHandler = new DownloadHandlerBuffer() };
        }

        public string url { get; set; }
        public string method { get; set; }
        /// <summary>Seconds; 0 means no limit.</summary>
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool isDone { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get { return responseCode >= 400; } }
        public long responseCode { get; private set; }
        public string error { get; private set; }

        public void SetRequestHeader(string name, string value)
        {
            requestHeaders[name] = value;
        }

        public string GetResponseHeader(string name)
        {
            string value;
            return responseHeaders != null && responseHeaders.TryGetValue(name, out value) ? value : null;
        }

        public Dictionary<string, string> GetResponseHeaders()
        {
            return responseHeaders;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            var headers = new Dictionary<string, string>(requestHeaders);
            Interlocked.Increment(ref InFlight);
            HttpResult.Fetch(url, method, headers, uploadHandler, timeout).ContinueWith(t =>
            {
                Frames.Post(() => Complete(t.Result, op));
                Interlocked.Decrement(ref InFlight);
            });
            return op;
        }

        void Complete(HttpResult result, UnityWebRequestAsyncOperation op)
        {
            responseCode = result.Status;
            responseHeaders = result.Headers;
            error = result.Error;
            isNetworkError = result.Error != null;
            if (!isNetworkError && downloadHandler != null && !downloadHandler.Deliver(result.Body))
            {
                isNetworkError = true;
                error = "Request aborted";
            }
            if (error == null && isHttpError) error = "HTTP/1.1 " + responseCode;
            isDone = true;
            op.isDone = true;
        }

        /// <summary>
        /// Empty in this stub, whereas Unity's Dispose releases the request's native resources and,
        /// by default, disposes its upload and download handlers.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerTexture(true) };
        }
    }

    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }

        public void Dispose()
        {
        }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            this.data = data;
        }
    }

    /// <summary>Receives a response body on the main thread: its length, the data, then completion.</summary>
    public class DownloadHandler : IDisposable
    {
        internal byte[] chunkBuffer;

        public bool isDone { get; private set; }
        public byte[] data { get { return GetData(); } }
        public string text { get { return GetText(); } }

        protected virtual byte[] GetData()
        {
            return null;
        }

        protected virtual string GetText()
        {
            var bytes = GetData();
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        protected virtual bool ReceiveData(byte[] data, int dataLength)
        {
            return true;
        }

        protected virtual void ReceiveContentLength(int contentLength)
        {
        }

        protected virtual void CompleteContent()
        {
        }

        /// <summary>Feeds the whole body (in buffer-sized chunks when the handler has a buffer); false when the handler aborted.</summary>
        internal bool Deliver(byte[] body)
        {
            // The whole body is fed only after the transfer has finished, and ReceiveContentLength
            // always gets that body's length; Unity instead streams chunks to the handler as they
            // arrive and reports the length from the Content-Length header.
            ReceiveContentLength(body.Length);
            bool ok = true;
            int size = chunkBuffer != null && chunkBuffer.Length > 0 ? chunkBuffer.Length : Math.Max(body.Length, 1);
            for (int i = 0; ok && i < body.Length; i += size)
            {
                int n = Math.Min(size, body.Length - i);
                byte[] chunk = body;
                if (chunkBuffer != null && chunkBuffer.Length > 0)
                {
                    Buffer.BlockCopy(body, i, chunkBuffer, 0, n);
                    chunk = chunkBuffer;
                }
                ok = ReceiveData(chunk, n);
            }
            CompleteContent();
            isDone = true;
            return ok;
        }

        /// <summary>
        /// Empty in this stub, unlike Unity, where disposing a handler frees its native buffers.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
        readonly MemoryStream received = new MemoryStream();

        protected override byte[] GetData()
        {
            return received.ToArray();
        }

        protected override bool ReceiveData(byte[] data, int dataLength)
        {
            received.Write(data, 0, dataLength);
            return true;
        }
    }

    public class DownloadHandlerTexture : DownloadHandlerBuffer
    {
        Texture2D textureValue;

        /// <summary>
        /// The readable argument is ignored in this stub, while in Unity it decides whether the
        /// downloaded texture's pixels can be read from script.
        /// </summary>
        public DownloadHandlerTexture(bool readable)
        {
        }

        /// <summary>A texture with the downloaded image's size (the pixels are not decoded).</summary>
        public Texture2D texture
        {
            get
            {
                if (textureValue == null) textureValue = Texture2D.FromBytes(GetData());
                return textureValue;
            }
        }
    }

    /// <summary>Base of handlers that take each chunk themselves, in the buffer they were given.</summary>
    public class DownloadHandlerScript : DownloadHandler
    {
        public DownloadHandlerScript(byte[] preallocatedBuffer)
        {
            chunkBuffer = preallocatedBuffer;
        }
    }
}

namespace UnityEngine
{
    /// <summary>The old download API; this stand-in loads synchronously, so it is done when made.</summary>
    public class WWW
    {
        public WWW(string url)
        {
            var result = HttpResult.Fetch(url, "GET", new Dictionary<string, string>(), null, 0).GetAwaiter().GetResult();
            text = result.Error == null ? Encoding.UTF8.GetString(result.Body) : "";
        }

        public bool isDone { get { return true; } }
        public string text { get; private set; }
    }
}
