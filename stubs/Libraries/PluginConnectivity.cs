// Stand-in for Plugin.Connectivity (the phone's network state): one instance whose IsConnected is set
// by the stand-in screen's offline/online commands and by tests. Connected by default.
namespace Plugin.Connectivity
{
    public class ConnectivityImplementation
    {
        volatile bool isConnected = true;

        public bool IsConnected { get { return isConnected; } set { isConnected = value; } }
    }

    public static class CrossConnectivity
    {
        static readonly ConnectivityImplementation current = new ConnectivityImplementation();

        public static ConnectivityImplementation Current { get { return current; } }
    }
}
