using System.ComponentModel;

namespace RalneTia
{
    partial class VirtualDeviceWnd
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button opentradeBCMD;
        private System.Windows.Forms.Button doubleBCMD;
        private System.Windows.Forms.Button opencalcBCMD;
        private System.Windows.Forms.Button targetdefBCMD;
        private System.Windows.Forms.Button slentryBCMD;
        private System.Windows.Forms.Button targetxBCMD;
        private System.Windows.Forms.Button closehalfBCMD;
        private System.Windows.Forms.Button closefullBCMD;
        private System.Windows.Forms.Button closecustomBCMD;
        private System.Windows.Forms.Button inpriskBCMD;
        private System.Windows.Forms.Button fnBCMD;
        private System.Windows.Forms.Button inppipsBCMD;
        private System.Windows.Forms.Button slprofitBCMD;
        private System.Windows.Forms.Button zoomoutBCMD;
        private System.Windows.Forms.Button zoominBCMD;
        private System.Windows.Forms.Button autobeBCMD;
        private System.Windows.Forms.Button partialtpBCMD;
        private System.Windows.Forms.Button changesymbBCMD;
        private System.Windows.Forms.Button switchBCMD;
        private System.Windows.Forms.Button marketpendingBCMD;
        private System.Windows.Forms.Button showstatsBCMD;
        private System.Windows.Forms.Button enterBCMD;
        private System.Windows.Forms.Button fn1BCMD;
        private System.Windows.Forms.Button fn2BCMD;
        private System.Windows.Forms.Button fn3BCMD;
        private System.Windows.Forms.Button fn4BCMD;
        private System.Windows.Forms.Button numBCMD;
        private System.Windows.Forms.Button shrinkButton;
        private System.Windows.Forms.Button growButton;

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
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VirtualDeviceWnd));
            this.opentradeBCMD = new System.Windows.Forms.Button();
            this.doubleBCMD = new System.Windows.Forms.Button();
            this.opencalcBCMD = new System.Windows.Forms.Button();
            this.targetdefBCMD = new System.Windows.Forms.Button();
            this.slentryBCMD = new System.Windows.Forms.Button();
            this.targetxBCMD = new System.Windows.Forms.Button();
            this.closehalfBCMD = new System.Windows.Forms.Button();
            this.closefullBCMD = new System.Windows.Forms.Button();
            this.closecustomBCMD = new System.Windows.Forms.Button();
            this.inpriskBCMD = new System.Windows.Forms.Button();
            this.fnBCMD = new System.Windows.Forms.Button();
            this.inppipsBCMD = new System.Windows.Forms.Button();
            this.slprofitBCMD = new System.Windows.Forms.Button();
            this.zoomoutBCMD = new System.Windows.Forms.Button();
            this.zoominBCMD = new System.Windows.Forms.Button();
            this.autobeBCMD = new System.Windows.Forms.Button();
            this.partialtpBCMD = new System.Windows.Forms.Button();
            this.changesymbBCMD = new System.Windows.Forms.Button();
            this.switchBCMD = new System.Windows.Forms.Button();
            this.marketpendingBCMD = new System.Windows.Forms.Button();
            this.showstatsBCMD = new System.Windows.Forms.Button();
            this.enterBCMD = new System.Windows.Forms.Button();
            this.fn1BCMD = new System.Windows.Forms.Button();
            this.fn2BCMD = new System.Windows.Forms.Button();
            this.fn3BCMD = new System.Windows.Forms.Button();
            this.fn4BCMD = new System.Windows.Forms.Button();
            this.numBCMD = new System.Windows.Forms.Button();
            this.shrinkButton = new System.Windows.Forms.Button();
            this.growButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // opentradeBCMD
            // 
            this.opentradeBCMD.BackColor = System.Drawing.Color.Transparent;
            this.opentradeBCMD.FlatAppearance.BorderSize = 0;
            this.opentradeBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.opentradeBCMD.Location = new System.Drawing.Point(144, 128);
            this.opentradeBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.opentradeBCMD.Name = "opentradeBCMD";
            this.opentradeBCMD.Size = new System.Drawing.Size(54, 54);
            this.opentradeBCMD.TabIndex = 1;
            this.opentradeBCMD.UseVisualStyleBackColor = false;
            this.opentradeBCMD.Click += new System.EventHandler(this.OpentradeBCMD_Click);
            // 
            // doubleBCMD
            // 
            this.doubleBCMD.BackColor = System.Drawing.Color.Transparent;
            this.doubleBCMD.FlatAppearance.BorderSize = 0;
            this.doubleBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.doubleBCMD.Location = new System.Drawing.Point(208, 128);
            this.doubleBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.doubleBCMD.Name = "doubleBCMD";
            this.doubleBCMD.Size = new System.Drawing.Size(54, 54);
            this.doubleBCMD.TabIndex = 2;
            this.doubleBCMD.UseVisualStyleBackColor = false;
            this.doubleBCMD.Click += new System.EventHandler(this.DoubleBCMD_Click);
            // 
            // opencalcBCMD
            // 
            this.opencalcBCMD.BackColor = System.Drawing.Color.Transparent;
            this.opencalcBCMD.FlatAppearance.BorderSize = 0;
            this.opencalcBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.opencalcBCMD.Location = new System.Drawing.Point(80, 128);
            this.opencalcBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.opencalcBCMD.Name = "opencalcBCMD";
            this.opencalcBCMD.Size = new System.Drawing.Size(54, 54);
            this.opencalcBCMD.TabIndex = 0;
            this.opencalcBCMD.UseVisualStyleBackColor = false;
            this.opencalcBCMD.Click += new System.EventHandler(this.OpencalcBCMD_Click);
            // 
            // targetdefBCMD
            // 
            this.targetdefBCMD.BackColor = System.Drawing.Color.Transparent;
            this.targetdefBCMD.FlatAppearance.BorderSize = 0;
            this.targetdefBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.targetdefBCMD.Location = new System.Drawing.Point(145, 193);
            this.targetdefBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.targetdefBCMD.Name = "targetdefBCMD";
            this.targetdefBCMD.Size = new System.Drawing.Size(54, 54);
            this.targetdefBCMD.TabIndex = 3;
            this.targetdefBCMD.UseVisualStyleBackColor = false;
            this.targetdefBCMD.Click += new System.EventHandler(this.TargetdefBCMD_Click);
            // 
            // slentryBCMD
            // 
            this.slentryBCMD.BackColor = System.Drawing.Color.Transparent;
            this.slentryBCMD.FlatAppearance.BorderSize = 0;
            this.slentryBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.slentryBCMD.Location = new System.Drawing.Point(80, 193);
            this.slentryBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.slentryBCMD.Name = "slentryBCMD";
            this.slentryBCMD.Size = new System.Drawing.Size(54, 54);
            this.slentryBCMD.TabIndex = 4;
            this.slentryBCMD.UseVisualStyleBackColor = false;
            this.slentryBCMD.Click += new System.EventHandler(this.SlentryBCMD_Click);
            // 
            // targetxBCMD
            // 
            this.targetxBCMD.BackColor = System.Drawing.Color.Transparent;
            this.targetxBCMD.FlatAppearance.BorderSize = 0;
            this.targetxBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.targetxBCMD.Location = new System.Drawing.Point(208, 193);
            this.targetxBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.targetxBCMD.Name = "targetxBCMD";
            this.targetxBCMD.Size = new System.Drawing.Size(54, 54);
            this.targetxBCMD.TabIndex = 5;
            this.targetxBCMD.UseVisualStyleBackColor = false;
            this.targetxBCMD.Click += new System.EventHandler(this.TargetxBCMD_Click);
            // 
            // closehalfBCMD
            // 
            this.closehalfBCMD.BackColor = System.Drawing.Color.Transparent;
            this.closehalfBCMD.FlatAppearance.BorderSize = 0;
            this.closehalfBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closehalfBCMD.Location = new System.Drawing.Point(144, 259);
            this.closehalfBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.closehalfBCMD.Name = "closehalfBCMD";
            this.closehalfBCMD.Size = new System.Drawing.Size(54, 54);
            this.closehalfBCMD.TabIndex = 6;
            this.closehalfBCMD.UseVisualStyleBackColor = false;
            this.closehalfBCMD.Click += new System.EventHandler(this.ClosehalfBCMD_Click);
            // 
            // closefullBCMD
            // 
            this.closefullBCMD.BackColor = System.Drawing.Color.Transparent;
            this.closefullBCMD.FlatAppearance.BorderSize = 0;
            this.closefullBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closefullBCMD.Location = new System.Drawing.Point(80, 259);
            this.closefullBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.closefullBCMD.Name = "closefullBCMD";
            this.closefullBCMD.Size = new System.Drawing.Size(54, 54);
            this.closefullBCMD.TabIndex = 7;
            this.closefullBCMD.UseVisualStyleBackColor = false;
            this.closefullBCMD.Click += new System.EventHandler(this.ClosefullBCMD_Click);
            // 
            // closecustomBCMD
            // 
            this.closecustomBCMD.BackColor = System.Drawing.Color.Transparent;
            this.closecustomBCMD.FlatAppearance.BorderSize = 0;
            this.closecustomBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closecustomBCMD.Location = new System.Drawing.Point(208, 258);
            this.closecustomBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.closecustomBCMD.Name = "closecustomBCMD";
            this.closecustomBCMD.Size = new System.Drawing.Size(54, 54);
            this.closecustomBCMD.TabIndex = 8;
            this.closecustomBCMD.UseVisualStyleBackColor = false;
            this.closecustomBCMD.Click += new System.EventHandler(this.ClosecustomBCMD_Click);
            // 
            // inpriskBCMD
            // 
            this.inpriskBCMD.BackColor = System.Drawing.Color.Transparent;
            this.inpriskBCMD.FlatAppearance.BorderSize = 0;
            this.inpriskBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.inpriskBCMD.Location = new System.Drawing.Point(144, 63);
            this.inpriskBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.inpriskBCMD.Name = "inpriskBCMD";
            this.inpriskBCMD.Size = new System.Drawing.Size(54, 54);
            this.inpriskBCMD.TabIndex = 9;
            this.inpriskBCMD.UseVisualStyleBackColor = false;
            this.inpriskBCMD.Click += new System.EventHandler(this.InpriskBCMD_Click);
            // 
            // fnBCMD
            // 
            this.fnBCMD.BackColor = System.Drawing.Color.Transparent;
            this.fnBCMD.FlatAppearance.BorderSize = 0;
            this.fnBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fnBCMD.Location = new System.Drawing.Point(80, 62);
            this.fnBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.fnBCMD.Name = "fnBCMD";
            this.fnBCMD.Size = new System.Drawing.Size(54, 54);
            this.fnBCMD.TabIndex = 10;
            this.fnBCMD.UseVisualStyleBackColor = false;
            this.fnBCMD.Click += new System.EventHandler(this.FnBCMD_Click);
            // 
            // inppipsBCMD
            // 
            this.inppipsBCMD.BackColor = System.Drawing.Color.Transparent;
            this.inppipsBCMD.FlatAppearance.BorderSize = 0;
            this.inppipsBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.inppipsBCMD.Location = new System.Drawing.Point(208, 63);
            this.inppipsBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.inppipsBCMD.Name = "inppipsBCMD";
            this.inppipsBCMD.Size = new System.Drawing.Size(54, 54);
            this.inppipsBCMD.TabIndex = 11;
            this.inppipsBCMD.UseVisualStyleBackColor = false;
            this.inppipsBCMD.Click += new System.EventHandler(this.InppipsBCMD_Click);
            // 
            // slprofitBCMD
            // 
            this.slprofitBCMD.BackColor = System.Drawing.Color.Transparent;
            this.slprofitBCMD.FlatAppearance.BorderSize = 0;
            this.slprofitBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.slprofitBCMD.Location = new System.Drawing.Point(273, 63);
            this.slprofitBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.slprofitBCMD.Name = "slprofitBCMD";
            this.slprofitBCMD.Size = new System.Drawing.Size(54, 54);
            this.slprofitBCMD.TabIndex = 12;
            this.slprofitBCMD.UseVisualStyleBackColor = false;
            this.slprofitBCMD.Click += new System.EventHandler(this.SlprofitBCMD_Click);
            // 
            // zoomoutBCMD
            // 
            this.zoomoutBCMD.BackColor = System.Drawing.Color.Transparent;
            this.zoomoutBCMD.FlatAppearance.BorderSize = 0;
            this.zoomoutBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.zoomoutBCMD.Location = new System.Drawing.Point(272, 128);
            this.zoomoutBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.zoomoutBCMD.Name = "zoomoutBCMD";
            this.zoomoutBCMD.Size = new System.Drawing.Size(54, 54);
            this.zoomoutBCMD.TabIndex = 13;
            this.zoomoutBCMD.UseVisualStyleBackColor = false;
            this.zoomoutBCMD.Click += new System.EventHandler(this.ZoomoutBCMD_Click);
            // 
            // zoominBCMD
            // 
            this.zoominBCMD.BackColor = System.Drawing.Color.Transparent;
            this.zoominBCMD.FlatAppearance.BorderSize = 0;
            this.zoominBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.zoominBCMD.Location = new System.Drawing.Point(273, 193);
            this.zoominBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.zoominBCMD.Name = "zoominBCMD";
            this.zoominBCMD.Size = new System.Drawing.Size(54, 54);
            this.zoominBCMD.TabIndex = 14;
            this.zoominBCMD.UseVisualStyleBackColor = false;
            this.zoominBCMD.Click += new System.EventHandler(this.ZoominBCMD_Click);
            // 
            // autobeBCMD
            // 
            this.autobeBCMD.BackColor = System.Drawing.Color.Transparent;
            this.autobeBCMD.FlatAppearance.BorderSize = 0;
            this.autobeBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.autobeBCMD.Location = new System.Drawing.Point(16, 128);
            this.autobeBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.autobeBCMD.Name = "autobeBCMD";
            this.autobeBCMD.Size = new System.Drawing.Size(54, 54);
            this.autobeBCMD.TabIndex = 15;
            this.autobeBCMD.UseVisualStyleBackColor = false;
            this.autobeBCMD.Click += new System.EventHandler(this.AutobeBCMD_Click);
            // 
            // partialtpBCMD
            // 
            this.partialtpBCMD.BackColor = System.Drawing.Color.Transparent;
            this.partialtpBCMD.FlatAppearance.BorderSize = 0;
            this.partialtpBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.partialtpBCMD.Location = new System.Drawing.Point(16, 194);
            this.partialtpBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.partialtpBCMD.Name = "partialtpBCMD";
            this.partialtpBCMD.Size = new System.Drawing.Size(54, 54);
            this.partialtpBCMD.TabIndex = 16;
            this.partialtpBCMD.UseVisualStyleBackColor = false;
            this.partialtpBCMD.Click += new System.EventHandler(this.PartialtpBCMD_Click);
            // 
            // changesymbBCMD
            // 
            this.changesymbBCMD.BackColor = System.Drawing.Color.Transparent;
            this.changesymbBCMD.FlatAppearance.BorderSize = 0;
            this.changesymbBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.changesymbBCMD.Location = new System.Drawing.Point(16, 260);
            this.changesymbBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.changesymbBCMD.Name = "changesymbBCMD";
            this.changesymbBCMD.Size = new System.Drawing.Size(54, 54);
            this.changesymbBCMD.TabIndex = 17;
            this.changesymbBCMD.UseVisualStyleBackColor = false;
            this.changesymbBCMD.Click += new System.EventHandler(this.ChangesymbBCMD_Click);
            // 
            // switchBCMD
            // 
            this.switchBCMD.BackColor = System.Drawing.Color.Transparent;
            this.switchBCMD.FlatAppearance.BorderSize = 0;
            this.switchBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.switchBCMD.Location = new System.Drawing.Point(16, 325);
            this.switchBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.switchBCMD.Name = "switchBCMD";
            this.switchBCMD.Size = new System.Drawing.Size(54, 63);
            this.switchBCMD.TabIndex = 18;
            this.switchBCMD.UseVisualStyleBackColor = false;
            this.switchBCMD.Click += new System.EventHandler(this.SwitchBCMD_Click);
            // 
            // marketpendingBCMD
            // 
            this.marketpendingBCMD.BackColor = System.Drawing.Color.Transparent;
            this.marketpendingBCMD.FlatAppearance.BorderSize = 0;
            this.marketpendingBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.marketpendingBCMD.Location = new System.Drawing.Point(80, 326);
            this.marketpendingBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.marketpendingBCMD.Name = "marketpendingBCMD";
            this.marketpendingBCMD.Size = new System.Drawing.Size(118, 63);
            this.marketpendingBCMD.TabIndex = 19;
            this.marketpendingBCMD.UseVisualStyleBackColor = false;
            this.marketpendingBCMD.Click += new System.EventHandler(this.MarketpendingBCMD_Click);
            // 
            // showstatsBCMD
            // 
            this.showstatsBCMD.BackColor = System.Drawing.Color.Transparent;
            this.showstatsBCMD.FlatAppearance.BorderSize = 0;
            this.showstatsBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.showstatsBCMD.Location = new System.Drawing.Point(208, 325);
            this.showstatsBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.showstatsBCMD.Name = "showstatsBCMD";
            this.showstatsBCMD.Size = new System.Drawing.Size(54, 63);
            this.showstatsBCMD.TabIndex = 20;
            this.showstatsBCMD.UseVisualStyleBackColor = false;
            this.showstatsBCMD.Click += new System.EventHandler(this.ShowstatsBCMD_Click);
            // 
            // enterBCMD
            // 
            this.enterBCMD.BackColor = System.Drawing.Color.Transparent;
            this.enterBCMD.FlatAppearance.BorderSize = 0;
            this.enterBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.enterBCMD.Location = new System.Drawing.Point(272, 258);
            this.enterBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.enterBCMD.Name = "enterBCMD";
            this.enterBCMD.Size = new System.Drawing.Size(54, 129);
            this.enterBCMD.TabIndex = 21;
            this.enterBCMD.UseVisualStyleBackColor = false;
            // 
            // fn1BCMD
            // 
            this.fn1BCMD.BackColor = System.Drawing.Color.Transparent;
            this.fn1BCMD.FlatAppearance.BorderSize = 0;
            this.fn1BCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fn1BCMD.Location = new System.Drawing.Point(80, 17);
            this.fn1BCMD.Margin = new System.Windows.Forms.Padding(2);
            this.fn1BCMD.Name = "fn1BCMD";
            this.fn1BCMD.Size = new System.Drawing.Size(54, 32);
            this.fn1BCMD.TabIndex = 22;
            this.fn1BCMD.UseVisualStyleBackColor = false;
            this.fn1BCMD.Click += new System.EventHandler(this.Fn1BCMD_Click);
            // 
            // fn2BCMD
            // 
            this.fn2BCMD.BackColor = System.Drawing.Color.Transparent;
            this.fn2BCMD.FlatAppearance.BorderSize = 0;
            this.fn2BCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fn2BCMD.Location = new System.Drawing.Point(144, 18);
            this.fn2BCMD.Margin = new System.Windows.Forms.Padding(2);
            this.fn2BCMD.Name = "fn2BCMD";
            this.fn2BCMD.Size = new System.Drawing.Size(54, 32);
            this.fn2BCMD.TabIndex = 23;
            this.fn2BCMD.UseVisualStyleBackColor = false;
            this.fn2BCMD.Click += new System.EventHandler(this.Fn2BCMD_Click);
            // 
            // fn3BCMD
            // 
            this.fn3BCMD.BackColor = System.Drawing.Color.Transparent;
            this.fn3BCMD.FlatAppearance.BorderSize = 0;
            this.fn3BCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fn3BCMD.Location = new System.Drawing.Point(208, 18);
            this.fn3BCMD.Margin = new System.Windows.Forms.Padding(2);
            this.fn3BCMD.Name = "fn3BCMD";
            this.fn3BCMD.Size = new System.Drawing.Size(54, 32);
            this.fn3BCMD.TabIndex = 24;
            this.fn3BCMD.UseVisualStyleBackColor = false;
            this.fn3BCMD.Click += new System.EventHandler(this.Fn3BCMD_Click);
            // 
            // fn4BCMD
            // 
            this.fn4BCMD.BackColor = System.Drawing.Color.Transparent;
            this.fn4BCMD.FlatAppearance.BorderSize = 0;
            this.fn4BCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fn4BCMD.Location = new System.Drawing.Point(272, 18);
            this.fn4BCMD.Margin = new System.Windows.Forms.Padding(2);
            this.fn4BCMD.Name = "fn4BCMD";
            this.fn4BCMD.Size = new System.Drawing.Size(54, 32);
            this.fn4BCMD.TabIndex = 25;
            this.fn4BCMD.UseVisualStyleBackColor = false;
            this.fn4BCMD.Click += new System.EventHandler(this.Fn4BCMD_Click);
            // 
            // numBCMD
            // 
            this.numBCMD.BackColor = System.Drawing.Color.Transparent;
            this.numBCMD.FlatAppearance.BorderSize = 0;
            this.numBCMD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.numBCMD.Location = new System.Drawing.Point(16, 63);
            this.numBCMD.Margin = new System.Windows.Forms.Padding(2);
            this.numBCMD.Name = "numBCMD";
            this.numBCMD.Size = new System.Drawing.Size(54, 54);
            this.numBCMD.TabIndex = 26;
            this.numBCMD.UseVisualStyleBackColor = false;
            this.numBCMD.Click += new System.EventHandler(this.NumBCMD_Click);
            // 
            // shrinkButton
            // 
            this.shrinkButton.BackColor = System.Drawing.Color.Gainsboro;
            this.shrinkButton.FlatAppearance.BorderSize = 0;
            this.shrinkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.shrinkButton.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.shrinkButton.Image = ((System.Drawing.Image)(resources.GetObject("shrinkButton.Image")));
            this.shrinkButton.Location = new System.Drawing.Point(10, 15);
            this.shrinkButton.Name = "shrinkButton";
            this.shrinkButton.Size = new System.Drawing.Size(32, 37);
            this.shrinkButton.TabIndex = 27;
            this.shrinkButton.UseVisualStyleBackColor = false;
            this.shrinkButton.Click += new System.EventHandler(this.ShrinkButton_Click);
            // 
            // growButton
            // 
            this.growButton.BackColor = System.Drawing.Color.Gainsboro;
            this.growButton.FlatAppearance.BorderSize = 0;
            this.growButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.growButton.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.growButton.Image = ((System.Drawing.Image)(resources.GetObject("growButton.Image")));
            this.growButton.Location = new System.Drawing.Point(43, 15);
            this.growButton.Name = "growButton";
            this.growButton.Size = new System.Drawing.Size(32, 37);
            this.growButton.TabIndex = 28;
            this.growButton.UseVisualStyleBackColor = false;
            this.growButton.Click += new System.EventHandler(this.GrowButton_Click);
            // 
            // VirtualDeviceWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.HotTrack;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(343, 405);
            this.Controls.Add(this.growButton);
            this.Controls.Add(this.shrinkButton);
            this.Controls.Add(this.numBCMD);
            this.Controls.Add(this.fn4BCMD);
            this.Controls.Add(this.fn3BCMD);
            this.Controls.Add(this.fn2BCMD);
            this.Controls.Add(this.fn1BCMD);
            this.Controls.Add(this.enterBCMD);
            this.Controls.Add(this.showstatsBCMD);
            this.Controls.Add(this.marketpendingBCMD);
            this.Controls.Add(this.switchBCMD);
            this.Controls.Add(this.changesymbBCMD);
            this.Controls.Add(this.partialtpBCMD);
            this.Controls.Add(this.autobeBCMD);
            this.Controls.Add(this.zoominBCMD);
            this.Controls.Add(this.zoomoutBCMD);
            this.Controls.Add(this.slprofitBCMD);
            this.Controls.Add(this.inppipsBCMD);
            this.Controls.Add(this.fnBCMD);
            this.Controls.Add(this.inpriskBCMD);
            this.Controls.Add(this.closecustomBCMD);
            this.Controls.Add(this.closefullBCMD);
            this.Controls.Add(this.closehalfBCMD);
            this.Controls.Add(this.targetxBCMD);
            this.Controls.Add(this.slentryBCMD);
            this.Controls.Add(this.targetdefBCMD);
            this.Controls.Add(this.doubleBCMD);
            this.Controls.Add(this.opentradeBCMD);
            this.Controls.Add(this.opencalcBCMD);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "VirtualDeviceWnd";
            this.ShowIcon = false;
            this.Text = "On-Screen RalneTia";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.SystemColors.HotTrack;
            this.Load += new System.EventHandler(this.VirtualDeviceWnd_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
