// Stand-in for the raw input library (Windows raw input: each key with the device it came from).
// It reads lines "DEVICE_NAME KEY_NAME" from standard input and raises one KEYBOARD "BREAK"
// (key release) event per line on the thread of the window whose handle it was given.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace RawInput_dll
{
    public class KeyPressEvent
    {
        public string DeviceName;
        public string DeviceType;
        public IntPtr DeviceHandle;
        public string Source;
        public string KeyPressState;
        public int VKey;
        public string VKeyName;
    }

    public class RawInputEventArg : EventArgs
    {
        public RawInputEventArg(KeyPressEvent arg)
        {
            KeyPressEvent = arg;
        }

        public KeyPressEvent KeyPressEvent { get; private set; }
    }

    public class RawInput
    {
        private readonly Dictionary<string, IntPtr> handles = new Dictionary<string, IntPtr>();
        private readonly Control window;

        public event EventHandler<RawInputEventArg> KeyPressed;

        public RawInput(IntPtr handle, bool captureOnlyIfTopMostWindow)
        {
            window = Control.FromHandle(handle);
            new Thread(ReadKeys) { IsBackground = true, Name = "RawInput" }.Start();
        }

        private void ReadKeys()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                // The device name may hold spaces; the key name is the last word.
                line = line.Trim();
                int split = line.LastIndexOf(' ');
                if (split < 1) continue;
                string device = line.Substring(0, split).Trim();
                string key = line.Substring(split + 1).ToUpperInvariant();
                Keys vkey;
                if (!Enum.TryParse(key, true, out vkey)) vkey = Keys.None;
                IntPtr deviceHandle;
                if (!handles.TryGetValue(device, out deviceHandle))
                {
                    deviceHandle = new IntPtr(handles.Count + 1);
                    handles[device] = deviceHandle;
                }
                var arg = new RawInputEventArg(new KeyPressEvent
                {
                    DeviceName = device,
                    DeviceType = "KEYBOARD",
                    DeviceHandle = deviceHandle,
                    Source = "Keyboard_" + deviceHandle.ToInt64().ToString("X2"),
                    KeyPressState = "BREAK",
                    VKey = (int)vkey,
                    VKeyName = key
                });
                try
                {
                    window.Invoke(new Action(() => KeyPressed?.Invoke(this, arg)));
                }
                catch (Exception exc)
                {
                    // The window is gone, or the handler failed: report and go on reading.
                    Console.Error.WriteLine(exc);
                    if (window.IsDisposed) return;
                }
            }
        }
    }
}
