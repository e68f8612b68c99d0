/*
 * Ticks and unticks autoRunCheckBox on the shared form and reads the per-user Run key to check
 * that the RalneTia value holds the executable path only while the box is ticked.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace RalneTia.Tests
{
    [Collection("app")]
    public class AutoRunTests
    {
        private readonly App app;

        public AutoRunTests(App app)
        {
            this.app = app;
        }

        private static object Registered()
        {
            // A missing Run subkey gives null, the same answer as a missing value.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
            {
                return key == null ? null : key.GetValue("RalneTia");
            }
        }

        [Fact]
        public void StartAtLogonCheckBoxRegistersTheProgram()
        {
            var box = (CheckBox)app.Find("autoRunCheckBox");
            app.Ui(() => box.Checked = true);
            Assert.Equal(Application.ExecutablePath, Registered());
            app.Ui(() => box.Checked = false);
            Assert.Null(Registered());
            // Removed elsewhere while the box is ticked: unticking still works.
            app.Ui(() => box.Checked = true);
            // Opened writable so the value can be deleted behind the form's back; unticking
            // afterwards must not fail on the missing value.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true))
            {
                key.DeleteValue("RalneTia");
            }
            app.Ui(() => box.Checked = false);
            Assert.Null(Registered());
        }
    }
}
