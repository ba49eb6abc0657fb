// Stands in for the rainfall data server (hdsc.nws.noaa.gov) that the storm generator's
// RfDataFetcher asks. It answers the two requests the fetcher builds, computing each answer from
// the request: frequency depths for a location, and temporal pattern CSV for a region and area.
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace RainfallDataServer
{
    public sealed class RainfallServer : IDisposable
    {
        // Region codes by volume (volume 1 first), as the fetcher puts them in file names.
        private static readonly string[] Codes = { "sw", "orb", "pr", "hi", "pi", "ca", "ak", "mw", "se", "ne", "tx" };

        // Numbered distribution areas by volume; volume 1 has left/right, 2 to 5 general.
        private static readonly int[] AreaCounts = { 2, 1, 1, 1, 1, 14, 2, 4, 2, 2, 3 };

        // Project areas as latitude/longitude boxes (volume, south, north, west, east); the first
        // box holding the location gives its volume.
        private static readonly double[][] Boxes =
        {
            new double[] { 3, 17, 19, -68, -64 },
            new double[] { 4, 18, 23, -161, -154 },
            new double[] { 5, 0, 22, 130, 172 },
            new double[] { 7, 51, 72, -180, -129 },
            new double[] { 6, 32.5, 42, -124.5, -114 },
            new double[] { 11, 25.8, 36.5, -106.7, -93.5 },
            new double[] { 1, 31, 37, -114, -103 },
            new double[] { 1, 37, 42, -120, -109 },
            new double[] { 2, 34.5, 42, -91, -75 },
            new double[] { 10, 40, 47.5, -80, -66.9 },
            new double[] { 9, 24.5, 35, -95, -75 },
            new double[] { 8, 36, 49.5, -109, -80 },
        };

        private static readonly double[] Durations = { 5, 10, 15, 30, 60, 120, 180, 360, 720, 1440, 2880, 4320, 5760, 10080, 14400, 28800, 43200, 64800, 86400 };
        private static readonly double[] Frequencies = { 1, 2, 5, 10, 25, 50, 100, 200, 500, 1000 };
        private static readonly string[] QuartileNames = { "First", "Second", "Third", "Fourth" };

        private readonly HttpListener _listener = new HttpListener();
        private Thread _thread;

        public RainfallServer(string prefix)
        {
            _listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body = Answer(context.Request);
                context.Response.StatusCode = body == null ? 404 : 200;
                byte[] bytes = Encoding.UTF8.GetBytes(body ?? "Not found");
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static string Answer(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath;
            if (path == "/cgi-bin/hdsc/new/cgi_readH5.py")
            {
                return Depths(request.QueryString["lat"], request.QueryString["lon"], request.QueryString["type"],
                    request.QueryString["data"], request.QueryString["units"], request.QueryString["series"]);
            }
            Match m = Regex.Match(path, @"^/pub/hdsc/data/([a-z]+)/([a-z]+)_([a-z0-9]+)_(\d+)h_temporal\.csv$");
            return m.Success ? Temporal(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, int.Parse(m.Groups[4].Value)) : null;
        }

        /// <summary>
        /// "key = value;" statements; the depths ("quantiles") have a row for each standard
        /// duration and a column for each frequency: ARIs 1 to 1000 years for partial duration
        /// series, AEPs 1/2 to 1/1000 for annual maximum series.
        /// </summary>
        private static string Depths(string latText, string lonText, string type, string data, string units, string series)
        {
            double lat, lon;
            if (!double.TryParse(latText, NumberStyles.Float, CultureInfo.InvariantCulture, out lat) ||
                !double.TryParse(lonText, NumberStyles.Float, CultureInfo.InvariantCulture, out lon))
            {
                return "result = 'none';\nErrorMsg = 'Latitude and longitude must be numbers.';\n";
            }
            double[] box = Boxes.FirstOrDefault(b => lat >= b[1] && lat <= b[2] && lon >= b[3] && lon <= b[4]);
            if (box == null)
            {
                return "result = 'none';\nErrorMsg = 'Selected location is not within a project area.';\n";
            }
            if ((units != "english" && units != "metric") || (series != "partialduration" && series != "annualmaximum"))
            {
                return "result = 'none';\nErrorMsg = 'Unknown units or series.';\n";
            }

            // Annual maximum AEP 1/T is turned into the partial duration ARI -1/ln(1 - 1/T).
            double[] ari = series == "partialduration"
                ? Frequencies
                : Frequencies.Skip(1).Select(t => -1.0 / Math.Log(1.0 - 1.0 / t)).ToArray();
            // Depth of the 1-hour 2-year storm grows towards the equator.
            double hourly = 0.5 + 0.04 * (50 - Math.Min(Math.Abs(lat), 50));
            double scale = units == "metric" ? 25.4 : 1.0;

            var rows = Durations.Select(d => "[" + string.Join(", ", ari.Select(t =>
                "'" + (scale * hourly * Math.Pow(d / 60.0, 0.33) * (1 + 0.42 * Math.Log(t / 2))).ToString("0.000", CultureInfo.InvariantCulture) + "'")) + "]");

            var sb = new StringBuilder();
            sb.Append("result = 'values';\n");
            sb.Append("quantiles = [" + string.Join(", ", rows) + "];\n");
            sb.AppendFormat("type = '{0}';\ndata = '{1}';\nunits = '{2}';\nseries = '{3}';\n", type, data, units, series);
            int volume = (int)box[0];
            sb.AppendFormat("reg = '{0}';\nvolume = '{1}';\n", Codes[volume - 1], volume);
            return sb.ToString();
        }

        /// <summary>
        /// Cumulative percent of the storm depth at half-hour steps, a row for each percent of
        /// occurrence (10% to 90%) and a block for each quartile. Files of the "sw" folder have the
        /// semi-arid layout: blocks parted by blank lines, headed without the word quartile.
        /// </summary>
        private static string Temporal(string folder, string reg, string area, int hours)
        {
            int volume = Array.IndexOf(Codes, reg) + 1;
            if (volume == 0 || folder != (volume == 6 ? "sw" : reg) || !new[] { 6, 12, 24, 96 }.Contains(hours))
            {
                return null;
            }
            int areaNo;
            bool areaKnown = volume == 1 ? (area == "left" || area == "right")
                : volume < 6 ? area == "general"
                : int.TryParse(area, out areaNo) && areaNo >= 1 && areaNo <= AreaCounts[volume - 1];
            if (!areaKnown)
            {
                return null;
            }

            bool semiArid = folder == "sw";
            int steps = hours * 2;
            double width = 0.05 + 0.005 * (area.Sum(c => (int)c) % 8);
            var sb = new StringBuilder();
            sb.AppendFormat("Temporal distribution of {0}-hour storms, region {1}, area {2}\n", hours, reg, area);
            sb.Append("Cumulative percent of total precipitation\n");
            for (int q = 0; q < 4; q++)
            {
                sb.Append("\n");
                sb.AppendFormat(semiArid ? "Cases with the peak in the {0} quarter\n" : "{0}-quartile cases\n", QuartileNames[q].ToLower());
                sb.Append("hours," + string.Join(",", Enumerable.Range(0, steps + 1).Select(i => (i * 0.5).ToString(CultureInfo.InvariantCulture))) + "\n");
                for (int p = 1; p <= 9; p++)
                {
                    // Higher percents of occurrence put more of the storm earlier.
                    double centre = (q + 0.5) / 4 + (0.5 - p / 10.0) * 0.1;
                    Func<double, double> g = t => 1 / (1 + Math.Exp(-(t - centre) / width));
                    sb.Append(p * 10 + "%," + string.Join(",", Enumerable.Range(0, steps + 1).Select(i =>
                        (100 * (g((double)i / steps) - g(0)) / (g(1) - g(0))).ToString("0.0", CultureInfo.InvariantCulture))) + "\n");
                }
            }
            return sb.ToString();
        }
    }
}
