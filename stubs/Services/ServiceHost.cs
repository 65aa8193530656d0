// The loopback HTTP host the service replacements below run in; not a stand-in itself.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TELBEZO.Stubs.Services
{
    /// <summary>
    /// One request as a service sees it: verb, path segments (after the service's root), query and body.
    /// </summary>
    public class ServiceRequest
    {
        public string Method;
        public string[] Segments;
        public NameValueCollection Query;
        public string Body;
        public string Authorization;

        public JObject Json => string.IsNullOrWhiteSpace(Body) ? new JObject() : JObject.Parse(Body);

        public NameValueCollection Form => System.Web.HttpUtility.ParseQueryString(Body ?? string.Empty);

        public string Path => string.Join("/", Segments);
    }

    /// <summary>
    /// An answer: a status and an optional JSON body.
    /// </summary>
    public class ServiceReply
    {
        public int Status;
        public JToken Body;

        public static ServiceReply Ok(object body = null) => new ServiceReply { Status = 200, Body = body == null ? null : JToken.FromObject(body) };

        /// <summary>
        /// An error answer in the services' error form ({"Message": ...}).
        /// </summary>
        public static ServiceReply Error(int status, string message) => new ServiceReply { Status = status, Body = new JObject { ["Message"] = message } };
    }

    /// <summary>
    /// Serves one replacement on 127.0.0.1:port until disposed.
    /// </summary>
    public abstract class ServiceHost : IDisposable
    {
        private HttpListener _listener;
        private Thread _thread;

        /// <summary>
        /// Path root the service answers under (e.g. "api"), stripped before Handle sees the path.
        /// </summary>
        protected virtual string Root => string.Empty;

        public int Port { get; private set; }

        public string Url => $"http://127.0.0.1:{Port}/";

        protected abstract ServiceReply Handle(ServiceRequest request);

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public ServiceHost Start(int port = 0)
        {
            Port = port > 0 ? port : FreePort();
            _listener = new HttpListener();
            _listener.Prefixes.Add(Url);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
            return this;
        }

        private void Serve()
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
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            ServiceReply reply;
            try
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                var segments = context.Request.Url.AbsolutePath.Split('/').Where(s => s.Length > 0).Select(Uri.UnescapeDataString).ToArray();
                if (Root.Length > 0 && segments.FirstOrDefault() == Root)
                {
                    segments = segments.Skip(1).ToArray();
                }
                reply = Handle(new ServiceRequest
                {
                    Method = context.Request.HttpMethod,
                    Segments = segments,
                    Query = System.Web.HttpUtility.ParseQueryString(context.Request.Url.Query),
                    Body = body,
                    Authorization = context.Request.Headers["Authorization"]
                }) ?? ServiceReply.Error(404, "No such resource: " + context.Request.Url.AbsolutePath);
            }
            catch (Exception ex)
            {
                reply = ServiceReply.Error(500, ex.Message);
            }

            context.Response.StatusCode = reply.Status;
            context.Response.ContentType = "application/json";
            byte[] bytes = reply.Body == null || context.Request.HttpMethod == "HEAD" ? new byte[0] : Encoding.UTF8.GetBytes(reply.Body.ToString(Formatting.None));
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            _listener?.Close();
        }

        /// <summary>
        /// Starts a service by name on a port from a JSON data file, and serves until Enter.
        /// </summary>
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Services.exe signin|accounts|products|analytics|projects|forge PORT [DATA.json]");
                return;
            }
            JObject data = args.Length > 2 ? JObject.Parse(File.ReadAllText(args[2])) : new JObject();
            ServiceHost service;
            switch (args[0].ToLowerInvariant())
            {
                case "signin": service = new SignInService(data); break;
                case "accounts": service = new AccountsService(data); break;
                case "products": service = new ProductsService(data); break;
                case "analytics": service = new AnalyticsService(); break;
                case "projects": service = new HiveProjectsService(data); break;
                case "forge": service = new ForgeService(data); break;
                default: Console.WriteLine("unknown service " + args[0]); return;
            }
            using (service.Start(int.Parse(args[1])))
            {
                Console.WriteLine($"{args[0]} on {service.Url}; Enter stops it.");
                Console.ReadLine();
            }
        }
    }
}
