// Stand-in for Xam.Plugin.Connectivity (Plugin.Connectivity), which NuGet does not serve here:
// it answers from this machine's own network interfaces.
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static Connectivity Current { get; } = new Connectivity();
    }

    public class Connectivity
    {
        public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();
    }
}
