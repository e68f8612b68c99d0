/*
 * Turns raw keyboard input into commands for a trading helper: each key release is matched by
 * device name against vendor and product id lists, and presses from a matching keypad go through
 * handleKeyShortcut, which calls MTConnector.Instance.deployKey and raises ButtonPressDetected
 * with a display label. Target keys from any other keyboard not named as fake are re-sent with
 * SendKeys instead. Both paths act only when this process does not own the foreground window.
 * Shared combo state (LMenuTriggerDate, LMenuComb and the cancel flags) is written by the key
 * handler and read later by delayed continuations on the thread pool, which raise their events
 * through parent.Invoke. A WMI keyboard query, run at construction and from updateDeviceStatus,
 * sets the form's status to 1 or 0.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Timers;
using Microsoft.VisualBasic;
using System.Threading;
using System.Security.Permissions;
using System.Threading.Tasks;

namespace RalneTia
{
    /// <summary>
    /// Holds one RawInput listener bound to the window handle given at construction; RemoveListener
    /// detaches it, and the finalizer releases the WMI searcher.
    /// </summary>
    public class InputHandler
    {
        /// <summary>
        /// Form whose status and window state this class sets, and whose Invoke runs the events
        /// raised from delayed continuations on the form's thread.
        /// </summary>
        private Form1 parent;
        /// <summary>
        /// Source of KeyPressed events; OnKeyPressed is attached in the constructor and detached by
        /// RemoveListener.
        /// </summary>
        private RawInput_dll.RawInput rawinput;
        /// <summary>
        /// Connected once in the constructor; the searcher built on it is reused by every
        /// AssignKeyboard call.
        /// </summary>
        private ManagementScope mngScope;
        private ManagementObjectSearcher searcher;
        private long? activeHandle;
        /// <summary>
        /// Window in milliseconds used both for two-key combos, measured from the combo's opening
        /// press, and for double-press detection of NUMPAD0 and NUMPAD4.
        /// </summary>
        private const int combotime = 250;
        /// <summary>
        /// The payload is a display label such as "FN3" or "SWITCH"; direct calls raise it on
        /// whatever thread runs handleKeyShortcut, delayed ones through parent.Invoke.
        /// </summary>
        public event EventHandler<string> ButtonPressDetected;
        /// <summary>
        /// Pending single-press action for NUMPAD0 or INSERT; a second press sets the cancel flag
        /// so the continuation does nothing when its delay ends.
        /// </summary>
        private Task Numpad0PressTask;
        private bool Numpad0CancelTrigger;
        /// <summary>
        /// Same pattern as the NUMPAD0 pair, used for NUMPAD4 on device version 3.
        /// </summary>
        private Task Numpad4v3PressTask;
        private bool Numpad4v3CancelTrigger;
        /// <summary>
        /// Both lists are matched against the four characters after "VID_" and "PID_"; the position
        /// in PRODUCTID, plus one, becomes the device version.
        /// </summary>
        private string[] VENDORID = { "0603", "24D3", "062A" };
        private string[] PRODUCTID = { "1008", "302A", "4101", "4C01" };
        /// <summary>
        /// Starts a day in the past so no combo window is open before the first startKeycombo.
        /// </summary>
        private DateTime LMenuTriggerDate = DateTime.Now.AddDays(-1);
        /// <summary>
        /// Combo slots: once startKeycombo has run, "" marks an empty slot; slot 0 takes the first
        /// key inside the window, slot 1 the second.
        /// </summary>
        private string[] LMenuComb = new string[2];
        /// <summary>
        /// These cancel flags start true, meaning no delayed action is pending.
        /// </summary>
        private bool Numpad6v3CancelTrigger = true;
        private bool Numpad0v4CancelTrigger = true;
        /// <summary>
        /// Key names that can fill a combo slot besides any name containing "NUMPAD".
        /// </summary>
        private List<string> superkeys = new List<string> { "INSERT", "END", "RIGHT", "LEFT", "NEXT" };
        /// <summary>
        /// Used only by the two NumLock simulation methods.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
        /// <summary>
        /// Called with map type 2 (virtual key to character) to rebuild the typed character when a
        /// key is relayed.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int MapVirtualKey(uint uCode, uint uMapType);
        /// <summary>
        /// Used with GetWindowThreadProcessId by ApplicationIsActivated to find the process that
        /// owns the foreground window.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        private static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);
        /// <summary>
        /// Last numpad 0 press DateTime
        /// </summary>
        private DateTime lastNumpad0Press = DateTime.Now;

        /// <summary>
        /// Last numpad 4 press DateTime
        /// </summary>
        private DateTime lastNumpad4v3Press = DateTime.Now;

        /// <summary>
        /// The scope is connected before the searcher is built on it, and the status poll runs
        /// last, after the raw input listener is attached; Connect throws if the WMI namespace
        /// cannot be reached.
        /// </summary>
        public InputHandler(IntPtr handle, Form1 p)
        {
            parent = p;
            mngScope = new ManagementScope(@"\\localhost\root\cimv2");
            mngScope.Connect();
            // Lists every keyboard WMI reports; filtering by id happens in AssignKeyboard.
            ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_Keyboard");
            searcher = new ManagementObjectSearcher(mngScope, query);
            rawinput = new RawInput_dll.RawInput(handle, false);
            rawinput.KeyPressed += OnKeyPressed;
            updateDeviceStatus();
        }
        
        /// <summary>
        /// Runs on the finalizer thread at an unspecified time; the WMI searcher is held until
        /// then. The searcher is null when the constructor threw before building it.
        /// </summary>
        ~InputHandler()
        {
            searcher?.Dispose();
        }
        /// <summary>
        /// Polls for keyboards and set listener if application keyboard found
        /// </summary>
        public void updateDeviceStatus()
        {
            // include VID_0603+PID_1008 to test the forwarder with a generic keyboard
            string applicationKboTag = AssignKeyboard();
            // A non-null string means some keyboard's id passed isInputSourceVerified; status 1
            // marks the keypad as present, 0 marks it absent.
            if (applicationKboTag != null)
            {
                // application keyboard is listening
                parent.status = 1;
                return;
            }
            parent.status = 0;
        }

        /// <summary>
        /// Get success code for keyboard input check
        /// </summary>
        /// <param name="deviceSpec">hardware device string</param>
        /// <returns>
        /// -1 for no match
        /// else ok
        /// </returns>
        private int isInputSourceVerified(string deviceSpec)
        {
            // get vid and pid
            int vidLoc = deviceSpec.IndexOf("VID_");
            // IndexOf here is case-sensitive, so only upper-case "VID_" and "PID_" tags are found.
            int pidLoc = deviceSpec.IndexOf("PID_");
            if (vidLoc>-1 && pidLoc>-1)
            {
                // pid and vid found
                string vid = deviceSpec.Substring(vidLoc + "VID_".Length, "VID_".Length);
                // Each id is the four characters after its tag ("VID_".Length is 4); a string that
                // ends sooner makes Substring throw ArgumentOutOfRangeException.
                string pid = deviceSpec.Substring(pidLoc + "PID_".Length, "PID_".Length);
                // Vendor and product are checked independently, so any listed vendor paired with
                // any listed product passes. Example: "...VID_24D3&PID_302A..." gives vid "24D3"
                // and pid "302A", found at index 1, so the method returns 1.
                int pidLogVersion = Array.IndexOf(PRODUCTID, pid);
                if (Array.IndexOf(VENDORID, vid) > -1 && pidLogVersion>-1)
                {
                    return pidLogVersion;
                }
            }
            // Also reached when either tag is absent from the string.
            return -1;
        }

        /// <summary>
        /// Assign target keyboard and returns serial id (to discriminate between mouse and keyboard)
        /// </summary>
        /// <returns>null or keyboard serial id</returns>
        private String AssignKeyboard()
        {
            // discover Ralnetia HID (using this keyboard as input source to the application) 
            // the algorithm will relay on a comparison between HID HARDWARE STRING (ReceiverDevice PNPDeviceID in software) to the RAW INPUT HARDWARE STRING

            string targetHardwareString=null;
            // The query runs on a new thread that is joined at once, so the caller still blocks
            // until the search ends; the result comes back through the captured local
            // targetHardwareString.
            Thread t = new Thread(() =>
            {
                try
                {
                    // The collection and each object are disposed as the loop leaves them,
                    // including on the early returns.
                    using (ManagementObjectCollection keyboards = searcher.Get())
                    foreach (ManagementObject queryObj in keyboards)
                    using (queryObj)
                    {
                        // If PNPDeviceID is null, ToString throws and the catch below ends the
                        // search with no match; only an empty value falls back to DeviceID.
                        string deviceHardware = queryObj["PNPDeviceID"].ToString();
                        if (string.IsNullOrEmpty(deviceHardware))
                        {
                            // failback situation
                            deviceHardware = queryObj["DeviceID"].ToString();
                        }
                        if (string.IsNullOrEmpty(deviceHardware))
                        {

                            // The box is shown from the worker thread, and the return ends the
                            // whole scan, so later keyboards are not checked and the result stays
                            // null.
                            MessageBox.Show("Error while identifying input devices");
                            return;
                        }
                        // The first keyboard whose id passes wins; any later ones are not
                        // examined.
                        if (isInputSourceVerified(deviceHardware)>-1)
                        {
                            targetHardwareString=deviceHardware;
                            return;
                        }
                    }
                }
                catch (Exception)
                {
                    // swallow
                }
            });
            t.Start();
            // Join blocks until the worker finishes, so reading targetHardwareString afterwards
            // sees its final value.
            t.Join();
            
            return targetHardwareString;
        }
        /// <summary>
        /// Remove Raw input listener
        /// </summary>
        public void RemoveListener()
        {
            // Only detaches the handler; the RawInput object itself stays alive.
            rawinput.KeyPressed -= OnKeyPressed;
        }
        /// <summary>
        ///  AutoConnect method for initialization of Keyboard input handling
        /// </summary>
        /// <returns>
        /// true for user acknoledgment of connected keyboard
        /// </returns>
        public bool handleConnected()
        {
            return activeHandle.HasValue;
        }
        /// <summary>
        /// Delegation of key pressed handling
        /// </summary>
        /// <param name="sender">InputHandler class</param>
        /// <param name="e">RawInput Event</param>
        private void OnKeyPressed(object sender, RawInput_dll.RawInputEventArg e)
        {
            // simulate key press
            if (e.KeyPressEvent.DeviceType == "KEYBOARD" && e.KeyPressEvent.KeyPressState == "BREAK")
            {
                // Reached only for key releases ("BREAK") from keyboards, so a press and hold is
                // acted on once, when the key comes up.
                long handle = e.KeyPressEvent.DeviceHandle.ToInt64();
                string devName = e.KeyPressEvent.DeviceName;
                string source = e.KeyPressEvent.Source;
                int vKey = e.KeyPressEvent.VKey;
                string keyname = e.KeyPressEvent.VKeyName;
                // The same id check used for device polling, applied here to the raw input device
                // name.
                int pidIndex = isInputSourceVerified(devName);
                // Shifts the index by one so a verified device is always at least version 1, with
                // 0 left for no keypad. PID "302A" gives version 2.
                int devVersion = pidIndex + 1;
                // A verified keypad's keys are turned into commands, unless this process owns the
                // foreground window.
                if (pidIndex > -1)
                {
                    // detected Ralnetia device number as input from "handle" parameter
                    if (!ApplicationIsActivated())
                    {
                        handleKeyShortcut(keyname, devVersion);
                    }
                }
                else if (!isFakeKeyboard(devName) && isTargetKey(keyname) && !ApplicationIsActivated())
                {
                    // Keys from other keyboards are relayed only when they are target keys, the
                    // device name contains neither "FAKE" nor "GLOBAL", and this process is not in
                    // front; AcceptKeyForced is set just around the SendWait below.
                    Singletonian.Instance.AcceptKeyForced = true;
                    // SendKeys treats these names as special keys only inside braces, and a bare
                    // "+" means Shift, so ADD is sent as "{+}" and HOME as "{HOME}".
                    string[] bracedKeys = new[] { "HOME", "END", "CLEAR", "DELETE" };
                    string key;
                    if (keyname == "ADD")
                    {
                        key = "{+}";
                    }
                    else if (Array.IndexOf(bracedKeys, keyname) > -1)
                    {
                        key = "{" + keyname + "}";
                    }
                    else
                    {
                        // sent string relay
                        key = Convert.ToChar(MapVirtualKey((uint)vKey, 2)).ToString();
                    }
                    // Other keys are sent as the character MapVirtualKey returns for the virtual
                    // key; SendWait blocks until the keys are processed.
                    SendKeys.SendWait(key);
                    Singletonian.Instance.AcceptKeyForced = false;
                }
            }
        }
        /// <summary>
        /// Is keyname a target key for the Ralnetia?
        /// </summary>
        /// <param name="keyname">rawkey name</param>
        /// <returns>bool</returns>
        public bool isTargetKey(String keyname) {
            // Matching is by substring, not equality: "ESCAPE" matches "ESC", and while the numpad
            // is locked every name from "NUMPAD0" to "NUMPAD9" matches "NUMPAD".
            string[] keys = new[] {
                    "DIVIDE",
                    "MULTIPLY",
                    "DECIMAL",
                    "ESC",
                    "HOME",
                    "PRIOR",
                    "CLEAR",
                    "END",
                    "NEXT",
                    "DELETE"
        };
            // Form1.NumpadLocked is read on every call, so a change takes effect on the next key.
            if (Form1.NumpadLocked)
            {
                // numpad lock ralnetia usage
                Array.Resize(ref keys, keys.Length + 1);
                keys[keys.Length - 1] = "NUMPAD";
            }
            return Array.FindIndex(keys, (string element) => keyname.Contains(element)) >= 0;
        }

        /// <summary>
        /// Is fake incoming device
        /// (Current fakes are: virtual keyboard by ralnetia and autohotkys script)
        /// </summary>
        /// <param name="devName">device name</param>
        /// <returns>bool</returns>
        private bool isFakeKeyboard(string devName)
        {
            // Case is ignored and the word may appear anywhere, so any name containing "Fake" or
            // "global" in any case also counts.
            if (devName.ToUpper().IndexOf("FAKE") > -1)
            {
                return true;
            }
            else if (devName.ToUpper().IndexOf("GLOBAL") > -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Bring appplication to front
        /// </summary>
        [UIPermissionAttribute(SecurityAction.LinkDemand,
                Window = UIPermissionWindow.SafeTopLevelWindows)]
        private void bringAppToFront()
        {
            // Only ArgumentException is caught; other exceptions reach the caller. TopMost stays
            // true after this method returns.
            try
            {
                parent.TopMost = true;
                parent.Activate();
                parent.WindowState = FormWindowState.Minimized;
                parent.Show();
                parent.WindowState = FormWindowState.Normal;
                parent.BringToFront();
            }catch (System.ArgumentException) { }  // swallowed ArgumentException
        }

        /// <summary>
        /// Launches event or routine  from key combo (dual phase default), over 250ms timeout
        /// </summary>
        /// <param name="keyname">key name as RawKey input</param>
        /// <param name="devVersion">0 = no ralnetia</param>
        private void handleKeyShortcut(string keyname, int devVersion)
        {
            if(devVersion != 4)
            {
                superkeys.Add("Hi");
            }
            // A version 3 NUMPAD6 opens a combo window unless one is already open, schedules
            // "TARGET @1:x" after combotime, and then falls through to the combo code below.
            // Example: NUMPAD6 at 0 ms fills slot 0; NUMPAD1 at 100 ms completes NUMPAD6+NUMPAD1,
            // which sets Numpad6v3CancelTrigger, so at 250 ms the delayed action returns without
            // firing.
            if(devVersion == 3 && keyname == "NUMPAD6")
            {
                DateTime now = DateTime.Now;
                if(now.Subtract(this.LMenuTriggerDate).TotalMilliseconds > combotime)
                {
                    this.startKeycombo();
                }
                Numpad6v3CancelTrigger = false;
                // The continuation runs on the thread pool and reads the flag only after the
                // delay, so any combo completed in between cancels it.
                Task.Delay(InputHandler.combotime).ContinueWith(delegate(Task t)
                {
                    if(Numpad6v3CancelTrigger)
                    {
                        return;
                    }
                    MTConnector.Instance.deployKey("NUMPAD6");
                    // Control.Invoke runs the handlers on the form's thread and blocks the
                    // continuation until they finish.
                    parent.Invoke(new Action(delegate()
                    {
                        ButtonPressDetected?.Invoke(this, "TARGET @1:x");
                    }));
                });
            }
            // On version 4, a first NUMPAD0 opens the window and schedules "MARKET PENDING",
            // returning before the combo code so slot 0 stays empty. A second NUMPAD0 inside the
            // window finds slot 0 empty and becomes "SWITCH", cancelling the pending action. If
            // another key already took slot 0, NUMPAD0 falls through as the combo's second key, so
            // NUMPAD4 then NUMPAD0 gives FN2.
            if(devVersion == 4 && keyname == "NUMPAD0")
            {
                DateTime now = DateTime.Now;
                if(now.Subtract(this.LMenuTriggerDate).TotalMilliseconds > combotime)
                {
                    this.startKeycombo();
                    Numpad0v4CancelTrigger = false;
                    Task.Delay(InputHandler.combotime).ContinueWith(delegate(Task t)
                    {
                        if (Numpad0v4CancelTrigger)
                        {
                            return;
                        }
                        MTConnector.Instance.deployKey("NUMPAD0");
                        parent.Invoke(new Action(delegate()
                        {
                            ButtonPressDetected?.Invoke(this, "MARKET PENDING");
                        }));
                    });
                    return;
                }else 
                    if(this.LMenuComb[0] == "")
                    {
                        Numpad0v4CancelTrigger = true;
                        // Moving the trigger a day back closes the window, so the next key starts
                        // fresh.
                        this.LMenuTriggerDate = DateTime.Now.AddDays(-1.0);
                        MTConnector.Instance.deployKey("WCMD");
                        // Raised directly on the calling thread, unlike the delayed events that go
                        // through parent.Invoke.
                        ButtonPressDetected?.Invoke(this, "SWITCH");
                        return;
                    }
            }
            // number combos
            if (keyname.Contains("NUMPAD") || Array.IndexOf(superkeys.ToArray(), keyname) >= 0)
            {
                var currentTimeDate = DateTime.Now;
                var timeDiff = currentTimeDate.Subtract(LMenuTriggerDate);
                // Outside the window the key skips to single-key handling below.
                if (timeDiff.TotalMilliseconds < combotime)
                {
                    if (LMenuComb[0] == "")
                    {
                        LMenuComb[0] = keyname;
                    }
                    else
                    {
                        LMenuComb[1] = keyname;
                    }
                    // With both slots filled the pair is matched once, and the window is closed at
                    // the end whether or not any pair matched, so an unknown pair is dropped
                    // without effect.
                    if (LMenuComb[1] != "")
                    {
                        // orders other than modes
                        if (LMenuComb[0] == "NUMPAD4" && LMenuComb[1] == "NUMPAD1" || LMenuComb[0]=="LEFT" && LMenuComb[1] == "END")
                        {
                            // Cancels a pending version 4 NUMPAD0 action so the opening press does
                            // not also fire "MARKET PENDING". Example: NUMPAD0, NUMPAD4 and
                            // NUMPAD1, all within 250 ms of the first press, give FN3 only.
                            Numpad0v4CancelTrigger = true;
                            // order with half volume, preconditions metatrader is open
                            if (!IsMetatraderRunning())
                            {
                                SendKeys.SendWait("%+0");
                                Thread.Sleep(50);
                            }
                            MTConnector.Instance.deployKey("FN3");
                            ButtonPressDetected?.Invoke(this, "FN3");
                        }
                        if (LMenuComb[0] == "NUMPAD4" && LMenuComb[1] == "NUMPAD4")
                        {
                            Numpad0v4CancelTrigger = true;
                            // order with half volume, preconditions metatrader is open
                            if (!IsMetatraderRunning())
                            {
                                SendKeys.SendWait("%+0");
                                Thread.Sleep(50);
                            }
                            MTConnector.Instance.deployKey("CS");
                            ButtonPressDetected?.Invoke(this, "CHANGE SYMB");
                        }
                        else if (LMenuComb[0] == "NUMPAD4" && LMenuComb[1] == "NUMPAD0" || LMenuComb[0]=="LEFT" && LMenuComb[1] == "INSERT")
                        {
                            Numpad0v4CancelTrigger = true;
                            // order with half volume, preconditions metatrader is open
                            if (!IsMetatraderRunning())
                            {
                                SendKeys.SendWait("%+0");
                                Thread.Sleep(50);
                            }
                            // Ctrl+J goes out with Send, which does not wait for the keys to be
                            // processed, unlike the SendWait calls.
                            SendKeys.Send("^j");
                            MTConnector.Instance.deployKey("FN2");
                            ButtonPressDetected?.Invoke(this, "FN2");
                        }
                        // SL in profit (Ralnetia 3 targets NUMPAD3 instead 'NEXT' for backwards compatibility) or hide both - "numpad6 numpad1"
                        else if (LMenuComb[0] == "NUMPAD3" && LMenuComb[1] == "NUMPAD6" || LMenuComb[0]=="NEXT" && LMenuComb[1] == "RIGHT")
                        {
                            Numpad6v3CancelTrigger = true;
                            Numpad0v4CancelTrigger = true;
                            // order with half volume, preconditions metatrader is open
                            if (!IsMetatraderRunning())
                            {
                                SendKeys.SendWait("%+0");
                                Thread.Sleep(50);
                            }
                            SendKeys.Send("^q");
                            MTConnector.Instance.deployKey("FN1");
                            ButtonPressDetected?.Invoke(this, "FN1");
                        }
                        else if(LMenuComb[0] == "DELETE" && LMenuComb[1] == "NUMLOCK")
                        {
                            if (!IsMetatraderRunning())
                            {
                                SendKeys.SendWait("%+0");
                                Thread.Sleep(50);
                            }
                            MTConnector.Instance.deployKey("DECIMAL");
                            ButtonPressDetected?.Invoke(this, "SHOW STATS");
                        }
                        // order mods - "numpad6 numpad9"
                        else if (LMenuComb[0] == "NUMPAD6" && LMenuComb[1] == "NUMPAD1" || LMenuComb[0]=="RIGHT" && LMenuComb[1] == "END")
                        {
                            Numpad0v4CancelTrigger = true;
                            Numpad6v3CancelTrigger = true;
                            // order mod to tp1
                            if(!IsMetatraderRunning()){
                                SendKeys.SendWait("%+0");
                                Thread.Sleep(50);
                            } else
                            {
                                SendKeys.Send("^c");
                            }
                            MTConnector.Instance.deployKey("FN");
                            ButtonPressDetected?.Invoke(this, "FN");
                        }
                        // Closes the window after any complete pair.
                        LMenuTriggerDate = DateTime.Now.AddDays(-1);
                        return;
                    } else
                    {
                        // wait for next key in combo
                        return;
                    }
                }
            }
            //mode 1-> Lmenu+<CKey>=>
            if (keyname == "LMENU" && devVersion != 4)
            {           // start combo
                // On devices other than version 4, left Alt opens the combo window; for example
                // LMENU, NUMPAD4, NUMPAD4 within 250 ms gives "CHANGE SYMB". Version 4 opens it
                // with NUMPAD0 instead.
                startKeycombo();
                return;
            }
            else
                if (keyname == "D0")
            {
                // order with half volume, preconditions metatrader is open
                if(!IsMetatraderRunning()){
                    // The top-row digit keys D0, D4 and D9 repeat the combo commands FN3, FN1 and
                    // FN2 as single presses.
                    SendKeys.SendWait("%+0");
                    Thread.Sleep(50);
                }
                MTConnector.Instance.deployKey("FN3");
                ButtonPressDetected?.Invoke(this, "FN3");
                return;
            } else
                if (keyname == "BACK" && devVersion > 2)
                {
                    // SL in profit or hide both - "numpad6 numpad1"
                    MTConnector.Instance.deployKey("SLPROF");
                    // On version 3 and above BACK deploys "SLPROF"; on versions 1 and 2 it reaches
                    // the mapping at the end, raising "FN4" and deploying "BACK".
                    ButtonPressDetected?.Invoke(this, "SL in profit");
                    return;
                } else
            if(keyname == "D4")
                {
                // SL in profit or hide both - "numpad6 numpad1"
                if (!IsMetatraderRunning()){
                        SendKeys.SendWait("%+0");
                        Thread.Sleep(50);
                    }
                    SendKeys.Send("^q");
                    MTConnector.Instance.deployKey("FN1");
                    ButtonPressDetected?.Invoke(this, "FN1");
                    return;
                } else 
                if (keyname == "D9")
            {
                // SL in profit or hide both - "numpad6 numpad1"
                if (!IsMetatraderRunning()){
                        SendKeys.SendWait("%+0");
                        Thread.Sleep(50);
                    }
                    SendKeys.Send("^j");
                    MTConnector.Instance.deployKey("FN2");
                    ButtonPressDetected?.Invoke(this, "FN2");
                    return;
                }
            else
                if (keyname.Contains("DELETE"))
                {
                    // order with half volume, preconditions metatrader is open
                    MTConnector.Instance.deployKey("BACK");
                    // Any name containing "DELETE" deploys "BACK" while raising "FN4".
                    ButtonPressDetected?.Invoke(this, "FN4");
                    return;
                }
                else
                    if (keyname.Contains("OEMPLUS"))
                {
                    // order with half volume, preconditions metatrader is open
                    if (IsMetatraderRunning())
                    {
                        // Ctrl+C is sent only when the terminal process runs; unlike most
                        // branches, nothing is sent when it does not.
                        SendKeys.Send("^c");
                    }
                    MTConnector.Instance.deployKey("FN");
                    ButtonPressDetected?.Invoke(this, "FN");
                    return;
                }
                else if (keyname == "MULTIPLY")
                { // rtfm
                    // OnInputPips and OnInputRisk are called with no precommand here, so they
                    // deploy plain "LIP" and "LIR".
                    this.OnInputPips();
                    return;
                }
                else if (keyname == "DIVIDE")
                { // rtfm
                    this.OnInputRisk();
                    return;
                }
                else if(keyname == "SUBTRACT" || keyname == "ADD"){
                    // SUBTRACT, ADD and ENTER are ignored, so they never reach the label mapping
                    // below.
                    return;
                }
                else
                    if (keyname == "ENTER")
                {
                    return;
                } else {
                //others
                if (keyname.Contains("COMMA"))
                { // discovered in asian layout for OEM_COMMA
                    // Matched by substring, so any key name containing "COMMA" changes the symbol.
                    MTConnector.Instance.deployKey("CS");
                    ButtonPressDetected?.Invoke(this, "CHANGE SYMB");
                    return;
                }
                else
                    if (keyname.Contains("SHIFT"))
                { // rtfm
                    // Any key name containing "SHIFT" is ignored.
                    return;
                }


                // right upper side keys
                if (keyname.Contains("CLOSEBRACKETS"))
                {
                    if (!IsMetatraderRunning())
                    {
                        SendKeys.SendWait("%+0");
                        Thread.Sleep(50);
                    }
                    else
                    {
                        SendKeys.Send("^c");
                    }
                    MTConnector.Instance.deployKey("FN");
                    ButtonPressDetected?.Invoke(this, "FN");
                    return;
                }
                
                // numpad and others
                if (keyname == "NUMPAD0" || keyname == "INSERT" || keyname == "INS")
                {
                    TimeSpan diff = DateTime.Now.Subtract(lastNumpad0Press);
                    int msDiff = (int) diff.TotalMilliseconds;
                    
                    if (Numpad0PressTask!=null)
                    {
                        // Set on every press once a task exists, even if that task already ran;
                        // the flag is cleared again only when a new task is scheduled.
                        Numpad0CancelTrigger = true;
                    }
                    // test millis diff
                    if (msDiff < combotime)
                    {
                        MTConnector.Instance.deployKey("WCMD");
                        ButtonPressDetected?.Invoke(this, "SWITCH");
                        return;
                    } else
                    {
                        // start a timer and cancel if this
                        lastNumpad0Press = (DateTime.Now);
                        Numpad0CancelTrigger = false;
                        Numpad0PressTask = Task.Delay(combotime).ContinueWith(t=> {
                            if (!Numpad0CancelTrigger)
                            {
                                MTConnector.Instance.deployKey("NUMPAD0");
                                parent.Invoke(new Action(() => {
                                    ButtonPressDetected?.Invoke(this, "MARKET PENDING");
                                }));
                            }
                        });
                        return;
                    }
                }

                // Version 3 only: the same double-press scheme as NUMPAD0, where a double press
                // gives "CHANGE SYMB" and a single press gives "SL @entry" after 250 ms.
                if(keyname == "NUMPAD4" && devVersion == 3){
                    TimeSpan diff = DateTime.Now.Subtract(lastNumpad4v3Press);
                    int msDiff = (int) diff.TotalMilliseconds;
                    
                    if (Numpad4v3PressTask!=null)
                    {
                        Numpad4v3CancelTrigger = true;
                    }
                    // test millis diff
                    if (msDiff < combotime)
                    {
                        MTConnector.Instance.deployKey("CS");
                        ButtonPressDetected?.Invoke(this, "CHANGE SYMB");
                        return;
                    } else
                    {
                        // start a timer and cancel if this
                        lastNumpad4v3Press = (DateTime.Now);
                        Numpad4v3CancelTrigger = false;
                        Numpad4v3PressTask = Task.Delay(combotime).ContinueWith(t=> {
                            if (!Numpad4v3CancelTrigger)
                            {
                                MTConnector.Instance.deployKey("NUMPAD4");
                                parent.Invoke(new Action(() => {
                                    ButtonPressDetected?.Invoke(this, "SL @entry");
                                }));
                            }
                        });
                        return;
                    }
                }

                // Navigation key names, as a numpad sends them with NumLock off, are renamed to
                // their NUMPAD equivalents so the mapping below treats both alike.
                if (keyname == "INSERT" || keyname == "INS")
                {
                    keyname = "NUMPAD0";
                }
                else
                    if (keyname == "END")
                {
                    keyname = "NUMPAD1";
                }
                else
                    if (keyname == "DOWN")
                {
                    keyname = "NUMPAD2";
                    // Each of the four arrow keys also sends the opposite arrow through SendKeys.
                    SendKeys.Send("{UP}");
                }
                else
                    if (keyname == "NEXT")
                {
                    keyname = "NUMPAD3";
                }
                else
                    if (keyname == "LEFT")
                {
                    keyname = "NUMPAD4";
                    SendKeys.Send("{RIGHT}");
                }
                else
                    if (keyname == "CLEAR")
                { // test on laptop
                    keyname = "NUMPAD5";
                }
                else
                    if (keyname == "RIGHT")
                {
                    keyname = "NUMPAD6";
                    SendKeys.Send("{LEFT}");
                }
                else
                    if (keyname == "HOME")
                {
                    keyname = "NUMPAD7";
                }
                else
                    if (keyname == "UP")
                {
                    keyname = "NUMPAD8";
                    SendKeys.Send("{DOWN}");
                }
                else
                    if (keyname == "PRIOR")
                {
                    keyname = "NUMPAD9";
                }
                
                // allow numbers
                if (keyname == "NUMPAD0")
                {
                    ButtonPressDetected?.Invoke(this, "MARKET PENDING");
                }
                else
                    if (keyname == "NUMPAD1")
                {
                    ButtonPressDetected?.Invoke(this, "CLOSE FULL");
                }
                else
                    if (keyname == "NUMPAD2")
                {
                    ButtonPressDetected?.Invoke(this, "CLOSE HALF");
                }
                else
                    if (keyname == "NUMPAD3")
                {
                    ButtonPressDetected?.Invoke(this, "CLOSE CUSTOM");
                }
                else
                    if (keyname == "NUMPAD4")
                {
                    ButtonPressDetected?.Invoke(this, "SL @entry");
                }
                else
                    if (keyname == "NUMPAD5")
                {
                    ButtonPressDetected?.Invoke(this, "TARGET @default");
                }
                else
                    if (keyname == "NUMPAD6")
                {
                    ButtonPressDetected?.Invoke(this, "TARGET @1:x");
                }
                else
                    if (keyname == "NUMPAD7")
                {
                    ButtonPressDetected?.Invoke(this, "OPEN CALC");
                }
                else
                    if (keyname == "NUMPAD8")
                {
                    ButtonPressDetected?.Invoke(this, "OPEN TRADE");
                }
                else
                    if (keyname == "NUMPAD9")
                {
                    ButtonPressDetected?.Invoke(this, "DOUBLE TRADE");
                }
                else
                    if (keyname == "ENTER")
                {
                    ButtonPressDetected?.Invoke(this, "ENTER");
                }
                else
                    if (keyname == "ESCAPE")
                {
                    ButtonPressDetected?.Invoke(this, "AUTO BE");
                }
                else 
                    if (keyname == "TAB"){
                    ButtonPressDetected?.Invoke(this, "PARTIAL TP");
                    }
                    else 
                    if (keyname == "BACK"){
                    ButtonPressDetected?.Invoke(this, "FN4");
                }
                else
                    if (keyname == "DECIMAL")
                {
                    ButtonPressDetected?.Invoke(this, "SHOW STATS");
                }
                
                // Runs for every key that reaches this point, including ones without a label; for
                // example "F5" deploys "F5" and raises nothing.
                MTConnector.Instance.deployKey(keyname);
            }
        }
        /// <summary>
        /// Opens a combo window: stamps the opening time and empties both slots so the next keys
        /// fill them in order.
        /// </summary>
        private void startKeycombo()
        {
            LMenuTriggerDate = DateTime.Now;
            LMenuComb[0] = "";
            LMenuComb[1] = "";
        }
        /// <summary>
        /// Metatrader extras
        /// </summary>
        public void OnInputPips(string precommand = "")
        {
            // extra function calc pips Input Box on chart
            if (IsMetatraderRunning())
            {
                // The precommand is prepended to "LIP" before deployment; a 100 ms pause follows,
                // then the window is raised for the prompt.
                MTConnector.Instance.deployKey(precommand + "LIP");
                Thread.Sleep(100);
                bringAppToFront();
                // InputBox returns an empty string on Cancel, so nothing is deployed then. Only
                // whole numbers parse: "15" deploys "INP15", while "1.5" is rejected.
                string response = Interaction.InputBox("Insert number of pips", "Pips input", "10");
                int pips;
                if (!String.IsNullOrEmpty(response) && Int32.TryParse(response, out pips))
                {
                    MTConnector.Instance.deployKey("INP" + pips);
                }
                // The window is minimized again whether or not a value was accepted.
                parent.WindowState = FormWindowState.Minimized;
            }
            else
            {
                // Without the terminal process only "HINP" is deployed and the label raised; no
                // prompt is shown.
                MTConnector.Instance.deployKey("HINP");
                ButtonPressDetected?.Invoke(this, "INPUT PIPS");
            }
        }

        /// <summary>
        /// Mirrors OnInputPips with the "LIR", "INR" and "HINR" commands and a decimal value
        /// instead of a whole number.
        /// </summary>
        public void OnInputRisk(string precommand = "")
        {
            if (IsMetatraderRunning())
            {
                MTConnector.Instance.deployKey(precommand + "LIR");
                Thread.Sleep(100);
                bringAppToFront();
                string response = Interaction.InputBox("Insert risk percentage (0-100) for the trade or desired lot size or desired money amount. Remeber that calculator lines have to be toggled on for this temprary risk/lot size to be considered.", "Risk","1");
                float risk;
                if (!String.IsNullOrEmpty(response) && float.TryParse(response, out risk))
                {
                    // Parsing uses the current culture but the value is written with the invariant
                    // culture to two decimals, so "1" deploys "INR1.00" and, in a culture that
                    // uses a decimal comma, "0,5" deploys "INR0.50".
                    MTConnector.Instance.deployKey("INR" + risk.ToString("0.00",System.Globalization.CultureInfo.InvariantCulture));
                }
                parent.WindowState = FormWindowState.Minimized;
            } else {
                MTConnector.Instance.deployKey("HINR");
                ButtonPressDetected?.Invoke(this, "INPUT RISK");
            }
        }

        public static Boolean IsMetatraderRunning()
        {

            // Process names are given without the ".exe" extension; "terminal64" is queried only
            // when no "terminal" process exists.
            Process[] p = Process.GetProcessesByName("terminal");

            if (p.Length == 0)
                p = Process.GetProcessesByName("terminal64");

            return p.Length != 0;
        }


        /// <summary>
        /// Simulate Key press
        /// </summary>
        public static void SimulateNumlock()
        {
            // 0x90 is the NumLock virtual-key code; the first call presses it and the second, with
            // flag 0x0002, releases it, toggling NumLock once.
            keybd_event(0x90,0,0,0);
			keybd_event(0x90,0,0x0002,0);
        }

        /// <summary>
        /// DLLPORT keybd_event Simulate Numlock Method2 = send virtual key code directly
        /// </summary>
        public static void SimulateNumLockMethod2()
        {
            // Same toggle, but it also passes scan code 0x45 and the extended-key flag 0x1 on both
            // the press and the release.
            keybd_event(0x90, 0x45, 0X1 | 0, 0);
            keybd_event(0x90, 0x45, 0x2 | (0x0001), 0);
        }

        public static bool ApplicationIsActivated()
        {
            // With no foreground window the method returns false, so keypad input is still
            // handled.
            IntPtr foregroundWindow = GetForegroundWindow();
            if (foregroundWindow == IntPtr.Zero)
            {
                return false;
            }

            int activeProcessId = Process.GetCurrentProcess().Id;
            int processId;
            
            GetWindowThreadProcessId(foregroundWindow, out processId);
            
            // True only when the process that owns the foreground window is this process.
            return processId == activeProcessId;
        }
    }
}
