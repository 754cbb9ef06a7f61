// Stand-in for the Unity engine: WWW, a GET of file:// paths and loopback http:// addresses.
using System;
using System.IO;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        /// <summary>
        /// Unlike Unity's asynchronous WWW, this constructor blocks until the read or request ends,
        /// so isDone is already true on return; URLs that are neither files nor loopback http get
        /// an error without any request.
        /// </summary>
        public WWW(string url)
        {
            text = "";
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    text = File.ReadAllText(uri.LocalPath);
                }
                else if (uri.Scheme == "http" && (uri.IsLoopback || uri.Host == "localhost"))
                {
                    using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                    {
                        HttpResponseMessage response = client.GetAsync(uri).GetAwaiter().GetResult();
                        string body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        if (response.IsSuccessStatusCode) text = body;
                        else error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                else
                {
                    error = "Couldn't resolve host '" + uri.Host + "'";
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            isDone = true;
        }

        public bool isDone { get; }
        public string text { get; }
        public string error { get; }

        public void Dispose() { }
    }
}
