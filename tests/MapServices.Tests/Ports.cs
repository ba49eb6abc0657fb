using System.Net;
using System.Net.Sockets;

namespace MapServices.Tests
{
    internal static class Ports
    {
        /// <summary>A free loopback port for a local server.</summary>
        public static int Next()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
