/*
 * Drives the shared App: each test starts the terminal process where it needs one, feeds device
 * and key lines through Press, and compares what the terminal printed and what lastCommandLabel
 * shows. Together they cover the commands sent for single keys, double taps and combos on each
 * keypad id, the rejection of altered ids, keys from other keyboards typed into the focused
 * control depending on numpad lock, and the status label following the keyboards file.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RalneTia.Tests
{
    [Collection("app")]
    public class KeypadTests
    {
        private readonly App app;

        public KeypadTests(App app)
        {
            this.app = app;
        }

        [Fact]
        public void KeypadKeyReachesMetaTraderAndShowsItsLabel()
        {
            app.Terminal(true);
            app.Press(App.Keypad, "NUMPAD7");
            // The terminal receives the key name as pressed, while the label shows the command's
            // own text.
            Assert.Equal(new[] { "NUMPAD7" }, app.Printed());
            Assert.Equal("OPEN CALC", app.Text("lastCommandLabel"));
        }

        [Fact]
        public void KeypadStillReachesMetaTraderAfterItsExpertReconnectedManyTimes()
        {
            // Stopped first, so the short-lived processes below are the only readers of the pipe.
            app.StopTerminal();
            // More connections than the pipe has instances, with no command between them.
            for (int i = 0; i < 21; i++)
            {
                var start = new ProcessStartInfo(Path.Combine(App.Out, "terminal")) { UseShellExecute = false, RedirectStandardOutput = true };
                using (Process expert = Process.Start(start))
                {
                    // Gives each process time to connect before it is killed.
                    Thread.Sleep(300);
                    expert.Kill();
                    expert.WaitForExit();
                }
            }
            // The PING loop inside Terminal must succeed after all those dropped connections.
            app.Terminal(true);
            app.Press(App.Keypad, "NUMPAD7");
            Assert.Equal(new[] { "NUMPAD7" }, app.Printed());
        }

        [Fact]
        public void SinglePressWaitsAndDoubleTapSwitches()
        {
            app.Terminal(true);
            // Two quick presses of NUMPAD0 give one WCMD and no NUMPAD0 at all.
            app.Press(App.Keypad, "NUMPAD0", "NUMPAD0");
            Assert.Equal(new[] { "WCMD" }, app.Printed());
            Assert.Equal("SWITCH", app.Text("lastCommandLabel"));
            // A lone press arrives only after Printed's wait, as the key name, with its own label.
            app.Press(App.Keypad, "NUMPAD0");
            Assert.Equal(new[] { "NUMPAD0" }, app.Printed());
            Assert.Equal("MARKET PENDING", app.Text("lastCommandLabel"));
            // INSERT doubled on the same keypad gives the same WCMD.
            app.Press(App.Keypad, "INSERT", "INSERT");
            Assert.Equal(new[] { "WCMD" }, app.Printed());
            // The same doubling on KeypadV3 gives its own command, CS.
            app.Press(App.KeypadV3, "NUMPAD4", "NUMPAD4");
            Assert.Equal(new[] { "CS" }, app.Printed());
            app.Press(App.KeypadV3, "NUMPAD4");
            Assert.Equal(new[] { "NUMPAD4" }, app.Printed());
            app.Press(App.KeypadV4, "NUMPAD0", "NUMPAD0");
            Assert.Equal(new[] { "WCMD" }, app.Printed());
            app.Press(App.KeypadV4, "NUMPAD0");
            Assert.Equal(new[] { "NUMPAD0" }, app.Printed());
        }

        [Fact]
        public void CombosSendOnlyTheirOwnCommand()
        {
            app.Terminal(true);
            // LMENU followed by two digits sends only FN3, none of the three key names.
            app.Press(App.Keypad, "LMENU", "NUMPAD4", "NUMPAD1");
            Assert.Equal(new[] { "FN3" }, app.Printed());
            Assert.Equal("FN3", app.Text("lastCommandLabel"));
            app.Press(App.Keypad, "LMENU", "LEFT", "INSERT");
            Assert.Equal(new[] { "FN2" }, app.Printed());
            // On KeypadV4, three digits without LMENU form the combo FN1.
            app.Press(App.KeypadV4, "NUMPAD0", "NUMPAD3", "NUMPAD6");
            Assert.Equal(new[] { "FN1" }, app.Printed());
            app.Press(App.KeypadV3, "NUMPAD6", "NUMPAD1");
            Assert.Equal(new[] { "FN" }, app.Printed());
            // A lone NUMPAD6 on KeypadV3 passes through as its key name, while the label shows
            // TARGET @1:x.
            app.Press(App.KeypadV3, "NUMPAD6");
            Assert.Equal(new[] { "NUMPAD6" }, app.Printed());
            Assert.Equal("TARGET @1:x", app.Text("lastCommandLabel"));
            // an unknown pair is dropped
            app.Press(App.Keypad, "LMENU", "NUMPAD9", "NUMPAD9");
            // A shorter wait is enough when nothing is expected.
            Assert.Empty(app.Printed(800));
        }

        [Fact]
        public void DeviceIdDecidesVersionOrNothing()
        {
            app.Terminal(true);
            // The same BACK key gives BACK on Keypad but SLPROF on KeypadV3, so the id chooses the
            // command set.
            app.Press(App.Keypad, "BACK");
            Assert.Equal(new[] { "BACK" }, app.Printed());
            app.Press(App.KeypadV3, "BACK");
            Assert.Equal(new[] { "SLPROF" }, app.Printed());
            Assert.Equal("SL in profit", app.Text("lastCommandLabel"));
            // A changed PID, a changed VID and a bare id fragment each send nothing.
            app.Press(App.Keypad.Replace("PID_302A", "PID_302B"), "NUMPAD7");
            app.Press(App.Keypad.Replace("VID_24D3", "VID_24D4"), "NUMPAD7");
            app.Press("PID_302A", "NUMPAD7");
            Assert.Empty(app.Printed(800));
        }

        [Fact]
        public void TargetKeysFromOtherKeyboardsAreTypedIntoTheFocusedControl()
        {
            var box = (TextBox)app.Find("clientAddressTextBox");
            // Clears and focuses the address box, then reads the window handle on the UI thread.
            string handle = app.Ui(() => { box.Text = ""; box.Focus(); return app.Form.Handle.ToString(); });
            // No window manager runs here: give the window the keyboard focus as one would.
            Process.Start("xdotool", "windowfocus " + handle).WaitForExit();
            // DIVIDE from the other keyboard is typed as a slash.
            app.Press(App.Keyboard, "DIVIDE");
            // A path with its interface part altered and the GLOBAL device type nothing.
            app.Press(App.Keyboard.Replace("MI_00", "FAKE"), "MULTIPLY");
            app.Press("GLOBAL", "DECIMAL");
            // With numpad lock off, NUMPAD5 from that keyboard types nothing, so the text stays a
            // single slash.
            app.Press(App.Keyboard, "NUMPAD5");
            App.Eventually(() => app.Ui(() => box.Text) == "/");
            app.Ui(() => ((CheckBox)app.Find("numpadLockCheckBox")).Checked = true);
            app.Press(App.Keyboard, "NUMPAD5");
            // With the lock on, the same key now adds a 5.
            App.Eventually(() => app.Ui(() => box.Text) == "/5");
            // Restored because the form is shared with the other tests.
            app.Ui(() => { ((CheckBox)app.Find("numpadLockCheckBox")).Checked = false; box.Text = "127.0.0.1"; return 0; });
        }

        [Fact]
        public void StatusFollowsTheKeypadBeingPluggedIn()
        {
            // The constructor listed KeypadId, so the first query finds the keypad.
            Assert.Equal("Keypad found", app.Text("deviceStatusLabel"));
            File.WriteAllText(app.KeyboardsFile, @"HID\VID_046D&PID_C31C&MI_00\7&2b3c&0&0000" + "\n");
            // The device timer rechecks every 2000 ms, well inside the default 8000 ms of
            // Eventually.
            App.Eventually(() => app.Text("deviceStatusLabel") == "Keypad not found");
            File.WriteAllText(app.KeyboardsFile, App.KeypadId + "\n");
            App.Eventually(() => app.Text("deviceStatusLabel") == "Keypad found");
        }
    }
}
