// Stand-in for WMI (System.Management), whose Mono build throws NotImplementedException.
// The Win32_Keyboard query lists one keyboard a line of the file named by the environment
// variable WMI_KEYBOARDS, read at each query; with no such file there are no keyboards.
using System;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementScope
    {
        public ManagementScope(string path)
        {
        }

        /// <summary>
        /// Does nothing, while the real Connect binds to the WMI namespace.
        /// </summary>
        public void Connect()
        {
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; private set; }
    }

    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>, IDisposable
    {
        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.query = query;
        }

        /// <summary>
        /// Ignores the scope; a query not ending in Win32_Keyboard, WHERE clauses included, gives
        /// no objects, and each object has only PNPDeviceID and DeviceID.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            var found = new ManagementObjectCollection();
            string file = Environment.GetEnvironmentVariable("WMI_KEYBOARDS");
            if (!query.QueryString.EndsWith("Win32_Keyboard", StringComparison.OrdinalIgnoreCase)
                || string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return found;
            }
            foreach (string line in File.ReadAllLines(file))
            {
                string id = line.Trim();
                if (id.Length == 0) continue;
                found.Add(new ManagementObject(new Dictionary<string, object>
                {
                    { "PNPDeviceID", id },
                    { "DeviceID", id }
                }));
            }
            return found;
        }

        public void Dispose()
        {
        }
    }
}
