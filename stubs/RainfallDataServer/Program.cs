// Stands in for the rainfall data server that the storm generator (011 RfDataFetcher) asks:
// serves it on this machine until Enter is pressed.
using System;

namespace RainfallDataServer
{
    public static class Program
    {
        /// <summary>
        /// Argument: the prefix to listen on, by default http://127.0.0.1:18313/.
        /// </summary>
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:18313/";
            using (var server = new RainfallServer(prefix))
            {
                server.Start();
                Console.WriteLine("Rainfall data server on " + prefix + "; Enter stops it.");
                Console.ReadLine();
            }
        }
    }
}
