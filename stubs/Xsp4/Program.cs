// Stand-in for the xsp4 host program: runs an ASP.NET site (web.config, handlers, pages) from a folder on a loopback port.
using System;
using System.IO;
using System.Threading;
using System.Web.Hosting;

namespace Xsp4
{
    public static class Program
    {
        private static SiteHost StartHost(string root, int port)
        {
            SiteHost host = (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/", root);
            host.Start(port);
            return host;
        }

        /// <summary>Options as xsp4 takes them: --port N, --root DIR, --nonstop.</summary>
        public static int Main(string[] args)
        {
            int port = 8080;
            string root = ".";
            bool nonstop = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--root": root = args[++i]; break;
                    case "--nonstop": nonstop = true; break;
                    default:
                        Console.Error.WriteLine("Unknown option: " + args[i]);
                        return 1;
                }
            }
            root = Path.GetFullPath(root);

            // The host type's assembly must be found from the site's bin folder in the site's domain.
            string bin = Path.Combine(root, "bin");
            Directory.CreateDirectory(bin);
            string self = typeof(Program).Assembly.Location;
            File.Copy(self, Path.Combine(bin, Path.GetFileName(self)), true);

            SiteHost host = StartHost(root, port);
            Console.WriteLine("Listening on http://127.0.0.1:{0}/ root {1}", port, root);
            bool stop = false;
            if (!nonstop)
            {
                Console.WriteLine("Hit Return to stop the server.");
                new Thread(() => { Console.ReadLine(); stop = true; }) { IsBackground = true }.Start();
            }
            // ASP.NET unloads the site's domain when web.config or bin change, and the listener goes with it:
            // a new one is started then, as xsp4 does.
            while (!stop)
            {
                Thread.Sleep(500);
                try
                {
                    host.Ping();
                }
                catch (Exception)
                {
                    host = StartHost(root, port);
                }
            }
            host.Stop();
            return 0;
        }
    }
}
