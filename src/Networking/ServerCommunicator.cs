/*
 * Runs a Fleck WebSocket server on every interface and treats each incoming message as a command.
 * "HINR" and "HINP" go to the main form's input handler, and any other text goes to MTConnector as
 * a key name. Each command is then logged on the form with a timestamp. An error or a close from
 * any client stops the whole server, so Start must be called again to listen again.
 */
using System;
using Fleck;
using System.Net.Sockets;
using System.Windows.Forms;
using System.CodeDom;

namespace RalneTia.Networking
{
    internal class ServerCommunicator
    {
        private WebSocketServer aServer;
        private Form1 mainFormRef;
        public delegate void OnStatusChange(string status, bool shouldRestart);
        public event OnStatusChange onStatusChange;

        private bool statusStopped = true;
        /// <summary>
        /// Takes the first open Form1. If the object is built before that form is open, mainFormRef
        /// stays null.
        /// </summary>
        public ServerCommunicator() { 
            foreach(Form f in Application.OpenForms) {
                if (f.GetType() == typeof(Form1)) {
                    mainFormRef = (Form1)f;
                    return;
                }
            }
        }
        public void Start(int port)
        {
            // The server is only created when none is running. After Stop sets it to null, Start
            // builds a new one on the given port.
            if (aServer == null)
            {
                aServer = new WebSocketServer("ws://0.0.0.0:" + port);
                aServer.Start(socket =>
                {
                    socket.OnOpen = () => OnConnected();
                    socket.OnClose = () => OnDisconnect();
                    socket.OnMessage = message => OnReceive(message);
                    socket.OnError = (exc) => OnError(exc);
                });
            }

            this.statusStopped = false;
            onStatusChange("Waiting...", false);
        }

        private void OnError(Exception obj)
        {
            // An error is handled as a disconnect. It reports shouldRestart=true and tears down
            // the server.
            OnDisconnect();
        }

        private void OnDisconnect()
        {
            onStatusChange("Disconnected", true);
            Stop();
        }

        private void OnConnected()
        {
            onStatusChange("Connected", false);
        }

        private void OnReceive(string msg)
        {
            if (msg == "HINR")
            {
                mainFormRef.inphandl.OnInputRisk("");
            }
            else if (msg == "HINP")
            {
                mainFormRef.inphandl.OnInputPips("");
            }
            else
            {
                // If MTConnector.Remote is set, this forwards the key to that connection instead
                // of the pipe.
                MTConnector.Instance.deployKey(msg);
            }
            DateTime reftime = DateTime.Now;
            // For example, "Remote cmd at 14:05:09".
            mainFormRef.OnButtonPressedAndManaged(this, "Remote cmd at " + reftime.ToString("HH:mm:ss"));
        }

        public void Stop()
        {
            if (aServer != null)
            {
                aServer.Dispose();
                aServer = null;
            }
            this.statusStopped = true;
        }

    }
}
