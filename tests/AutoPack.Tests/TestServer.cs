/*
 * Serves canned files over HTTP on a loopback port, one connection at a time, on a background
 * thread. Tests fill Files and read Requests. The absolute URL in each request line, as sent to a
 * proxy, becomes a host-plus-path key that selects the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Telnolia.AutoPack.Tests
{
    /// <summary>
    /// A loopback HTTP server that the tests set as the web proxy: it answers every request
    /// with the file kept under the URL's host and path (query left out), or 404.
    /// </summary>
    sealed class TestServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, and Address reads it after Start.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly List<string> Requests = new List<string>();

        public TestServer()
        {
            listener.Start();
            // A background thread, so the accept loop does not keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Address
        {
            get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/"; }
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    {
                        StreamReader reader = new StreamReader(stream);
                        Uri uri = new Uri(reader.ReadLine().Split(' ')[1]);
                        // Headers are skipped up to the blank line that ends them.
                        while (reader.ReadLine() != "") { }
                        string key = uri.Host + uri.AbsolutePath;
                        lock (Requests) Requests.Add(key);
                        byte[] body;
                        bool found = Files.TryGetValue(key, out body);
                        // Connection: close and an exact Content-Length let the client read one
                        // response before the server drops the socket.
                        byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found")
                            + "\r\nContent-Length: " + (found ? body.Length : 0) + "\r\nConnection: close\r\n\r\n");
                        stream.Write(head, 0, head.Length);
                        if (found) stream.Write(body, 0, body.Length);
                    }
                }
            }
            catch (SocketException)
            {
                // the listener was stopped
            }
        }

        public void Dispose()
        {
            // Stopping makes the blocked AcceptTcpClient throw, which ends Serve.
            listener.Stop();
        }
    }
}
