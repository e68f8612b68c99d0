/*
 * Covers both remote-control directions. In one, the app runs a server that receives keys from a
 * ClientCommunicator and prints them. In the other, the app acts as a client and sends keys to a
 * WebSocketServer hosted inside the test. Ports come from FreePort. Connection state is read from
 * the app's labels, polled with App.Eventually until the expected text appears. Each test stops
 * whatever it started in a finally block, so a failed assertion does not leave a helper process or
 * server running.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using RalneTia.Networking;
using WebSocketSharp.Server;
using Xunit;

namespace RalneTia.Tests
{
    [Collection("app")]
    public class RemoteTests
    {
        private readonly App app;

        public RemoteTests(App app)
        {
            this.app = app;
        }

        /// <summary>
        /// Binding port 0 makes the OS pick a free loopback port. The listener is stopped straight
        /// away so the test can bind that port itself, although another process could take it in
        /// between.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Sets a text box's Text on the UI thread. Any object is accepted and converted with
        /// ToString, so a port number can be passed directly.
        /// </summary>
        private void Type(string box, object text)
        {
            Control control = app.Find(box);
            app.Ui(() => control.Text = text.ToString());
        }

        [Fact]
        public void ServerTakesRemoteCommandsToThePipe()
        {
            int proxyPort = FreePort();
            // Starts the checkip helper from App.Out on a free port and points this process's
            // http_proxy variable at it. The server's address label is then expected to read
            // 127.0.0.1.
            Process checkip = Process.Start(Path.Combine(App.Out, "checkip"), proxyPort.ToString());
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + proxyPort);
            try
            {
                app.Terminal(true);
                int port = FreePort();
                Type("serverPortTextBox", port);
                app.Click(app.Find("serverStartButton"));
                App.Eventually(() => app.Text("serverStatusLabel") == "Waiting...");
                App.Eventually(() => app.Text("serverAddressLabel") == "Address: 127.0.0.1");

                var client = new ClientCommunicator("127.0.0.1", port);
                // An empty handler is attached before Connect; the test tracks connection state
                // through the app's labels instead.
                client.onStatusChange += (status, shouldConnect) => { };
                client.Connect();
                App.Eventually(() => app.Text("serverStatusLabel") == "Connected");
                client.deployKey("NUMPAD8");
                Assert.Equal(new[] { "NUMPAD8" }, app.Printed());
                // A key from a remote client is printed as sent and logged as a remote command.
                Assert.StartsWith("Remote cmd at ", app.Text("lastCommandLabel"));

                app.Terminal(false);
                // A remote HINR with the terminal off is printed as is. A remote HINP with the
                // terminal on opens the pips box and yields LIP followed by INP20.
                client.deployKey("HINR");
                Assert.Equal(new[] { "HINR" }, app.Printed());
                app.Terminal(true);
                client.deployKey("HINP");
                app.Answer("Pips input", "20");
                Assert.Equal(new[] { "LIP", "INP20" }, app.Printed());

                // a client that leaves stops the server, and Start works again on the same port
                client.Stop();
                App.Eventually(() => app.Text("serverStatusLabel") == "Disconnected" && app.Text("serverStartButton") == "Start");
                app.Click(app.Find("serverStartButton"));
                App.Eventually(() => app.Text("serverStatusLabel") == "Waiting...");
                client.Connect();
                App.Eventually(() => app.Text("serverStatusLabel") == "Connected");
                // Clicking Start while a client is connected stops the server, which ends in
                // "Stopped" rather than "Disconnected".
                app.Click(app.Find("serverStartButton"));
                App.Eventually(() => app.Text("serverStatusLabel") == "Stopped" && app.Text("serverStartButton") == "Start");
            }
            finally
            {
                // Runs even if an assertion fails, so the helper process never outlives the test.
                checkip.Kill();
            }
        }

        /// <summary>
        /// WebSocketSharp creates a behavior per session, so messages are gathered in a static
        /// BlockingCollection. The test reads it with TryTake and a 3000 ms timeout.
        /// </summary>
        public class Collect : WebSocketBehavior
        {
            public static readonly BlockingCollection<string> Received = new BlockingCollection<string>();

            protected override void OnMessage(WebSocketSharp.MessageEventArgs e)
            {
                Received.Add(e.Data);
            }
        }

        [Fact]
        public void ClientSendsCommandsToTheServerWhileConnected()
        {
            app.Terminal(true);
            int port = FreePort();
            var server = new WebSocketServer(port);
            server.AddWebSocketService<Collect>("/");
            server.Start();
            string received;
            try
            {
                Type("clientAddressTextBox", "127.0.0.1");
                Type("clientPortTextBox", port);
                app.Click(app.Find("clientConnectButton"));
                App.Eventually(() => app.Text("clientStatusLabel") == "Connected" && app.Text("clientConnectButton") == "Disconnect");

                app.Press(App.Keypad, "NUMPAD8");
                Assert.True(Collect.Received.TryTake(out received, 3000));
                Assert.Equal("NUMPAD8", received);
                app.Click(app.Find("virtualDeviceButton"));
                Form keypad = app.OpenForm("On-Screen RalneTia");
                app.Click(app.Find("fn1BCMD", keypad));
                Assert.True(Collect.Received.TryTake(out received, 3000));
                Assert.Equal("V__FN1", received);
                app.Ui(() => { keypad.Close(); return 0; });
                // While the client is connected, both keypad keys and on-screen buttons go to the
                // server, and none reach the local printed output.
                Assert.Empty(app.Printed(800));

                app.Click(app.Find("clientConnectButton"));
                App.Eventually(() => app.Text("clientStatusLabel") == "Not connected" && app.Text("clientConnectButton") == "Connect");
                // After disconnecting, keys print locally again.
                app.Press(App.Keypad, "NUMPAD8");
                Assert.Equal(new[] { "NUMPAD8" }, app.Printed());
            }
            finally
            {
                server.Stop();
            }
            // With the server already stopped, a new connect attempt must fall back to "Not
            // connected" and leave MTConnector.Instance.Remote null.
            app.Click(app.Find("clientConnectButton"));
            App.Eventually(() => app.Text("clientStatusLabel") == "Not connected");
            Assert.Equal("Connect", app.Text("clientConnectButton"));
            Assert.Null(MTConnector.Instance.Remote);
        }
    }
}
