/*
 * Starts the program once for every test class in the app collection; xunit creates a single App
 * through ICollectionFixture and disposes it after the last test. The constructor writes the
 * keypad id to a temp file, points WMI_KEYBOARDS at it so the keyboard query finds that id, and
 * replaces Console.In with KeyFeed, so Press turns device and key names into lines for whatever
 * reads standard input. Helpers reach the form on its own UI thread through Invoke (Ui) or
 * BeginInvoke (Click) and poll with Eventually. Terminal starts the terminal process and collects
 * its output lines into printed, which Printed then reads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalneTia.Tests
{
    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<App>
    {
    }

    /// <summary>
    /// The program as Program.Main starts it: Form1 on a UI thread of its own, with the keys of
    /// the raw input stand-in fed on standard input and the MetaTrader stand-in reading the pipe.
    /// </summary>
    public class App : IDisposable
    {
        /// <summary>
        /// Keypad, KeypadV3 and KeypadV4 differ only in their VID and PID parts, and Keyboard is a
        /// fourth path the tests treat as an ordinary keyboard; KeypadId is in the instance id form
        /// that the keyboards file lists.
        /// </summary>
        public const string Keypad = @"\\?\HID#VID_24D3&PID_302A&MI_00#7&1a2b#{884b96c3-56ef-11d1-bc8c-00a0c91405dd}";
        public const string KeypadV3 = @"\\?\HID#VID_24D3&PID_4101&MI_00#7&1a2b#{884b96c3-56ef-11d1-bc8c-00a0c91405dd}";
        public const string KeypadV4 = @"\\?\HID#VID_062A&PID_4C01&MI_00#7&1a2b#{884b96c3-56ef-11d1-bc8c-00a0c91405dd}";
        public const string Keyboard = @"\\?\HID#VID_046D&PID_C31C&MI_00#7&2b3c#{884b96c3-56ef-11d1-bc8c-00a0c91405dd}";
        public const string KeypadId = @"HID\VID_24D3&PID_302A&MI_00\7&1a2b&0&0000";
        /// <summary>
        /// The folder of the test assembly, where the terminal executable is looked up.
        /// </summary>
        public static readonly string Out = Path.GetDirectoryName(typeof(App).Assembly.Location);
        /// <summary>
        /// GetTempFileName creates the file empty; the constructor fills it and the status test
        /// rewrites it.
        /// </summary>
        public readonly string KeyboardsFile = Path.GetTempFileName();
        public Form1 Form;
        /// <summary>
        /// Lines waiting for KeyFeed.ReadLine, filled by Press in the order pressed.
        /// </summary>
        private readonly BlockingCollection<string> keys = new BlockingCollection<string>();
        private Process reader;
        private BlockingCollection<string> printed = new BlockingCollection<string>();

        public App()
        {
            // The test runner keeps pool threads busy; the pipe writes and the timers need their own.
            ThreadPool.SetMinThreads(16, 16);
            File.WriteAllText(KeyboardsFile, KeypadId + "\n");
            // Set before the form starts, so the first device query already sees the file.
            Environment.SetEnvironmentVariable("WMI_KEYBOARDS", KeyboardsFile);
            Console.SetIn(new KeyFeed(keys));
            var shown = new ManualResetEventSlim();
            // Form is assigned on this thread, so other threads may use it only after shown is
            // set, which the wait below ensures.
            var ui = new Thread(() =>
            {
                Form = new Form1();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            // WinForms needs a single-threaded apartment for its UI thread.
            ui.SetApartmentState(ApartmentState.STA);
            // A background thread, so it does not keep the test process alive after the runner
            // finishes.
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.Wait(30000), "the main window did not open");
        }

        public void Press(string device, params string[] names)
        {
            // Each name becomes one line "device name"; for example, Press(Keypad, "NUMPAD0",
            // "NUMPAD0") queues two lines.
            foreach (string name in names) keys.Add(device + " " + name);
        }

        public T Ui<T>(Func<T> func)
        {
            // Invoke blocks until func has run on the UI thread and returns its result boxed as
            // object, hence the cast.
            return (T)Form.Invoke(func);
        }

        /// <summary>A control of the main window (or of another open window) by its name.</summary>
        public Control Find(string name, Form form = null)
        {
            // Single throws when no control, or more than one, has that name.
            return Ui(() => (form ?? Form).Controls.Find(name, true).Single());
        }

        public string Text(string name)
        {
            Control control = Find(name);
            return Ui(() => control.Text);
        }

        public void Click(Control button)
        {
            // Posted rather than invoked, so the caller goes on while the click runs; with Invoke,
            // a click that opens a modal box would hold the caller until the box closed.
            Form.BeginInvoke(new Action(() => ((Button)button).PerformClick()));
        }

        public Form OpenForm(string title)
        {
            Form found = null;
            Eventually(() => (found = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title))) != null);
            return found;
        }

        /// <summary>
        /// Answers the input box with that title; null presses Cancel.
        /// </summary>
        public void Answer(string title, string text)
        {
            Form box = OpenForm(title);
            Ui(() =>
            {
                if (text != null) box.Controls.OfType<TextBox>().Single().Text = text;
                // A null text leaves the text box untouched and presses Cancel; the box must hold
                // exactly one text box and one button with that caption.
                box.Controls.OfType<Button>().Single(b => b.Text == (text == null ? "Cancel" : "OK")).PerformClick();
                return 0;
            });
            Eventually(() => !Ui(() => Application.OpenForms.Cast<Form>().Contains(box)));
        }

        /// <summary>
        /// Starts the MetaTrader stand-in, or a copy of it under another name that reads the pipe
        /// without counting as MetaTrader, and waits until it reads.
        /// </summary>
        public void Terminal(bool metatrader)
        {
            StopTerminal();
            string exe = Path.Combine(Out, "terminal");
            if (!metatrader)
            {
                // A copy under another file name runs the same reader with a different process
                // name, which the assert at the end checks against IsMetatraderRunning.
                string copy = Path.Combine(Path.GetTempPath(), "mtreader");
                File.Copy(exe, copy, true);
                exe = copy;
            }
            printed = new BlockingCollection<string>();
            var process = new Process { StartInfo = new ProcessStartInfo(exe) { UseShellExecute = false, RedirectStandardOutput = true } };
            // Null data marks the end of the output stream and is skipped.
            process.OutputDataReceived += (s, e) => { if (e.Data != null) printed.Add(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            reader = process;
            string line = null;
            // Sends PING through MTConnector until the process echoes it, giving each try 300 ms
            // and the whole loop 15 s.
            Eventually(() =>
            {
                MTConnector.Instance.deployKey("PING");
                return printed.TryTake(out line, 300) && line == "PING";
            }, 15000);
            // Drains any further echoes from earlier tries, so Printed starts from an empty
            // collection.
            while (printed.TryTake(out line, 300)) { }
            Assert.Equal(metatrader, InputHandler.IsMetatraderRunning());
        }

        public void StopTerminal()
        {
            if (reader == null) return;
            reader.Kill();
            reader.WaitForExit();
            reader = null;
        }

        /// <summary>
        /// The commands the stand-in printed, until it has been quiet for half a second.
        /// </summary>
        public string[] Printed(int firstWait = 1500)
        {
            var lines = new List<string>();
            string line;
            // Waits firstWait for the first line and 500 ms for each later one; Printed(800) thus
            // gives an empty array after 800 ms of silence.
            while (printed.TryTake(out line, lines.Count == 0 ? firstWait : 500))
            {
                if (line != "PING") lines.Add(line);
            }
            return lines.ToArray();
        }

        public static void Eventually(Func<bool> condition, int timeout = 8000)
        {
            var watch = Stopwatch.StartNew();
            // The condition is checked once before any timeout; after that it is polled every 50
            // ms, and the test fails once timeout milliseconds pass with it still false.
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < timeout, "timed out");
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            StopTerminal();
            // Closing the form ends Application.Run, so the UI thread returns.
            Form.Invoke(new Action(Form.Close));
        }

        private class KeyFeed : TextReader
        {
            private readonly BlockingCollection<string> lines;

            public KeyFeed(BlockingCollection<string> lines)
            {
                this.lines = lines;
            }

            public override string ReadLine()
            {
                // Take blocks until Press adds a line, and since adding is never completed here, a
                // reader never reaches the end of input.
                return lines.Take();
            }
        }
    }
}
