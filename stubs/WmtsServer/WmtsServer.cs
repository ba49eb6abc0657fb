// Stand-in for a remote WMTS 1.0.0 server that the WMTS client (076) and the tile server library (069) call.
// A small local server on loopback holding the layers it is given (identifier, title, lon/lat extent) over one
// latitude/longitude tile matrix set of the given number of levels (level z: 2^(z+1) x 2^z tiles of 256 pixels).
// GetCapabilities (KVP, or RESTful at <base>/1.0.0/WMTSCapabilities.xml) describes them; GetTile (KVP, or RESTful
// <base>/tile/<layer>/<style>/<set>/<matrix>/<row>/<col>.png) draws the layer's extent into the asked tile;
// GetFeatureInfo (KVP, or RESTful <base>/info/.../<row>/<col>/<j>/<i>.txt) names the layer when its extent holds
// the asked pixel; a bad request gets an OWS ExceptionReport.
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
using System.Xml.Linq;

namespace WmtsServer
{
    public sealed class WmtsServer : IDisposable
    {
        public sealed class Layer
        {
            public Layer(string identifier, string title, double minX, double minY, double maxX, double maxY)
            {
                Identifier = identifier; Title = title; MinX = minX; MinY = minY; MaxX = maxX; MaxY = maxY;
            }
            public string Identifier { get; }
            public string Title { get; }
            public double MinX { get; }
            public double MinY { get; }
            public double MaxX { get; }
            public double MaxY { get; }
        }

        public const string TileMatrixSet = "WorldCRS84";
        private const int TileSize = 256;
        private const double MetersPerDegree = 6378137 * Math.PI / 180;
        private static readonly XNamespace Wmts = "http://www.opengis.net/wmts/1.0";
        private static readonly XNamespace Ows = "http://www.opengis.net/ows/1.1";
        private static readonly XNamespace XLink = "http://www.w3.org/1999/xlink";

        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;
        private readonly List<Layer> _layers;
        private readonly int _levels;
        private readonly string _basePath;

        public WmtsServer(string prefix, int levels, params Layer[] layers)
        {
            _levels = levels;
            _layers = layers.ToList();
            _basePath = new Uri(prefix).AbsolutePath.TrimEnd('/');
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

        private sealed class OwsException : Exception
        {
            public OwsException(string code, string locator, string message) : base(message) { Code = code; Locator = locator; }
            public string Code { get; }
            public string Locator { get; }
        }

        private void Answer(HttpListenerContext context)
        {
            var query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string key in context.Request.QueryString.AllKeys.Where(k => !string.IsNullOrEmpty(k)))
                query[key] = context.Request.QueryString[key];
            string path = context.Request.Url.AbsolutePath;
            string baseUrl = context.Request.Url.GetLeftPart(UriPartial.Authority) + _basePath;
            string contentType;
            byte[] body;
            try
            {
                string[] rest = path.Substring(_basePath.Length).Trim('/').Split('/');
                string request = Get(query, "request");
                if ((request ?? "").Equals("GetCapabilities", StringComparison.OrdinalIgnoreCase) || path.EndsWith("/1.0.0/WMTSCapabilities.xml"))
                {
                    contentType = "text/xml";
                    body = Encoding.UTF8.GetBytes(Capabilities(baseUrl).ToString(SaveOptions.DisableFormatting));
                }
                else if ((request ?? "").Equals("GetTile", StringComparison.OrdinalIgnoreCase))
                {
                    contentType = "image/png";
                    body = Tile(Get(query, "layer"), Get(query, "TileMatrixSet"), Get(query, "TileMatrix"), Get(query, "TileRow"), Get(query, "TileCol"), Get(query, "format"));
                }
                else if ((request ?? "").Equals("GetFeatureInfo", StringComparison.OrdinalIgnoreCase))
                {
                    contentType = "text/plain";
                    body = FeatureInfo(Get(query, "layer"), Get(query, "TileMatrixSet"), Get(query, "TileMatrix"), Get(query, "TileRow"), Get(query, "TileCol"), Get(query, "J"), Get(query, "I"), Get(query, "InfoFormat"));
                }
                else if (rest.Length == 7 && rest[0] == "tile")
                {
                    contentType = "image/png";
                    body = Tile(rest[1], rest[3], rest[4], rest[5], Path.GetFileNameWithoutExtension(rest[6]), "image/png");
                }
                else if (rest.Length == 9 && rest[0] == "info")
                {
                    contentType = "text/plain";
                    body = FeatureInfo(rest[1], rest[3], rest[4], rest[5], rest[6], rest[7], Path.GetFileNameWithoutExtension(rest[8]), "text/plain");
                }
                else
                    throw new OwsException("OperationNotSupported", "request", "Unknown request: " + context.Request.Url.PathAndQuery);
            }
            catch (OwsException ex)
            {
                contentType = "text/xml";
                body = Encoding.UTF8.GetBytes(new XElement(Ows + "ExceptionReport", new XAttribute("version", "1.1.0"),
                    new XElement(Ows + "Exception", new XAttribute("exceptionCode", ex.Code), new XAttribute("locator", ex.Locator),
                        new XElement(Ows + "ExceptionText", ex.Message))).ToString(SaveOptions.DisableFormatting));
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

        private static string Num(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        private static XElement Operation(string name, string kvpUrl, string restUrl)
        {
            var http = new XElement(Ows + "HTTP", Get(kvpUrl, "KVP"));
            if (restUrl != null)
                http.Add(Get(restUrl, "RESTful"));
            return new XElement(Ows + "Operation", new XAttribute("name", name), new XElement(Ows + "DCP", http));
        }

        private static XElement Get(string href, string encoding)
        {
            return new XElement(Ows + "Get", new XAttribute(XLink + "href", href),
                new XElement(Ows + "Constraint", new XAttribute("name", "GetEncoding"),
                    new XElement(Ows + "AllowedValues", new XElement(Ows + "Value", encoding))));
        }

        private XElement Capabilities(string baseUrl)
        {
            var contents = new XElement(Wmts + "Contents");
            foreach (Layer layer in _layers)
            {
                string resource = "/" + layer.Identifier + "/{Style}/{TileMatrixSet}/{TileMatrix}/{TileRow}/{TileCol}";
                contents.Add(new XElement(Wmts + "Layer",
                    new XElement(Ows + "Title", layer.Title),
                    new XElement(Ows + "WGS84BoundingBox",
                        new XElement(Ows + "LowerCorner", Num(layer.MinX) + " " + Num(layer.MinY)),
                        new XElement(Ows + "UpperCorner", Num(layer.MaxX) + " " + Num(layer.MaxY))),
                    new XElement(Ows + "Identifier", layer.Identifier),
                    new XElement(Wmts + "Style", new XAttribute("isDefault", "true"), new XElement(Ows + "Identifier", "default")),
                    new XElement(Wmts + "Format", "image/png"),
                    new XElement(Wmts + "InfoFormat", "text/plain"),
                    new XElement(Wmts + "TileMatrixSetLink", new XElement(Wmts + "TileMatrixSet", TileMatrixSet)),
                    new XElement(Wmts + "ResourceURL", new XAttribute("format", "image/png"), new XAttribute("resourceType", "tile"),
                        new XAttribute("template", baseUrl + "/tile" + resource + ".png")),
                    new XElement(Wmts + "ResourceURL", new XAttribute("format", "text/plain"), new XAttribute("resourceType", "FeatureInfo"),
                        new XAttribute("template", baseUrl + "/info" + resource + "/{J}/{I}.txt"))));
            }
            var set = new XElement(Wmts + "TileMatrixSet",
                new XElement(Ows + "Identifier", TileMatrixSet),
                new XElement(Ows + "SupportedCRS", "urn:ogc:def:crs:EPSG::4326"));
            for (int level = 0; level < _levels; level++)
            {
                // EPSG:4326 takes latitude first, so the top left corner is "90 -180".
                set.Add(new XElement(Wmts + "TileMatrix",
                    new XElement(Ows + "Identifier", level.ToString(CultureInfo.InvariantCulture)),
                    new XElement(Wmts + "ScaleDenominator", Num(TileSpan(level) / TileSize * MetersPerDegree / 0.00028)),
                    new XElement(Wmts + "TopLeftCorner", "90 -180"),
                    new XElement(Wmts + "TileWidth", TileSize),
                    new XElement(Wmts + "TileHeight", TileSize),
                    new XElement(Wmts + "MatrixWidth", 2 << level),
                    new XElement(Wmts + "MatrixHeight", 1 << level)));
            }
            contents.Add(set);

            return new XElement(Wmts + "Capabilities", new XAttribute("version", "1.0.0"),
                new XAttribute(XNamespace.Xmlns + "ows", Ows), new XAttribute(XNamespace.Xmlns + "xlink", XLink),
                new XElement(Ows + "ServiceIdentification", new XElement(Ows + "Title", "Local WMTS"),
                    new XElement(Ows + "ServiceType", "OGC WMTS"), new XElement(Ows + "ServiceTypeVersion", "1.0.0")),
                new XElement(Ows + "OperationsMetadata",
                    Operation("GetCapabilities", baseUrl, baseUrl + "/1.0.0/WMTSCapabilities.xml"),
                    Operation("GetTile", baseUrl, baseUrl + "/tile"),
                    Operation("GetFeatureInfo", baseUrl, baseUrl + "/info")),
                contents);
        }

        /// <summary>The width and height of a tile of the level, in degrees.</summary>
        private static double TileSpan(int level)
        {
            return 180.0 / (1 << level);
        }

        private sealed class TileBox
        {
            public Layer Layer;
            public double West, North, Span;

            public PointF ToPixel(double x, double y)
            {
                return new PointF((float)((x - West) / Span * TileSize), (float)((North - y) / Span * TileSize));
            }
        }

        private TileBox ReadTile(string layerId, string set, string matrix, string row, string col)
        {
            Layer layer = _layers.FirstOrDefault(l => l.Identifier == layerId);
            if (layer == null)
                throw new OwsException("InvalidParameterValue", "layer", "Unknown layer: " + layerId);
            if (set != TileMatrixSet)
                throw new OwsException("InvalidParameterValue", "tileMatrixSet", "Unknown tile matrix set: " + set);
            int level, r, c;
            if (!int.TryParse(matrix, out level) || level < 0 || level >= _levels)
                throw new OwsException("InvalidParameterValue", "tileMatrix", "Unknown tile matrix: " + matrix);
            if (!int.TryParse(row, out r) || r < 0 || r >= 1 << level)
                throw new OwsException("TileOutOfRange", "tileRow", "Tile row out of range: " + row);
            if (!int.TryParse(col, out c) || c < 0 || c >= 2 << level)
                throw new OwsException("TileOutOfRange", "tileCol", "Tile column out of range: " + col);
            double span = TileSpan(level);
            return new TileBox { Layer = layer, West = -180 + c * span, North = 90 - r * span, Span = span };
        }

        private byte[] Tile(string layerId, string set, string matrix, string row, string col, string format)
        {
            if (format != "image/png")
                throw new OwsException("InvalidParameterValue", "format", "Unknown format: " + format);
            TileBox tile = ReadTile(layerId, set, matrix, row, col);
            using (var bitmap = new Bitmap(TileSize, TileSize, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    PointF topLeft = tile.ToPixel(tile.Layer.MinX, tile.Layer.MaxY);
                    PointF bottomRight = tile.ToPixel(tile.Layer.MaxX, tile.Layer.MinY);
                    g.FillRectangle(Brushes.Green, topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
                }
                var stream = new MemoryStream();
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        private byte[] FeatureInfo(string layerId, string set, string matrix, string row, string col, string j, string i, string infoFormat)
        {
            if (infoFormat != "text/plain")
                throw new OwsException("InvalidParameterValue", "infoFormat", "Unknown info format: " + infoFormat);
            TileBox tile = ReadTile(layerId, set, matrix, row, col);
            int pi, pj;
            if (!int.TryParse(i, out pi) || !int.TryParse(j, out pj) || pi < 0 || pj < 0 || pi >= TileSize || pj >= TileSize)
                throw new OwsException("PointIJOutOfRange", "i", "Pixel out of the tile: " + i + ", " + j);
            double x = tile.West + (pi + 0.5) / TileSize * tile.Span;
            double y = tile.North - (pj + 0.5) / TileSize * tile.Span;
            var text = new StringBuilder();
            text.AppendFormat(CultureInfo.InvariantCulture, "Point {0} {1}\n", x, y);
            Layer layer = tile.Layer;
            if (x >= layer.MinX && x <= layer.MaxX && y >= layer.MinY && y <= layer.MaxY)
                text.AppendFormat("Layer {0}: {1}\n", layer.Identifier, layer.Title);
            return Encoding.UTF8.GetBytes(text.ToString());
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
