/*
 * MTConnector is one lazily created instance shared by all callers. deployKey first checks Remote;
 * only when it is null does it pack the name into a single long and pass it to the pipe manager,
 * which writes it to every connected pipe client. Names that are too long or hold a character
 * outside the range are dropped without any notice.
 */
using RalneTia.Pipes;
using WebSocketSharp;

namespace RalneTia

{
    /// <summary>
    /// Implemented by both the pipe sender and the WebSocket client, so either one can take a key
    /// name.
    /// </summary>
    interface Connector
    {
        void deployKey(string keyname);
    }

    /// <summary>
    /// Sends commands to the terminal's expert through the "RalneTia" pipe, or to the remote
    /// side while a client connection is set.
    /// </summary>
    class MTConnector : Connector
    {
        private static readonly System.Lazy<MTConnector> instance = new System.Lazy<MTConnector>(() => new MTConnector());
        public static MTConnector Instance { get { return instance.Value; } }

        private readonly PipeServerManager pipeServer = new PipeServerManager("RalneTia");

        /// <summary>
        /// The connected client that takes the commands instead of the pipe; null sends them to
        /// the pipe.
        /// </summary>
        public Connector Remote;

        public void deployKey(string keyname)
        {
            // Remote is read once into a local, so a change to it between the check and the call
            // can't turn the call into one on null.
            Connector remote = Remote;
            if (remote != null)
            {
                remote.deployKey(keyname);
                return;
            }
            // Six bits a character, first character lowest; 0 ends the command, so only ASCII
            // 33-95 and at most 10 characters fit.
            if (keyname.Length > 10) return;
            long info = 0;
            for (int i = 0; i < keyname.Length; i++)
            {
                // For example, "AB" gives codes 33 and 34, so info = 33 | (34 << 6) = 2209.
                int code = keyname[i] - 32;
                if (code < 1 || code > 63) return;
                info |= (long)code << (6 * i);
            }
            pipeServer.SendCommand(info);
        }
    }
}
