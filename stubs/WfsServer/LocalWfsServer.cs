// Stand-in for a remote WFS 1.0.0 server (the engine's WFS client talks to one over HTTP): a small HttpListener server
// on loopback that answers GetCapabilities, DescribeFeatureType and GetFeature from the feature types it is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace WfsServer
{
    /// <summary>One feature type: its name, its string columns and its point features (a table that is not spatial has
    /// no geometry, and its features hold the column values alone).</summary>
    public sealed class FeatureTypeData
    {
        public FeatureTypeData(string name, params string[] columns)
        {
            Name = name;
            Columns = columns;
        }

        public string Name { get; }
        public string[] Columns { get; }
        public bool Spatial { get; set; } = true;
        /// <summary>Each feature: x, y (for a spatial type), then one value per column.</summary>
        public List<object[]> Features { get; } = new List<object[]>();
    }

    /// <summary>
    /// Serves the WFS 1.0.0 requests on http://127.0.0.1:port/wfs; every request is answered from the query string
    /// (GET) or the request document (POST); a request it can't answer gets an OGC ServiceExceptionReport document.
    /// The last request line is kept for the tests.
    /// </summary>
    public sealed class LocalWfsServer : IDisposable
    {
        static readonly XNamespace Wfs = "http://www.opengis.net/wfs";
        static readonly XNamespace Ogc = "http://www.opengis.net/ogc";
        static readonly XNamespace Gml = "http://www.opengis.net/gml";
        static readonly XNamespace Gml32 = "http://www.opengis.net/gml/3.2";
        static readonly XNamespace Xsd = "http://www.w3.org/2001/XMLSchema";
        static readonly XNamespace Mxp = "http://www.teltatro.com/mxp";
        public const string AppNamespace = "http://example.org/app";

        readonly HttpListener _listener = new HttpListener();
        readonly Dictionary<string, FeatureTypeData> _types = new Dictionary<string, FeatureTypeData>();
        readonly Thread _thread;

        public LocalWfsServer(params FeatureTypeData[] types)
        {
            foreach (FeatureTypeData t in types)
                _types[t.Name] = t;
            int port = FreePort();
            Url = "http://127.0.0.1:" + port + "/wfs";
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public string Url { get; }
        public string LastRequest { get; private set; }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception) { return; }
                string body = null;
                if (ctx.Request.HasEntityBody)
                    using (StreamReader sr = new StreamReader(ctx.Request.InputStream))
                        body = sr.ReadToEnd();
                LastRequest = ctx.Request.Url.Query + (body ?? "");
                XDocument answer;
                try { answer = Answer(ctx.Request.QueryString, body); }
                catch (ArgumentException e) { answer = ExceptionReport(e.Message); }
                byte[] bytes = Encoding.UTF8.GetBytes(answer.Declaration + answer.ToString(SaveOptions.DisableFormatting));
                ctx.Response.ContentType = "text/xml";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        XDocument Answer(System.Collections.Specialized.NameValueCollection query, string body)
        {
            string request, version;
            IEnumerable<string> typeNames;
            if (body != null)
            {
                XElement doc = XElement.Parse(body);
                request = doc.Name.LocalName;
                version = (string)doc.Attribute("version");
                typeNames = doc.Descendants().Where(e => e.Name.LocalName == "Query")
                    .Select(e => (string)e.Attribute("typeName"));
            }
            else
            {
                request = Param(query, "request");
                version = Param(query, "version");
                typeNames = (Param(query, "typename") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }
            if (request != null && !"WFS".Equals(Param(query, "service") ?? "WFS", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("service must be WFS");
            switch (request)
            {
                case "GetCapabilities": return version == "2.0.0" ? Capabilities20() : Capabilities();
                case "DescribeFeatureType": return Describe(Types(typeNames, true), version);
                case "GetFeature": return Features(Types(typeNames, false));
                default: throw new ArgumentException("unknown request " + request);
            }
        }

        static string Param(System.Collections.Specialized.NameValueCollection q, string name)
        {
            foreach (string key in q.AllKeys)
                if (key != null && key.Equals(name, StringComparison.OrdinalIgnoreCase))
                    return q[key];
            return null;
        }

        List<FeatureTypeData> Types(IEnumerable<string> names, bool allWhenNone)
        {
            List<FeatureTypeData> list = new List<FeatureTypeData>();
            foreach (string n in names)
            {
                string local = n.Contains(":") ? n.Substring(n.IndexOf(':') + 1) : n;
                FeatureTypeData t;
                if (!_types.TryGetValue(local, out t))
                    throw new ArgumentException("unknown feature type " + n);
                list.Add(t);
            }
            if (list.Count == 0)
            {
                if (!allWhenNone)
                    throw new ArgumentException("GetFeature needs a type name");
                list.AddRange(_types.Values);
            }
            return list;
        }

        XElement Dcp()
        {
            return new XElement(Wfs + "DCPType", new XElement(Wfs + "HTTP",
                new XElement(Wfs + "Get", new XAttribute("onlineResource", Url)),
                new XElement(Wfs + "Post", new XAttribute("onlineResource", Url))));
        }

        XDocument Capabilities()
        {
            return new XDocument(new XDeclaration("1.0", "UTF-8", null),
                new XElement(Wfs + "WFS_Capabilities", new XAttribute("version", "1.0.0"),
                    new XAttribute(XNamespace.Xmlns + "ogc", Ogc),
                    new XElement(Wfs + "Service",
                        new XElement(Wfs + "Name", "WFS"),
                        new XElement(Wfs + "Title", "Local WFS"),
                        new XElement(Wfs + "OnlineResource", Url)),
                    new XElement(Wfs + "Capability", new XElement(Wfs + "Request",
                        new XElement(Wfs + "GetCapabilities", Dcp()),
                        new XElement(Wfs + "DescribeFeatureType",
                            new XElement(Wfs + "SchemaDescriptionLanguage", new XElement(Wfs + "XMLSCHEMA")), Dcp()),
                        new XElement(Wfs + "GetFeature",
                            new XElement(Wfs + "ResultFormat", new XElement(Wfs + "GML2")), Dcp()))),
                    new XElement(Wfs + "FeatureTypeList",
                        new XElement(Wfs + "Operations", new XElement(Wfs + "Query")),
                        _types.Values.Select(t => new XElement(Wfs + "FeatureType",
                            new XElement(Wfs + "Name", "app:" + t.Name),
                            new XElement(Wfs + "Title", t.Name),
                            new XElement(Wfs + "SRS", "EPSG:4326")))),
                    new XElement(Ogc + "Filter_Capabilities",
                        new XElement(Ogc + "Spatial_Capabilities", new XElement(Ogc + "Spatial_Operators", new XElement(Ogc + "BBOX"))),
                        new XElement(Ogc + "Scalar_Capabilities", new XElement(Ogc + "Logical_Operators")))));
        }

        static readonly XNamespace Wfs2 = "http://www.opengis.net/wfs/2.0";
        static readonly XNamespace Ows = "http://www.opengis.net/ows/1.1";
        static readonly XNamespace Fes = "http://www.opengis.net/fes/2.0";
        static readonly XNamespace XLink = "http://www.w3.org/1999/xlink";

        XElement Operation20(string name)
        {
            return new XElement(Ows + "Operation", new XAttribute("name", name),
                new XElement(Ows + "DCP", new XElement(Ows + "HTTP",
                    new XElement(Ows + "Get", new XAttribute(XLink + "href", Url)),
                    new XElement(Ows + "Post", new XAttribute(XLink + "href", Url)))));
        }

        /// <summary>The WFS 2.0.0 capabilities: OWS sections, the feature types and the FES filter capabilities.</summary>
        XDocument Capabilities20()
        {
            return new XDocument(new XDeclaration("1.0", "UTF-8", null),
                new XElement(Wfs2 + "WFS_Capabilities", new XAttribute("version", "2.0.0"),
                    new XAttribute(XNamespace.Xmlns + "ows", Ows), new XAttribute(XNamespace.Xmlns + "fes", Fes),
                    new XAttribute(XNamespace.Xmlns + "xlink", XLink), new XAttribute(XNamespace.Xmlns + "app", AppNamespace),
                    new XElement(Ows + "ServiceIdentification",
                        new XElement(Ows + "Title", "Local WFS"),
                        new XElement(Ows + "ServiceType", "WFS"),
                        new XElement(Ows + "ServiceTypeVersion", "2.0.0")),
                    new XElement(Ows + "ServiceProvider", new XElement(Ows + "ProviderName", "tests")),
                    new XElement(Ows + "OperationsMetadata",
                        Operation20("GetCapabilities"), Operation20("DescribeFeatureType"), Operation20("GetFeature")),
                    new XElement(Wfs2 + "FeatureTypeList",
                        _types.Values.Select(t => new XElement(Wfs2 + "FeatureType",
                            new XElement(Wfs2 + "Name", "app:" + t.Name),
                            new XElement(Wfs2 + "Title", t.Name),
                            new XElement(Wfs2 + "DefaultCRS", "urn:ogc:def:crs:EPSG::4326")))),
                    new XElement(Fes + "Filter_Capabilities",
                        new XElement(Fes + "Spatial_Capabilities",
                            new XElement(Fes + "GeometryOperands", new XElement(Fes + "GeometryOperand", new XAttribute("name", "gml:Envelope"))),
                            new XElement(Fes + "SpatialOperators", new XElement(Fes + "SpatialOperator", new XAttribute("name", "BBOX")))))));
        }

        /// <summary>Each type as a GML feature: its complex type extends gml:AbstractFeatureType (GML 2 for 1.0.0, GML 3.2
        /// for 2.0.0) with its geometry and columns. The GML schema is imported by namespace alone: nothing is fetched.</summary>
        static XDocument Describe(List<FeatureTypeData> types, string version)
        {
            bool gml32 = version == "2.0.0";
            XElement schema = new XElement(Xsd + "schema", new XAttribute("targetNamespace", AppNamespace),
                new XAttribute(XNamespace.Xmlns + "xsd", Xsd), new XAttribute(XNamespace.Xmlns + "app", AppNamespace),
                new XAttribute(XNamespace.Xmlns + "gml", gml32 ? Gml32 : Gml),
                new XAttribute("elementFormDefault", "qualified"),
                new XElement(Xsd + "import", new XAttribute("namespace", gml32 ? Gml32 : Gml)));
            foreach (FeatureTypeData t in types)
            {
                schema.Add(new XElement(Xsd + "element", new XAttribute("name", t.Name), new XAttribute("type", "app:" + t.Name + "Type"),
                    new XAttribute("substitutionGroup", gml32 ? "gml:AbstractFeature" : "gml:_Feature")));
                schema.Add(new XElement(Xsd + "complexType", new XAttribute("name", t.Name + "Type"),
                    new XElement(Xsd + "complexContent", new XElement(Xsd + "extension", new XAttribute("base", "gml:AbstractFeatureType"),
                        new XElement(Xsd + "sequence",
                            t.Spatial ? new XElement(Xsd + "element", new XAttribute("name", "geometry"), new XAttribute("type", "gml:PointPropertyType")) : null,
                            t.Columns.Select(c => new XElement(Xsd + "element", new XAttribute("name", c), new XAttribute("type", "xsd:string"))))))));
            }
            return new XDocument(new XDeclaration("1.0", "UTF-8", null), schema);
        }

        /// <summary>The engine's own feature collection list: one collection a type, with its geometry definition and point features.</summary>
        static XDocument Features(List<FeatureTypeData> types)
        {
            XElement list = new XElement(Mxp + "FeatureCollectionList", new XAttribute(XNamespace.Xmlns + "gml", Gml));
            foreach (FeatureTypeData t in types)
            {
                XElement fc = new XElement(Mxp + "FeatureCollection",
                    new XElement(Gml + "metaDataProperty", new XElement(Mxp + "FeatureCollectionMetaData",
                        new XElement(Mxp + "AttributeDefinitionSet",
                            t.Spatial ? new XElement(Mxp + "GeometryAttributeDefinition", new XAttribute("id", "g"), new XAttribute("name", "geometry"),
                                new XAttribute("srsName", "EPSG:4326")) : null))),
                    new XElement(Gml + "name", t.Name));
                foreach (object[] f in t.Features)
                {
                    XElement feature = new XElement(Mxp + "Feature",
                        t.Spatial ? new XElement(Gml + "Point", new XAttribute("srsName", "EPSG:4326"),
                            new XElement(Gml + "coordinates", Convert.ToString(f[0], System.Globalization.CultureInfo.InvariantCulture) + "," +
                                Convert.ToString(f[1], System.Globalization.CultureInfo.InvariantCulture))) : null);
                    int first = t.Spatial ? 2 : 0;
                    for (int i = 0; i < t.Columns.Length; i++)
                        feature.Add(new XElement(Mxp + t.Columns[i], f[i + first]));
                    fc.Add(feature);
                }
                list.Add(fc);
            }
            return new XDocument(new XDeclaration("1.0", "UTF-8", null), list);
        }

        static XDocument ExceptionReport(string message)
        {
            return new XDocument(new XDeclaration("1.0", "UTF-8", null),
                new XElement(Ogc + "ServiceExceptionReport", new XAttribute("version", "1.2.0"),
                    new XElement(Ogc + "ServiceException", message)));
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
