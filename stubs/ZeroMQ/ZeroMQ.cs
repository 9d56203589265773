// Stand-in for the clrzmq library (ZeroMQ binding): only the members the editor calls, handed on to NetMQ.
using System;
using System.Collections.Generic;
using System.Text;
using NetMQ;
using NetMQ.Sockets;

namespace ZeroMQ
{
    public enum SocketType { REQ }

    public enum SendStatus { Sent, TryAgain }

    public class ZmqContext : IDisposable
    {
        readonly List<ZmqSocket> sockets = new List<ZmqSocket>();

        public static ZmqContext Create() { return new ZmqContext(); }

        /// <summary>
        /// The type argument is never read: every socket is a NetMQ RequestSocket, whereas clrzmq
        /// creates a socket of the requested type.
        /// </summary>
        public ZmqSocket CreateSocket(SocketType type)
        {
            ZmqSocket s = new ZmqSocket(new RequestSocket());
            sockets.Add(s);
            return s;
        }

        public void Dispose() { sockets.ForEach(s => s.Dispose()); }
    }

    public class ZmqSocket : IDisposable
    {
        readonly NetMQSocket socket;

        internal ZmqSocket(NetMQSocket socket) { this.socket = socket; }

        public TimeSpan Linger
        {
            get { return socket.Options.Linger; }
            set { socket.Options.Linger = value; }
        }

        public void Connect(string endpoint) { socket.Connect(endpoint); }

        public SendStatus Send(string message, Encoding encoding, TimeSpan timeout)
        {
            return socket.TrySendFrame(timeout, encoding.GetBytes(message)) ? SendStatus.Sent : SendStatus.TryAgain;
        }

        public string Receive(Encoding encoding, TimeSpan timeout)
        {
            string s;
            return socket.TryReceiveFrameString(timeout, encoding, out s) ? s : null;
        }

        public void Dispose() { socket.Dispose(); }
    }
}
