/*
 * Keeps a pool of server ends for one pipe name, so that several clients can connect at once. It
 * starts a few listening instances, and each one that accepts a client asks for another, which
 * keeps a free listener while the count is below the cap. SendCommand sends to every instance, and
 * those without a client skip the write. CleanServers removes instances whose client has left or
 * whose write failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace RalneTia.Pipes
{
    class PipeServerManager
    {
        readonly string pipeName;
        List<PipeServerInstance> servers = new List<PipeServerInstance>();
        readonly int maxNumberOfServerInstances;

        /// <summary>
        /// The defaults allow at most 20 instances and start 4 that are listening.
        /// </summary>
        public PipeServerManager(string pipeName) : this(pipeName, 20, 4)
        {

        }
        public PipeServerManager(string pipeName, int maxNumberOfServerInstances, int initialNumberOfServerInstances)
        {
            this.pipeName = pipeName;
            this.maxNumberOfServerInstances = maxNumberOfServerInstances;
            for (int i = 0; i < initialNumberOfServerInstances; i++)
            {
                NewServerInstance();
            }
        }
        public void SendCommand(long content)
        {
            try
            {
                // The pool thread that accepts a client adds to the list, so it is locked here.
                lock (servers)
                foreach (var serverInstance in servers)
                {
                    // Each instance writes on its own task, so this loop returns without waiting
                    // for any write to finish.
                    serverInstance.SendCommand(content);
                }
            }
            catch
            {

            }
        }

        void NewServerInstance()
        {
            // The lock covers only the check and the Add. CleanServers runs afterwards and takes
            // the same lock again.
            lock (servers)
            if (servers.Count < maxNumberOfServerInstances)
            {
                var newServerInstance = new PipeServerInstance(pipeName, maxNumberOfServerInstances);
                newServerInstance.newServerInstanceEvent += (s, e) =>
                {
                    // Runs on the pool thread that accepted a client. This keeps a free listener
                    // available for the next client.
                    NewServerInstance();
                };
                servers.Add(newServerInstance);
            }
            CleanServers(false);
        }

        public void CleanServers(bool disposeAll)
        {
            lock (servers)
            if (disposeAll)
            {
                // Disposes every instance but leaves them in the list.
                foreach (var s in servers)
                    s.Dispose();
            }
            else
            {
                // The loop goes backwards, so RemoveAt never shifts an index that is still to be
                // visited.
                for (int i = servers.Count - 1; i >= 0; i--)
                {
                    if (servers[i] == null)
                    {
                        servers.RemoveAt(i);
                        continue;
                    }
                    // Removed when the reading task has finished in any final state, or when a
                    // write marked the instance as closing. A listener that has never connected
                    // has a null task, so it stays.
                    if (servers[i].TaskCommunication != null && ((servers[i].TaskCommunication.Status == TaskStatus.RanToCompletion || servers[i].TaskCommunication.Status == TaskStatus.Canceled || servers[i].TaskCommunication.Status == TaskStatus.Faulted))|| servers[i]._isClosing)
                    {
                        servers[i].Dispose();
                        servers.RemoveAt(i);
                    }    
                }
            }
        }
        public void Dispose()
        {
            CleanServers(true);
        }


    }
}
