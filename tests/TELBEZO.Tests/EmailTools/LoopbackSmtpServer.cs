using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TELBEZO.Tests.EmailTools
{
    /// <summary>
    /// A small SMTP server on 127.0.0.1 and a free port: greets with the given line, answers the
    /// commands of a plain (no TLS, no login) send, and keeps the messages it receives.
    /// </summary>
    internal sealed class LoopbackSmtpServer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string _greeting;
        private readonly Thread _thread;

        public readonly List<string> Messages = new List<string>();
        public readonly List<string> Recipients = new List<string>();

        public LoopbackSmtpServer(string greeting = "220 localhost ESMTP")
        {
            _greeting = greeting;
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // Each connection on its own thread: a sender may probe the server on one
                    // connection while it sends on another.
                    TcpClient client = _listener.AcceptTcpClient();
                    new Thread(() =>
                    {
                        using (client)
                        {
                            try
                            {
                                Talk(client);
                            }
                            catch (IOException)
                            {
                            }
                        }
                    }) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Talk(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            writer.WriteLine(_greeting);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                switch (command)
                {
                    case "EHLO":
                    case "HELO":
                        writer.WriteLine("250 localhost");
                        break;
                    case "RCPT":
                        lock (Recipients)
                        {
                            Recipients.Add(line.Substring(line.IndexOf(':') + 1).Trim().Trim('<', '>'));
                        }
                        writer.WriteLine("250 OK");
                        break;
                    case "DATA":
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        StringBuilder message = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".")
                        {
                            message.AppendLine(line);
                        }
                        lock (Messages)
                        {
                            Messages.Add(message.ToString());
                        }
                        writer.WriteLine("250 OK queued");
                        break;
                    case "QUIT":
                        writer.WriteLine("221 Bye");
                        return;
                    default:
                        writer.WriteLine("250 OK");
                        break;
                }
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
