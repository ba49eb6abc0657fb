// Stand-in for a remote WMS server (OGC Web Map Service 1.0.0, 1.1.1 and 1.3.0) that the WMS client (075) calls.
// A small local server on loopback holding the layers it is given (name, title, lon/lat extent): GetCapabilities
// describes them in the version asked for, GetMap draws the requested layers' extents into an image of the
// requested size, box and format, GetFeatureInfo names the queried layers whose extent holds the queried pixel,
// and a bad request gets a ServiceExceptionReport.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace WmsServer
{
    public sealed class WmsServer : IDisposable
    {
        public sealed class Layer
        {
            public Layer(string name, string title, double minX, double minY, double maxX, double maxY)
            {
                Name = name; Title = title; MinX = minX; MinY = minY; MaxX = maxX; MaxY = maxY;
            }
            public string Name { get; }
            public string Title { get; }
            public double MinX { get; }
            public double MinY { get; }
            public double MaxX { get; }
            public double MaxY { get; }
        }

        private static readonly string[] Versions = { "1.0.0", "1.1.1", "1.3.0" };
        private static readonly Color[] Palette = { Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple };
        private const string XLink = "http://www.w3.org/1999/xlink";

        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;
        private readonly List<Layer> _layers;

        public WmsServer(string prefix, params Layer[] layers)
        {
            _layers = layers.ToList();
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                try { Answer(context); }
                catch (HttpListenerException) { }
            }
        }

        private sealed class ServiceException : Exception
        {
            public ServiceException(string code, string message) : base(message) { Code = code; }
            public string Code { get; }
        }

        private void Answer(HttpListenerContext context)
        {
            var query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string key in context.Request.QueryString.AllKeys.Where(k => k != null))
                query[key] = context.Request.QueryString[key];
            string url = context.Request.Url.GetLeftPart(UriPartial.Path);
            string version = Negotiate(Get(query, "VERSION") ?? Get(query, "WMTVER"));
            string contentType;
            byte[] body;
            try
            {
                switch ((Get(query, "REQUEST") ?? "").ToLowerInvariant())
                {
                    case "getcapabilities":
                    case "capabilities":
                        contentType = "text/xml";
                        body = Capabilities(version, url);
                        break;
                    case "getmap":
                    case "map":
                        body = Map(query, version, out contentType);
                        break;
                    case "getfeatureinfo":
                    case "feature_info":
                        contentType = "text/plain";
                        body = FeatureInfo(query, version);
                        break;
                    default:
                        throw new ServiceException("OperationNotSupported", "Unknown request: " + Get(query, "REQUEST"));
                }
            }
            catch (ServiceException ex)
            {
                contentType = "application/vnd.ogc.se_xml";
                body = Report(ex);
            }
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static string Get(Dictionary<string, string> query, string key)
        {
            string value;
            return query.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>The version asked for when served, else the highest one below it, else the lowest.</summary>
        private static string Negotiate(string requested)
        {
            Version asked;
            if (requested == null || !Version.TryParse(requested, out asked))
                return Versions.Last();
            string below = Versions.LastOrDefault(v => new Version(v) <= asked);
            return below ?? Versions.First();
        }

        private static bool Is130(string version)
        {
            return version == "1.3.0";
        }

        private byte[] Capabilities(string version, string url)
        {
            var stream = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                bool v100 = version == "1.0.0";
                string ns = Is130(version) ? "http://www.opengis.net/wms" : null;
                w.WriteStartElement(Is130(version) ? "WMS_Capabilities" : "WMT_MS_Capabilities", ns);
                w.WriteAttributeString("version", version);
                if (!v100)
                    w.WriteAttributeString("xmlns", "xlink", null, XLink);
                w.WriteStartElement("Service", ns);
                w.WriteElementString("Name", ns, v100 ? "GetMap" : Is130(version) ? "WMS" : "OGC:WMS");
                w.WriteElementString("Title", ns, "Local WMS");
                if (v100)
                    w.WriteElementString("OnlineResource", ns, url);
                else
                {
                    w.WriteStartElement("OnlineResource", ns);
                    w.WriteAttributeString("href", XLink, url);
                    w.WriteEndElement();
                }
                w.WriteEndElement();

                w.WriteStartElement("Capability", ns);
                w.WriteStartElement("Request", ns);
                if (v100)
                {
                    Request100(w, "Map", url, "PNG", "GIF", "JPEG");
                    Request100(w, "Capabilities", url, "WMS_XML");
                    Request100(w, "FeatureInfo", url, "MIME");
                }
                else
                {
                    Request(w, ns, "GetCapabilities", url, Is130(version) ? "text/xml" : "application/vnd.ogc.wms_xml");
                    Request(w, ns, "GetMap", url, "image/png", "image/gif", "image/jpeg");
                    Request(w, ns, "GetFeatureInfo", url, "text/plain");
                }
                w.WriteEndElement();
                w.WriteStartElement("Exception", ns);
                if (v100)
                {
                    w.WriteStartElement("Format", ns);
                    w.WriteElementString("WMS_XML", ns, "");
                    w.WriteEndElement();
                }
                else
                    w.WriteElementString("Format", ns, Is130(version) ? "XML" : "application/vnd.ogc.se_xml");
                w.WriteEndElement();

                w.WriteStartElement("Layer", ns);
                w.WriteElementString("Title", ns, "Local WMS layers");
                string srsTag = Is130(version) ? "CRS" : "SRS";
                w.WriteElementString(srsTag, ns, "EPSG:4326");
                if (Is130(version))
                    w.WriteElementString(srsTag, ns, "CRS:84");
                if (_layers.Count > 0)
                    Bounds(w, ns, version, _layers.Min(l => l.MinX), _layers.Min(l => l.MinY), _layers.Max(l => l.MaxX), _layers.Max(l => l.MaxY));
                foreach (Layer layer in _layers)
                {
                    w.WriteStartElement("Layer", ns);
                    w.WriteAttributeString("queryable", "1");
                    w.WriteElementString("Name", ns, layer.Name);
                    w.WriteElementString("Title", ns, layer.Title);
                    w.WriteElementString(srsTag, ns, "EPSG:4326");
                    Bounds(w, ns, version, layer.MinX, layer.MinY, layer.MaxX, layer.MaxY);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return stream.ToArray();
        }

        private static void Request100(XmlWriter w, string name, string url, params string[] formats)
        {
            w.WriteStartElement(name);
            w.WriteStartElement("Format");
            foreach (string format in formats)
                w.WriteElementString(format, "");
            w.WriteEndElement();
            w.WriteStartElement("DCPType");
            w.WriteStartElement("HTTP");
            w.WriteStartElement("Get");
            w.WriteAttributeString("onlineResource", url);
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
        }

        private static void Request(XmlWriter w, string ns, string name, string url, params string[] formats)
        {
            w.WriteStartElement(name, ns);
            foreach (string format in formats)
                w.WriteElementString("Format", ns, format);
            w.WriteStartElement("DCPType", ns);
            w.WriteStartElement("HTTP", ns);
            w.WriteStartElement("Get", ns);
            w.WriteStartElement("OnlineResource", ns);
            w.WriteAttributeString("type", XLink, "simple");
            w.WriteAttributeString("href", XLink, url);
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
        }

        private static void Bounds(XmlWriter w, string ns, string version, double minX, double minY, double maxX, double maxY)
        {
            if (Is130(version))
            {
                w.WriteStartElement("EX_GeographicBoundingBox", ns);
                w.WriteElementString("westBoundLongitude", ns, Num(minX));
                w.WriteElementString("eastBoundLongitude", ns, Num(maxX));
                w.WriteElementString("southBoundLatitude", ns, Num(minY));
                w.WriteElementString("northBoundLatitude", ns, Num(maxY));
                w.WriteEndElement();
                // EPSG:4326 takes latitude first in 1.3.0.
                w.WriteStartElement("BoundingBox", ns);
                w.WriteAttributeString("CRS", "EPSG:4326");
                w.WriteAttributeString("minx", Num(minY));
                w.WriteAttributeString("miny", Num(minX));
                w.WriteAttributeString("maxx", Num(maxY));
                w.WriteAttributeString("maxy", Num(maxX));
                w.WriteEndElement();
            }
            else
            {
                w.WriteStartElement("LatLonBoundingBox", ns);
                w.WriteAttributeString("minx", Num(minX));
                w.WriteAttributeString("miny", Num(minY));
                w.WriteAttributeString("maxx", Num(maxX));
                w.WriteAttributeString("maxy", Num(maxY));
                w.WriteEndElement();
            }
        }

        private static string Num(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        private sealed class View
        {
            public List<Layer> Layers;
            public double MinX, MinY, MaxX, MaxY;
            public int Width, Height;

            public PointF ToPixel(double x, double y)
            {
                return new PointF((float)((x - MinX) / (MaxX - MinX) * Width), (float)((MaxY - y) / (MaxY - MinY) * Height));
            }
        }

        /// <summary>Reads the layers, reference system, box and size every map and info request carries.</summary>
        private View ReadView(Dictionary<string, string> query, string version)
        {
            var view = new View { Layers = new List<Layer>() };
            foreach (string name in (Get(query, "LAYERS") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                view.Layers.Add(FindLayer(name));
            if (view.Layers.Count == 0)
                throw new ServiceException("LayerNotDefined", "No layers asked for.");

            string srsTag = Is130(version) ? "CRS" : "SRS";
            string srs = Get(query, srsTag) ?? "";
            if (!srs.Equals("EPSG:4326", StringComparison.OrdinalIgnoreCase) && !(Is130(version) && srs.Equals("CRS:84", StringComparison.OrdinalIgnoreCase)))
                throw new ServiceException(Is130(version) ? "InvalidCRS" : "InvalidSRS", "Unknown " + srsTag + ": " + srs);

            double[] box = (Get(query, "BBOX") ?? "").Split(',').Select(v => { double d; return double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : double.NaN; }).ToArray();
            if (box.Length != 4 || box.Any(double.IsNaN) || box[0] >= box[2] || box[1] >= box[3])
                throw new ServiceException(null, "Invalid BBOX: " + Get(query, "BBOX"));
            bool latFirst = Is130(version) && srs.Equals("EPSG:4326", StringComparison.OrdinalIgnoreCase);
            view.MinX = latFirst ? box[1] : box[0];
            view.MinY = latFirst ? box[0] : box[1];
            view.MaxX = latFirst ? box[3] : box[2];
            view.MaxY = latFirst ? box[2] : box[3];

            if (!int.TryParse(Get(query, "WIDTH"), out view.Width) || !int.TryParse(Get(query, "HEIGHT"), out view.Height) || view.Width <= 0 || view.Height <= 0)
                throw new ServiceException(null, "Invalid WIDTH or HEIGHT.");
            return view;
        }

        private Layer FindLayer(string name)
        {
            Layer layer = _layers.FirstOrDefault(l => l.Name == name);
            if (layer == null)
                throw new ServiceException("LayerNotDefined", "Layer not defined: " + name);
            return layer;
        }

        private byte[] Map(Dictionary<string, string> query, string version, out string contentType)
        {
            View view = ReadView(query, version);
            string format = (Get(query, "FORMAT") ?? "").ToLowerInvariant();
            ImageFormat imageFormat;
            if (format == "image/png" || format == "png") { imageFormat = ImageFormat.Png; contentType = "image/png"; }
            else if (format == "image/gif" || format == "gif") { imageFormat = ImageFormat.Gif; contentType = "image/gif"; }
            else if (format == "image/jpeg" || format == "jpeg") { imageFormat = ImageFormat.Jpeg; contentType = "image/jpeg"; }
            else throw new ServiceException("InvalidFormat", "Unknown FORMAT: " + Get(query, "FORMAT"));

            bool transparent = "TRUE".Equals(Get(query, "TRANSPARENT"), StringComparison.OrdinalIgnoreCase);
            Color background = Color.White;
            string bgColor = Get(query, "BGCOLOR");
            if (bgColor != null && bgColor.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                background = Color.FromArgb(255, Color.FromArgb(int.Parse(bgColor.Substring(2), NumberStyles.HexNumber)));

            using (var bitmap = new Bitmap(view.Width, view.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(transparent ? Color.Transparent : background);
                    foreach (Layer layer in view.Layers)
                    {
                        PointF topLeft = view.ToPixel(layer.MinX, layer.MaxY);
                        PointF bottomRight = view.ToPixel(layer.MaxX, layer.MinY);
                        using (var brush = new SolidBrush(Palette[_layers.IndexOf(layer) % Palette.Length]))
                            g.FillRectangle(brush, topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
                    }
                }
                var stream = new MemoryStream();
                bitmap.Save(stream, imageFormat);
                return stream.ToArray();
            }
        }

        private byte[] FeatureInfo(Dictionary<string, string> query, string version)
        {
            View view = ReadView(query, version);
            string infoFormat = Get(query, "INFO_FORMAT") ?? "text/plain";
            if (!infoFormat.Equals("text/plain", StringComparison.OrdinalIgnoreCase) && !infoFormat.Equals("MIME", StringComparison.OrdinalIgnoreCase))
                throw new ServiceException("InvalidFormat", "Unknown INFO_FORMAT: " + infoFormat);
            int i, j;
            if (!int.TryParse(Get(query, Is130(version) ? "I" : "X"), out i) || !int.TryParse(Get(query, Is130(version) ? "J" : "Y"), out j)
                || i < 0 || j < 0 || i >= view.Width || j >= view.Height)
                throw new ServiceException(Is130(version) ? "InvalidPoint" : null, "Invalid query point.");
            int count;
            if (!int.TryParse(Get(query, "FEATURE_COUNT"), out count))
                count = 1;

            double x = view.MinX + (i + 0.5) * (view.MaxX - view.MinX) / view.Width;
            double y = view.MaxY - (j + 0.5) * (view.MaxY - view.MinY) / view.Height;
            var text = new StringBuilder();
            text.AppendFormat(CultureInfo.InvariantCulture, "Point {0} {1}\n", x, y);
            foreach (string name in (Get(query, "QUERY_LAYERS") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Layer layer = FindLayer(name);
                if (!view.Layers.Contains(layer))
                    throw new ServiceException("LayerNotQueryable", "Query layer not in LAYERS: " + name);
                if (count > 0 && x >= layer.MinX && x <= layer.MaxX && y >= layer.MinY && y <= layer.MaxY)
                {
                    text.AppendFormat("Layer {0}: {1}\n", layer.Name, layer.Title);
                    count--;
                }
            }
            return Encoding.UTF8.GetBytes(text.ToString());
        }

        private static byte[] Report(ServiceException ex)
        {
            var stream = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("ServiceExceptionReport");
                w.WriteAttributeString("version", "1.1.1");
                w.WriteStartElement("ServiceException");
                if (ex.Code != null)
                    w.WriteAttributeString("code", ex.Code);
                w.WriteString(ex.Message);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return stream.ToArray();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
