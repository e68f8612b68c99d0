using RalneTia.Pipes;
using WebSocketSharp;

namespace RalneTia

{
    interface Connector
    {
        void deployKey(string keyname);
    }
}
