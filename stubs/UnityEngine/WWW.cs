// Engine stand-in: web requests, real HTTP through HttpClient (GET, or POST with a multipart form).
// The request runs in the background; a coroutine that yields it waits until isDone.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly MultipartFormDataContent content = new MultipartFormDataContent();
        public void AddField(string fieldName, string value) => content.Add(new StringContent(value), fieldName);
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            var part = new ByteArrayContent(contents);
            part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(mimeType);
            content.Add(part, fieldName, fileName);
        }
    }

    public class WWW
    {
        volatile bool done;
        public string text { get; private set; }
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public bool isDone => done;

        public WWW(string url) => Start(new HttpRequestMessage(HttpMethod.Get, url));
        public WWW(string url, WWWForm form) => Start(new HttpRequestMessage(HttpMethod.Post, url) { Content = form.content });

        // With the device offline (Application.internetReachability) a request fails at once.
        void Start(HttpRequestMessage request)
        {
            // A device reported as unreachable fails here at once without trying the network,
            // while Unity's WWW does not consult internetReachability and still attempts the
            // request.
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                Task.Run(() => Send(request));
                return;
            }
            error = "Could not resolve host: no network";
            text = string.Empty;
            bytes = new byte[0];
            done = true;
        }

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);

        async Task Send(HttpRequestMessage request)
        {
            try
            {
                using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
                using var response = await client.SendAsync(request);
                bytes = await response.Content.ReadAsByteArrayAsync();
                text = Encoding.UTF8.GetString(bytes);
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
                text = string.Empty;
                bytes = new byte[0];
            }
            finally { done = true; }
        }
    }
}
