// Stand-in for the add-in store on loopback: its REST repository (product details, download links,
// install records, the installed-products list) and its package storage, which hands out each
// package as a zip it builds from the product (Metadata.xml and the AppContent folder). Answers are
// wrapped as the store's API does: {"statusCode": …, "body": "<JSON text>"}. Nothing is paid for
// here: a product with a price gets no download link (the answer is "unpaid"), nor its package.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StoreServer
{
    /// <summary>
    /// One version of a product in the store.
    /// </summary>
    public class StoreProduct
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string Publisher { get; set; }
        public string ShortDescription { get; set; }
        public string LongDescription { get; set; }
        public string MbxName { get; set; }
        /// <summary>The folder under the host's tool folder that the package installs to.</summary>
        public string InstallationFolder { get; set; }
        public decimal Price { get; set; }
        /// <summary>The package's files (path under AppContent, text).</summary>
        public IDictionary<string, string> Files { get; set; } = new Dictionary<string, string>();
    }

    public sealed class StoreServer : IDisposable
    {
        private const string Packages = "/packages/";
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _prefix;
        private readonly string _apiPath;
        private readonly List<StoreProduct> _products;

        /// <param name="prefix">listener prefix, e.g. http://127.0.0.1:18470/</param>
        /// <param name="apiPath">path of the REST API below the prefix, e.g. prod/appstore/v1/</param>
        /// <param name="products">the store's products, one entry per version</param>
        public StoreServer(string prefix, string apiPath, IEnumerable<StoreProduct> products)
        {
            _prefix = prefix;
            _apiPath = "/" + apiPath.Trim('/') + "/";
            _products = products.ToList();
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>Install records posted to the transaction endpoint (their JSON).</summary>
        public List<JObject> Transactions { get; } = new List<JObject>();

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                try { Answer(context); }
                catch (Exception e) { Reply(context, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message)); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath;
            var query = request.QueryString;
            string body;
            using (var reader = new StreamReader(request.InputStream))
                body = reader.ReadToEnd();

            if (path.StartsWith(Packages, StringComparison.Ordinal))
            {
                // packages/<id>/<version>.zip
                var parts = path.Substring(Packages.Length).Split('/');
                var product = parts.Length == 2 ? Find(parts[0], Path.GetFileNameWithoutExtension(parts[1])) : null;
                if (product == null || !IsPaid(product)) { Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("no package")); return; }
                Reply(context, 200, "application/zip", Package(product));
                return;
            }
            if (!path.StartsWith(_apiPath, StringComparison.Ordinal))
            {
                Api(context, 404, new JObject { ["message"] = "no service at " + path });
                return;
            }
            switch (path.Substring(_apiPath.Length))
            {
                case "product":
                    var ids = (query["product_id"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    IEnumerable<StoreProduct> found = _products.Where(p => ids.Length == 0 || ids.Contains(p.Id));
                    if (query["return_latest"] == "1")
                        found = found.GroupBy(p => p.Id).Select(g => g.OrderByDescending(p => new Version(p.Version)).First());
                    Api(context, 200, new JArray(found.Select(Details)));
                    return;
                case "downloadurl":
                    var wanted = Find(query["product_id"], query["version"]);
                    if (wanted == null) { Api(context, 404, new JObject { ["message"] = "no such product" }); return; }
                    if (!IsPaid(wanted)) { Api(context, 402, new JObject { ["product_id"] = wanted.Id, ["message"] = "unpaid" }); return; }
                    Api(context, 200, new JObject
                    {
                        ["product_id"] = wanted.Id,
                        ["version"] = wanted.Version,
                        ["presignedURL"] = _prefix.TrimEnd('/') + Packages + wanted.Id + "/" + wanted.Version + ".zip"
                    });
                    return;
                case "transaction":
                    lock (Transactions) Transactions.Add(JObject.Parse(body));
                    Api(context, 200, new JObject());
                    return;
                case "clientproductinfo":
                    // The installed-products list a client posts (or deletes) is taken and not kept.
                    Api(context, 200, new JObject());
                    return;
                default:
                    Api(context, 404, new JObject { ["message"] = "no service at " + path });
                    return;
            }
        }

        private StoreProduct Find(string id, string version)
        {
            // A missing version means the latest one.
            return _products.Where(p => p.Id == id && (string.IsNullOrEmpty(version) || p.Version == version))
                .OrderByDescending(p => new Version(p.Version)).FirstOrDefault();
        }

        private bool IsPaid(StoreProduct product)
        {
            return product.Price == 0;
        }

        private static JObject Details(StoreProduct p)
        {
            return new JObject
            {
                ["product_id"] = p.Id,
                ["product_name"] = p.Name,
                ["version"] = p.Version,
                ["product_publisher_user_id"] = p.Publisher,
                ["product_short_description"] = p.ShortDescription,
                ["product_long_description"] = p.LongDescription
            };
        }

        private static byte[] Package(StoreProduct p)
        {
            var metadata = new XElement("MarketplaceProduct",
                new XElement("ProductId", p.Id),
                new XElement("Version", p.Version),
                new XElement("Name", p.Name),
                new XElement("ProductType", new XElement("Type", "Addin")),
                new XElement("InstallationFolder", p.InstallationFolder),
                new XElement("MbxName", p.MbxName),
                new XElement("Description", p.ShortDescription),
                new XElement("Publisher", p.Publisher));
            using (var stream = new MemoryStream())
            {
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                {
                    Add(zip, "Metadata.xml", metadata.ToString());
                    foreach (var file in p.Files)
                        Add(zip, "AppContent/" + file.Key, file.Value);
                }
                return stream.ToArray();
            }
        }

        private static void Add(ZipArchive zip, string name, string text)
        {
            using (var writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                writer.Write(text);
        }

        /// <summary>
        /// An answer of the REST API: the HTTP status is 200, the API's own status and body are in
        /// the envelope.
        /// </summary>
        private static void Api(HttpListenerContext context, int status, JToken body)
        {
            var envelope = new JObject
            {
                ["statusCode"] = status,
                ["headers"] = new JObject { ["Content-Type"] = "application/json" },
                ["body"] = body.ToString(Formatting.None)
            };
            Reply(context, 200, "application/json", Encoding.UTF8.GetBytes(envelope.ToString(Formatting.None)));
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, byte[] bytes)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
