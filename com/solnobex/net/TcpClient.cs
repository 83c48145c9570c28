using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace com.solnobex.net
{
    /// <summary>
    /// TCP client of one server link. Connect runs in the background and keeps the link up: it
    /// raises connected on every connect and reconnect, and after a drop raises Disconnected and
    /// tries again every ReconnectTime seconds until Close. The stream is cut into frames by the
    /// header's LENGTH (bytes 48-49, big-endian: 50 + LENGTH + 1 bytes a frame), and Received is
    /// raised once per frame. An Alive frame (HEAD 19) from the server is answered with
    /// HandShakeBuffer, when one is set. Errors go to Error.
    /// </summary>
    public class TcpClient
    {
        public delegate void ErrorHandler(TcpClient s, string msg);
        public delegate void disconnectedHandler(TcpClient s);
        public delegate void ReceivedHandler(TcpClient s, byte[] buffer);
        public delegate void connectedHandler(TcpClient s);
        /// <summary>
        /// Sees each buffer before it is sent; a non-null result is sent in its place.
        /// </summary>
        public delegate byte[] SendedHandler(TcpClient s, byte[] buffer);

        public event ErrorHandler Error;
        public event disconnectedHandler Disconnected;
        public event ReceivedHandler Received;
        public event connectedHandler connected;
        public event SendedHandler Sended;

        const int HeadSize = 50;
        const byte Alive = 19;

        readonly object _sendLock = new object();
        readonly ManualResetEvent _closed = new ManualResetEvent(false);
        string _ip;
        int _port;

        /// <summary>
        /// 重新連線的時間間隔(秒)
        /// </summary>
        public int ReconnectTime = 5;

        /// <summary>
        /// 連線確認電文,回應伺服器的 Alive
        /// </summary>
        public byte[] HandShakeBuffer;

        public Socket Socket { get; private set; }

        public TcpClient()
        {
            Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }

        public void Connect(string ip, int port)
        {
            _ip = ip;
            _port = port;
            new Thread(Run) { IsBackground = true, Name = "TcpClient " + ip + ":" + port }.Start();
        }

        void Run()
        {
            do
            {
                var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    socket.Connect(_ip, _port);
                }
                catch (Exception e)
                {
                    socket.Close();
                    OnError("Connect " + _ip + ":" + _port + ": " + e.Message);
                    continue;
                }
                Socket = socket;
                if (_closed.WaitOne(0))
                    break;
                Raise(() => { var h = connected; if (h != null) h(this); });
                Read(socket);
                socket.Close();
                Raise(() => { var h = Disconnected; if (h != null) h(this); });
            }
            while (!_closed.WaitOne(ReconnectTime * 1000));
            Socket.Close();
        }

        void Read(Socket socket)
        {
            var data = new List<byte>();
            byte[] chunk = new byte[8192];
            while (true)
            {
                int n;
                try
                {
                    n = socket.Receive(chunk);
                }
                catch (Exception e)
                {
                    if (!_closed.WaitOne(0))
                        OnError("Receive: " + e.Message);
                    return;
                }
                if (n == 0)
                    return;
                for (int i = 0; i < n; i++)
                    data.Add(chunk[i]);
                while (data.Count >= HeadSize)
                {
                    int length = HeadSize + (data[48] << 8 | data[49]) + 1;
                    if (data.Count < length)
                        break;
                    byte[] frame = data.GetRange(0, length).ToArray();
                    data.RemoveRange(0, length);
                    byte[] handShake = HandShakeBuffer;
                    if (frame[0] == Alive && handShake != null)
                        Send(handShake);
                    Raise(() => { var h = Received; if (h != null) h(this, frame); });
                }
            }
        }

        public void Send(byte[] buffer)
        {
            try
            {
                var hook = Sended;
                byte[] replaced = hook == null ? null : hook(this, buffer);
                lock (_sendLock)
                    Socket.Send(replaced ?? buffer);
            }
            catch (Exception e)
            {
                OnError("Send: " + e.Message);
            }
        }

        public void Close()
        {
            _closed.Set();
            Socket.Close();
        }

        /// <summary>
        /// A handler's exception goes to Error, so that the link keeps running.
        /// </summary>
        void Raise(Action raise)
        {
            try
            {
                raise();
            }
            catch (Exception e)
            {
                OnError(e.Message);
            }
        }

        void OnError(string msg)
        {
            var h = Error;
            if (h != null)
                h(this, msg);
        }
    }
}
