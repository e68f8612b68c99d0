/*
 * Holds one server end of a named pipe. It waits for a client without blocking, then keeps reading
 * and discarding input until the client leaves, which ends TaskCommunication. SendCommand writes
 * one packed 8-byte SendData on a pool thread. Once a client is accepted, or the accept fails,
 * newServerInstanceEvent asks the manager for a fresh listening instance. A failed write sets
 * _isClosing and disposes the stream, so the manager can remove the instance.
 */
using System;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using RalneTia;
namespace RalneTia.Pipes
{
    /// <summary>
    /// Sequential layout with Pack = 1 and a single long, so the struct is exactly the long's 8
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SendData {
        public long info;
    }

    public class PipeServerInstance : IDisposable {
        NamedPipeServerStream server;
        private bool disposeFlag = false;
        public bool _isClosing = false;
        int id;
        public Task TaskCommunication { get; private set; }

        /// <summary>
        /// Starts with an empty handler, so Invoke below never runs on a null delegate.
        /// </summary>
        public event EventHandler newServerInstanceEvent = (object e, EventArgs m) => { };

        public PipeServerInstance(string pipeName, int maxNumberOfServerInstances)
        {
            id = new Random().Next(100);
            // Every instance for the same name passes the same limit, which caps the number of
            // pipe ends the system allows under that name.
            server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, maxNumberOfServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            server.BeginWaitForConnection(new AsyncCallback(OnConnected), null);
        }
        
        private void OnConnected(IAsyncResult result)
        {
            // Disposing the stream also completes the pending wait. This flag makes that callback
            // do nothing.
            if (!disposeFlag)
            {
                try {
                    server.EndWaitForConnection(result);
                    // Ends when the client goes away, so that CleanServers drops this instance.
                    TaskCommunication = Task.Run(async () => {
                        var buffer = new byte[8];
                        // Incoming bytes are ignored. The loop ends when a read returns 0, that
                        // is, when the client has closed its end.
                        while (await server.ReadAsync(buffer, 0, buffer.Length) > 0) { }
                    });
                }
                catch (Exception)
                {
                    _isClosing = true;
                }
                // Raised on both success and failure, so a replacement listener is always
                // requested.
                newServerInstanceEvent.Invoke(this, EventArgs.Empty);
            }
            
        }
        public void SendCommand(long content) {
            Task.Factory.StartNew(() => {
                // A listener that has no client yet skips the write, which lets the manager
                // broadcast to all instances.
                if (!_isClosing && server.IsConnected) {
                    var data = new SendData { info = content };
                    var bytes = Communication.ConvertTo(data);
                    try {
                        server.Write(bytes, 0, Marshal.SizeOf(typeof(SendData)));
                    }
                    catch (Exception)
                    {
                        _isClosing = true;
                    }
                }
                // A closing instance disposes itself here. CleanServers later takes it out of the
                // list because _isClosing is set.
                if (_isClosing) {
                    Dispose();
                }
            });
        }

        public void Dispose() {
            disposeFlag = true;
            server.Dispose();
        }
    }
}
