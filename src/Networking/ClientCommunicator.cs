using System;
using System.Windows.Forms;
using WebSocketSharp;
using System.Runtime.Remoting.Messaging;

namespace RalneTia.Networking
{
    public class ClientCommunicator : Connector
    {
        private WebSocket client;

        public delegate void OnStatusChange(string status, bool shouldConnect);
        public event OnStatusChange onStatusChange;


        public ClientCommunicator(string ip, int port)
        {
            client = new WebSocket("ws://" + ip + ":" + port);
            // A six-second wait time for the socket's operations.
            client.WaitTime = new TimeSpan(0,0,6);
            client.OnMessage += (sender, e) =>
            {
                Console.WriteLine("Says: " + e.Data);
            };
        }

		public void Connect()
		{
            try {
                client.Connect();
            }catch(Exception exc) {
                // Status is reported before the exception goes back to the caller.
                // shouldConnect=true means a new connect can be offered.
                onStatusChange("Not connected", true);
                throw exc;
            }
            // Connect can return without a live connection. In that case Stop closes the socket
            // and reports "Not connected".
            if (this.client.IsAlive)
            {
                onStatusChange("Connected", false);
            }else
            {
                Stop();
            }
        }

        public void Stop()
        {
            client.Close();
            onStatusChange("Not connected", true);
        }

        public void deployKey(string keyname)
        {
            if (client.IsAlive && client.ReadyState == WebSocketState.Open)
            {
                client.Send(keyname);
            }else
            {
                // The key is not queued. If the socket isn't open, the command is lost after this
                // message.
                MessageBox.Show("Unable to send command to the remote side!");
            }
        }
    }
}
