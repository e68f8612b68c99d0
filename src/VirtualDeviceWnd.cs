/*
 * Works as an always-on-top on-screen keypad that turns button clicks into named commands for the
 * shared MTConnector instance. Most buttons go through DeployCommand, which picks the command's
 * final form based on InputHandler's running check. The risk and pips buttons instead call the
 * main form's input handler directly. One button switches the rest of the keypad on and off, and
 * two more resize the whole window.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace RalneTia
{
    public partial class VirtualDeviceWnd : Form
    {
        /// <summary>
        /// Held only to reach the main form's input handler for the risk and pips buttons.
        /// </summary>
        private Form1 mainForm;
        /// <summary>
        /// Starts true, so every keypad button is enabled when the window opens; NumBCMD_Click
        /// flips it.
        /// </summary>
        private bool activeUsage = true;

        public VirtualDeviceWnd(Form1 main)
        {
            InitializeComponent();
            mainForm = main;
            // The suffix filter leaves shrinkButton and growButton with their own designer
            // colours.
            foreach (var button in this.Controls.OfType<Button>().Where(button => button.Name.EndsWith("BCMD")))
            {
                // Alpha 55 gives a light translucent shade over the transparent buttons, dark when
                // pressed and light on hover.
                button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(55, System.Drawing.Color.Black);
                button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(55, System.Drawing.Color.White);
            }
        }

        private void VirtualDeviceWnd_Load(object sender, EventArgs e)
        {

        }

        private void NumBCMD_Click(object sender, EventArgs e)
        {
            activeUsage = !activeUsage;
            foreach (var button in this.Controls.OfType<Button>().Where(button => button.Name.EndsWith("BCMD")))
            {
                // numBCMD must stay enabled, or there would be no way to switch the keypad back on
                // once it is off.
                if (button.Name == "numBCMD") continue;

                button.Enabled = activeUsage;
                // Disabled buttons get a translucent blue tint so the off state is visible on the
                // background image.
                button.BackColor = activeUsage ? System.Drawing.Color.Transparent : System.Drawing.Color.FromArgb(55, System.Drawing.Color.Blue); ;
            }
        }

        /// <summary>
        /// The same key name is sent either way, but it gets a "V__" prefix only while
        /// InputHandler.IsMetatraderRunning() reports true.
        /// </summary>
        private void DeployCommand(string cmd)
        {
            if (InputHandler.IsMetatraderRunning())
            {
                MTConnector.Instance.deployKey("V__" + cmd);
                return;
            }

            MTConnector.Instance.deployKey(cmd);
        }

        /// <summary>
        /// Each handler below sends one fixed key name, so changing a button's action only means
        /// changing its string.
        /// </summary>
        private void OpencalcBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("NUMPAD7");
        }

        private void ClosefullBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("NUMPAD1");
        }

        private void ClosehalfBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("NUMPAD2");
        }

        private void ClosecustomBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("NUMPAD3");
        }

        private void SlentryBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("NUMPAD4");
        }

        private void TargetdefBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("NUMPAD5");
        }

        private void TargetxBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("NUMPAD6");
        }

        private void DoubleBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("NUMPAD9");
        }

        private void OpentradeBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("NUMPAD8");
        }

        private void MarketpendingBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("NUMPAD0");
        }
        
        private void Fn1BCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("FN1");
        }

        private void Fn2BCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("FN2");
        }

        private void Fn3BCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("FN3");
        }

        private void Fn4BCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("FN4");
        }

        private void FnBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("FN");
        }

        private void SlprofitBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("SLPROF");
        }

        private void InppipsBCMD_Click(object sender, EventArgs e)
        {
            // The "V__" prefix is passed here unconditionally, without the running check that
            // DeployCommand applies.
            mainForm.inphandl.OnInputPips("V__");
        }

        private void AutobeBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("ESCAPE");
        }

        private void SwitchBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("WCMD");
        }

        private void ChangesymbBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("CS");
        }

        private void PartialtpBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("TAB");
        }

        private void ShowstatsBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("DECIMAL");
        }

        private void InpriskBCMD_Click(object sender, EventArgs e)
        {
            mainForm.inphandl.OnInputRisk("V__");
        }

        private void ZoominBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("ZIN");
        }

        private void ZoomoutBCMD_Click(object sender, EventArgs e)
        {
            DeployCommand("ZOUT");
        }

        private void ShrinkButton_Click(object sender, EventArgs e)
        {
            // For example, a width of 400 scales to 300, and any further shrink is refused because
            // 300 is under 350.
            if (this.Width < 350) return;
            this.Scale(new System.Drawing.SizeF(0.75f, 0.75f));
        }

        private void GrowButton_Click(object sender, EventArgs e)
        {
            // For example, a width of 400 grows to 600, and any further growth is refused because
            // 600 is over 500; Scale resizes the child buttons along with the form.
            if (this.Width > 500) return;
            this.Scale(new System.Drawing.SizeF(1.5f, 1.5f));
        }
    }
}
