// Stand-in for the Fleck WebSocket server library, which NuGet doesn't serve here: only what
// ServerCommunicator calls, carried by WebSocketSharp-netstandard's WebSocket server.
using System;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace Fleck
{
    /// <summary>
    /// Fleck's own connection interface also has Send, Close, OnBinary and ConnectionInfo; this
    /// stub has only these four callbacks, so a connection here cannot send.
    /// </summary>
    public interface IWebSocketConnection
    {
        Action OnOpen { get; set; }
        Action OnClose { get; set; }
        Action<string> OnMessage { get; set; }
        Action<Exception> OnError { get; set; }
    }

    public class WebSocketServer : IDisposable
    {
        private readonly WebSocketSharp.Server.WebSocketServer server;

        /// <param name="location">ws://address:port</param>
        public WebSocketServer(string location)
        {
            server = new WebSocketSharp.Server.WebSocketServer(location);
        }

        /// <summary>
        /// Listens; config sets the callbacks of each connection that comes in.
        /// </summary>
        public void Start(Action<IWebSocketConnection> config)
        {
            server.AddWebSocketService<Behavior>("/", behavior => config(behavior.Connection));
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
        }

        private class Connection : IWebSocketConnection
        {
            public Action OnOpen { get; set; } = () => { };
            public Action OnClose { get; set; } = () => { };
            public Action<string> OnMessage { get; set; } = message => { };
            public Action<Exception> OnError { get; set; } = exc => { };
        }

        private class Behavior : WebSocketBehavior
        {
            private readonly Connection connection = new Connection();

            public IWebSocketConnection Connection
            {
                get { return connection; }
            }

            protected override void OnOpen()
            {
                connection.OnOpen();
            }

            protected override void OnMessage(MessageEventArgs e)
            {
                // Binary frames are dropped here, whereas Fleck hands them to OnBinary.
                if (e.IsText) connection.OnMessage(e.Data);
            }

            protected override void OnClose(CloseEventArgs e)
            {
                connection.OnClose();
            }

            protected override void OnError(ErrorEventArgs e)
            {
                connection.OnError(e.Exception);
            }
        }
    }
}
