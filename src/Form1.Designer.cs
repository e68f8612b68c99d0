namespace RalneTia
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label deviceStatusLabel;
        private System.Windows.Forms.Label lastCommandLabel;
        private System.Windows.Forms.CheckBox numpadLockCheckBox;
        private System.Windows.Forms.CheckBox autoRunCheckBox;
        private System.Windows.Forms.Button virtualDeviceButton;
        private System.Windows.Forms.GroupBox serverGroupBox;
        private System.Windows.Forms.Label serverPortLabel;
        private System.Windows.Forms.TextBox serverPortTextBox;
        private System.Windows.Forms.Button serverStartButton;
        private System.Windows.Forms.Label serverStatusLabel;
        private System.Windows.Forms.Label serverAddressLabel;
        private System.Windows.Forms.GroupBox clientGroupBox;
        private System.Windows.Forms.TextBox clientAddressTextBox;
        private System.Windows.Forms.TextBox clientPortTextBox;
        private System.Windows.Forms.Button clientConnectButton;
        private System.Windows.Forms.Label clientStatusLabel;
        private System.Windows.Forms.Timer deviceTimer;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.deviceStatusLabel = new System.Windows.Forms.Label();
            this.lastCommandLabel = new System.Windows.Forms.Label();
            this.numpadLockCheckBox = new System.Windows.Forms.CheckBox();
            this.autoRunCheckBox = new System.Windows.Forms.CheckBox();
            this.virtualDeviceButton = new System.Windows.Forms.Button();
            this.serverGroupBox = new System.Windows.Forms.GroupBox();
            this.serverPortLabel = new System.Windows.Forms.Label();
            this.serverPortTextBox = new System.Windows.Forms.TextBox();
            this.serverStartButton = new System.Windows.Forms.Button();
            this.serverStatusLabel = new System.Windows.Forms.Label();
            this.serverAddressLabel = new System.Windows.Forms.Label();
            this.clientGroupBox = new System.Windows.Forms.GroupBox();
            this.clientAddressTextBox = new System.Windows.Forms.TextBox();
            this.clientPortTextBox = new System.Windows.Forms.TextBox();
            this.clientConnectButton = new System.Windows.Forms.Button();
            this.clientStatusLabel = new System.Windows.Forms.Label();
            this.deviceTimer = new System.Windows.Forms.Timer(this.components);
            this.serverGroupBox.SuspendLayout();
            this.clientGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // deviceStatusLabel
            // 
            this.deviceStatusLabel.AutoSize = true;
            this.deviceStatusLabel.Location = new System.Drawing.Point(12, 12);
            this.deviceStatusLabel.Name = "deviceStatusLabel";
            this.deviceStatusLabel.Text = "Keypad not found";
            // 
            // lastCommandLabel
            // 
            this.lastCommandLabel.AutoSize = true;
            this.lastCommandLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lastCommandLabel.Location = new System.Drawing.Point(12, 36);
            this.lastCommandLabel.Name = "lastCommandLabel";
            this.lastCommandLabel.Text = "-";
            // 
            // numpadLockCheckBox
            // 
            this.numpadLockCheckBox.AutoSize = true;
            this.numpadLockCheckBox.Location = new System.Drawing.Point(12, 68);
            this.numpadLockCheckBox.Name = "numpadLockCheckBox";
            this.numpadLockCheckBox.Text = "Numpad lock";
            this.numpadLockCheckBox.UseVisualStyleBackColor = true;
            this.numpadLockCheckBox.CheckedChanged += new System.EventHandler(this.NumpadLockCheckBox_CheckedChanged);
            // 
            // autoRunCheckBox
            // 
            this.autoRunCheckBox.AutoSize = true;
            this.autoRunCheckBox.Location = new System.Drawing.Point(130, 68);
            this.autoRunCheckBox.Name = "autoRunCheckBox";
            this.autoRunCheckBox.Text = "Start at logon";
            this.autoRunCheckBox.UseVisualStyleBackColor = true;
            this.autoRunCheckBox.CheckedChanged += new System.EventHandler(this.AutoRunCheckBox_CheckedChanged);
            // 
            // virtualDeviceButton
            // 
            this.virtualDeviceButton.Location = new System.Drawing.Point(12, 96);
            this.virtualDeviceButton.Size = new System.Drawing.Size(140, 25);
            this.virtualDeviceButton.Name = "virtualDeviceButton";
            this.virtualDeviceButton.Text = "On-screen keypad";
            this.virtualDeviceButton.UseVisualStyleBackColor = true;
            this.virtualDeviceButton.Click += new System.EventHandler(this.VirtualDeviceButton_Click);
            // 
            // serverGroupBox
            // 
            this.serverGroupBox.Controls.Add(this.serverPortLabel);
            this.serverGroupBox.Controls.Add(this.serverPortTextBox);
            this.serverGroupBox.Controls.Add(this.serverStartButton);
            this.serverGroupBox.Controls.Add(this.serverStatusLabel);
            this.serverGroupBox.Controls.Add(this.serverAddressLabel);
            this.serverGroupBox.Location = new System.Drawing.Point(12, 132);
            this.serverGroupBox.Size = new System.Drawing.Size(336, 80);
            this.serverGroupBox.Name = "serverGroupBox";
            this.serverGroupBox.Text = "Remote server (MetaTrader side)";
            // 
            // serverPortLabel
            // 
            this.serverPortLabel.AutoSize = true;
            this.serverPortLabel.Location = new System.Drawing.Point(6, 23);
            this.serverPortLabel.Name = "serverPortLabel";
            this.serverPortLabel.Text = "Port";
            // 
            // serverPortTextBox
            // 
            this.serverPortTextBox.Location = new System.Drawing.Point(40, 20);
            this.serverPortTextBox.Size = new System.Drawing.Size(60, 20);
            this.serverPortTextBox.Name = "serverPortTextBox";
            this.serverPortTextBox.Text = "8090";
            // 
            // serverStartButton
            // 
            this.serverStartButton.Location = new System.Drawing.Point(106, 18);
            this.serverStartButton.Size = new System.Drawing.Size(75, 23);
            this.serverStartButton.Name = "serverStartButton";
            this.serverStartButton.Text = "Start";
            this.serverStartButton.UseVisualStyleBackColor = true;
            this.serverStartButton.Click += new System.EventHandler(this.ServerStartButton_Click);
            // 
            // serverStatusLabel
            // 
            this.serverStatusLabel.AutoSize = true;
            this.serverStatusLabel.Location = new System.Drawing.Point(190, 23);
            this.serverStatusLabel.Name = "serverStatusLabel";
            this.serverStatusLabel.Text = "Stopped";
            // 
            // serverAddressLabel
            // 
            this.serverAddressLabel.AutoSize = true;
            this.serverAddressLabel.Location = new System.Drawing.Point(6, 52);
            this.serverAddressLabel.Name = "serverAddressLabel";
            this.serverAddressLabel.Text = "";
            // 
            // clientGroupBox
            // 
            this.clientGroupBox.Controls.Add(this.clientAddressTextBox);
            this.clientGroupBox.Controls.Add(this.clientPortTextBox);
            this.clientGroupBox.Controls.Add(this.clientConnectButton);
            this.clientGroupBox.Controls.Add(this.clientStatusLabel);
            this.clientGroupBox.Location = new System.Drawing.Point(12, 220);
            this.clientGroupBox.Size = new System.Drawing.Size(336, 80);
            this.clientGroupBox.Name = "clientGroupBox";
            this.clientGroupBox.Text = "Remote client";
            // 
            // clientAddressTextBox
            // 
            this.clientAddressTextBox.Location = new System.Drawing.Point(6, 20);
            this.clientAddressTextBox.Size = new System.Drawing.Size(110, 20);
            this.clientAddressTextBox.Name = "clientAddressTextBox";
            this.clientAddressTextBox.Text = "127.0.0.1";
            // 
            // clientPortTextBox
            // 
            this.clientPortTextBox.Location = new System.Drawing.Point(122, 20);
            this.clientPortTextBox.Size = new System.Drawing.Size(60, 20);
            this.clientPortTextBox.Name = "clientPortTextBox";
            this.clientPortTextBox.Text = "8090";
            // 
            // clientConnectButton
            // 
            this.clientConnectButton.Location = new System.Drawing.Point(188, 18);
            this.clientConnectButton.Size = new System.Drawing.Size(80, 23);
            this.clientConnectButton.Name = "clientConnectButton";
            this.clientConnectButton.Text = "Connect";
            this.clientConnectButton.UseVisualStyleBackColor = true;
            this.clientConnectButton.Click += new System.EventHandler(this.ClientConnectButton_Click);
            // 
            // clientStatusLabel
            // 
            this.clientStatusLabel.AutoSize = true;
            this.clientStatusLabel.Location = new System.Drawing.Point(6, 52);
            this.clientStatusLabel.Name = "clientStatusLabel";
            this.clientStatusLabel.Text = "Not connected";
            // 
            // deviceTimer
            // 
            this.deviceTimer.Interval = 2000;
            this.deviceTimer.Tick += new System.EventHandler(this.DeviceTimer_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 312);
            this.Controls.Add(this.clientGroupBox);
            this.Controls.Add(this.serverGroupBox);
            this.Controls.Add(this.virtualDeviceButton);
            this.Controls.Add(this.autoRunCheckBox);
            this.Controls.Add(this.numpadLockCheckBox);
            this.Controls.Add(this.lastCommandLabel);
            this.Controls.Add(this.deviceStatusLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "RalneTia";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.serverGroupBox.ResumeLayout(false);
            this.serverGroupBox.PerformLayout();
            this.clientGroupBox.ResumeLayout(false);
            this.clientGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
