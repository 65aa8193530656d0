// Stand-in for the company's cloud shared licensing service (the server behind
// TELBEZO.CloudSharedLicensing.Client and TELBEZO.Licensing.Client). It listens on loopback and
// answers the calls those clients make. It holds no licences and no sessions: every checkout is
// refused, every session asked about is unknown, and no licence is ever granted.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TELBEZO.Stubs.CloudSharedLicensingService
{
    public class CloudSharedLicensingService : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private Thread _thread;

        /// <summary>Base address the clients' end point setting should carry, ending in "/".</summary>
        public string BaseUrl { get; }

        /// <summary>Number of requests answered so far.</summary>
        public int RequestCount;

        public CloudSharedLicensingService(int port)
        {
            BaseUrl = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(BaseUrl);
        }

        /// <summary>Starts answering on a free loopback port.</summary>
        public static CloudSharedLicensingService StartOnFreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var service = new CloudSharedLicensingService(port);
            service.Start();
            return service;
        }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch { return; }
                try { Answer(context); }
                catch { }
                finally { Interlocked.Increment(ref RequestCount); }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            JObject request = null;
            try { request = string.IsNullOrWhiteSpace(body) ? null : JObject.Parse(body); } catch { }
            string path = context.Request.Url.AbsolutePath.ToLowerInvariant();
            string session = (string)request?["SessionId"] ?? string.Empty;

            if (path.EndsWith("/license/checkout"))
                Reply(context, HttpStatusCode.Forbidden, Error($"No cloud shared license is available for product {(string)request?["ProductId"]} on machine {(string)request?["MachineName"]}."));
            else if (path.EndsWith("/license/checkin") || path.EndsWith("/sessions/heartbeat"))
                Reply(context, HttpStatusCode.NotFound, Error($"Session {session} was not found."));
            else if (path.EndsWith("/licensing/validate") || path.EndsWith("/accesskeys/validate"))
                Reply(context, HttpStatusCode.OK, "false");
            else if (path.Contains("/licensing/maxborrowdays"))
                Reply(context, HttpStatusCode.Forbidden, Error("Borrowing is not permitted for this product."));
            else if (path.EndsWith("/licensing/validatelicensetypes"))
                Reply(context, HttpStatusCode.PaymentRequired, Error("No license type has been purchased."));
            else
                Reply(context, HttpStatusCode.NotFound, Error("No license was found."));
        }

        private static string Error(string message) => JsonConvert.SerializeObject(new { Message = message });

        private static void Reply(HttpListenerContext context, HttpStatusCode status, string json)
        {
            var bytes = Encoding.UTF8.GetBytes(json);
            context.Response.StatusCode = (int)status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            try { _listener.Stop(); _listener.Close(); } catch { }
        }
    }

    internal static class Program
    {
        /// <summary>Usage: mono CloudSharedLicensingService.exe [port] (default 5474); Enter stops it.</summary>
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5474;
            using (var service = new CloudSharedLicensingService(port))
            {
                service.Start();
                Console.WriteLine("Cloud shared licensing stand-in listening on " + service.BaseUrl);
                Console.ReadLine();
            }
        }
    }
}
