// Part of the broker stand-in (Broker.cs): a TCP server on 127.0.0.1 that cuts what each client
// sends into frames (50-byte header, LENGTH big-endian at bytes 48-49, body, one 0x0A) and
// decodes them, and sends frames encoded the same way.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using com.solnobex.BI.Account;

namespace Broker
{
    abstract class FrameServer : IDisposable
    {
        protected readonly Broker Broker;
        readonly TcpListener _listener;
        readonly List<Client> _clients = new List<Client>();
        readonly Timer _timer;

        protected FrameServer(Broker broker, int port, int tickMilliseconds)
        {
            Broker = broker;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Accept) { IsBackground = true, Name = GetType().Name }.Start();
            if (tickMilliseconds > 0)
                _timer = new Timer(_ => Tick(), null, tickMilliseconds, tickMilliseconds);
        }

        public class Client
        {
            public Socket Socket;
            public bool Connected;
            /// <summary>The customer keys of the Connecting frame, and the user of the first frame's header.</summary>
            public string[] Customers = new string[0];
            public string User = "";

            public void Send(byte head, string body)
            {
                byte[] frame = AccountSockClientParserFunction.EncodeData(Request.getDDSCRAW(head, Encoding.ASCII.GetBytes(body)));
                lock (this)
                    Socket.Send(frame);
            }
        }

        protected Client[] Clients
        {
            get { lock (_clients) return _clients.ToArray(); }
        }

        void Accept()
        {
            while (true)
            {
                Socket socket;
                try
                {
                    socket = _listener.AcceptSocket();
                }
                catch (Exception)
                {
                    return;
                }
                var client = new Client { Socket = socket };
                lock (_clients)
                    _clients.Add(client);
                new Thread(() => Read(client)) { IsBackground = true }.Start();
            }
        }

        void Read(Client client)
        {
            var data = new List<byte>();
            byte[] chunk = new byte[8192];
            try
            {
                int n;
                while ((n = client.Socket.Receive(chunk)) > 0)
                {
                    for (int i = 0; i < n; i++)
                        data.Add(chunk[i]);
                    while (data.Count >= 50 && data.Count >= 51 + (data[48] << 8 | data[49]))
                    {
                        int length = 51 + (data[48] << 8 | data[49]);
                        byte[] frame = AccountSockClientParserFunction.DecodeData(data.GetRange(0, length).ToArray());
                        data.RemoveRange(0, length);
                        if (client.User == "")
                            client.User = Encoding.ASCII.GetString(frame, 26, 20).Trim();
                        string body = Encoding.ASCII.GetString(frame, 50, frame.Length - 51);
                        if (frame[0] == AccountSockClientParserFunction.SOLNOBEXSocketHead.Connecting)
                        {
                            client.Customers = body.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            client.Connected = true;
                        }
                        Received(client, frame, body);
                    }
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(GetType().Name + ": " + e.Message);
            }
            lock (_clients)
                _clients.Remove(client);
            client.Socket.Close();
        }

        /// <summary>A decoded frame of a client, with its body as text.</summary>
        protected abstract void Received(Client client, byte[] frame, string body);

        /// <summary>Runs every tick for the clients that sent Connecting.</summary>
        protected virtual void Tick()
        {
        }

        protected void SendToConnected(Action<Client> send)
        {
            foreach (Client client in Clients)
                if (client.Connected)
                {
                    try
                    {
                        send(client);
                    }
                    catch (Exception)
                    {
                    }
                }
        }

        public static string Now17()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        public void Dispose()
        {
            if (_timer != null)
                _timer.Dispose();
            _listener.Stop();
            foreach (Client client in Clients)
                client.Socket.Close();
        }
    }
}
