/*
 * Drives the on-screen keypad window and the keypad's input keys through the shared App fixture,
 * then checks which commands reach the printed output. While app.Terminal(true) is set, keypad
 * buttons send their key name prefixed with V__; while it is off they send the bare name. The
 * MULTIPLY and DIVIDE keys either open an input box or, with the terminal off, send HINP or HINR.
 * Every test that opens the keypad closes it on the UI thread, so later tests in the collection
 * don't find a stale window.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RalneTia.Tests
{
    /// <summary>
    /// Tests in the "app" collection share one App fixture, and xUnit runs them one after another,
    /// so a Terminal setting left by one test is still in force when the next one starts.
    /// </summary>
    [Collection("app")]
    public class OnScreenTests
    {
        private readonly App app;

        public OnScreenTests(App app)
        {
            this.app = app;
        }

        /// <summary>
        /// Clicks virtualDeviceButton on the main window and returns the form found by its title.
        /// </summary>
        private Form OpenKeypad()
        {
            app.Click(app.Find("virtualDeviceButton"));
            return app.OpenForm("On-Screen RalneTia");
        }

        [Fact]
        public void OnScreenButtonsSendTheirCommands()
        {
            app.Terminal(true);
            Form keypad = OpenKeypad();
            Assert.NotNull(app.Ui(() => keypad.BackgroundImage));
            app.Click(app.Find("opencalcBCMD", keypad));
            // opencalcBCMD sends NUMPAD7 and showstatsBCMD sends DECIMAL, each prefixed V__ while
            // the terminal is on.
            Assert.Equal(new[] { "V__NUMPAD7" }, app.Printed());
            app.Click(app.Find("showstatsBCMD", keypad));
            Assert.Equal(new[] { "V__DECIMAL" }, app.Printed());
            app.Terminal(false);
            app.Click(app.Find("opencalcBCMD", keypad));
            Assert.Equal(new[] { "NUMPAD7" }, app.Printed());
            app.Ui(() => { keypad.Close(); return 0; });
        }

        [Fact]
        public void NumButtonTogglesTheOthersAndScaleButtonsKeepTheirBounds()
        {
            Form keypad = OpenKeypad();
            var buttons = app.Ui(() => keypad.Controls.OfType<Button>().ToArray());
            var num = app.Find("numBCMD", keypad);
            app.Click(num);
            // The count of disabled buttons must equal the number of BCMD buttons minus one. For
            // example, with 20 BCMD buttons, 19 must be disabled: every BCMD button except num
            // itself, while non-BCMD buttons such as shrink and grow stay enabled.
            App.Eventually(() => app.Ui(() => buttons.Count(b => !b.Enabled)) == buttons.Count(b => b.Name.EndsWith("BCMD")) - 1);
            Assert.True(app.Ui(() => num.Enabled && app.Find("shrinkButton", keypad).Enabled));
            app.Click(num);
            App.Eventually(() => app.Ui(() => buttons.All(b => b.Enabled)));

            var shrink = (Button)app.Find("shrinkButton", keypad);
            var grow = (Button)app.Find("growButton", keypad);
            // The clicks run inside app.Ui on the UI thread. The ranges check that five shrinks
            // and then five grows keep the width within bounds, not that each step has an exact
            // size.
            int width = app.Ui(() => { for (int i = 0; i < 5; i++) shrink.PerformClick(); return keypad.Width; });
            Assert.InRange(width, 262, 349);
            width = app.Ui(() => { for (int i = 0; i < 5; i++) grow.PerformClick(); return keypad.Width; });
            Assert.InRange(width, 501, 750);
            app.Ui(() => { keypad.Close(); return 0; });
        }

        [Fact]
        public void InputPipsAndRiskAskForTheValueAndSendIt()
        {
            app.Terminal(true);
            app.Press(App.Keypad, "MULTIPLY");
            Form box = app.OpenForm("Pips input");
            // The pips box opens already filled with 10, and LIP is printed before any answer is
            // given.
            Assert.Equal("10", app.Ui(() => box.Controls.OfType<TextBox>().Single().Text));
            Assert.Equal(new[] { "LIP" }, app.Printed());
            app.Answer("Pips input", "15");
            Assert.Equal(new[] { "INP15" }, app.Printed());

            Form keypad = OpenKeypad();
            app.Click(app.Find("inpriskBCMD", keypad));
            app.Answer("Risk", "1.5");
            // The risk answer 1.5 is sent with two decimals as INR1.50, after the V__LIR that the
            // keypad button sends.
            Assert.Equal(new[] { "V__LIR", "INR1.50" }, app.Printed());
            app.Ui(() => { keypad.Close(); return 0; });

            // A non-numeric risk, a cancelled box (null) and an empty answer send nothing more
            // than the LIR or LIP printed when each box opens.
            app.Press(App.Keypad, "DIVIDE");
            app.Answer("Risk", "abc");
            app.Press(App.Keypad, "MULTIPLY");
            app.Answer("Pips input", null);
            app.Press(App.Keypad, "MULTIPLY");
            app.Answer("Pips input", "");
            Assert.Equal(new[] { "LIR", "LIP", "LIP" }, app.Printed());
        }

        [Fact]
        public void WithoutMetaTraderInputKeysHandTheQuestionOn()
        {
            // With the terminal off, the input keys pass on HINP or HINR and lastCommandLabel
            // names the input instead of opening a box.
            app.Terminal(false);
            app.Press(App.Keypad, "MULTIPLY");
            Assert.Equal(new[] { "HINP" }, app.Printed());
            Assert.Equal("INPUT PIPS", app.Text("lastCommandLabel"));
            app.Press(App.Keypad, "DIVIDE");
            Assert.Equal(new[] { "HINR" }, app.Printed());
            Assert.Equal("INPUT RISK", app.Text("lastCommandLabel"));
        }
    }
}
