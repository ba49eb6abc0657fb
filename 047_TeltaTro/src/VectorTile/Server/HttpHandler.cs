/*
 * Serves map tiles over HTTP. The constructor loads the configuration file named by the configFile
 * app setting once. Each GET request is then parsed from its URL path, validated, looked up in the
 * configured tile sets and answered with tile bytes from a tile generator. Failures become an XML
 * Exception element with a matching HTTP status, and internal errors are logged when logging is
 * enabled and hidden behind a generic message. Because IsReusable is true, one instance and its
 * parsed configuration can serve many requests.
 */
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.VectorTiling;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Serialization;

namespace TeltaTro.VectorTile.Server
{
    public class HttpHandler : IHttpHandler
    {
        /// <summary>
        /// UTF-8 without a byte-order mark, used as the default and in place of any request
        /// encoding with code page 65001.
        /// </summary>
        private static Encoding ENCODING = new UTF8Encoding(false);

        private const string CONFIG_FILE_PARAM_KEY = "configFile";

        private CoordSys WGS84;

        private Configuration _Config;

        private static Hashtable URN_MAPPER = new Hashtable(); // map schema locations to URNs

        private static Hashtable SCHEMA_MAPPER = new Hashtable(); // map URNs to schema locations

        /// <summary>
        /// Registers one pair in each table: the URN keyed to an embedded schema resource name, and
        /// a schema name keyed to that URN.
        /// </summary>
        static HttpHandler()
        {

            URN_MAPPER.Add("urn:teltatro:VT:VT_MXP", "TeltaTro.VectorTile.Server.Resources.MXP_VT_Configuration.xsd");
            SCHEMA_MAPPER.Add("MXP_VT_Configuration", "urn:teltatro:VT:VT_MXP");
        }

        public HttpHandler()
        {
            // This app setting holds the path of the configuration file.
            String octopusFile = ConfigurationManager.AppSettings[CONFIG_FILE_PARAM_KEY];
            FileStream fs = new FileStream(octopusFile, FileMode.Open, FileAccess.Read);
            try
            {
                // The XmlResolver is set to null so that no external resources are resolved while
                // the file is read.
                _Config = ConfigurationReader.ReadConfiguration(new XmlTextReader(fs) { XmlResolver = null });
            }
            catch (Exception e)
            {
                // Closes the stream before rethrowing, so a bad configuration does not leave the
                // file open.
                try
                {
                    fs.Close();
                }
                catch (Exception ieClose)
                {
                }
                throw e;
            }
            fs.Close();
        }


        public void ProcessRequest(HttpContext context)
        {
            HttpRequest request = context.Request;
            string requestType = request.HttpMethod;

            // encoding
            Encoding encoding = request.ContentEncoding;
            if (encoding == null)
            {
                encoding = ENCODING;
            }

            // get
            if ("GET".Equals(requestType))
            {
                // Writes the tile, or an XML error body, straight to the response stream.
                Process(context, request.Params, context.Response.OutputStream, encoding);
            }
            else
                throw new IOException(string.Format(VTResourceManager.GetString("TeltaTro.VectorTile.Server.Handler.UnknownHttpMethod"), requestType));
            // Runs after Process on both its success and error paths, because Process catches its
            // own exceptions.
            context.Response.ContentType = "text/xml";
        }

        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public void Process(HttpContext context,
            NameValueCollection Params, Stream outputStream, Encoding encoding)
        {
            // Created lazily on the first request and then kept on the instance.
            if (WGS84 == null)
                WGS84 = Session.Current.CoordSysFactory.CreateCoordSys("4326", CodeSpace.Epsg);

            if (encoding.CodePage == 65001)
                encoding = ENCODING;
            try
            {
                // Example: "/vt/roads/3/2/5.mvt?k=v" drops the query and splits into six segments
                // ["", "vt", "roads", "3", "2", "5.mvt"], whose last four give tile set roads,
                // level 3, row 2, column 5 and format mvt.
                String[] segs = context.Request.RawUrl.Split('?')[0].Split('/');
                int numSegs = segs.Length;
                if (numSegs < 4)
                    throw new VTException(HttpStatusCode.BadRequest, VTResourceManager.GetString("TeltaTro.VectorTile.Server.Handler.InvalidRequestSegments"));

                string[] VtSegment = segs[numSegs - 1].Split('.');
                string Format = VtSegment[1];
                string column = VtSegment[0];
                String sRow = segs[numSegs - 2];
                String sLevel = segs[numSegs - 3];
                String sTileSetName = segs[numSegs - 4];

                int level = -1, row = -1, col = -1;

                if (!int.TryParse(sLevel, out level))
                    throw new VTException(HttpStatusCode.BadRequest, VTResourceManager.GetString("TeltaTro.VectorTile.Server.Handler.InvalidSegment", "Level"));

                if (!int.TryParse(sRow, out row))
                    throw new VTException(HttpStatusCode.BadRequest, VTResourceManager.GetString("TeltaTro.VectorTile.Server.Handler.InvalidSegment", "Row"));

                if (!int.TryParse(column, out col))
                    throw new VTException(HttpStatusCode.BadRequest, VTResourceManager.GetString("TeltaTro.VectorTile.Server.Handler.InvalidSegment", "Column"));

                // The format is upper-cased before it is compared with the enum name, so mvt and
                // MVT both pass, while any other format gets 501.
                if (!Format.ToUpper().Equals(OutputFormat.MVT.ToString()))
                    throw new VTException(HttpStatusCode.NotImplemented, VTResourceManager.GetString("TeltaTro.VectorTile.Server.Handler.NotSupportedOutputFormat"));

                if (level < 0)
                    throw new VTException(HttpStatusCode.BadRequest, VTResourceManager.GetString("TeltaTro.VectorTile.Server.Handler.InvalidLevelValue"));

                // Level 3 has 2^3 = 8 tiles per axis, so the row and column must lie in 0..7.
                if (row > (int)Math.Pow(2, level) - 1 || row < 0)
                    throw new VTException(HttpStatusCode.BadRequest, VTResourceManager.GetString("TeltaTro.VectorTile.Server.Handler.InvalidValue", "Row", (int)Math.Pow(2, level) - 1).ToString());

                if (col > (int)Math.Pow(2, level) - 1 || col < 0)
                    throw new VTException(HttpStatusCode.BadRequest, VTResourceManager.GetString("TeltaTro.VectorTile.Server.Handler.InvalidValue", "Column", (int)Math.Pow(2, level) - 1).ToString());

                VtTileSet tileSet = null;
                // Lower-cased to match how ConfigurationReader stored the ids.
                if (!_Config.Tables.TryGetValue(sTileSetName.ToLower(), out tileSet))
                    throw new VTException(HttpStatusCode.BadRequest, VTResourceManager.GetString("TeltaTro.VectorTile.Server.Handler.InvalidTileSetName", sTileSetName));
                // This GetTile takes the row before the column, and it swaps them when it calls
                // the generator.
                using (MemoryStream mem = new MemoryStream(GetTile(tileSet, level, row, col, OutputFormat.MVT)))
                {
                    mem.WriteTo(outputStream);
                    mem.Close();
                    mem.Dispose();
                }
                GC.GetTotalMemory(true);
                GC.Collect();

            }
            catch (Exception e)
            {
                // A VTException carries its own status code, and any other exception becomes 500.
                if (e is VTException)
                {
                    if (context != null)
                        context.Response.StatusCode = (int)(e as VTException).Code;
                }
                else
                {
                    if (context != null)
                        context.Response.StatusCode = (int)(500);
                }

                String message = e.Message;

                // 500 error
                if (context.Response.StatusCode == 500)
                {
                    if (_Config.ErrorLogEnabled)
                        ErrorLog.WriteErrorLog(message, _Config.ErrorLogDir, encoding);

                    message = "Internal Server Error";
                }

                // The error body is a single Exception element written in the chosen encoding.
                XmlTextWriter writer = new XmlTextWriter(outputStream, encoding);
                writer.WriteStartDocument();
                writer.WriteElementString("Exception", message);
                writer.WriteEndDocument();
                writer.Flush();
            }
        }

        /// <summary>
        /// Finds a parameter by case-insensitive key and returns the string value of the first
        /// matching key, or null when none matches.
        /// </summary>
        private static string GetValue(NameValueCollection Params, string Parameter)
        {
            foreach (string Key in Params.AllKeys)
                if (Key != null && Key.ToLower().Equals(Parameter.ToLower()))
                {
                    Object value = Params.Get(Key);
                    if (value != null && value.GetType() == typeof(string))
                        return value as string;
                }
            return null;
        }

        /// <summary>
        /// Builds a new generator on each call from the configured buffer ratio, cache directory
        /// and connection set, naming MVT as its format.
        /// </summary>
        private byte[] GetTile(VtTileSet tileSet, int level, int row, int col, OutputFormat format)
        {
            double buffer = _Config.ClippingBufferRatio;
            MXT_TileGenerator tileGenerator = new MXT_TileGenerator(tileSet, buffer, OutputFormat.MVT.ToString(), _Config.cacheDir, _Config.ConnectionSet);
            return tileGenerator.GetTile(level, col, row);
        }
    }
}
