/*
 * Runs the main window. Form1_Load creates the InputHandler over the window handle, subscribes to
 * its command labels and starts a 2000 ms timer whose ticks ask it to recheck the keypad, which it
 * reports back through status. The checkboxes set the static NumpadLocked flag and the per-user
 * logon entry through AutoRun. The server group starts or stops a ServerCommunicator on the typed
 * port. The client group connects a ClientCommunicator, which is placed in
 * MTConnector.Instance.Remote once it reports itself connected. Button captions follow the status
 * callbacks of the communicators rather than the clicks themselves.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalneTia.Networking;

namespace RalneTia
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The value name under the per-user Run key.
        /// </summary>
        private const string AUTORUN_NAME = "RalneTia";
        /// <summary>
        /// Created in Form1_Load, which needs the window handle; the tick and closing handlers use
        /// it without a null check.
        /// </summary>
        public InputHandler inphandl;
        /// <summary>
        /// While set, numpad digits from other keyboards are relayed too.
        /// </summary>
        public static bool NumpadLocked;
        /// <summary>
        /// Created on the first Start click and kept afterwards, so its onStatusChange handler is
        /// attached only once.
        /// </summary>
        private ServerCommunicator server;
        /// <summary>
        /// Copies shouldRestart from the last server status: true makes the next click start the
        /// server, false makes it stop it.
        /// </summary>
        private bool serverStopped = true;
        /// <summary>
        /// Replaced by a new communicator on every connect attempt; Client_onStatusChange puts it
        /// into MTConnector.Instance.Remote or takes it out.
        /// </summary>
        private ClientCommunicator client;
        private int deviceStatus;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by InputHandler: 1 while a keypad is plugged in, 0 while none is.
        /// </summary>
        public int status
        {
            get { return deviceStatus; }
            // Touches the label directly, so it must be set on the UI thread; any value other than
            // 1, such as 2 or -1, shows not found.
            set
            {
                deviceStatus = value;
                deviceStatusLabel.Text = value == 1 ? "Keypad found" : "Keypad not found";
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Opens the pipe now, so that the terminal's expert is connected before the first command.
            GC.KeepAlive(MTConnector.Instance);
            // The window handle exists by the time Load runs, and the InputHandler is given it
            // here.
            inphandl = new InputHandler(Handle, this);
            inphandl.ButtonPressDetected += OnButtonPressedAndManaged;
            // If the entry exists, this fires AutoRunCheckBox_CheckedChanged and writes the entry
            // again with the current path; if not, the box stays unchecked and no event fires.
            autoRunCheckBox.Checked = AutoRun.IsAutoStartEnabled(AUTORUN_NAME, Application.ExecutablePath);
            // Started last because every tick calls into inphandl.
            deviceTimer.Start();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopped before the listener is removed, so no later tick calls into inphandl after
            // that.
            deviceTimer.Stop();
            inphandl.RemoveListener();
        }

        private void DeviceTimer_Tick(object sender, EventArgs e)
        {
            inphandl.updateDeviceStatus();
        }

        /// <summary>
        /// Shows the label of the last command; safe to call from any thread.
        /// </summary>
        public void OnButtonPressedAndManaged(object sender, string label)
        {
            // Presses may be reported off the UI thread; BeginInvoke reposts the same call there
            // without waiting for it to run.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => OnButtonPressedAndManaged(sender, label)));
                return;
            }
            lastCommandLabel.Text = label;
        }

        private void NumpadLockCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            NumpadLocked = numpadLockCheckBox.Checked;
        }

        private void AutoRunCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (autoRunCheckBox.Checked)
            {
                AutoRun.SetAutoStart(AUTORUN_NAME, Application.ExecutablePath);
            }
            else
            {
                AutoRun.UnSetAutoStart(AUTORUN_NAME);
            }
        }

        private void VirtualDeviceButton_Click(object sender, EventArgs e)
        {
            new VirtualDeviceWnd(this).Show();
        }

        private void ServerStartButton_Click(object sender, EventArgs e)
        {
            if (server == null)
            {
                server = new ServerCommunicator();
                server.onStatusChange += Server_onStatusChange;
            }
            // A running server is stopped here and the status is set directly, which flips
            // serverStopped back to true and the caption back to Start.
            if (!serverStopped)
            {
                server.Stop();
                Server_onStatusChange("Stopped", true);
                return;
            }
            try
            {
                // int.Parse throws on text like abc or on a number beyond int range; that, like
                // any failure of Start, lands in the catch, which shows the message and keeps the
                // button on Start.
                server.Start(int.Parse(serverPortTextBox.Text));
            }
            catch (Exception exc)
            {
                server.Stop();
                Server_onStatusChange(exc.Message, true);
                return;
            }
            serverAddressLabel.Text = "Address: ...";
            // The address lookup runs on a pool thread so the window does not wait on it; a
            // failure shows unknown, and the result is posted back with BeginInvoke.
            Task.Run(() =>
            {
                string address;
                try
                {
                    address = NetworkingUtils.GetIPAddress();
                }
                catch (Exception)
                {
                    address = "unknown";
                }
                BeginInvoke(new Action(() => serverAddressLabel.Text = "Address: " + address));
            });
        }

        private void Server_onStatusChange(string status, bool shouldRestart)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => Server_onStatusChange(status, shouldRestart)));
                return;
            }
            // The caption turns to Stop only when the server reports shouldRestart as false.
            serverStopped = shouldRestart;
            serverStatusLabel.Text = status;
            serverStartButton.Text = shouldRestart ? "Start" : "Stop";
        }

        private void ClientConnectButton_Click(object sender, EventArgs e)
        {
            // Remote is non-null only while a client reports itself connected, so a click at that
            // time stops that client instead of connecting a new one.
            if (MTConnector.Instance.Remote != null)
            {
                client.Stop();
                return;
            }
            try
            {
                client = new ClientCommunicator(clientAddressTextBox.Text, int.Parse(clientPortTextBox.Text));
                client.onStatusChange += Client_onStatusChange;
                client.Connect();
            }
            catch (Exception exc)
            {
                // A port that is not a number, or a failure in the constructor or in Connect,
                // leaves its message in the status label.
                clientStatusLabel.Text = exc.Message;
            }
        }

        /// <summary>
        /// While connected, every command goes to the remote side instead of the pipe.
        /// </summary>
        private void Client_onStatusChange(string status, bool shouldConnect)
        {
            // shouldConnect true means the link is down, so Remote is cleared and commands take
            // the pipe again; false puts this client in its place.
            MTConnector.Instance.Remote = shouldConnect ? null : client;
            clientStatusLabel.Text = status;
            clientConnectButton.Text = shouldConnect ? "Connect" : "Disconnect";
        }
    }
}
