// Stand-in for BestHTTP (HTTPRequest, HTTPResponse): hands the request on to System.Net.Http.HttpClient
// and calls the callback on the Unity stand-in's frame loop (UnityEngine.Host.Post).
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace BestHTTP
{
    public enum HTTPMethods { Get, Post }
    public enum HTTPRequestStates { Initial, Processing, Finished, Error, Aborted, ConnectionTimedOut, TimedOut }
    public delegate void OnRequestFinishedDelegate(HTTPRequest request, HTTPResponse response);

    public class HTTPResponse
    {
        public int StatusCode { get; internal set; }
        public byte[] Data { get; internal set; }
        public bool IsSuccess { get { return StatusCode >= 200 && StatusCode < 300; } }
        public string DataAsText { get { return Data == null ? null : Encoding.UTF8.GetString(Data); } }
    }

    public class HTTPRequest
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        readonly HTTPMethods method;
        readonly OnRequestFinishedDelegate callback;

        public Uri Uri { get; private set; }
        public byte[] RawData { get; set; }
        public object Tag { get; set; }
        public HTTPRequestStates State { get; private set; }
        public HTTPResponse Response { get; private set; }
        public Exception Exception { get; private set; }

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback) : this(uri, HTTPMethods.Get, callback) { }
        public HTTPRequest(Uri uri, HTTPMethods method, OnRequestFinishedDelegate callback)
        {
            Uri = uri; this.method = method; this.callback = callback;
        }

        public HTTPRequest Send()
        {
            State = HTTPRequestStates.Processing;
            Task.Run(async () =>
            {
                // Any cancellation, including HttpClient's 60-second timeout, ends as TimedOut.
                // This stub never sets ConnectionTimedOut, which BestHTTP gives when the connect
                // step times out.
                try
                {
                    var msg = new HttpRequestMessage(method == HTTPMethods.Post ? HttpMethod.Post : HttpMethod.Get, Uri);
                    if (RawData != null) msg.Content = new ByteArrayContent(RawData);
                    using (var r = await client.SendAsync(msg))
                        Response = new HTTPResponse { StatusCode = (int)r.StatusCode, Data = await r.Content.ReadAsByteArrayAsync() };
                    State = HTTPRequestStates.Finished;
                }
                catch (TaskCanceledException e) { Exception = e; State = HTTPRequestStates.TimedOut; }
                catch (Exception e) { Exception = e; State = HTTPRequestStates.Error; }
                if (callback != null) UnityEngine.Host.Post(() => callback(this, Response));
            });
            return this;
        }
    }
}
