// Replacement for OWIN's HttpListener server (Microsoft.Owin.Host.HttpListener): reads each request from an
// HttpListener, hands it to the application's HttpMessageHandler as an HttpRequestMessage and writes the answer back.
// With no handler, every request gets 404, as an empty OWIN pipeline answers.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Owin.Hosting
{
    internal class HttpListenerServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly HttpMessageInvoker _invoker;

        internal HttpListenerServer(string url, HttpMessageHandler handler)
        {
            _invoker = handler == null ? null : new HttpMessageInvoker(handler);
            _listener.Prefixes.Add(url.EndsWith("/") ? url : url + "/");
            _listener.Start();
            new Thread(Listen) { IsBackground = true, Name = "OWIN " + url }.Start();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Task.Run(() => AnswerAsync(context));
            }
        }

        private async Task AnswerAsync(HttpListenerContext context)
        {
            HttpListenerResponse answer = context.Response;
            try
            {
                if (_invoker == null)
                {
                    answer.StatusCode = (int)HttpStatusCode.NotFound;
                    return;
                }
                using (HttpRequestMessage request = ToRequestMessage(context.Request))
                using (HttpResponseMessage response = await _invoker.SendAsync(request, CancellationToken.None))
                {
                    answer.StatusCode = (int)response.StatusCode;
                    foreach (var header in response.Headers.Where(h => !WebHeaderCollection.IsRestricted(h.Key, true)))
                    {
                        answer.Headers.Add(header.Key, string.Join(",", header.Value));
                    }
                    byte[] body = response.Content == null ? new byte[0] : await response.Content.ReadAsByteArrayAsync();
                    if (response.Content?.Headers.ContentType != null)
                    {
                        answer.ContentType = response.Content.Headers.ContentType.ToString();
                    }
                    answer.ContentLength64 = body.Length;
                    await answer.OutputStream.WriteAsync(body, 0, body.Length);
                }
            }
            catch (Exception)
            {
                answer.StatusCode = (int)HttpStatusCode.InternalServerError;
            }
            finally
            {
                answer.Close();
            }
        }

        private static HttpRequestMessage ToRequestMessage(HttpListenerRequest source)
        {
            var request = new HttpRequestMessage(new HttpMethod(source.HttpMethod), source.Url);
            if (source.HasEntityBody)
            {
                request.Content = new StreamContent(source.InputStream);
            }
            foreach (string name in source.Headers.AllKeys)
            {
                string[] values = source.Headers.GetValues(name);
                if (!request.Headers.TryAddWithoutValidation(name, values))
                {
                    request.Content?.Headers.TryAddWithoutValidation(name, values);
                }
            }
            return request;
        }

        public void Dispose()
        {
            _listener.Close();
            _invoker?.Dispose();
        }
    }
}
