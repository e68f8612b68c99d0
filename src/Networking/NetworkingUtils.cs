/*
 * Finds the machine's public IP address. It downloads the checkip.dyndns.org page and cuts out the
 * text between "Address: " and the closing body tag. Any failure is passed on to the caller.
 */
using System;

namespace RalneTia.Networking
{
    class NetworkingUtils
    {
        public static string GetIPAddress()
        {
            try {
                string externalIP = "";
                using (System.Net.WebResponse response = System.Net.WebRequest.Create("http://checkip.dyndns.org/").GetResponse())
                {
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
                    {
                        externalIP = reader.ReadToEnd();
                    }
                }
                // 9 is the length of "Address: ", so start points at the first character of the
                // address.
                int start = externalIP.IndexOf("Address: ") + 9;
                int end = externalIP.LastIndexOf("</body>");
                externalIP = externalIP.Substring(start, end - start);
                return externalIP;
            }catch(Exception exc) {
                throw exc;
            }
        }
    }
}
