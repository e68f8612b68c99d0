using System.Linq;
using Microsoft.Win32;


namespace RalneTia
{
    class AutoRun
    {
        /// <summary>
        /// Per-user Run key; Windows launches each value's command line when this user logs on, so
        /// no elevation is needed.
        /// </summary>
        private const string RUN_LOCATION = @"Software\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// Sets whether or not the specified friendly name should auto start
        /// </summary>
        /// <param name="keyName">The friendly name.</param>
        /// <param name="assemblyLocation">The location of the assembly to run.</param>
        public static void SetAutoStart(string keyName, string assemblyLocation)
        {

            // CreateSubKey opens the key or creates it if absent, so the write still works on a
            // profile that has no Run key yet.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(RUN_LOCATION);

            // register
            // set the specified value
            key.SetValue(keyName, assemblyLocation);
            // close the key
            key.Close();
        }
       
            /// <summary>
            /// Determines if the application is set to automatically run at startup
            /// </summary>
            /// <param name="keyName">The friendly name.</param>
            /// <param name="assemblyLocation">The location of the assembly to run.</param>
            /// <returns>
            ///   <c>true</c> if auto start is enabled; otherwise, <c>false</c>.
            /// </returns>
            public static bool IsAutoStartEnabled(string keyName, string assemblyLocation)
        {
            // Opened read-only; a missing key means nothing is registered, so this returns false
            // instead of creating the key.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(RUN_LOCATION);
            if (key == null)
                return false;

            // get the value
            string value = (string)key.GetValue(keyName);
            // The value is read before closing, so the comparison below does not touch the
            // registry.
            key.Close();

            // check the value
            if (value == null)
                return false;
            else
                return (value == assemblyLocation);
        }
        /// <summary>
        /// Unsets the assembly from auto starting when the current user logs in.
        /// </summary>
        /// <param name="keyName">The friendly name of the registry key.</param>
        public static void UnSetAutoStart(string keyName)
        {
            // An absent value is no error: auto start is then already off.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(RUN_LOCATION);

            // remove the specified key


            key.DeleteValue(keyName, false);

            // close the key
            key.Close();
        }
    }
}
