// Stand-in for Unity's UnityEngine.WWW (engine not available here): file paths and file:// read the file, http(s):// uses HttpClient in the background.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        Task<byte[]> request;
        byte[] data;
        string failure;

        public WWW(string url)
        {
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                request = client.GetByteArrayAsync(url);
                return;
            }
            string path = url;
            if (path.StartsWith("file://")) path = path.Substring(7);
            try { data = File.ReadAllBytes(path); }
            catch (Exception e) { failure = e is FileNotFoundException || e is DirectoryNotFoundException ? "Couldn't open file " + path : e.Message; }
        }

        public bool isDone { get { return request == null || request.IsCompleted; } }
        /// <summary>
        /// Progress jumps straight from 0 to 1 in this stub, unlike Unity's WWW, which reports
        /// fractional download progress while a request runs.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }

        void Collect()
        {
            if (request == null || data != null || failure != null || !request.IsCompleted) return;
            if (request.IsCompletedSuccessfully) data = request.Result;
            else failure = request.Exception?.GetBaseException().Message ?? "request cancelled";
        }

        public string error { get { Collect(); return failure; } }
        public byte[] bytes { get { Collect(); return data ?? new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        /// <summary>Lets go of the request and its bytes.</summary>
        public void Dispose() { request = null; data = null; }
    }
}
