/*
 * Serves OGC Web Feature Service 1.0.0 requests over HTTP. ProcessRequest sends GET query
 * parameters and POST XML bodies to the two Process overloads. Each overload checks the service
 * and version and then dispatches to GetCapabilities, DescribeFeatureType or GetFeature; most
 * responses are built in a memory buffer, and any exception produces an OGC ServiceExceptionReport
 * instead. GetFeature turns each query's filter into a WHERE clause through the recursive
 * CreateWhereClause, passes geometries as parameters, searches the catalog and serialises the
 * results as GML2 or as a GML3 collection list. LoadTables must run before a table is fetched from
 * Session.Current.Catalog, and the configuration object is shared across requests and has its
 * current namespace URI and prefix overwritten per request.
 */
using System;
using System.Web;
using System.Text;
using System.Xml;
using System.Collections;
using System.Configuration;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;

using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Persistence;
using TeltaTro.Wfs.Client;
using DbType = TeltaTro.Data.MIDbType;
using MapTable = TeltaTro.Data.Table;

namespace TeltaTro.Wfs.Server
{
	/// <summary>
	/// Implements a web service endpoint by extending <see cref="System.Web.IHttpHandler" />.
	/// <para>
	/// Example WFS GetFeature request....
	/// <code>&lt;?xml version="1.0"?&gt;
	/// &lt;wfs:GetFeature service='WFS' version='1.0.0'
	///              maxFeatures='1000' outputFormat='GML2'
	///              xmlns:wfs='http://www.opengis.net/wfs' 
	///              xmlns:ogc='http://www.opengis.net/ogc'&gt;
	///  &lt;wfs:Query typeName='WORLD:WC_SmPly'/&gt;
	///  &lt;ogc:Filter&gt;
	///   &lt;ogc:Within&gt;
	///    &lt;ogc:PropertyName&gt;SHPgeometry&lt;/ogc:PropertyName&gt;
	///    &lt;gml:Box xmlns:gml='http://www.opengis.net/gml' srsName='EPSG:4326'&gt;
	///     &lt;gml:coordinates&gt;-180,-90 180,90&lt;/gml:coordinates&gt;
	///    &lt;/gml:Box&gt;
	///   &lt;/ogc:Within&gt;
	///  &lt;/ogc:Filter&gt;
	/// &lt;/wfs:GetFeature&gt;
	/// </code>
	/// Example WFS DescribeFeatureType request....
	/// <code>&lt;?xml version="1.0"?&gt;
	/// &lt;wfs:DescribeFeatureType service='WFS' version='1.0.0' 
	///                           xmlns:wfs='http://www.opengis.net/wfs'&gt;
	///  &lt;wfs:TypeName&gt;WORLD:WC_SmPly&lt;/wfs:TypeName&gt;
	///  &lt;wfs:TypeName&gt;COUNTRY_NAMES&lt;/wfs:TypeName&gt;
	///  &lt;wfs:TypeName&gt;LINE_SAMPLE&lt;/wfs:TypeName&gt;
	///  &lt;wfs:TypeName&gt;TEST_PRJ&lt;/wfs:TypeName&gt;
	/// &lt;/wfs:DescribeFeatureType&gt;
	/// </code>
	/// </para>
	/// </summary>
	/// <seealso cref="System.Web.IHttpHandler" />
	public class HttpHandler : IHttpHandler {

#pragma warning disable 1591

		/// <summary>
		/// Passing this URI as the namespace argument of WriteAttributeString makes XmlWriter emit
		/// an xmlns:prefix declaration rather than an ordinary attribute; the writers below use it
		/// to bind the ogc, xsi, gml, wfs and feature prefixes.
		/// </summary>
		const string XMLNS_NAMESPACE_URI = "http://www.w3.org/2000/xmlns/";
		const string WFS_NAMESPACE_URI = "http://www.opengis.net/wfs";
		const string OGC_NAMESPACE_URI = "http://www.opengis.net/ogc";
		/// <summary>
		/// Namespace of the workspace document assembled in LoadTables and of the
		/// FeatureCollectionList root written by SendGml3.
		/// </summary>
		const string MXP_NAMESPACE_URI = "http://www.teltatro.com/mxp";
		const string XSI_NAMESPACE_URI = "http://www.w3.org/2001/XMLSchema-instance";
		const string XS_NAMESPACE_URI = "http://www.w3.org/2001/XMLSchema";
		const string MXP_WFS_NAMESPACE_URI = "http://www.teltatro.com/mxp/wfs";
		const string GML_SCHEMA_LOCATION = "http://schemas.opengis.net/gml/2.1.2/";
		const string WFS_SCHEMA_LOCATION = "http://schemas.opengis.net/wfs/1.0.0/";
		const string PARENTHESIS_GROUP_PATTERN = "([()]|[^()]+)";
		/// <summary>
		/// Key looked up in the application settings by the parameterless constructor to find the
		/// configuration file path.
		/// </summary>
		const string CONFIG_FILE_PARAM_KEY = "configFile";
		/// <summary>
		/// Passed to Ellipse.CreateMultiPolygon when an ellipse geometry has to be written as a
		/// GML2 multipolygon, since the GML2 writer calls below offer no ellipse form.
		/// </summary>
		const int ELLIPSE_RESOLUTION = 30;

		static char[] COMMA = new char[] {','};
		/// <summary>
		/// UTF-8 without a byte order mark; it replaces any UTF-8 request encoding so the response
		/// starts directly with the XML declaration instead of a preamble.
		/// </summary>
		static System.Text.Encoding ENCODING = new System.Text.UTF8Encoding(false);
		/// <summary>
		/// Maps the schema URN given in an MXP-WFS GetSchema request to the name of a manifest
		/// resource embedded in this assembly.
		/// </summary>
		static Hashtable URN_MAPPER = new Hashtable();
		/// <summary>
		/// Maps a bare schema file name, with no directory and no .xsd suffix, back to its URN so
		/// ReplaceSchemaLocation can turn schema references into GetSchema URLs.
		/// </summary>
		static Hashtable SCHEMA_MAPPER = new Hashtable();

		/// <summary>
		/// Runs once before first use and fills both lookup tables; afterwards they are only read,
		/// so every handler instance and request shares the same entries, and Hashtable.Add would
		/// throw if a key were added twice.
		/// </summary>
		static HttpHandler() {
			URN_MAPPER.Add( "urn:opengis:wfs:1.0.0:WFS-capabilities", "TeltaTro.Wfs.Server.Resources.WFS-capabilities.xsd");
			URN_MAPPER.Add( "urn:teltatro:wfs:WFS_MXP_1_0_0", "TeltaTro.Wfs.Server.Resources.MXP_WFS_1_0_0.xsd");
			SCHEMA_MAPPER.Add( "MXP_WFS_1_0_0", "urn:teltatro:wfs:WFS_MXP_1_0_0");
		}

#pragma warning restore 1591

		/// <summary>
		/// EPSG:4326 coordinate system, created lazily on the first call to either Process
		/// overload; it is the target of the capability bounding boxes and the fallback system in
		/// ParseGmlBoundedByString.
		/// </summary>
		TeltaTro.Geometry.CoordSys WGS84;
		/// <summary>
		/// Configuration shared by every request this instance handles; DescribeFeatureType and
		/// GetFeature write NamespaceUri and NamespacePrefix into it while they run.
		/// </summary>
		private Configuration _Config;

		/// <summary>
		/// Initializes an instance of the <see cref="TeltaTro.Wfs.Server.HttpHandler" /> class.
		/// <para>
		/// Reads the configuration from the file named by the &lt;add key="configFile" value="..." /&gt;
		/// entry in the application settings.
		/// </para>
		/// </summary>
		/// <seealso cref="TeltaTro.Wfs.Server.Configuration" />
		public HttpHandler() {
			// A missing appSettings key yields null here, and the FileInfo constructor then throws
			// ArgumentNullException, so the handler cannot be built without the setting.
			string configFile = ConfigurationManager.AppSettings[CONFIG_FILE_PARAM_KEY];
			FileStream configStream = new FileInfo(configFile).OpenRead();
			// Reading is guarded so that the stream is closed on both the failure path and the
			// success path.
			try{
				_Config = ConfigurationReader.ReadConfiguration( new XmlTextReader(configStream));
			}catch(Exception e) {
				// Errors while closing are swallowed so the caller sees the original parse failure
				// rather than a secondary one.
				try{
					configStream.Close();
				}catch(Exception){
				}
				throw e;
			}
			configStream.Close();
		}

		/// <summary>
		/// Initializes an instance of the <see cref="TeltaTro.Wfs.Server.HttpHandler" /> class.
		/// </summary>
		/// <param name="config">
		/// A WFS <see cref="TeltaTro.Wfs.Server.Configuration" />.
		/// </param>
		/// <seealso cref="TeltaTro.Wfs.Server.Configuration" />
		public HttpHandler(Configuration config) {
			// The given configuration is used as-is and no file is read; later requests mutate its
			// NamespaceUri and NamespacePrefix.
			_Config = config;
		}

		/// <summary>
		/// Handles a HTTP request.
		/// <para>
		/// A HTTP GET request is handled by parsing the HTTP parameters.
		/// A HTTP POST request is assumed to be encoded as XML and is parsed as such.
		/// Any exception raised while processing the request generates a
		/// WFS ServiceException.
		/// </para>
		/// </summary>
		/// <param name="context">
		/// An HTTP <see cref="System.Web.HttpContext" />
		/// containing the request information and
		/// response stream.
		/// </param>
		/// <exception cref="System.IO.IOException">
		/// If the HTTP method is neither GET nor POST.
		/// </exception>
		public void ProcessRequest(HttpContext context) {
			HttpRequest Request = context.Request;
			String Method = Request.HttpMethod;
			// The request encoding is used for the response as well, with the BOM-less UTF-8
			// instance as the fallback when none is reported.
			System.Text.Encoding encoding = Request.ContentEncoding;
			if(encoding == null) {
				encoding = ENCODING;
			}
			// GET goes through Request.Params, which merges query string, form, cookie and server
			// variables, so parameter names are looked up case-insensitively by GetValue.
			if( "GET".Equals( Method)) {
				Process( Request.Params, context.Response.OutputStream, encoding);
			} else if( "POST".Equals( Method)) {
				// POST bodies are read as XML; prohibiting DTD processing makes a DOCTYPE raise an
				// XmlException when the reader first moves, which happens inside Process's try
				// block and therefore comes back as a ServiceExceptionReport.
				XmlTextReader requestReader = new XmlTextReader( Request.InputStream);
				requestReader.DtdProcessing = DtdProcessing.Prohibit;
				Process( requestReader, context.Response.OutputStream, encoding);
			} else {
				// An unsupported HTTP method throws before any Process call, so this error escapes
				// as an IOException and is not turned into a ServiceExceptionReport.
				String message = WfsResourceManager.GetString( "TeltaTro.Wfs.Server.Handler.UnknownHttpMethod");
		    	message = String.Format( message, Method);
				throw new System.IO.IOException( message);
			} 
			// Set for both GET and POST after the body has been written, including when that body
			// is a ServiceExceptionReport.
			context.Response.ContentType = "text/xml";
		}

		/// <summary>
		/// Indicates whether this instance of <see cref="TeltaTro.Wfs.Server.HttpHandler" />
		/// can be reused for handling another client's request.
		/// </summary>
		/// <value>
		/// Always returns true.
		/// </value>
		/// <seealso cref="System.Web.IHttpHandler" />
		public bool IsReusable {
			get {
				// Returning true lets ASP.NET reuse one instance for many requests, so the lazily
				// created WGS84 and the mutable _Config persist between them.
				return true;
			}
		}

		/// <summary>
		/// Handles the MXP-WFS service, whose only request is GetSchema; any other REQUEST value,
		/// including a missing one that switches as null, throws, and Process reports that as a
		/// ServiceExceptionReport.
		/// </summary>
		private void MxpWfsProcess( NameValueCollection Params, Stream OutputStream, System.Text.Encoding encoding) {
			string request = GetValue( Params, "request");
			switch( request){
				case "GetSchema" : MxpWfsGetSchema( Params, OutputStream, encoding); return;
			}
			String message = WfsResourceManager.GetString( "TeltaTro.Wfs.Server.Handler.UnknownRequestForService");
	    	message = String.Format( message, request);
			throw new ApplicationException( message);
		}

		/// <summary>
		/// Streams an embedded XML Schema selected by URN, with its import, include and redefine
		/// locations rewritten to point back at this service; the result is saved straight to the
		/// output stream rather than through a buffer.
		/// </summary>
		private void MxpWfsGetSchema( NameValueCollection Params, Stream OutputStream, System.Text.Encoding encoding) {
			string urn = GetValue( Params, "schema");
			// Unknown or missing URNs give null from the Hashtable indexer, which is reported
			// through a formatted ApplicationException.
			string resource = (string) URN_MAPPER[urn];
	    	if( resource == null) {
				String message = WfsResourceManager.GetString( "TeltaTro.Wfs.Server.Handler.UnknownSchemaUrn");
      			message = String.Format( message, urn);
				throw new ApplicationException( message);
			}
			Assembly assembly = Assembly.GetExecutingAssembly();
			Stream schemaStream = assembly.GetManifestResourceStream( resource);
	    	// A mapped resource name that is not embedded yields a null stream, reported through a
	    	// NullReferenceException that carries the resource name.
	    	if( schemaStream == null) {
				String message = WfsResourceManager.GetString( "TeltaTro.Wfs.Server.Handler.SchemaNotFound");
      			message = String.Format( message, resource);
				throw new NullReferenceException( message);
			}
			XmlDocument Schema = new XmlDocument();
			Schema.Load( schemaStream);
			// XPath prefixes in SelectNodes must be bound through a namespace manager; only direct
			// children of the schema root are searched.
			XmlNamespaceManager xnm = new XmlNamespaceManager( new NameTable());
			xnm.AddNamespace( "xs", XS_NAMESPACE_URI);
			XmlElement root = Schema.DocumentElement;
			ReplaceSchemaLocation( root.SelectNodes( "xs:import", xnm));
			ReplaceSchemaLocation( root.SelectNodes( "xs:include", xnm));
			ReplaceSchemaLocation( root.SelectNodes( "xs:redefine", xnm));
			Schema.Save( OutputStream);
		}

		/// <summary>
		/// Rewrites schemaLocation attributes that name a known schema. For example
		/// ..\\xsd\\MXP_WFS_1_0_0.xsd is cut after the last backslash to MXP_WFS_1_0_0.xsd, the
		/// .xsd suffix is dropped, and SCHEMA_MAPPER gives the URN, producing OnlineResource plus
		/// ?service=MXP-WFS&amp;request=GetSchema&amp;schema= and that URN. Only backslashes are
		/// treated as separators, and names with no mapping are left unchanged.
		/// </summary>
		private void ReplaceSchemaLocation( XmlNodeList XmlNodes) {
			foreach( XmlNode XmlNode in XmlNodes) {
				XmlAttributeCollection atts = XmlNode.Attributes;
				XmlAttribute schemaLocation = atts["schemaLocation"];
				if (schemaLocation != null) {
					String url = schemaLocation.InnerText;
					int separatorIndex = url.LastIndexOf( '\\');
					if( separatorIndex != -1){
						url = url.Substring( separatorIndex + 1);
					}
					if(url.EndsWith(".xsd")){
						url = url.Substring( 0, url.Length - 4);
					}
					url = (String) SCHEMA_MAPPER[url];
					if(url != null){
						schemaLocation.InnerText = AppendToUrl( _Config.Service.OnlineResource,
						                                 "service=MXP-WFS&request=GetSchema&schema=" + url);
					}
				}
			}
		}

		/// <summary>
		/// Adds a query fragment with the right separator: "svc" and "a=b" give "svc?a=b", while
		/// "svc?x=1" gives "svc?x=1&amp;a=b". The fragment is appended as given, without encoding.
		/// </summary>
		private static string AppendToUrl( string Url, string Append){
			if( Url.IndexOf('?') == -1)
				return Url + "?" + Append;
			return Url + "&" + Append;
		}

		/// <summary>
		/// Handles an HTTP GET request.
		/// <para>
		/// Any exception raised while processing the request generates a
		/// WFS ServiceException.
		/// </para>
		/// </summary>
		/// <param name="Params">
		/// The parameters from the GET request.
		/// </param>
		/// <param name="outputStream">
		/// The stream to send the response to.
		/// </param>
		/// <param name="encoding">
		/// The <see cref="System.Text.Encoding" /> from the request. Also to be used for the response.
		/// </param>
		public void Process(NameValueCollection Params, Stream outputStream, System.Text.Encoding encoding) {
			// The shared EPSG:4326 system is created on the first request that reaches this
			// overload and is reused afterwards.
			if( WGS84 == null) {
				WGS84 = Session.Current.CoordSysFactory.CreateCoordSys( "4326", CodeSpace.Epsg);
			}
			// Code page 65001 is UTF-8; it is swapped for the BOM-less instance so the buffered
			// XML has no preamble.
			if( encoding.CodePage == 65001) {
				encoding = ENCODING;
			}
			try {
				// The SERVICE key matches in any case, but its value is compared exactly, so "wfs"
				// is rejected here, whereas the POST path accepts any case; MXP-WFS requests leave
				// through their own handler and bypass the version check.
				string service = GetValue( Params, "SERVICE");
				switch( service) {
					case "WFS" : break;
					case "MXP-WFS" : MxpWfsProcess( Params, outputStream, encoding); return;
					default :
						String message = WfsResourceManager.GetString( "TeltaTro.Wfs.Server.Handler.InvalidService");
        				message = String.Format( message, service);
						throw new ApplicationException( message);
				}
				String version = GetValue( Params, "VERSION");
				// Responses are written to memory first, so a request that fails midway sends only
				// the exception report and none of the partial output.
				MemoryStream resultStream = new MemoryStream();
				XmlTextWriter w = new XmlTextWriter( resultStream, encoding);
				String request = GetValue( Params, "REQUEST");
				// GetCapabilities is answered before the version checks, so VERSION may be omitted
				// for that request only.
				if("GetCapabilities".Equals( request)) {
					GetCapabilities( w);
					resultStream.Position = 0;
					resultStream.WriteTo( outputStream);
					return;
				}
				// Every other request needs VERSION present and exactly "1.0.0".
				if(version == null) {
					throw new WfsException( WfsResourceManager.GetString( "TeltaTro.Wfs.Server.Handler.VersionParameterMissing"));
				}
				if(!"1.0.0".Equals( version)) {
					String message = WfsResourceManager.GetString( "TeltaTro.Wfs.Server.Handler.UnsupportedVersion");
			    	message = String.Format( message, version);
					throw new ApplicationException( message);
				}
				// The configured namespace manager resolves the prefixes used in TYPENAME values.
				XmlNamespaceManager manager = _Config.NamespaceManager;
				switch(request) {
					case "DescribeFeatureType" :
						DescribeFeatureType DescribeFeatureType = DescribeFeatureTypeReader.Create( Params, manager);
						this.DescribeFeatureType( DescribeFeatureType, w);
						resultStream.Position = 0;
						resultStream.WriteTo( outputStream);
						return;
					case "GetFeature" :
						GetFeature GetFeature = GetFeatureReader.Read( Params, manager, _Config);
						this.GetFeature( GetFeature, w);
						resultStream.Position = 0;
						resultStream.WriteTo( outputStream);
						return;
				}
				{
					// Reached by unknown or missing REQUEST values, since neither switch case
					// matched and both cases return.
					String message = WfsResourceManager.GetString( "TeltaTro.Wfs.Server.Handler.UnknownRequestValue");
		        	message = String.Format( message, request);
					throw new ApplicationException( message);
				}
			}catch(Exception e) {
				// The exception report is written straight to the response stream with code -1 and
				// the exception's message as its text.
				XmlTextWriter w = new XmlTextWriter(outputStream, encoding);
				SendServiceException( "-1", null, e.Message, w);
				w.Flush();
			}
		}

		/// <summary>
		/// Processes a WFS request as XML.
		/// </summary>
		/// <param name="xmlReader">
		/// The <see cref="System.Xml.XmlReader" /> containing the WFS request.
		/// </param>
		/// <param name="outputStream">
		/// The <see cref="System.IO.Stream" /> to send the response to.
		/// </param>
		/// <param name="encoding">
		/// The <see cref="System.Text.Encoding" /> from the request. Also to be used for the response.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		/// If any of the method arguments is null.
		/// </exception>
		public void Process(XmlReader xmlReader, Stream outputStream, System.Text.Encoding encoding) {
			// Same lazy creation of the EPSG:4326 system as the GET overload; it runs before the
			// argument checks.
			if( WGS84 == null) {
				WGS84 = Session.Current.CoordSysFactory.CreateCoordSys("4326", CodeSpace.Epsg);
			}
			if(xmlReader == null) {
				throw new ArgumentNullException( "xmlReader");
			}
			if(outputStream == null) {
				throw new ArgumentNullException( "OutputStream");
			}
			if(encoding == null) {
				throw new ArgumentNullException( "encoding");
			}
			if( _Config.ValidateRequests) {
				xmlReader = XmlReader.Create( xmlReader, xmlReader.Settings);
			}
			if(encoding.CodePage == 65001) {
				encoding = ENCODING;
			}
			try {
				MemoryStream resultStream = new MemoryStream();
				XmlTextWriter w = new XmlTextWriter(resultStream, encoding);
				// Indentation is applied both here and in the catch block, so errors and results
				// use the same layout.
				if(_Config.HumanReadableResponse) {
					w.Formatting = Formatting.Indented;
				}
				// MoveToContent skips the XML declaration, whitespace and comments and stops on
				// the root element, whose attributes are read next.
				xmlReader.MoveToContent();
				String service = xmlReader.GetAttribute( "service");
				// Upper-casing makes the service attribute case-insensitive; a missing attribute
				// is rejected and formatted into the message as null.
				if(service == null || !"WFS".Equals( service.ToUpper())) {
					String message = WfsResourceManager.GetString( "TeltaTro.Wfs.Server.Handler.InvalidService");
				    message = String.Format( message, service);
					throw new ApplicationException( message);
				}
				// GetCapabilities is exempt from the version check; every other root element must
				// carry version="1.0.0".
				if( xmlReader.IsStartElement( "GetCapabilities", WFS_NAMESPACE_URI)) {
					GetCapabilities( w);
				}else{
					String version = xmlReader.GetAttribute("version");
					if(version == null) {
						throw new System.Xml.XmlException( WfsResourceManager.GetString( "TeltaTro.Wfs.Server.Handler.VersionAttributeMissing"));
					}
					if(!"1.0.0".Equals(version)) {
						String message = WfsResourceManager.GetString( "TeltaTro.Wfs.Server.Handler.UnsupportedVersion");
				    	message = String.Format( message, version);
						throw new ApplicationException( message);
					}
					// The root element is tested in the WFS namespace, so a correctly named
					// element in another namespace falls to the unknown-request error.
					if( xmlReader.IsStartElement( "DescribeFeatureType", WFS_NAMESPACE_URI)) {
						DescribeFeatureType DescribeFeatureType = DescribeFeatureTypeReader.Create( xmlReader);
						this.DescribeFeatureType(DescribeFeatureType, w);
					} else if( xmlReader.IsStartElement( "GetFeature", WFS_NAMESPACE_URI)) {
						GetFeature GetFeature = GetFeatureReader.Read( xmlReader);
						this.GetFeature( GetFeature, w);
					}else{
						{
							String message = WfsResourceManager.GetString( "TeltaTro.Wfs.Server.Handler.UnknownRequest");
			            	message = String.Format( message, xmlReader.NamespaceURI, xmlReader.LocalName);
							throw new ApplicationException( message);
						}
					}
				}
				// The writer buffers internally, so it is flushed before the memory stream is
				// copied; otherwise trailing output could be lost.
				w.Flush();
				resultStream.WriteTo( outputStream);
			} catch(Exception e) {
				// A new writer is opened on the real output stream, and anything already buffered
				// in the memory stream is discarded.
				XmlTextWriter w = new XmlTextWriter(outputStream, encoding);
				if(_Config.HumanReadableResponse) {
					w.Formatting = Formatting.Indented;
				}
				SendServiceException( "-1", null, e.Message, w);
				w.Flush();
			}
		}

		/// <summary>
		/// Writes the WFS_Capabilities document in four parts: service metadata from the
		/// configuration; the request list, where GetCapabilities and DescribeFeatureType are
		/// offered through GET and POST but GetFeature only through POST; one FeatureType per
		/// configured table, with SRS and WGS84 bounds; and the supported filter operators.
		/// </summary>
		private void GetCapabilities(XmlWriter w) {
			w.WriteStartDocument();
			w.WriteStartElement("WFS_Capabilities", WFS_NAMESPACE_URI);
			w.WriteAttributeString("ogc", XMLNS_NAMESPACE_URI, OGC_NAMESPACE_URI);
			String[] FeatureNamespaces = _Config.FeatureNamespaces;
			// One xmlns declaration per feature namespace, using the configured prefix, so the
			// prefix:name values in FeatureType/Name can be resolved.
			foreach(String ns in FeatureNamespaces) {
				w.WriteAttributeString(_Config.GetPrefix(ns), XMLNS_NAMESPACE_URI, ns);
			}
			w.WriteAttributeString("xsi", XMLNS_NAMESPACE_URI, XSI_NAMESPACE_URI);
			w.WriteAttributeString("schemaLocation", XSI_NAMESPACE_URI, "http://schemas.opengis.net/wfs/1.0.0/WFS-capabilities.xsd");
			w.WriteAttributeString("version", "1.0.0");
			w.WriteAttributeString("updateSequence", "0");

			// Service
			w.WriteStartElement("Service", WFS_NAMESPACE_URI);
			w.WriteElementString("Name", WFS_NAMESPACE_URI, _Config.Service.Name);
			w.WriteElementString("Title", WFS_NAMESPACE_URI, _Config.Service.Title);
			// Optional service metadata is written only when configured; Name, Title and
			// OnlineResource are written unconditionally.
			if(_Config.Service.Abstract != null) {
				w.WriteElementString("Abstract", WFS_NAMESPACE_URI, _Config.Service.Abstract);
			}
			if( _Config.Service.Keywords != null) {
				w.WriteElementString("Keywords", WFS_NAMESPACE_URI, _Config.Service.Keywords);
			}
			w.WriteElementString("OnlineResource", WFS_NAMESPACE_URI, _Config.Service.OnlineResource);
			if( _Config.Service.Fees != null) {
				w.WriteElementString("Fees", WFS_NAMESPACE_URI, _Config.Service.Fees);
			}
			if(_Config.Service.AccessConstraints != null) {
				w.WriteElementString("AccessConstraints", WFS_NAMESPACE_URI, _Config.Service.AccessConstraints);
			}
			w.WriteEndElement();

			// Capability
			w.WriteStartElement("Capability", WFS_NAMESPACE_URI);
			w.WriteStartElement("Request", WFS_NAMESPACE_URI);
			w.WriteStartElement("GetCapabilities", WFS_NAMESPACE_URI);
			w.WriteStartElement("DCPType", WFS_NAMESPACE_URI);
			w.WriteStartElement("HTTP", WFS_NAMESPACE_URI);
			w.WriteStartElement("Get", WFS_NAMESPACE_URI);
			w.WriteAttributeString("onlineResource", _Config.Service.OnlineResource);
			w.WriteEndElement();
			w.WriteStartElement("Post", WFS_NAMESPACE_URI);
			w.WriteAttributeString("onlineResource", _Config.Service.OnlineResource);
			w.WriteEndElement();
			w.WriteEndElement();
			w.WriteEndElement();
			w.WriteEndElement();
			w.WriteStartElement("DescribeFeatureType", WFS_NAMESPACE_URI);
			w.WriteStartElement("SchemaDescriptionLanguage", WFS_NAMESPACE_URI);
			// WriteElementString with a null value produces an empty element such as an empty
			// XMLSCHEMA tag, which is how the capability flags here are expressed.
			w.WriteElementString("XMLSCHEMA", WFS_NAMESPACE_URI, null);
			w.WriteEndElement();
			w.WriteStartElement("DCPType", WFS_NAMESPACE_URI);
			w.WriteStartElement("HTTP", WFS_NAMESPACE_URI);
			w.WriteStartElement("Get", WFS_NAMESPACE_URI);
			w.WriteAttributeString("onlineResource", _Config.Service.OnlineResource);
			w.WriteEndElement();
			w.WriteStartElement("Post", WFS_NAMESPACE_URI);
			w.WriteAttributeString("onlineResource", _Config.Service.OnlineResource);
			w.WriteEndElement();
			w.WriteEndElement();
			w.WriteEndElement();
			w.WriteEndElement();
			w.WriteStartElement("GetFeature", WFS_NAMESPACE_URI);
			w.WriteStartElement("ResultFormat", WFS_NAMESPACE_URI);
			w.WriteElementString("GML2", WFS_NAMESPACE_URI, null);
			w.WriteEndElement();
			w.WriteStartElement("DCPType", WFS_NAMESPACE_URI);
			w.WriteStartElement("HTTP", WFS_NAMESPACE_URI);
			w.WriteStartElement("Post", WFS_NAMESPACE_URI);
			w.WriteAttributeString("onlineResource", _Config.Service.OnlineResource);
			w.WriteEndElement();
			w.WriteEndElement();
			w.WriteEndElement();
			w.WriteEndElement();
			w.WriteEndElement();
			w.WriteEndElement();

			// Feature Type List
			w.WriteStartElement("FeatureTypeList", WFS_NAMESPACE_URI);
			w.WriteStartElement("Operations", WFS_NAMESPACE_URI);
			w.WriteElementString("Query", WFS_NAMESPACE_URI, null);
			w.WriteEndElement();
			// Every configured table is collected and loaded so that the catalog lookups below can
			// succeed.
			ArrayList tables = new ArrayList();
			foreach(DictionaryEntry entry in _Config.Tables) {
				tables.Add( entry.Value as WfsTable);
			}
			LoadTables( _Config.ConnectionSet, tables);
			foreach(WfsTable nextTable in tables) {
				w.WriteStartElement("FeatureType", WFS_NAMESPACE_URI);
				w.WriteElementString("Name", WFS_NAMESPACE_URI, nextTable.Prefix + ":" + nextTable.Name);
				if(nextTable.Title != null) {
					w.WriteElementString("Title", WFS_NAMESPACE_URI, nextTable.Title);
				}
				if(nextTable.Abstract != null) {
					w.WriteElementString("Abstract", WFS_NAMESPACE_URI, nextTable.Abstract);
				}
				if(nextTable.Keywords != null) {
					w.WriteElementString("Keywords", WFS_NAMESPACE_URI, nextTable.Keywords);
				}
				MapTable table = Session.Current.Catalog[nextTable.Name];
				FeatureLayer mapLayer = new FeatureLayer( table);
				CoordSys coordSys = mapLayer.CoordSys;
				// A missing or zero EPSG code means the system has no EPSG identifier, so the
				// system's SRS string is published instead; code 4326 becomes "epsg:4326".
				String srs = coordSys.Code( CodeSpace.Epsg);
				if(srs != null && !"0".Equals( srs)) {
					srs = "epsg:" + srs;
				} else {
					srs = coordSys.SrsString;
				}
				w.WriteElementString("SRS", WFS_NAMESPACE_URI, srs);
				TeltaTro.Geometry.DRect bounds = mapLayer.Bounds;
				// LatLongBoundingBox must be geographic, so bounds in any other system are
				// transformed in place to EPSG:4326 through the ref parameter.
				if( !coordSys.Equals(WGS84)) {
					TeltaTro.Geometry.CoordSys src = coordSys;
					TeltaTro.Geometry.CoordSys dst = WGS84;
					TeltaTro.Geometry.CoordinateTransform ct = Session.Current.CoordSysFactory.CreateCoordinateTransform(src, dst);
					ct.CoordSys1ToCoordSys2( ref bounds);
				}
				w.WriteStartElement("LatLongBoundingBox", WFS_NAMESPACE_URI);
				// XmlConvert formats the doubles culture-invariantly, so a decimal point is used
				// whatever the server culture.
				w.WriteAttributeString("minx", XmlConvert.ToString(bounds.x1));
				w.WriteAttributeString("miny", XmlConvert.ToString(bounds.y1));
				w.WriteAttributeString("maxx", XmlConvert.ToString(bounds.x2));
				w.WriteAttributeString("maxy", XmlConvert.ToString(bounds.y2));
				w.WriteEndElement(); // LatLongBoundingBox
				w.WriteEndElement(); // FeatureType
			}
			w.WriteEndElement(); // FeatureTypeList

			// Filter Capabilities
			w.WriteStartElement("Filter_Capabilities", OGC_NAMESPACE_URI);
			w.WriteStartElement("Spatial_Capabilities", OGC_NAMESPACE_URI);
			w.WriteStartElement("Spatial_Operators", OGC_NAMESPACE_URI);
			w.WriteElementString("BBOX", OGC_NAMESPACE_URI, null);
			w.WriteElementString("Equals", OGC_NAMESPACE_URI, null);
			w.WriteElementString("Disjoint", OGC_NAMESPACE_URI, null);
			w.WriteElementString("Intersect", OGC_NAMESPACE_URI, null);
			w.WriteElementString("Within", OGC_NAMESPACE_URI, null);
			w.WriteElementString("Contains", OGC_NAMESPACE_URI, null);
			w.WriteEndElement();
			w.WriteEndElement();
			w.WriteStartElement("Scalar_Capabilities", OGC_NAMESPACE_URI);	// Scalar_Capabilities
			w.WriteElementString("Logical_Operators", OGC_NAMESPACE_URI, null);
			w.WriteStartElement("Comparison_Operators", OGC_NAMESPACE_URI);
			w.WriteElementString("Simple_Comparisons", OGC_NAMESPACE_URI, null);
			w.WriteElementString("NullCheck", OGC_NAMESPACE_URI, null);
			w.WriteEndElement();
			w.WriteStartElement("Arithmetic_Operators", OGC_NAMESPACE_URI);	// Arithmetic_Operators
			w.WriteElementString("Simple_Arithmetic", OGC_NAMESPACE_URI, null);
			w.WriteEndElement();
			w.WriteEndElement();	// Scalar_Capabilities
			w.WriteEndElement();	// Filter_Capabilities
			w.WriteEndElement();	// WFS_Capabilities
			w.WriteEndDocument();
			w.Flush(); 
		}

		/// <summary>
		/// Answers DescribeFeatureType in one of three ways. With several namespaces and no type
		/// names, it emits a schema of imports, one per configured namespace, listing all of that
		/// namespace's tables. With several namespaces and type names, the imports list only the
		/// requested types. With a single namespace, it emits the full schema, with an element and
		/// a complexType per table.
		/// </summary>
		private void DescribeFeatureType( DescribeFeatureType Request, XmlWriter w) {
			string outputFormat = Request.OutputFormat;
			// Only a missing format or XMLSCHEMA is accepted; anything else throws before any
			// output is written.
			switch( outputFormat) {
			case null :
				break;
			case "XMLSCHEMA" :
				break;
			default :
				String message = WfsResourceManager.GetString( "TeltaTro.Wfs.Server.Handler.UnsupportedOutputFormat");
	        	message = String.Format( message, Request.OutputFormat);
				throw new ApplicationException( message);
			}
			IList typeNames = Request.Typenames;
			string[] namespaces;
			// With no type names the configured namespaces are used; otherwise the distinct
			// namespaces of the requested types are used, in first-seen order.
			if( typeNames == null || typeNames.Count == 0) {
				namespaces = _Config.FeatureNamespaces;
			} else {
				ArrayList ns = new ArrayList();
				foreach( TypeName typeName in typeNames) {
					if( !ns.Contains( typeName.Namespace))
						ns.Add( typeName.Namespace);
				}
				namespaces = (string[]) ns.ToArray(typeof(string));
			}
			if(namespaces.Length > 1) {
				if( typeNames == null || typeNames.Count == 0) {
					w.WriteStartDocument();
					w.WriteStartElement("schema", XS_NAMESPACE_URI);
					w.WriteAttributeString("attributeFormDefault", "unqualified");
					w.WriteAttributeString("elementFormDefault", "qualified");
					w.WriteAttributeString("version", "1.0");
					foreach(string ns in namespaces) {
						w.WriteStartElement("import", XS_NAMESPACE_URI);
						w.WriteAttributeString("namespace", ns);
						StringBuilder schemaLocationBuilder = new StringBuilder();
						// The schemaLocation is a relative query with no OnlineResource in front;
						// ToString(0, Length-1) drops the trailing comma, so tables A and B under
						// prefix p give "...&TYPENAME=p:A,p:B".
						schemaLocationBuilder.Append("?REQUEST=DescribeFeatureType&SERVICE=WFS&VERSION=1.0.0&TYPENAME=");
						foreach(WfsTable table in _Config.TablesInNamespace(ns)) {
							schemaLocationBuilder.Append(table.Prefix + ":" + table.Name);
							schemaLocationBuilder.Append(',');
						}
						w.WriteAttributeString("schemaLocation", schemaLocationBuilder.ToString(0, schemaLocationBuilder.Length-1));
						w.WriteEndElement();
					}
					w.WriteEndElement();
					w.WriteEndDocument();
					w.Flush();
					return;
				}
				w.WriteStartDocument();
				w.WriteStartElement("schema", XS_NAMESPACE_URI);
				w.WriteAttributeString("attributeFormDefault", "unqualified");
				w.WriteAttributeString("elementFormDefault", "qualified");
				w.WriteAttributeString("version", "1.0");
				foreach(string ns in namespaces) {
					w.WriteStartElement("import", XS_NAMESPACE_URI);
					w.WriteAttributeString("namespace", ns);
					StringBuilder schemaLocationBuilder = new StringBuilder();
					schemaLocationBuilder.Append("?REQUEST=DescribeFeatureType&SERVICE=WFS&VERSION=1.0.0&TYPENAME=");
					ArrayList addedFeatures = new ArrayList();
					foreach(TypeName typeName in typeNames) {
						// Only types in the current namespace are listed, and a TypeName already
						// added is skipped, using the equality TypeName defines.
						if((typeName.Namespace == ns )&&(!addedFeatures.Contains(typeName))) { 
							addedFeatures.Add(typeName);
							WfsTable t = _Config.GetTable( typeName.Name);
							schemaLocationBuilder.Append(t.Prefix + ":" + t.Name);
							schemaLocationBuilder.Append(',');
						}
					}
					w.WriteAttributeString("schemaLocation", schemaLocationBuilder.ToString(0, schemaLocationBuilder.Length-1));
					w.WriteEndElement();
				}
				w.WriteEndElement();
				w.WriteEndDocument();
				w.Flush();
				return;
			}
			// The single namespace and its prefix are recorded on the shared configuration before
			// the tables are resolved.
			_Config.NamespaceUri = namespaces[0];
			_Config.NamespacePrefix = _Config.GetPrefix( namespaces[0]);
			WfsTable[] tables;
			// Without type names, every table in the namespace is described; otherwise one entry
			// is made per type name, in request order, looked up by name alone.
			if( typeNames == null || typeNames.Count == 0) {
				tables = _Config.TablesInNamespace(_Config.NamespaceUri);
			} else {
				ArrayList list = new ArrayList(typeNames.Count);
				foreach(TypeName typeName in typeNames) {
					list.Add( _Config.GetTable( typeName.Name));
				}
				tables = (WfsTable[]) list.ToArray(typeof(WfsTable));
			}
			// Loading registers the tables' data sources, which the TableInfo lookups inside the
			// complexType loop need.
			LoadTables( _Config.ConnectionSet, tables);
			w.WriteStartDocument();
			w.WriteStartElement("schema", XS_NAMESPACE_URI);
			w.WriteAttributeString("targetNamespace", _Config.NamespaceUri);
			// Declaring the configured prefix for the target namespace lets LookupPrefix below
			// return it for tables whose Uri is that namespace.
			w.WriteAttributeString("xmlns", _Config.GetPrefix( namespaces[0]), XMLNS_NAMESPACE_URI, _Config.NamespaceUri);
			w.WriteAttributeString("xmlns", "xs", XMLNS_NAMESPACE_URI, XS_NAMESPACE_URI);
			w.WriteAttributeString("xmlns", "gml", XMLNS_NAMESPACE_URI, "http://www.opengis.net/gml");
			w.WriteAttributeString("elementFormDefault", "qualified");
			w.WriteStartElement("import", XS_NAMESPACE_URI);
			w.WriteAttributeString("namespace", "http://www.opengis.net/gml");
			w.WriteAttributeString("schemaLocation", "http://schemas.opengis.net/gml/2.1.2/feature.xsd");
			w.WriteEndElement();
			w.WriteStartElement("import", XS_NAMESPACE_URI);
			w.WriteAttributeString("namespace", WFS_NAMESPACE_URI);
			w.WriteAttributeString("schemaLocation", "http://schemas.opengis.net/wfs/1.0.0/WFS-basic.xsd");
			w.WriteEndElement();
			foreach(WfsTable featureTable in tables) {
				// The element's type attribute is built from the prefix bound for the table's Uri,
				// so element "Roads" gets type "p:Roads_Type".
				string prefix = w.LookupPrefix( featureTable.Uri);
				w.WriteStartElement("element", XS_NAMESPACE_URI);				// Element
				w.WriteAttributeString("name", featureTable.Name);
				w.WriteAttributeString("type", prefix + ":" + featureTable.Name + "_Type");
				w.WriteAttributeString("substitutionGroup", "gml:_Feature");
				w.WriteEndElement();	// Element
			}
			// Each complexType extends gml:AbstractFeatureType and lists the catalog columns in
			// catalog order.
			foreach(WfsTable featureTable in tables) {
				w.WriteStartElement("complexType", XS_NAMESPACE_URI);	// ComplexType
				w.WriteAttributeString("name", featureTable.Name + "_Type");
				w.WriteStartElement("complexContent", XS_NAMESPACE_URI);	// ComplexContent
				w.WriteStartElement("extension", XS_NAMESPACE_URI);	// Extension
				w.WriteAttributeString("base", "gml:AbstractFeatureType");
				w.WriteStartElement("sequence", XS_NAMESPACE_URI);	// Sequence
				WfsTable table = _Config.GetTable( featureTable.Name);
				TableInfo tableInfo = Session.Current.Catalog[featureTable.Name].TableInfo;
				Columns columns = tableInfo.Columns;
				foreach(Column column in columns) {
					// Columns published under a gml: name are skipped because the GML base type
					// already supplies those properties, except the column aliased Obj, which is
					// still emitted below.
					string columnName = table.QualifiedName( column.Alias);
					if(column.Alias != "Obj" && columnName.StartsWith( "gml:")) {
						continue;
					}
					bool mandatory = table.IsMandatory( column.Alias);
					string smallType = null;
					DbType type = column.DataType;
					// Maps column types to XML Schema types. Geometry is written inline, style,
					// raster, grid, WMS, key and binary columns are left out, and unknown types
					// throw. For example, a nullable Integer column POP that is not mandatory
					// becomes an element with name POP, nillable true, type xs:int, minOccurs 0
					// and maxOccurs 1.
					switch( type) {
					case DbType.Bool :
						smallType = "xs:boolean";
						break;
					case DbType.Date :
						smallType = "xs:date";
						break;
					case DbType.Float :
						smallType = "xs:double";
						break;
					case DbType.Decimal :
						smallType = "xs:double";
						break;
					case DbType.Geometry :
						w.WriteStartElement("element", XS_NAMESPACE_URI);	// Element
						// A geometry column published under a gml: name references that GML
						// property element directly; any other geometry column becomes a local
						// element whose content is any gml:_Geometry.
						if(columnName.StartsWith( "gml:")) {
							w.WriteAttributeString("ref", columnName);
							w.WriteAttributeString("minOccurs", mandatory ? "1" : "0");
							w.WriteAttributeString("maxOccurs", "1");
						}else{
							w.WriteAttributeString("name", columnName);
							w.WriteAttributeString("minOccurs", mandatory ? "1" : "0");
							w.WriteAttributeString("maxOccurs", "1");
							w.WriteStartElement("complexType", XS_NAMESPACE_URI);	// ComplexType
							w.WriteStartElement("sequence", XS_NAMESPACE_URI);	// Sequence
							w.WriteStartElement("element", XS_NAMESPACE_URI);	// Element
							w.WriteAttributeString("ref", "gml:_Geometry");
							w.WriteEndElement();	// Element
							w.WriteEndElement();	// Sequence
							w.WriteEndElement();	// ComplexType
						}
						w.WriteEndElement();	// Element
						break;
					case DbType.Integer :
						smallType = "xs:int";
						break;
					case DbType.SmallInt :
						smallType = "xs:short";
						break;
					case DbType.Char :
						smallType = "xs:string";
						break;
					case DbType.Style :
					case DbType.Raster :
					case DbType.Grid :
					case DbType.Wms :
					case DbType.Key :
					case DbType.Binary :
						break;
					default:
					{
						String message = WfsResourceManager.GetString("TeltaTro.Wfs.Server.Handler.UnknownMIDbType");
    		        	message = String.Format(message, type);
						throw new ApplicationException(message);
					}
					}
					if(smallType != null) {
						w.WriteStartElement("element", XS_NAMESPACE_URI);
						w.WriteAttributeString("name", columnName);
						w.WriteAttributeString("nillable", column.Nullable ? "true" : "false");
						w.WriteAttributeString("type", smallType);
						w.WriteAttributeString("minOccurs", mandatory ? "1" : "0");
						w.WriteAttributeString("maxOccurs", "1");
						w.WriteEndElement();	// Element
					}
				}
				w.WriteEndElement();	// Sequence
				w.WriteEndElement();	// Extension
				w.WriteEndElement();	// ComplexContent
				w.WriteEndElement();	// ComplexType
			}
			w.WriteEndElement();	// Schema
			w.WriteEndDocument();
			w.Flush();
		}

		/// <summary>
		/// Writes the wfs:FeatureCollection for GML2 output. It declares the namespaces, builds the
		/// xsi:schemaLocation pairs, and writes boundedBy, then writes featureMember elements until
		/// maxFeatures have been written across all collections; -1 means no limit.
		/// </summary>
		private void SendGml2(IList FeatureCollections, TeltaTro.Geometry.Envelope Bounds, XmlWriter w, int maxFeatures) {
			ArrayList wfsTables = new ArrayList();
			Hashtable prefix2ns = new Hashtable();
			// prefix2ns holds one URI per prefix, so a later table with the same prefix replaces
			// the earlier URI.
			foreach(GetFeatureResult nextFeature in FeatureCollections) {
				WfsTable wfsTable = _Config.GetTable( nextFeature.Alias);
				wfsTables.Add( wfsTable);
				prefix2ns[wfsTable.Prefix] = wfsTable.Uri;
			}
			w.WriteStartDocument();
			w.WriteStartElement("wfs", "FeatureCollection", WFS_NAMESPACE_URI);
			w.WriteAttributeString("wfs", XMLNS_NAMESPACE_URI, WFS_NAMESPACE_URI);
			w.WriteAttributeString("gml", XMLNS_NAMESPACE_URI, "http://www.opengis.net/gml");
			foreach(DictionaryEntry de in prefix2ns) {
				// With a single namespace it becomes the default namespace, so the unprefixed
				// feature elements below fall into it; with several namespaces each gets a
				// prefixed declaration, and each feature element redeclares the default namespace
				// itself.
				if( prefix2ns.Count == 1) {
					w.WriteAttributeString("xmlns", (string) de.Value);
				} else {
					w.WriteAttributeString((string) de.Key,XMLNS_NAMESPACE_URI,  (string) de.Value);
				}	
			}
			w.WriteAttributeString("xsi", XMLNS_NAMESPACE_URI, XSI_NAMESPACE_URI);
			StringBuilder schemaLocationBuilder = new StringBuilder();
			schemaLocationBuilder.Append( WFS_NAMESPACE_URI);
			schemaLocationBuilder.Append( " ");
			schemaLocationBuilder.Append( "http://schemas.opengis.net/wfs/1.0.0/WFS-basic.xsd");
			schemaLocationBuilder.Append( " ");
			// Pairs each feature namespace with a DescribeFeatureType URL. With one namespace the
			// value reads: the WFS namespace, WFS-basic.xsd, the feature namespace,
			// OnlineResource?REQUEST=DescribeFeatureType&SERVICE=WFS&VERSION=1.0.0&TYPENAME=p:A.
			// The final trailing comma is removed when the attribute is written.
			foreach(DictionaryEntry entry in prefix2ns) {
				schemaLocationBuilder.Append(  entry.Value);// namespaces
				schemaLocationBuilder.Append( " ");
				schemaLocationBuilder.Append( _Config.Service.OnlineResource);
				schemaLocationBuilder.Append( "?REQUEST=DescribeFeatureType&SERVICE=WFS&VERSION=1.0.0&TYPENAME=");
				foreach(WfsTable table in wfsTables) {
					if( table.Prefix == (string)entry.Key) {
						schemaLocationBuilder.Append(table.Prefix + ":" + table.Name);
						schemaLocationBuilder.Append(",");
					}
				}
			}
			// End schema location
			w.WriteAttributeString("schemaLocation", XSI_NAMESPACE_URI, schemaLocationBuilder.ToString(0, schemaLocationBuilder.Length-1));
			w.WriteStartElement("boundedBy", "http://www.opengis.net/gml");
			// With no merged envelope, boundedBy holds gml:null: "missing" if any collection has
			// an Obj geometry column, otherwise "inapplicable"; the break leaves only the column
			// loop, which does not change the outcome.
			if(Bounds == null) {
				bool mandatory = false;
				foreach(GetFeatureResult nextFC in FeatureCollections) {
					TeltaTro.Data.Columns cols = nextFC.FeatureCollection.Columns;
					foreach(Column next in cols) {
						if("Obj".Equals(next.Alias) && next.DataType == DbType.Geometry) {
							mandatory = true;
							break;
						}	
					}
				}
				if(mandatory) {
					w.WriteElementString("null", "http://www.opengis.net/gml", "missing");	
				}
				else {
					w.WriteElementString("null", "http://www.opengis.net/gml", "inapplicable");
				}
			} else {
				Gml2Writer.PublishBox(w, Bounds);
			}
			w.WriteEndElement();	// BoundedBy
			// One counter spans all collections. With maxFeatures 5 and collections of 3 and 4
			// rows, all 3 are written, then 2, and the check after the inner loop ends the outer
			// loop.
			int numFeatures = 0;
			foreach(GetFeatureResult nextFC in FeatureCollections) {
				TeltaTro.Data.IFeatureCollection FC = nextFC.FeatureCollection;
				WfsTable table = _Config.GetTable( nextFC.Alias);
				foreach(TeltaTro.Data.Feature feature in FC) {
					if( (maxFeatures != -1) && (numFeatures >= maxFeatures) ) {							
						break;
					}	
					numFeatures++;
					w.WriteStartElement("featureMember", "http://www.opengis.net/gml");
					// The feature element is written with no explicit namespace, so it takes
					// whichever default namespace is in scope.
					w.WriteStartElement( nextFC.Alias);
					if( prefix2ns.Count > 1) {
						w.WriteAttributeString("xmlns", table.Uri);
					}
					TeltaTro.Data.Columns columns = feature.Columns;
					foreach(Column column in columns) {
						object value = feature[column.Alias];
						string columnName = column.Alias;
						// A database null becomes an empty element that carries an xsi:nil
						// attribute.
						if(value == System.DBNull.Value) {
							w.WriteStartElement( columnName);
							w.WriteAttributeString("xsi", "nil", XSI_NAMESPACE_URI, null);	// Nil
							w.WriteEndElement();
						}
						else {
							DbType dbType = column.DataType;
							switch(dbType) {
							case DbType.Char :
								// A character column named gml:boundedBy holds "x1,y1,x2,y2" text,
								// optionally followed by an EPSG code, and is published as a GML
								// box; the collection envelope's system takes precedence over the
								// code in the text.
								if(columnName == "gml:boundedBy") {
									Columns featureColumns = feature.Columns;
									Column boundedByColumn = featureColumns[column.Alias];
									CoordSys csys = null;
									if(FC.Envelope != null) {
										csys = FC.Envelope.CoordSys;
									}
									DRect rect = ParseGmlBoundedByString((string)feature[boundedByColumn.Alias], ref csys);
									w.WriteStartElement( columnName);
									Gml2Writer.PublishBox(w, rect, csys);
									w.WriteEndElement();
								}
								else {
									w.WriteElementString( columnName, (string) value);
								}
								break;
							case DbType.Bool :
								w.WriteElementString( columnName, XmlConvert.ToString( (bool) value));
								break;
							case DbType.Date :
								// Dates are published as yyyy-MM-dd, which matches the xs:date
								// type declared by DescribeFeatureType.
								w.WriteElementString( columnName, ((Date)value).DateTime().ToString("yyyy-MM-dd"));
								break;
							case DbType.Decimal :
								// The unbox requires the value to be a boxed double; any other
								// boxed type throws InvalidCastException, which Process reports as
								// a ServiceExceptionReport.
								w.WriteElementString( columnName, XmlConvert.ToString( (double) value));
								break;
							case DbType.Float :
								w.WriteElementString( columnName, XmlConvert.ToString( (double) value));
								break;
							case DbType.Integer :
								w.WriteElementString( columnName, XmlConvert.ToString( (int) value));
								break;
							case DbType.SmallInt :
								w.WriteElementString( columnName, XmlConvert.ToString( (short) value));
								break;
							case DbType.Geometry :
								// The feature's own geometry is written here regardless of the
								// column's value. Ellipses, rectangles and rounded rectangles are
								// converted to multipolygons for GML2.
								switch(feature.Geometry.Type) {
								case GeometryType.Ellipse :
									Ellipse ellipse = (Ellipse) feature.Geometry;
									w.WriteStartElement( columnName);
									Gml2Writer.PublishMultiPolygon(w, ellipse.CreateMultiPolygon(ELLIPSE_RESOLUTION));
									w.WriteEndElement();
									break;
								case GeometryType.FeatureGeometryCollection :
									w.WriteStartElement( columnName);
									Gml2Writer.PublishMultiGeometry(w, (FeatureGeometryCollection) feature.Geometry);
									w.WriteEndElement();
									break;
								case GeometryType.MultiCurve :
									w.WriteStartElement( columnName);
									MultiCurve multiCurve = (MultiCurve) feature.Geometry;
									// A single curve is written as a LineString unless the column
									// is published as gml:multiLineStringProperty, which requires
									// the multi form.
									if( multiCurve.CurveCount > 1 || columnName == "gml:multiLineStringProperty") {
										Gml2Writer.PublishMultiLineString(w, multiCurve);
									} else {
										Gml2Writer.PublishLineString(w, multiCurve[0], true);
									}
									w.WriteEndElement();
									break;
								case GeometryType.MultiPoint :
									w.WriteStartElement( columnName);
									Gml2Writer.PublishMultiPoint(w, (MultiPoint) feature.Geometry);
									w.WriteEndElement();
									break;
								case GeometryType.MultiPolygon :
									w.WriteStartElement( columnName);
									MultiPolygon multiPolygon =  (MultiPolygon) feature.Geometry;
									// Likewise, a single polygon is written as a Polygon unless
									// the property name requires a MultiPolygon.
									if( multiPolygon.PolygonCount > 1  || columnName == "gml:multiPolygonProperty") {
										Gml2Writer.PublishMultiPolygon(w, multiPolygon);
									} else {
										Gml2Writer.PublishPolygon(w, multiPolygon[0], true);
									}
									w.WriteEndElement();
									break;
								case GeometryType.Point :
									w.WriteStartElement( columnName);
									Gml2Writer.PublishPoint(w, (Point) feature.Geometry, true);
									w.WriteEndElement();
									break;
								case GeometryType.Rectangle :
									Rectangle rectangle = (Rectangle) feature.Geometry;
									w.WriteStartElement( columnName);
									Gml2Writer.PublishMultiPolygon(w, rectangle.CreateMultiPolygon());
									w.WriteEndElement();
									break;
								case GeometryType.RoundedRectangle :
									RoundedRectangle roundedRectangle = (RoundedRectangle) feature.Geometry;
									w.WriteStartElement( columnName);
									Gml2Writer.PublishMultiPolygon(w, roundedRectangle.CreateMultiPolygon());
									w.WriteEndElement();
									break;
								default:
								{
									String message = WfsResourceManager.GetString("TeltaTro.Wfs.Server.Handler.UnknownFeatureGeometry");
				   	            	message = String.Format(message, feature.Geometry.Type);
									throw new ApplicationException(message);
								}
								}
								break;
							case DbType.Style :
							case DbType.Raster :
							case DbType.Grid :
							case DbType.Wms :
							case DbType.Key :
							case DbType.Binary :
								break;
							default:
							{
								String message = WfsResourceManager.GetString("TeltaTro.Wfs.Server.Handler.UnknownMIDbType");
				           		message = String.Format(message, dbType);
								throw new ApplicationException(message);
							}
							}
						}
					}
					w.WriteEndElement();	// TypeName (table.Name)
					w.WriteEndElement();	// featureMember
				}
				// Stops the outer loop once the shared limit has been reached inside the last
				// collection.
				if((maxFeatures != -1) && (numFeatures >= maxFeatures)) {
					break;
				}
			}
			w.WriteEndElement();	// FeatureCollection
			w.WriteEndDocument();
			w.Flush();
		}

		/// <summary>
		/// Parses "x1,y1,x2,y2" with an optional fifth "EPSG:code" part into a rectangle and, only
		/// when csys is null, picks its system. For "0,0,10,5,EPSG:4326" with csys null, csys is
		/// created from code 4326 and DRect(0,0,10,5) is returned. A non-EPSG or missing fifth part
		/// falls back to WGS84, and fewer than four parts throws IndexOutOfRangeException.
		/// </summary>
		private TeltaTro.Geometry.DRect ParseGmlBoundedByString(string boundedBy, ref TeltaTro.Geometry.CoordSys csys) {
			string[] split = boundedBy.Split(",".ToCharArray());
			double x1 = Double.Parse(split[0]);
			double y1 = Double.Parse(split[1]);
			double x2 = Double.Parse(split[2]);
			double y2 = Double.Parse(split[3]);
			if(csys == null) {
				if( split.Length == 5) {
					string srsText = split[4];
					string[] srsParts = srsText.Split(":".ToCharArray());
					if(srsParts[0].ToUpper() == "EPSG") {
						csys = Session.Current.CoordSysFactory.CreateCoordSys(srsParts[1], TeltaTro.Geometry.CodeSpace.Epsg);
					}
				}
				if(csys == null) {
					csys = WGS84;
				}
			}
			return new DRect(x1, y1, x2, y2);
		}

		/// <summary>
		/// Runs each query in turn: it resolves the table, records its namespace on the
		/// configuration, loads the table, builds the filter and column list, searches the catalog,
		/// and merges the envelope. It then hands the collected results to the chosen output
		/// writer.
		/// </summary>
		private void GetFeature( GetFeature Request, XmlWriter w) {
			int maxFeatures = Request.MaxFeatures;
			TeltaTro.Geometry.Envelope bounds = null;
			ArrayList featureCollections = new ArrayList();
			foreach( Query query in Request.Queries) {
				TypeName typeName = query.TypeName;
				// Tables are found by name alone; an unknown name aborts the whole request with
				// both the namespace and the name in the message.
				WfsTable wfsTable = _Config.GetTable( typeName.Name);
				if(wfsTable == null) {
					String message = WfsResourceManager.GetString("TeltaTro.Wfs.Server.Handler.FeatureTypeNotFound");
	                message = String.Format(message, typeName.Namespace, typeName.Name);
					throw new ApplicationException(message);
				}
				// Each query overwrites the namespace state on the shared configuration, so after
				// several queries it holds the last query's table namespace.
				_Config.NamespaceUri = wfsTable.Uri;
				_Config.NamespacePrefix = _Config.GetPrefix( _Config.NamespaceUri);
				ArrayList tables = new ArrayList();
				tables.Add( wfsTable);
				LoadTables( _Config.ConnectionSet, tables);
				TeltaTro.Data.Table dataSource = Session.Current.Catalog[typeName.Name];
				String whereClause = null;
	            Parameters Params = new Parameters();
				if(query.Filter != null) {
					// Params accumulates the geometries named in the clause, and both are handed
					// to the search filter together.
					whereClause = CreateWhereClause(query.Filter, dataSource.TableInfo.Columns, Params, wfsTable);
				}
				string[] queryColumns = null;
				// When the table configures its columns and names specific properties, the array
				// holds the requested names plus the mandatory columns not requested. For example,
				// 2 names and 3 mandatory columns, one of them requested, give 3-1=2 extra slots
				// and a length of 4.
				if( wfsTable.Columns != null ) {
					if( query.PropertyNames != null && query.PropertyNames.Count > 0) {
						int numPropertyNames = query.PropertyNames.Count;
						int numAutomatics = wfsTable.MandatoryCount;
						if(numAutomatics > 0) {
							foreach(TeltaTro.Wfs.Client.PropertyName pn in query.PropertyNames) {
								if(wfsTable.IsMandatory( wfsTable.ColumnName(pn))) {
									numAutomatics--;
								}
							}
						}
						queryColumns = new string[numPropertyNames + numAutomatics];
						int columnIndex = 0;
						foreach(TableColumn tc in wfsTable.Columns) {
							if(tc.IsMandatory || query.PropertyNames.Contains(tc.PropertyName)) {
								// A column published under another name is selected with an alias,
								// such as "NAME" AS "gml:name", so the result columns carry the
								// published names used in the output.
								if(tc.QualifiedName != tc.ColumnName) {
									queryColumns[columnIndex++] = "\"" + tc.ColumnName + "\" AS \"" + tc.QualifiedName + "\"";
								}
								else {
									queryColumns[columnIndex++] = "\"" + tc.ColumnName + "\"";
								}
							}	
						}
					} else {
						// With no property names, every configured column is selected, in
						// configuration order.
						queryColumns = new string[wfsTable.Columns.Count];
						int columnIndex = 0;
						foreach(TableColumn tc in wfsTable.Columns) {
							if(tc.QualifiedName != tc.ColumnName) {
								queryColumns[columnIndex++] = "\"" + tc.ColumnName + "\" AS \"" + tc.QualifiedName + "\"";
							} else {
								queryColumns[columnIndex++] = "\"" + tc.ColumnName + "\"";
							}
						}
					}
				} else if( query.PropertyNames != null && query.PropertyNames.Count > 0 ) {
					queryColumns = new string[query.PropertyNames.Count];
					int columnIndex = 0;
					foreach(TeltaTro.Wfs.Client.PropertyName pn in query.PropertyNames) {
						string name = pn.Name;
						Column column = dataSource.TableInfo.Columns[name];
						queryColumns[columnIndex++] = "\"" + column.Alias + "\"";
					}
				}
				SqlExpressionFilter2 expressionFilter  = new SqlExpressionFilter2(whereClause, Params.Values);
				TeltaTro.Data.IResultSetFeatureCollection featureCollection = null;
				TeltaTro.Data.SearchInfo searchInfo = new TeltaTro.Data.SearchInfo( new TeltaTro.Data.QueryDefinition( expressionFilter, queryColumns));
				featureCollection = Session.Current.Catalog.Search(dataSource, searchInfo);
				// maxFeatures becomes the remaining budget. With a limit of 10, a first result of
				// 6 leaves 4, and a second result of 4 leaves 0 and stops the loop. SendGml2 still
				// receives the original limit for trimming.
				if(maxFeatures != -1) {
					maxFeatures = maxFeatures - featureCollection.Count;
				}
				// The first non-null envelope is copied; each later one is transformed into that
				// first system and merged, so the combined bounds keep the first query's system.
				TeltaTro.Geometry.Envelope featureBounds = featureCollection.Envelope;
				if(featureBounds != null) {
					if(bounds == null) {
						bounds = featureBounds.CopyEnvelope();
					}
					else {
						TeltaTro.Geometry.DRect rect = new DRect(featureBounds.Bounds.x1, featureBounds.Bounds.y1, featureBounds.Bounds.x2, featureBounds.Bounds.y2);
						Session.Current.CoordSysFactory.CreateCoordinateTransform(featureBounds.CoordSys, bounds.CoordSys).CoordSys1ToCoordSys2(ref rect);
						rect.MergeRects(bounds.Bounds);
						bounds = new Envelope(bounds.CoordSys, rect);
					}
				}
				featureCollections.Add( new GetFeatureResult( wfsTable.Name, featureCollection));
				if( maxFeatures == 0) {
					break;
				}
			}
			// Missing or GML2 output goes to SendGml2; GML3 goes to SendGml3. Any other value
			// throws after all searches have already run.
			switch( Request.OutputFormat) {
			case null :
			case "GML2" :
				SendGml2(featureCollections, bounds, w, Request.MaxFeatures);
				return;
			case "GML3" :
				SendGml3(featureCollections, bounds, w); // TeltaTro Extension = no feature limiting
				return;
			}
			{
				String message = WfsResourceManager.GetString( "TeltaTro.Wfs.Server.Handler.UnknownOutputFormat");
	        	message = String.Format( message, Request.OutputFormat);
				throw new ApplicationException( message);
			}
		}

		/// <summary>
		/// Wraps each result collection in an mxp:FeatureCollectionList, leaving each collection's
		/// markup to GmlHandlerFactory.
		/// </summary>
		private void SendGml3(IList FeatureCollections, TeltaTro.Geometry.Envelope Bounds, XmlWriter w) {
			w.WriteStartDocument();
			w.WriteStartElement( "FeatureCollectionList", MXP_NAMESPACE_URI);
			w.WriteAttributeString("xmlns", "mxp", XMLNS_NAMESPACE_URI, MXP_NAMESPACE_URI);
			w.WriteAttributeString("xmlns", "gml", XMLNS_NAMESPACE_URI, "http://www.opengis.net/gml");
			foreach( GetFeatureResult next in FeatureCollections) {
				TeltaTro.Data.IFeatureCollection FC = next.FeatureCollection;
				GmlHandlerFactory.PublishFeatureCollection(MXP_NAMESPACE_URI, w, FC);
			}
			w.WriteEndElement();
			w.WriteEndDocument();
			w.Flush();
		}

		/// <summary>
		/// Builds an in-memory workspace document containing the raw connection set, the inner
		/// definitions of every given table and an empty map set, then loads it into a 1x1 empty
		/// map. Callers look tables up in Session.Current.Catalog directly after this call.
		/// </summary>
		internal static void LoadTables( string ConnectionSet, IList Tables) {
			MemoryStream wsStream = new System.IO.MemoryStream();
			XmlTextWriter wfsConnection = new XmlTextWriter( wsStream, System.Text.Encoding.UTF8);
			wfsConnection.WriteStartDocument();
			wfsConnection.WriteStartElement( "WorkSpace", MXP_NAMESPACE_URI);
			wfsConnection.WriteAttributeString( "version", "MXP_Workspace_1_0");
			wfsConnection.WriteAttributeString( "locale", "en_US");
			wfsConnection.WriteAttributeString( "date", "1970-07-24T03:24:00");
			// WriteRaw copies the text unescaped, so ConnectionSet must be a well-formed XML
			// fragment.
			wfsConnection.WriteRaw( ConnectionSet);
			wfsConnection.WriteStartElement( "DataSourceDefinitionSet", MXP_NAMESPACE_URI);
			foreach(WfsTable wfsTable in Tables) {
				StringReader stringReader = new StringReader( wfsTable.DataSourceDefinitionSet);
				XmlTextReader xmlReader = new XmlTextReader( stringReader);
				xmlReader.MoveToContent();
				// ReadInnerXml drops each definition's root element and keeps its children, so the
				// definitions of all tables end up side by side in one DataSourceDefinitionSet.
				wfsConnection.WriteRaw( xmlReader.ReadInnerXml());
			}
			wfsConnection.WriteEndElement();
			wfsConnection.WriteElementString("MapDefinitionSet", MXP_NAMESPACE_URI, null);
			wfsConnection.WriteEndDocument();
			wfsConnection.Flush();
			// The stream is rewound so the loader reads the document from its start.
			wsStream.Position = 0;
			TeltaTro.Mapping.MapLoader loader = new MapWorkSpaceLoader(wsStream);
			Map temporaryMap = Session.Current.MapFactory.CreateEmptyMap(new System.Drawing.Size(1,1));
			temporaryMap.Load(loader);
		}

		/// <summary>
		/// Writes an OGC ServiceExceptionReport with a single ServiceException. The locator is
		/// optional, and WriteString escapes the message text; both callers pass code -1 and no
		/// locator.
		/// </summary>
		private static void SendServiceException( string Code, string Locator, string Message, XmlWriter w) {
			w.WriteStartDocument();
			w.WriteStartElement("ServiceExceptionReport", OGC_NAMESPACE_URI);
			w.WriteAttributeString("xsi", XMLNS_NAMESPACE_URI, XSI_NAMESPACE_URI);
			w.WriteAttributeString("schemaLocation", XSI_NAMESPACE_URI, "http://www.opengis.net/ogc http://schemas.opengis.net/wms/1.1.1/OGC-exception.xsd");
			w.WriteAttributeString("version", "1.2.0");
			w.WriteStartElement("ServiceException", OGC_NAMESPACE_URI);
			w.WriteAttributeString("code", Code);
			if(Locator != null) {
				w.WriteAttributeString("locator", Locator);
			}
			if(Message != null) {
				w.WriteString(Message);
			}
			w.WriteEndElement();	// ServiceException
			w.WriteEndElement();	// ServiceExceptionReport
			w.WriteEndDocument();	// ServiceExceptionReport
		}

		/// <summary>
		/// Returns the first value whose key equals Parameter case-insensitively, or null. Keyless
		/// entries are skipped, so "?Service=WFS" answers a lookup for "SERVICE". A repeated key
		/// comes back as NameValueCollection's comma-joined value.
		/// </summary>
		private static string GetValue( NameValueCollection Params, string Parameter) {
			string[] keys = Params.AllKeys;
			foreach(string key in keys) {
				if( key != null && key.ToLower().Equals( Parameter.ToLower())) {
					object Value = Params.Get( key);
					if( Value != null && Value.GetType() == typeof( string)) {
						return Value as string;
					}
				}
			}
			return null;
		}
	    
		/// <summary>
		/// Creates a WHERE clause given an IFilter, TeltaTro data columns and the parameters collection for geometries.
		/// <para>
		/// Supports the BBOX, Contains, Disjoint, Equals, Intersects and Within spatial operations,
		/// the PropertyIsEqualTo, PropertyIsGreaterThan, PropertyIsGreaterThanOrEqualTo, PropertyIsLessThan,
		/// PropertyIsLessThanOrEqualTo, PropertyIsNotEqualTo and PropertyIsNull comparisons,
		/// the And, Or and Not logical operations and the Add, Sub, Mul and Div arithmetic operations.
		/// </para>
		/// </summary>
		/// <param name="filter">
		/// The <see cref="TeltaTro.Wfs.Client.IFilter" /> representing the WHERE clause.
		/// </param>
		/// <param name="columns">
		/// The TeltaTro Data <see cref="TeltaTro.Data.Columns" /> to limit the search on.
		/// </param>
		/// <param name="Params">
		/// A <see cref="TeltaTro.Wfs.Server.Parameters" /> collecting the geometries referenced by the clause.
		/// </param>
		/// <param name="wfsTable">
		/// The <see cref="TeltaTro.Wfs.Server.WfsTable" /> containing the collection of columns to be used for PropertyNames.
		/// May be null.
		/// </param>
		/// <returns>
		/// A SQL WHERE clause as a string.
		/// </returns>
		/// <exception cref="System.ArgumentNullException">
		/// If either <I>columns</I> or <I>Params</I> is null.
		/// </exception>
		/// <exception cref="System.NotSupportedException" />
		/// <exception cref="System.ApplicationException" />
		/// <example>
		/// CreateWhereClause( (And) (PropertyIsNotEqualTo (PropertyName tableAlias:Country) (Literal Zambia))
		///                          (PropertyIsNotEqualTo (PropertyName tableAlias:Country) (Literal Zimbabwe)),
		///                    dataSource.TableInfo.Columns,
		///                    new Parameters(),
		///                    null);
		/// Result: ((Country &lt;&gt; 'Zambia') and (Country &lt;&gt; 'Zimbabwe'))
		/// </example>
		/// <example>
		/// CreateWhereClause( (PropertyIsBetween (PropertyName tableAlias:NUMBER1)
		///                                       (LowerBoundary (Literal 1000))
		///                                       (UpperBoundary (Literal 2000))),
		///                    dataSource.TableInfo.Columns,
		///                    new Parameters(),
		///                    null);
		/// Throws System.NotSupportedException: PropertyIsBetween is not supported at this time.
		/// </example>
		public String CreateWhereClause( TeltaTro.Wfs.Client.IFilter filter, Columns columns, Parameters Params, TeltaTro.Wfs.Server.WfsTable wfsTable) {
			// Recursively turns a filter tree into clause text. The null checks cover columns and
			// Params only; a null filter fails on the FilterType read that follows.
			if( columns == null) {
				throw new ArgumentNullException("columns");
			}
			if( Params == null) {
				throw new ArgumentNullException("Params");
			}
			switch( filter.FilterType) {
			case TeltaTro.Wfs.Client.FilterType.Literal: 
				// Numeric literals pass through unquoted, and all other literals are quoted;
				// comparisons may re-quote them later in GetWhereClause.
				return LiteralClause(((Client.Literal)filter).Value);
			case TeltaTro.Wfs.Client.FilterType.PropertyName:
			{
				// Without a WfsTable the raw property name is used; with one, the quoted published
				// name is used, matching the aliases given in GetFeature's select list.
				String column = ((TeltaTro.Wfs.Client.PropertyName)filter).Name;
				if(wfsTable != null) {
					string mid = wfsTable.QualifiedName( (TeltaTro.Wfs.Client.PropertyName) filter);
					column = "\"" + mid + "\"";
				}
				return column;
			}
			case TeltaTro.Wfs.Client.FilterType.FeatureId :
			{
				String message = WfsResourceManager.GetString("TeltaTro.Wfs.Server.Handler.MissingFeatureID");
				throw new ApplicationException(message);
			}
			case TeltaTro.Wfs.Client.FilterType.BBOX :
			{
				Client.BBOX typedFilter = (Client.BBOX) filter;
				// BBOX is tested as an intersection with a rectangle built from the geometry's
				// bounds and coordinate system, rather than with the geometry itself.
				string param = Params.Add(new Rectangle( typedFilter.Geometry.CoordSys, typedFilter.Geometry.Bounds));
				return "(" + CreateWhereClause(typedFilter.PropertyName, columns, Params, wfsTable) + " intersects " + param + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.Contains :
			{
				Client.Contains typedFilter = (Client.Contains) filter;
				string param = Params.Add( typedFilter.Geometry);
				return "(" + CreateWhereClause(typedFilter.PropertyName, columns, Params, wfsTable) + " contains " + param + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.Disjoint :
			{
				Client.Disjoint typedFilter = (Client.Disjoint) filter;
				string param = Params.Add( typedFilter.Geometry);
				// Disjoint is expressed as the negation of intersects.
				return "(NOT (" + CreateWhereClause(typedFilter.PropertyName, columns, Params, wfsTable) + " intersects " + param + "))";
			}
			case TeltaTro.Wfs.Client.FilterType.Equals :
			{
				Client.Equals typedFilter = (Client.Equals) filter;
				string param = Params.Add( typedFilter.Geometry);
				string clause = CreateWhereClause(typedFilter.PropertyName, columns, Params, wfsTable);
				// Equality is expressed as containment in both directions; the geometry is added
				// once and its placeholder is used twice.
				return "(" + clause + " contains " + param + " and " + param + " contains " + clause + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.Intersects :
			{
				Client.Intersects typedFilter = (Client.Intersects) filter;
				string param = Params.Add( typedFilter.Geometry);
				return "(" + CreateWhereClause(typedFilter.PropertyName, columns, Params, wfsTable) + " intersects " + param + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.Within :
			{
				Client.Within typedFilter = (Client.Within) filter;
				string param = Params.Add( typedFilter.Geometry);
				return "(" + CreateWhereClause(typedFilter.PropertyName, columns, Params, wfsTable) + " within " + param + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.PropertyIsBetween :
				throw new NotSupportedException(WfsResourceManager.GetString("TeltaTro.Wfs.Server.Handler.PropertyIsBetweenNotSupported"));
			case TeltaTro.Wfs.Client.FilterType.PropertyIsEqualTo :
			{
				Client.PropertyIsEqualTo typedFilter = (Client.PropertyIsEqualTo) filter;
				String left;
				String right;
				// Comparisons build both sides through GetWhereClause, so literals can be quoted
				// or date-wrapped to match the type of the other side.
				GetWhereClause(typedFilter.Expression1, typedFilter.Expression2, columns, Params, out left, out right, wfsTable);
				return "(" + left + " = " + right + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.PropertyIsGreaterThan :
			{
				Client.PropertyIsGreaterThan typedFilter = (Client.PropertyIsGreaterThan) filter;
				String left;
				String right;
				GetWhereClause(typedFilter.Expression1, typedFilter.Expression2, columns, Params, out left, out right, wfsTable);
				return "(" + left + " > " + right + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.PropertyIsGreaterThanOrEqualTo :
			{
				Client.PropertyIsGreaterThanOrEqualTo typedFilter = (Client.PropertyIsGreaterThanOrEqualTo) filter;
				String left;
				String right;
				GetWhereClause(typedFilter.Expression1, typedFilter.Expression2, columns, Params, out left, out right, wfsTable);
				return "(" + left + " >= " + right + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.PropertyIsLessThan :
			{
				Client.PropertyIsLessThan typedFilter = (Client.PropertyIsLessThan) filter;
				String left;
				String right;
				GetWhereClause(typedFilter.Expression1, typedFilter.Expression2, columns, Params, out left, out right, wfsTable);
				return "(" + left + " < " + right + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.PropertyIsLessThanOrEqualTo :
			{
				Client.PropertyIsLessThanOrEqualTo typedFilter = (Client.PropertyIsLessThanOrEqualTo) filter;
				String left;
				String right;
				GetWhereClause(typedFilter.Expression1, typedFilter.Expression2, columns, Params, out left, out right, wfsTable);
				return "(" + left + " <= " + right + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.PropertyIsNotEqualTo :
			{
				Client.PropertyIsNotEqualTo typedFilter = (Client.PropertyIsNotEqualTo) filter;
				String left;
				String right;
				GetWhereClause(typedFilter.Expression1, typedFilter.Expression2, columns, Params, out left, out right, wfsTable);
				return "(" + left + " <> " + right + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.PropertyIsNull :
			{
				Client.PropertyIsNull typedFilter = (Client.PropertyIsNull) filter;
				String left;
				// With a WfsTable, a property whose column lookup throws ArgumentException turns
				// the test into "( 1 = 1 )", which matches every row.
				if (typedFilter.PropertyName != null)
				{
					if(wfsTable != null) {
						TableInfo tableInfo = Session.Current.Catalog[wfsTable.Name].TableInfo;
						Columns tableColumns = tableInfo.Columns;
						string columnName = wfsTable.ColumnName( typedFilter.PropertyName);
						try {
							Column column = columns[columnName];
						}
						catch(ArgumentException){
							return "( 1 = 1 )";
						}
					}
					left = CreateWhereClause(typedFilter.PropertyName, columns, Params, wfsTable);
				}else{
					// Without a property name, the null test is applied to the literal's clause
					// instead.
					left = CreateWhereClause(typedFilter.Literal, columns, Params, wfsTable);
				}
				return "(" + left + " is null)";
			}
			case TeltaTro.Wfs.Client.FilterType.And :
			{
				Client.And typedFilter = (Client.And) filter;
				IList operands = typedFilter.Operands;
				String clause = "";
				foreach(Client.IFilter nextFilter in operands)
				{
					clause += CreateWhereClause(nextFilter, columns, Params, wfsTable) + " and ";
				}
				// Operands are joined with " and ", and the last five characters remove the
				// trailing separator. A and B give "(A and B)", but an empty operand list makes
				// Substring throw ArgumentOutOfRangeException.
				return "(" + clause.Substring(0, clause.Length - 5) + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.Or :
			{
				Client.Or typedFilter = (Client.Or) filter;
				IList operands = typedFilter.Operands;
				String clause = "";
				foreach(Client.IFilter nextFilter in operands)
				{
					clause += CreateWhereClause(nextFilter, columns, Params, wfsTable) + " or ";
				}
				// The same joining applies here, trimming the four characters of " or ".
				return "(" + clause.Substring(0, clause.Length - 4) + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.Not :
			{
				Client.Not typedFilter = (Client.Not) filter;
				// Not wraps its single operand, keeping the parentheses so precedence holds in
				// nested clauses.
				return "(Not(" + CreateWhereClause(typedFilter.Operand, columns, Params, wfsTable) + "))";
			}
			case TeltaTro.Wfs.Client.FilterType.Add :
			{
				Client.Add typedFilter = (Client.Add) filter;
				String left = CreateWhereClause(typedFilter.Expression1, columns, Params, wfsTable);
				String right = CreateWhereClause(typedFilter.Expression2, columns, Params, wfsTable);
				// Arithmetic operands are built recursively, so nested expressions yield fully
				// parenthesised text such as ((A + B) * 2).
				return "(" + left + " + " + right + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.Sub :
			{
				Client.Sub typedFilter = (Client.Sub) filter;
				String left = CreateWhereClause(typedFilter.Expression1, columns, Params, wfsTable);
				String right = CreateWhereClause(typedFilter.Expression2, columns, Params, wfsTable);
				return "(" + left + " - " + right + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.Mul :
			{
				Client.Mul typedFilter = (Client.Mul) filter;
				String left = CreateWhereClause(typedFilter.Expression1, columns, Params, wfsTable);
				String right = CreateWhereClause(typedFilter.Expression2, columns, Params, wfsTable);
				return "(" + left + " * " + right + ")";
			}
			case TeltaTro.Wfs.Client.FilterType.Div :
			{
				Client.Div typedFilter = (Client.Div) filter;
				String left = CreateWhereClause(typedFilter.Expression1, columns, Params, wfsTable);
				String right = CreateWhereClause(typedFilter.Expression2, columns, Params, wfsTable);
				return "(" + left + " / " + right + ")";
			}
			}
			// Filter types with no case above, such as PropertyIsLike, Crosses, Touches and
			// Overlaps, end here with an ApplicationException that names the type.
			String unsupported = WfsResourceManager.GetString("TeltaTro.Wfs.Server.Handler.UnsupportedFilter");
			unsupported = String.Format(unsupported, filter.FilterType);
			throw new ApplicationException(unsupported);
		}
		/// <summary>
		/// Builds both sides of a comparison and re-renders a literal side to suit the other side's
		/// type. A Date on the other side wraps the literal in StringToDate. Char on either side
		/// quotes it even if it is numeric, so NAME = 123 becomes ("NAME" = '123'). Because type1
		/// is set to Char before the second check, comparing Literal abc with Literal 5 quotes
		/// both.
		/// </summary>
		private void GetWhereClause(Client.IFilter Expression1, Client.IFilter Expression2, Columns Columns, Parameters Params, out String Clause1, out String Clause2, Server.WfsTable wfsTable) {
			Clause1 = CreateWhereClause(Expression1, Columns, Params, wfsTable);
			Clause2 = CreateWhereClause(Expression2, Columns, Params, wfsTable);
			DbType type1 = GetResultType(Expression1, Columns, wfsTable);
			DbType type2 = GetResultType(Expression2, Columns, wfsTable);
			if(Expression1.FilterType == TeltaTro.Wfs.Client.FilterType.Literal) {
				String value1 = ((Client.Literal)Expression1).Value;
				if(type2 == DbType.Date) {
					Clause1 = WrapDate(value1);
				}	
				else if(type1 == DbType.Char || type2 == DbType.Char) {
					Clause1 = "'" + EscapeQuotes(value1) + "'";
					type1 = DbType.Char;
				}
			}
			if(Expression2.FilterType == TeltaTro.Wfs.Client.FilterType.Literal) {
				String value2 = ((Client.Literal)Expression2).Value;
				if(type1 == DbType.Date) {
					Clause2 = WrapDate(value2);
				}	
				else if(type2 == DbType.Char || type1 == DbType.Char) {
					Clause2 = "'" + EscapeQuotes(value2) + "'";
					type2 = DbType.Char;
				}
			}																		
		}

		/// <summary>
		/// Leaves text that Double.Parse accepts, under the current culture, unquoted; anything
		/// else is quoted with its quotes doubled. "12.5" stays 12.5, while O'Brien becomes
		/// 'O''Brien'.
		/// </summary>
		private static String LiteralClause(String value) {
			try {
				Double.Parse(value);
				return value;
			}
			catch {}
			return "'" + EscapeQuotes(value) + "'";
		}

		/// <summary>
		/// Produces StringToDate('1965-01-01', 'yyyy-mm-dd') from "1965-01-01", escaping any quotes
		/// inside the value.
		/// </summary>
		private static String WrapDate(String clause) {
			System.Text.StringBuilder builder = new StringBuilder();
			builder.Append("StringToDate('");
			builder.Append(EscapeQuotes(clause));
			builder.Append("', 'yyyy-mm-dd')");
			return builder.ToString();
		}

		/// <summary>
		/// Doubles single quotes so values stay inside their quoted literal; null is returned
		/// unchanged.
		/// </summary>
		private static String EscapeQuotes(String value) {
			if(value == null) {
				return value;
			}
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Calculates the result type of a given filter.
		/// </summary>
		/// <param name="Expression">
		/// A WFS <see cref="TeltaTro.Wfs.Client.IFilter" /> from which the result type is derived.
		/// Must be either an arithmetic, spatial, comparison, literal or a property name filter.
		/// </param>
		/// <param name="Columns">
		/// The <see cref="TeltaTro.Data.Columns" /> to look to for any property name datatypes.
		/// </param>
		/// <param name="wfsTable">
		/// The <see cref="TeltaTro.Wfs.Server.WfsTable" /> to look at for any property name datatypes.
		/// </param>
		/// <returns>
		/// A <see cref="TeltaTro.Data.MIDbType">MIDbType</see>:
		/// <para>
		/// <I>Expression</I> is an Add, Sub, Mul or Div filter - Float.
		/// </para>
		/// <para>
		/// <I>Expression</I> is a spatial or Comparison filter - Bool.
		/// </para>
		/// <para>
		/// <I>Expression</I> is a PropertyName filter - the <I>Columns</I> Column represented by the PropertyName Name.
		/// </para>
		/// <para>
		/// <I>Expression</I> is a Literal filter - Calculated from the .NET String representing the Literal Value.
		/// <list type="bullet">
		/// <item>
		/// <term>Float</term> - the value parses as a number.
		/// </item>
		/// <item>
		/// <term>Date</term> - the value is in the format of "yyyy-MM-dd".
		/// </item>
		/// <item>
		/// <term>Char</term> - otherwise.
		/// </item>
		/// </list>
		/// </para>
		/// </returns>
		/// <exception cref="System.ArgumentNullException">
		/// If <I>Expression</I> is null.
		/// </exception>
		/// <exception cref="System.ApplicationException" />
		/// <example>
		/// GetResultType( (Mul (Literal 4) (Literal 5)),
		///                dataSource.TableInfo.Columns,
		///                null);
		/// Result: Float
		/// </example>
		/// <example>
		/// GetResultType( (PropertyName adminNamespace:tableAlias:NAME),
		///                dataSource.TableInfo.Columns,
		///                null);
		/// Result: Char (assuming that dataSource.TableInfo.Columns contains a NAME column of type Char)
		/// </example>
		/// <example>
		/// GetResultType( (Literal 1965-01-01),
		///                dataSource.TableInfo.Columns,
		///                null);
		/// Result: Date
		/// </example>
		/// <example>
		/// GetResultType( (Literal abc),
		///                dataSource.TableInfo.Columns,
		///                null);
		/// Result: Char
		/// </example>
		private TeltaTro.Data.MIDbType GetResultType(TeltaTro.Wfs.Client.IFilter Expression, Columns Columns, TeltaTro.Wfs.Server.WfsTable wfsTable) {
			if(Expression == null) {
				throw new ArgumentNullException("Expression");
			}
			switch(Expression.FilterType) {
			case TeltaTro.Wfs.Client.FilterType.Add:
			case TeltaTro.Wfs.Client.FilterType.Div:
			case TeltaTro.Wfs.Client.FilterType.Mul:
			case TeltaTro.Wfs.Client.FilterType.Sub:
					// Arithmetic is reported as Float whatever its operands are, so a sum of two
					// Char columns still counts as numeric.
					return MIDbType.Float;
			case TeltaTro.Wfs.Client.FilterType.BBOX:
			case TeltaTro.Wfs.Client.FilterType.Contains:
			case TeltaTro.Wfs.Client.FilterType.Crosses:
			case TeltaTro.Wfs.Client.FilterType.Disjoint:
			case TeltaTro.Wfs.Client.FilterType.Equals:
			case TeltaTro.Wfs.Client.FilterType.Intersects:
			case TeltaTro.Wfs.Client.FilterType.Overlaps:
			case TeltaTro.Wfs.Client.FilterType.Touches:
			case TeltaTro.Wfs.Client.FilterType.Within:
			case TeltaTro.Wfs.Client.FilterType.PropertyIsBetween:
			case TeltaTro.Wfs.Client.FilterType.PropertyIsEqualTo:
			case TeltaTro.Wfs.Client.FilterType.PropertyIsGreaterThan:
			case TeltaTro.Wfs.Client.FilterType.PropertyIsGreaterThanOrEqualTo:
			case TeltaTro.Wfs.Client.FilterType.PropertyIsLessThan:
			case TeltaTro.Wfs.Client.FilterType.PropertyIsLessThanOrEqualTo:
			case TeltaTro.Wfs.Client.FilterType.PropertyIsLike:
			case TeltaTro.Wfs.Client.FilterType.PropertyIsNotEqualTo:
			case TeltaTro.Wfs.Client.FilterType.PropertyIsNull:
				return MIDbType.Bool;
			case TeltaTro.Wfs.Client.FilterType.Literal :
				// Literals are tried as numbers first, then as exact yyyy-MM-dd dates, then fall
				// back to Char; "1965" is therefore Float, not Date.
				try {
					Double.Parse( ((TeltaTro.Wfs.Client.Literal)Expression).Value);
					return MIDbType.Float;
				}
		   		catch {}
	       		try {
	       			System.DateTime.ParseExact(((TeltaTro.Wfs.Client.Literal)Expression).Value, "yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo);
	       			return MIDbType.Date;
				}
	   			catch{}
				return MIDbType.Char;
			case TeltaTro.Wfs.Client.FilterType.PropertyName:
				string columnName = ((TeltaTro.Wfs.Client.PropertyName)Expression).Name;
				if(wfsTable != null) {
					// Property names are mapped to the catalog column name through the WfsTable
					// when one is given, and that column's type is returned.
					columnName = wfsTable.ColumnName( (TeltaTro.Wfs.Client.PropertyName)Expression);
				}
				return Columns[columnName].DataType;
			}
			// Filter types not listed above, such as FeatureId or And, have no result type and
			// raise an ApplicationException.
			string message = WfsResourceManager.GetString("TeltaTro.Wfs.Server.Handler.UnknownFilter");
            message = String.Format(message, Expression.FilterType);
			throw new ApplicationException(message);
		}
	}
}
