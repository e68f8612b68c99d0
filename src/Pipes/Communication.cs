using System;
using System.Runtime.InteropServices;

namespace RalneTia.Pipes
{
    static class Communication
    {
        /// <summary>
        /// The struct's bytes as they lie in memory, the way the terminal's expert reads them.
        /// </summary>
        public static byte[] ConvertTo(SendData data)
        {
            int size = Marshal.SizeOf(typeof(SendData));
            byte[] bytes = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(data, ptr, false);
                Marshal.Copy(ptr, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return bytes;
        }
    }
}
