using System;
using System.Collections;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Collections.Generic; 
using System.Globalization;

using TeltaTro.Data;
using TeltaTro.Geometry;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// An object that communicates with a WFS (web feature server) to retrieve features.
	/// </summary>
	public sealed class WfsClient
	{

	    /// <summary>
	    /// Runs once per AppDomain and fills the three POST bodies used by the GetCapabilities and
	    /// ListStoredQueries POST paths. The constants it reads are compile-time constants, so they
	    /// are set before this body runs.
	    /// </summary>
	    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate"),
	     System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "string"),
	     System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
	    static WfsClient()
	    {
	        // Passing false means no byte-order mark, so each body starts directly with the XML
	        // declaration.
	        UTF8Encoding encoding = new UTF8Encoding(false);

	        GETCAPABILITIES_XML_BYTES = encoding.GetBytes("<?xml version=\"1.0\"?>" +
	                                                      "<GetCapabilities xmlns=\"" + WFS_NAMESPACE_URI +
	                                                      "\" version=\"1.0.0\" service=\"WFS\" />");
            // The 2.0 body takes its version attribute from WFS2_0_PROTOCOL_VERSION_NUMBER. The
            // 1.0.0 body above has its version written as a literal.
            GETCAPABILITIES2_0_XML_BYTES = encoding.GetBytes("<?xml version=\"1.0\"?>" +
                                                    "<GetCapabilities xmlns=\"" + WFS2_0_NAMESPACE_URI +
                                                    "\" version=\"" + WFS2_0_PROTOCOL_VERSION_NUMBER + "\" service=\"WFS\" />");

            // ListStoredQueries exists only in WFS 2.0, so this body has no 1.0.0 counterpart.
            LISTSTOREDQUERIES_XML_BYTES = encoding.GetBytes("<?xml version=\"1.0\"?> " +
                                        "<wfs:ListStoredQueries " +
                                        "service=\"WFS\" " +
                                        "version=" + "\"" + WFS2_0_PROTOCOL_VERSION_NUMBER + "\"" + " " +
                                        "xmlns:wfs=\"" + WFS2_0_NAMESPACE_URI + "\" />");
        }

	    /// <summary>
	    /// Reset the cached WFS capabilities.
	    /// </summary>
	    public void ResetCache()
	    {
	        // Replaces the whole struct, so callers see empty caches from this point on. Nothing
	        // is shared with the previous cache.
	        this._wfsClientCache = new WfsClientCache();
	        this._wfsClientCache.wfsCapabilities = null;
	        this._wfsClientCache.storedQueries = null;
	        this._wfsClientCache.storedQueryDescriptions = null;
	        // Both tables get fresh instances. The lookups elsewhere index into them and call
	        // ContainsKey, so they must not be null.
	        this._wfsClientCache.describeFeatureTypeSchema = new Hashtable();
	        this._wfsClientCache.columnsTable = new Hashtable();
	    }

        /// <summary>
        /// In milliseconds, as used by WebRequest.Timeout. The default of 100000 is 100 seconds.
        /// </summary>
        int _requestTimeout = DEFAULT_TIMEOUT;

        private string _wfsServerUrl;

		private string _wfsServerVersion;

		/// <summary>
		/// Construct a WfsClient with the specified url.
		/// </summary>
		/// <param name="wfsServerUrl">The url of the WFS server.</param>
		/// <param name="versionWFS">The version of WFS.</param>
		/// <param name="requestTimeout">gets or sets the timeout setting for the BDS request.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public WfsClient(string wfsServerUrl, string versionWFS, int requestTimeout = DEFAULT_TIMEOUT)
		{
			// Validation order is null URL, then version, then URL form. The first failing check
			// decides which exception the caller gets.
			if (wfsServerUrl == null)
				throw new ArgumentNullException(TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "wfsServerUrl"));

			// Only "1.0.0" and "2.0.0" are accepted. Any other version fails here, not at request
			// time.
			if (!versionWFS.Equals(WFS_PROTOCOL_VERSION_NUMBER) && !versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
				throw new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.NotSupportedVersion", versionWFS));

			// Only absolute http or https URLs pass.
			if (!IsServerUrlValid(wfsServerUrl))
				throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.InvalidServerUrl", "wfsServerUrl"));
			
			_wfsServerUrl = wfsServerUrl;
			_wfsServerVersion = versionWFS;
            _requestTimeout = requestTimeout;
			// Sets up the per-instance cache. Every cached lookup below relies on this having run.
			this.ResetCache();
		}
		#region DmoFunction functions

	    /// <summary>
	    /// Get capabilities of a WFS (uses this client's server).
	    /// </summary>
	    /// <param name="requestMethod">Request method (GET or POST).</param>
	    /// <returns>A WfsCapabilities.</returns>
	    public WfsCapabilities GetCapabilities(RequestMethod requestMethod)
        {
            // Null means not fetched yet. The first call's requestMethod decides how the
            // capabilities are fetched, and later calls return the cached object whatever method
            // they pass.
            if (_wfsClientCache.wfsCapabilities == null)
                _wfsClientCache.wfsCapabilities = GetCapabilities(requestMethod, _wfsServerUrl, _wfsServerVersion);
            return _wfsClientCache.wfsCapabilities;
        }


		/// <summary>
		/// Get storedqueries of a WFS(using this client's server).
		/// </summary>
		/// <param name="requestMethod">Request method (GET or POST).</param>
		/// <returns>A StoredQueries</returns>
		public StoredQueries ListStoredQueries(RequestMethod requestMethod)
		{
			// Cached the same way as capabilities. The static overload throws for any version
			// other than 2.0.0, so on a 1.0.0 client this always throws.
			if (_wfsClientCache.storedQueries == null)
				_wfsClientCache.storedQueries = ListStoredQueries(requestMethod, _wfsServerUrl, _wfsServerVersion);
			return _wfsClientCache.storedQueries;
		}


		/// <summary>
		/// Get stored querydescription of a WFS(using this client's server).
		/// </summary>
		/// <param name="requestMethod">Request method (GET or POST).</param>
		/// <returns>A StoredQueryDescriptions</returns>
		public StoredQueryDescriptions DescribeStoredQueries(RequestMethod requestMethod)
		{
			// Fetches every description at once (no id filter) and caches the full set.
			if (_wfsClientCache.storedQueryDescriptions == null)
				_wfsClientCache.storedQueryDescriptions = DescribeStoredQueries(requestMethod, _wfsServerUrl, _wfsServerVersion);
			return _wfsClientCache.storedQueryDescriptions;
		}

		/// <summary>
		/// Get single stored querydescription of a WFS(using this client's server).
		/// </summary>
		/// <param name="requestMethod">Request method (GET or POST).</param>
		/// <param name="storedQuery_Id"></param>
		/// <returns>StoredQueryDescription</returns>
		public StoredQueryDescription DescribeStoredQueries(RequestMethod requestMethod, string storedQuery_Id)
		{
			StoredQueryDescription storedQueryDescription = null;
			// Fills the full description cache if needed, then searches it locally. Asking for one
			// id never sends an id-specific request.
			if (_wfsClientCache.storedQueryDescriptions == null)
				_wfsClientCache.storedQueryDescriptions = DescribeStoredQueries(requestMethod, _wfsServerUrl, _wfsServerVersion);
			foreach (StoredQueryDescription item in _wfsClientCache.storedQueryDescriptions.StoredQueryDescriptionList)
			{
				// Ids are compared with ordinal string equality. Null is returned when no
				// description matches.
				if (item.Id == storedQuery_Id)
				{
					storedQueryDescription = item;
					break;
				}
			}
			return storedQueryDescription;
		}
		/// <summary>
		/// Retrieve a list of features from a feature type on this client's WFS.
		/// </summary>
		/// <param name="requestMethod">Request method (GET or POST).</param>
		/// <param name="queries">The list of feature types to retrieve.</param>
		/// <param name="outputFormat">The format in which to encode the result.</param>
		/// <param name="maxFeatures">The maximum number of features to retrieve.</param>
		/// <returns>A MultiFeatureCollection representing the retrieved features.</returns>
		public MultiFeatureCollection GetFeature(RequestMethod requestMethod, IList queries, string outputFormat, int maxFeatures)
		{
			// At least one query is required. Null and empty lists fail before any network
			// traffic.
			if (queries == null)
				throw new ArgumentNullException("queries", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "queries"));
			if (queries.Count == 0)
				throw new ArgumentOutOfRangeException("queries", TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.ListTooSmall", "queries", 1));
			// The instance path defaults the output format by this client's version.
			if (outputFormat == null)
				if (_wfsServerVersion.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
					outputFormat = WFS2_0_OUTPUTFORMAT;
				else
					outputFormat = WFS_OUTPUTFORMAT;

			// Only POST is handled in this overload. GET falls through to the ArgumentException at
			// the end.
			if (requestMethod == RequestMethod.POST)
			{
				WebRequest wr = WebRequest.Create(_wfsServerUrl);
				wr.Method = "POST";
				// Must be set before GetRequestStream, because that call may already start the
				// connection.
				wr.Timeout = _requestTimeout;

				Stream s = wr.GetRequestStream();
				XmlWriter w = new XmlTextWriter(s, ENCODING);

				// The body is written and flushed in full before the request stream is closed.
				// Closing first would send an empty or truncated request.
				WriteGetFeature(queries, outputFormat, maxFeatures, w, _wfsServerVersion);
				// The request stream must be closed before GetResponse sends the request.
				s.Close();

				using (WebResponse response = wr.GetResponse())
				{
					using (Stream stream = response.GetResponseStream())
					{
						XmlReaderSettings rs = new XmlReaderSettings();
						rs.ValidationType = ValidationType.Schema;
						rs.IgnoreWhitespace = true;
						rs.IgnoreComments = true;
						XmlReader r = XmlReader.Create(stream, rs);
						// Type names are rebuilt as "prefix:name", for example "app:roads". The
						// column lookup depends on that form, because it groups by the text before
						// the colon.
						List<string> typenames = new List<string>();
						List<string> propertynames = new List<string>();
						foreach (Query query in queries)
						{
							if (query.TypeName != null)
								typenames.Add(query.TypeName.NamespacePrefix + ":" + query.TypeName.Name);

							if (query.PropertyNames != null)
							{
								foreach (PropertyName propertyName in query.PropertyNames)
									propertynames.Add(propertyName.Name);
							}
						}
						// Column definitions are looked up, and cached per type name, before the
						// response is parsed. A schema request may go out while the feature
						// response stream is still open.
						Hashtable colHashtable = this.DescribeFeatureTypeInColumns(typenames);
						
						return HandleGetFeatureResponse(_wfsServerUrl, r, _wfsServerVersion, typenames, propertynames, colHashtable);
					}		
				}
			}
			throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.requestMethodNotSupported", requestMethod));
		}

        /// <summary>
        /// Retrieve a list of features from a feature type on this client's WFS.
        /// </summary>
        /// <param name="requestMethod">Request method (GET or POST).</param>
        /// <param name="StoredQuery">The list of feature types to retrieve.</param>
        /// <param name="outputFormat">The format in which to encode the result.</param>
        /// <returns>A MultiFeatureCollection representing the retrieved features.</returns>
        public MultiFeatureCollection GetFeature(RequestMethod requestMethod, WfsStoredQuery StoredQuery, string outputFormat)
        {
            // Null is rejected here. A stored query with no id still passes, and then no id
            // attribute is written.
            if (StoredQuery == null)
                throw new ArgumentNullException("StoredQuery", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "StoredQuery"));

            if (requestMethod == RequestMethod.POST)
            {
                WebRequest wr = WebRequest.Create(_wfsServerUrl);
                wr.Timeout = _requestTimeout;
                wr.Method = "POST";

                Stream s = wr.GetRequestStream();
                XmlWriter w = new XmlTextWriter(s, ENCODING);

                WriteGetFeature(StoredQuery, outputFormat, w, _wfsServerVersion);
                s.Close();

                using (WebResponse response = wr.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        XmlReaderSettings rs = new XmlReaderSettings();
                        rs.ValidationType = ValidationType.Schema;
                        rs.IgnoreWhitespace = true;
                        rs.IgnoreComments = true;
                        XmlReader r = XmlReader.Create(stream, rs);
                        // The final true selects the stored-query response path. On that path the
                        // columns are worked out from the returned feature's own element name, not
                        // from a caller's type list.
                        return HandleGetFeatureResponse(_wfsServerUrl, r, _wfsServerVersion, null, null, null, true);
                    }
                }
            }
            throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.requestMethodNotSupported", requestMethod));
        }
        /// <summary>
        /// Retrieve a list of features from a feature type on this client's WFS using the request method GET.
        /// </summary>
		/// <param name="requestMethod">Request method (GET or POST).</param>
        /// <param name="typeNames">Names of feature types to retrieve.</param>
        /// <param name="BBox">The area to spatially filter features by.</param>
        /// <param name="propertyNames">The names of properties to retrieve.</param>
        /// <param name="outputFormat">The format in which to encode the result.</param>
        /// <param name="maxFeatures">The maximum number of features to retrieve.</param>
        /// <returns>A MultiFeatureCollection representing the retrieved features.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        public MultiFeatureCollection GetFeature(RequestMethod requestMethod, IList typeNames, DRect BBox, IList propertyNames, string outputFormat, int maxFeatures)
        {
            // GET only. The columns are described first, so a missing prefix in a type name throws
            // before the feature request is sent.
            if(requestMethod == RequestMethod.GET)
			{
				// Throws when any type name lacks a "prefix:" part (see doDescribeFeatureType).
				var typesTable = this.DescribeFeatureTypeInColumns(typeNames);
				string request = CreateGetRequest(typeNames, BBox, propertyNames, outputFormat, maxFeatures, _wfsServerVersion);
				return GetFeature(this._wfsServerUrl, request, _wfsServerVersion, typeNames, propertyNames, typesTable, _requestTimeout);
			}
						
            throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.requestMethodNotSupported", requestMethod));
        }

        /// <summary>
        /// Retrieve a list of features from a feature type on this client's WFS using the request method GET.
        /// </summary>
		/// <param name="requestMethod">Request method (GET or POST).</param>
        /// <param name="typeNames">Names of feature types to retrieve.</param>
        /// <param name="filters">The filters.</param>
        /// <param name="propertyNames">The names of properties to retrieve.</param>
        /// <param name="outputFormat">The format in which to encode the result.</param>
        /// <param name="maxFeatures">The maximum number of features to retrieve.</param>
        /// <returns>A MultiFeatureCollection representing the retrieved features.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        public MultiFeatureCollection GetFeature(RequestMethod requestMethod, IList typeNames, IList filters, IList propertyNames, string outputFormat, int maxFeatures)
        {
            if (requestMethod == RequestMethod.GET)
			{
				var typesTable = this.DescribeFeatureTypeInColumns(typeNames);
				// The filter count must equal the type-name count. The check happens while the
				// request is built, after the columns have been described.
				string request = CreateGetRequest(typeNames, filters, propertyNames, outputFormat, maxFeatures, _wfsServerVersion);
				return GetFeature(this._wfsServerUrl, request, _wfsServerVersion, typeNames, propertyNames, typesTable, _requestTimeout);
			}
              
            throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.requestMethodNotSupported", requestMethod));
        }
        /// <summary>
        /// Retrieve a list of features from a feature type on this client's WFS using the request method GET.
        /// </summary>
		/// <param name="requestMethod">Request method (GET or POST).</param>
        /// <param name="typeNames">Names of feature types to retrieve.</param>
        /// <param name="propertyNames">The names of properties to retrieve.</param>
        /// <param name="outputFormat">The format in which to encode the result.</param>
        /// <param name="maxFeatures">The maximum number of features to retrieve.</param>
        /// <param name="featureIds">Ids of the features to retrieve.</param>
        /// <returns>A MultiFeatureCollection representing the retrieved features.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        public MultiFeatureCollection GetFeature(RequestMethod requestMethod, IList typeNames, IList propertyNames, string outputFormat, int maxFeatures, IList featureIds)
        {
            if (requestMethod == RequestMethod.GET)
            {
				var typesTable = this.DescribeFeatureTypeInColumns(typeNames);
				// The feature ids are passed together with the type names. Either list may be
				// empty, but not both.
				string request = CreateGetRequest(typeNames, propertyNames, outputFormat, maxFeatures, featureIds, _wfsServerVersion);
				return GetFeature(this._wfsServerUrl, request, _wfsServerVersion, typeNames, propertyNames, typesTable, _requestTimeout);
			}
                
            throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.requestMethodNotSupported", requestMethod));
        }
        /// <summary>
        /// Retrieve a list of features from a feature type on this client's WFS using the request method GET.
        /// </summary>
		/// <param name="requestMethod">Request method (GET or POST).</param>
        /// <param name="StoredQueryID">Names of feature types to retrieve.</param>
        /// <param name="paramereters">The filters.</param>
        /// <param name="outputFormat">The format in which to encode the result.</param>
        /// <returns>A MultiFeatureCollection representing the retrieved features.</returns>
        public MultiFeatureCollection GetFeature(RequestMethod requestMethod, string StoredQueryID , IList paramereters, string outputFormat)
        {
            if (requestMethod == RequestMethod.GET)
            {
				// Both the id and the parameter list are required. The builder throws if either is
				// null.
				string request = CreateGetRequest(StoredQueryID, paramereters, outputFormat);
				// No type names or columns are passed. The true flag makes the handler read them
				// from the response.
				return GetFeature(this._wfsServerUrl, request, _wfsServerVersion, null, null, null, _requestTimeout, true);
			}

            throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.requestMethodNotSupported", requestMethod));
        }

		/// <summary>
		/// Retrieve a feature type from this client's WFS using the request method GET.
		/// </summary>
		/// <param name="requestMethod">Request method (GET or POST).</param>
		/// <param name="typeNames">Names of feature types to retrieve.</param>
		/// <returns>The retrieved types.</returns>
		public XmlSchema DescribeFeatureType(RequestMethod requestMethod, IList typeNames)
		{
			if(requestMethod == RequestMethod.GET)
			{
			    // The cache key is the IList object itself, compared by the list type's own Equals
			    // and GetHashCode. This table is shared with the POST overload below.
			    if (!this._wfsClientCache.describeFeatureTypeSchema.ContainsKey(typeNames))
			    {
			        XmlSchema schema = DescribeFeatureType(_wfsServerUrl, typeNames, _wfsServerVersion, _requestTimeout);
			        // Hashtable.Add throws on a duplicate key. The ContainsKey check above keeps
			        // this to one entry per key.
			        this._wfsClientCache.describeFeatureTypeSchema.Add(typeNames, schema);
			    }

			    return (XmlSchema)this._wfsClientCache.describeFeatureTypeSchema[typeNames];
			}

			throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.requestMethodNotSupported", requestMethod));
			
			
		}

		/// <summary>
		/// Retrieve a feature type from this client's WFS using the request method POST.
		/// </summary>
		/// <param name="requestMethod">Request method (GET or POST).</param>
		/// <param name="typeNames">Names of feature types to retrieve.</param>
		/// <param name="namespaces">Namespaces to prefix.</param>
		/// <returns>The retrieved types.</returns>
		public XmlSchema DescribeFeatureType(RequestMethod requestMethod, IList typeNames, Hashtable namespaces)
		{
			if (requestMethod == RequestMethod.POST)
			{
                // Uses the same cache table as the GET overload, so a schema fetched by either
                // method serves both.
                if (!this._wfsClientCache.describeFeatureTypeSchema.ContainsKey(typeNames))
                {
                    XmlSchema schema = DescribeFeatureType(_wfsServerUrl, typeNames, namespaces, _wfsServerVersion, _requestTimeout);
                    this._wfsClientCache.describeFeatureTypeSchema.Add(typeNames, schema);
                }

                return (XmlSchema)this._wfsClientCache.describeFeatureTypeSchema[typeNames];
            }			
        
			throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.requestMethodNotSupported", requestMethod));
		}

        /// <summary>
        /// Retrieve a feature type from this client's WFS using the request method GET.
        /// </summary>
        /// <param name="typenames">type names</param>
        /// <returns>The retrieved types.</returns>
        public Hashtable DescribeFeatureTypeInColumns(IList typenames)
        {
            // With no type names the full-table result replaces the whole column cache instead of
            // merging into it.
            if (typenames == null || typenames.Count == 0)
            {
                this._wfsClientCache.columnsTable = DescribeFeatureTypeInColumns(this._wfsServerUrl, null, this._wfsServerVersion, this._requestTimeout);
                return this._wfsClientCache.columnsTable;
            }

            // This result holds only the requested types. The shared cache keeps every type seen
            // so far.
            Hashtable columnsByTypenames = new Hashtable();
            List<string> notInCachedTypes = new List<string>();

            foreach (string type in typenames)
            {
                // A type counts as cached only when its entry is non-null.
                if (this._wfsClientCache.columnsTable[type] != null)
                    columnsByTypenames.Add(type, this._wfsClientCache.columnsTable[type]);
                else
                    notInCachedTypes.Add(type);
            }

            if (notInCachedTypes.Count > 0)
            {
                // Only the missing types are described, and their columns are added straight into
                // the shared cache table. A type already present there keeps its cached entry.
                doDescribeFeatureType(this._wfsServerUrl, notInCachedTypes, this._wfsServerVersion, this._requestTimeout, this._wfsClientCache.columnsTable);
                foreach (string type in notInCachedTypes)
                {
                    // Reads back what doDescribeFeatureType just stored. A requested name whose
                    // prefix and element name did not come back in the schema gives null here.
                    columnsByTypenames.Add(type, this._wfsClientCache.columnsTable[type]);
                }
            }
            return columnsByTypenames;
        }

        /// <summary>
		/// Get the WFS server capabilities from the specified Uri.
		/// </summary>
		/// <param name="requestMethod">Request method (GET or POST).</param>
		/// <param name="wfsServerUrl">The url of the WFS.</param>
		/// <param name="versionWFS">The version of WFS.</param>
		/// <returns>The capabilities of the WFS.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public static WfsCapabilities GetCapabilities(RequestMethod requestMethod, string wfsServerUrl, string versionWFS)
		{
			if (wfsServerUrl == null)
				throw new ArgumentNullException(TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "wfsServerUrl"));

			if (!IsServerUrlValid(wfsServerUrl))
				throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.InvalidServerUrl", "wfsServerUrl"));

			if (!versionWFS.Equals(WFS_PROTOCOL_VERSION_NUMBER) && !versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
				throw new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.NotSupportedVersion", versionWFS));

			// The request method must be GET or POST. Any other enum value throws here, after the
			// URL and version have been validated.
			switch(requestMethod)
			{
				case RequestMethod.GET:
					return GetCapabilities_Get(wfsServerUrl, versionWFS);
				case RequestMethod.POST:
					return GetCapabilities_Post(wfsServerUrl, versionWFS);
				default:
                    throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.UnknownrequestMethod", requestMethod));
			}
		}

		/// <summary>
		/// Overloaded.Defaults the version to 1.0.0
		/// </summary>
		/// <param name="requestMethod">The request method.</param>
		/// <param name="wfsServerUrl">The WFS server URL.</param>
		/// <returns>A WfsCapabilities object.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public static WfsCapabilities GetCapabilities(RequestMethod requestMethod, string wfsServerUrl)
		{
			if (wfsServerUrl == null)
				throw new ArgumentNullException(TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "wfsServerUrl"));
			if (!IsServerUrlValid(wfsServerUrl))
				throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.InvalidServerUrl", "wfsServerUrl"));
			// This overload always asks for 1.0.0 and skips the version check.
			switch (requestMethod)
			{
				case RequestMethod.GET:
					return GetCapabilities_Get(wfsServerUrl, WFS_PROTOCOL_VERSION_NUMBER);
				case RequestMethod.POST:
					return GetCapabilities_Post(wfsServerUrl, WFS_PROTOCOL_VERSION_NUMBER);
				default:
					throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.UnknownrequestMethod", requestMethod));
			}
		}



		/// <summary>
		/// Retrieve an XmlSchema describing a set of feature types from a WFS using the request method GET.
		/// </summary>
		/// <param name="url">The url where the WFS is located.</param>
		/// <param name="typeNames">Names of feature types to retrieve.</param>
		/// <param name="versionWFS">The version of WFS.</param>
		/// <param name="requestTimeOut">Request time-out duration</param>
		/// <returns>An XmlSchema.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public static XmlSchema DescribeFeatureType(string url, IList typeNames, string versionWFS = WFS_PROTOCOL_VERSION_NUMBER, int requestTimeOut = DEFAULT_TIMEOUT)
		{
			if (url == null)
				throw new ArgumentNullException(TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "url"));

			string request = url;
			if (request.IndexOf('?') == -1)
				request += "?";
			else
				request += "&";
			request += "service=WFS&version=" + versionWFS + "&request=DescribeFeatureType";
			if(typeNames != null && typeNames.Count > 0)
			{
				// Builds a comma-separated list. For ["app:a","app:b"] this is
				// "&typename=app:a,app:b,", and the next Remove drops the trailing comma. The list
				// is non-empty here, so there is always a comma to drop.
				StringBuilder b = new StringBuilder("&typename=");
				foreach(string typeName in typeNames)
				{
					b.Append(typeName);
					b.Append(',');
				}
				b.Remove(b.Length - 1, 1);
				request += b.ToString();
			}

			WebRequest wr = WebRequest.Create(request);
			wr.Timeout= requestTimeOut;
			using (WebResponse response = wr.GetResponse())
			{
				using (Stream stream = response.GetResponseStream())
				{
					// The reader does not resolve external resources.
					XmlReader r = CreateResponseReader(stream);
					return HandleDescribeFeatureTypeResponse(url, r, versionWFS);
				}
			}
		}

		/// <summary>
		/// Retrieve a feature schema from a feature type on this client's WFS using the request method POST.
		/// </summary>
		/// <param name="url">The url where the WFS is located.</param>
		/// <param name="typeNames">Names of feature types to retrieve.</param>
		/// <param name="namespaces">Namespaces to prefix.</param>
		/// <param name="versionWFS">The version or WFS.</param>
		/// <param name="requestTimeOut">Request time-out duration</param>
		/// <returns>An XmlSchema.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters"),
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public static XmlSchema DescribeFeatureType(string url, IList typeNames, Hashtable namespaces, string versionWFS = WFS_PROTOCOL_VERSION_NUMBER, int requestTimeOut = DEFAULT_TIMEOUT)
		{
			if (url == null)
				throw new ArgumentNullException(TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "url"));
			if (namespaces == null)
				throw new ArgumentNullException(TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "namespaces"));

			string wfsNamespaceUri = null;
			string xmlnsNamespaceUri = null;

			// Picks the WFS namespace for the version. Every version other than 2.0.0 gets the 1.0
			// namespace.
			GetWfsNameSpace(versionWFS, ref wfsNamespaceUri, ref xmlnsNamespaceUri);
           
			WebRequest wr = WebRequest.Create(url);
			wr.Timeout = requestTimeOut;
			wr.Method = "POST";

			Stream s = wr.GetRequestStream();
			XmlWriter w = new XmlTextWriter(s, ENCODING);

			w.WriteStartDocument();
			w.WriteStartElement("DescribeFeatureType", wfsNamespaceUri);
			// Each entry is written as an xmlns declaration on the root. The key becomes the
			// namespace URI and the value becomes the prefix, so the table maps URI to prefix.
			IDictionaryEnumerator i = namespaces.GetEnumerator();
			while (i.MoveNext())
			{
				string k = (string) i.Key;
				string v = (string) i.Value;
				w.WriteAttributeString("xmlns", v, xmlnsNamespaceUri, k);
			}
			// Attributes must all be written before the first child element. That is why the
			// TypeName elements come after service and version.
			w.WriteAttributeString("service", "WFS");
			w.WriteAttributeString("version", versionWFS);
			if (typeNames != null)
			{
				foreach (string typeName in typeNames)
					w.WriteElementString("TypeName", wfsNamespaceUri, typeName);
			}
			w.WriteEndElement();
			w.WriteEndDocument();
			// Flushes the XmlTextWriter's buffer into the request stream before the stream is
			// closed.
			w.Flush();

			s.Close();

			using (WebResponse response = wr.GetResponse())
			{
				using (Stream stream = response.GetResponseStream())
				{
					XmlReader r = CreateResponseReader(stream);
					return HandleDescribeFeatureTypeResponse(url, r, versionWFS);
				}
			}
		}

        /// <summary>
        /// Always returns a new table, so the client cache is left untouched. Every type-name entry
        /// needs a "prefix:" part.
        /// </summary>
        public static Hashtable DescribeFeatureTypeInColumns(string url, IList typenames, string versionWFS, int requestTimeout = DEFAULT_TIMEOUT)
        {
            if (url == null)
                throw new ArgumentNullException(TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "url"));

            Hashtable columnsHashtable = new Hashtable();
            doDescribeFeatureType(url, typenames, versionWFS, requestTimeout, columnsHashtable);
            return columnsHashtable;
        }


        /// <summary>
        /// Fills columnstable with "prefix:element" → Columns for every element in the returned
        /// schema. It sends one DescribeFeatureType request per distinct prefix.
        /// </summary>
        private static void doDescribeFeatureType(string url, IList typenames, string versionWFS, int requestTimeout, Hashtable columnstable)
        {
            Dictionary<string, List<string>> perPrefixTypenames = new Dictionary<string, List<string>>();

            foreach (string typename in typenames)
            {
                // The prefix is the text before the first colon. "app:roads" groups under "app",
                // and a name without a colon throws before any request is sent.
                if (typename.Contains(":"))
                {
                    string prefix = typename.Split(':')[0];
                    if (!perPrefixTypenames.ContainsKey(prefix))
                        perPrefixTypenames[prefix] = new List<string>();

                    perPrefixTypenames[prefix].Add(typename);
                }
                else
                    throw new Exception(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.MissingPrefixForTypename", typename));
            }

            foreach (var prefix in perPrefixTypenames.Keys)
            {
                Column column = null;
                // Uses the GET DescribeFeatureType and the caller's timeout. Nothing goes through
                // the schema cache here.
                XmlSchema schema = DescribeFeatureType(url, perPrefixTypenames[prefix], versionWFS, requestTimeout);
                XmlSchemaSet schemaSet = new XmlSchemaSet();
                // Compile problems are reported through this callback to the console and do not
                // throw.
                schemaSet.ValidationEventHandler += new ValidationEventHandler(ValidationCallback);
                schemaSet.Add(schema);
                schemaSet.Compile();

                // Only the first schema in the compiled set is read. The break at the end of this
                // loop stops after it.
                foreach (XmlSchema schema2 in schemaSet.Schemas())
                {
                    // Every global element of that schema becomes a type entry, even one that was
                    // not requested.
                    foreach (XmlSchemaElement elem in schema2.Elements.Values)
                    {
                        Columns columns = new Columns();
                        XmlSchemaComplexType complexType = elem.ElementSchemaType as XmlSchemaComplexType;
                        // Only complex types with content extending a base type give columns. Any
                        // other element gets an empty Columns.
                        if (complexType != null && complexType.ContentModel != null)
                        {
                            XmlSchemaComplexContent cc = (XmlSchemaComplexContent)
                                                         complexType.ContentModel;
                            if (cc != null)
                            {
                                XmlSchemaComplexContentExtension cce =
                                    (XmlSchemaComplexContentExtension)cc.Content;
                                if (cce != null)
                                {
                                    XmlSchemaSequence seq =
                                        (XmlSchemaSequence)cce.Particle;
                                    if (seq != null)
                                    {
                                        foreach (XmlSchemaElement sel in seq.Items)
                                        {
                                            MIDbType mitype = MIDbType.String;
                                            bool isGeomerty = false;
                                            // A property whose type has a child referencing
                                            // AbstractGeometry is treated as geometry, whatever
                                            // its type name is.
                                            XmlSchemaComplexType complexType2 = sel.ElementSchemaType as XmlSchemaComplexType;
                                            if (complexType2 != null)
                                            {
                                                XmlSchemaSequence sequence3 = complexType2.ContentTypeParticle as XmlSchemaSequence;
                                                if (sequence3 != null)
                                                {
                                                    foreach (XmlSchemaElement child in sequence3.Items)
                                                    {
                                                        string refName = child.RefName == null ? null : child.RefName.Name;
                                                        if ("AbstractGeometry".Equals(refName))
                                                            isGeomerty = true;

                                                    }
                                                }

                                            }
                                            string columnName = sel.Name;
                                            // A referenced element (no Name) takes the referenced
                                            // local name as its column name and is always treated
                                            // as geometry.
                                            if (columnName == null)
                                            {
                                                columnName = sel.RefName == null ? null : sel.RefName.Name;
                                                isGeomerty = true;
                                            }
                                            string SchemaTypeName = sel.SchemaTypeName.Name;

                                            if (isGeomerty || SchemaTypeName == "GeometryPropertyType" ||
                                                SchemaTypeName == "MultiCurvePropertyType" ||
                                                SchemaTypeName == "MultiPolygonPropertyType" ||
                                                SchemaTypeName == "MultiLineStringPropertyType" ||
                                                SchemaTypeName == "MultiGeometryPropertyType" ||
                                                SchemaTypeName == "MultiGeometryType" ||
                                                SchemaTypeName == "MultiPointType" ||
                                                SchemaTypeName == "MultiPointPropertyType" ||
                                                SchemaTypeName == "MultiCurveType" ||
                                                SchemaTypeName == "MultiSurfaceType" ||
                                                SchemaTypeName == "MultiSurfacePropertyType" ||
                                                SchemaTypeName == "MultiSolidType" ||
                                                SchemaTypeName == "MultiSolidPropertyType" ||
                                                SchemaTypeName == "MultiPolygonType" ||
                                                SchemaTypeName == "MultiLineStringType" ||
                                                SchemaTypeName == "GeometryArrayPropertyType" ||
                                                SchemaTypeName == "PointPropertyType" ||
                                                SchemaTypeName == "PointArrayPropertyType" ||
                                                SchemaTypeName == "CurveArrayPropertyType" ||
                                                SchemaTypeName == "SurfacePropertyType" ||
                                                SchemaTypeName == "SurfaceArrayPropertyType" ||
                                                SchemaTypeName == "SolidPropertyType" ||
                                                SchemaTypeName == "SolidArrayPropertyType" ||
                                                SchemaTypeName == "LineStringPropertyType" ||
                                                SchemaTypeName == "PolygonPropertyType")
                                            {
                                                // Every geometry column is created in this fixed
                                                // system, whatever the schema declares.
                                                string wgs84crsstring = "EPSG:4326";
                                                
                                                CoordSys wgs84crs = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateCoordSys(wgs84crsstring);
                                                column = ColumnFactory.CreateFeatureGeometryColumn(columnName, wgs84crs);
                                            }
                                            else
                                            {
                                                // The whole type name is mapped first. If it
                                                // contains spaces, the second space-separated word
                                                // decides the type instead.
                                                mitype = DataTypeMap.GetMIDbType(SchemaTypeName);
                                                string[] splitStr = SchemaTypeName.Split(' ');
                                                if (splitStr.Length > 1)
                                                    mitype = DataTypeMap.GetMIDbType(splitStr[1]);
                                                switch (mitype)
                                                {
                                                    case MIDbType.String:
                                                        int charcount;
                                                        // For strings a third word gives the width. For
                                                        // example "x string 40" gives 40, and without a
                                                        // third word the width is 10. The width is read with
                                                        // XmlConvert, so a non-integer third word throws
                                                        // FormatException.
                                                        if (splitStr.Length > 2)
                                                            charcount = XmlConvert.ToInt32(splitStr[2]);
                                                        else
                                                            charcount = 10;
                                                        column = ColumnFactory.CreateStringColumn(columnName, charcount);
                                                        break;
                                                    case MIDbType.Int64:
                                                        column = ColumnFactory.CreateInt64Column(columnName);
                                                        break;
                                                    case MIDbType.DecimalFloat:
                                                        int charcount2 = -1;
                                                        int decimal2 = 0;
                                                        if (splitStr.Length > 2)
                                                        {
                                                            // Takes the first word from index 2 on that is not
                                                            // wrapped in brackets or parentheses and reads it as
                                                            // "width.decimals". For example "x decimal [a] 12.3"
                                                            // gives width 12 and decimals 3.
                                                            for (int i = 2; i < splitStr.Length; i++)
                                                            {
                                                                string m = splitStr[i];
                                                                if (!m.StartsWith("[") && !m.StartsWith("(") && !m.EndsWith(")") && !m.EndsWith("]"))
                                                                {
                                                                    // splitStr is reused here, and the break right after
                                                                    // stops the loop before the reassigned array could
                                                                    // be read as the word list.
                                                                    splitStr = m.Split('.');//the right part not started as (,[ and not ended as ),]  
                                                                    charcount2 = XmlConvert.ToInt32(splitStr[0]);
                                                                    decimal2 = XmlConvert.ToInt32(splitStr[1]);
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        // Without a usable size word the decimal column
                                                        // defaults to width 10 with 0 decimals.
                                                        if (charcount2 == -1)
                                                        {
                                                            charcount2 = 10;
                                                            decimal2 = 0;
                                                        }
                                                        column = ColumnFactory.CreateDecimalColumn(columnName, charcount2, decimal2);
                                                        break;
                                                    default:
                                                        column = new TeltaTro.Data.Column(columnName, mitype);
                                                        break;
                                                }
                                            }

                                            columns.Add(column);
                                        }
                                    }
                                }
                            }
                        }
                        string fullTypename = prefix + ':' + elem.Name;
                        // The key is the request prefix plus the schema's element name.
                        // An entry already in the table is kept.
                        if (!columnstable.ContainsKey(fullTypename))
                            columnstable.Add(fullTypename, columns);
                    }
                    break;
                }
            }
        }

		/// <summary>
		/// Get a list of StoredQueries offered by WFS.
		/// </summary>
		/// <param name="requestMethod">The RequestMethod to be used.</param>
		/// <param name="wfsServerUrl">The url of the WFS server.</param>
		/// <param name="wfs_version">The WFS version</param>
		/// <returns>A StoredQueries.</returns>
		    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		    public static StoredQueries ListStoredQueries(RequestMethod requestMethod, string wfsServerUrl, string wfs_version)
		    {
				if (wfsServerUrl == null)
					throw new ArgumentNullException(TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "wfsServerUrl"));
				if (!IsServerUrlValid(wfsServerUrl))
					throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.InvalidServerUrl", "wfsServerUrl"));
				// Stored queries exist only in WFS 2.0. Any other version throws before any
				// request is made.
				if (!wfs_version.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
					throw new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.NotSuppoertedOperation", "ListStoredQueries", wfs_version));
				switch (requestMethod)
				{
					case RequestMethod.GET:
						return ListStoredQueries_Get(wfsServerUrl, wfs_version);
					case RequestMethod.POST:
						return ListStoredQueries_Post(wfsServerUrl, wfs_version);
					default:
						throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.UnknownrequestMethod", requestMethod));
				}
			}
			/// <summary>
			/// Get a single StoredQueryDescription offered by WFS.
			/// </summary>
			/// <param name="requestMethod">The RequestMethod to be used.</param>
			/// <param name="wfsServerUrl">The url of the WFS server.</param>
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
			public static StoredQueryDescription DescribeStoredQueries(RequestMethod requestMethod, string wfsServerUrl, string storedQuery_Id, string wfs_version)
			{
				StoredQueryDescriptions storedQueryDescriptions = null;
				StoredQueryDescription storedQueryDescription = null;
				if (wfsServerUrl == null)
					throw new ArgumentNullException(TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "wfsServerUrl"));
				if (!IsServerUrlValid(wfsServerUrl))
					throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.InvalidServerUrl", "wfsServerUrl"));
				if (!wfs_version.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
					throw new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.NotSuppoertedOperation", "DescribeStoredQueries", wfs_version));
                switch (requestMethod)
                {
                    case RequestMethod.GET:
                        storedQueryDescriptions = DescribeStoredQueries_Get(wfsServerUrl, storedQuery_Id, wfs_version);
                        break;
                    case RequestMethod.POST:
                        storedQueryDescriptions = DescribeStoredQueries_Post(wfsServerUrl, storedQuery_Id, wfs_version);
                        break;
                    default:
                        throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.UnknownrequestMethod", requestMethod));
                }
                // The id filter is sent to the server. The first description returned is taken,
                // and null is returned when none come back.
                if (storedQueryDescriptions.StoredQueryDescriptionList.Count > 0)
                    storedQueryDescription = storedQueryDescriptions.StoredQueryDescriptionList[0] as StoredQueryDescription;
                return storedQueryDescription;
			}

			/// <summary>
			/// Get a list of StoredQueryDescriptions offered by WFS.
			/// </summary>
			/// <param name="requestMethod">The RequestMethod to be used.</param>
			/// <param name="wfsServerUrl">The url of the WFS server.</param>
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
			public static StoredQueryDescriptions DescribeStoredQueries(RequestMethod requestMethod, string wfsServerUrl, string wfs_version)
			{
				StoredQueryDescriptions storedQueryDescriptions = null;
				if (wfsServerUrl == null)
					throw new ArgumentNullException(TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "wfsServerUrl"));
				if (!IsServerUrlValid(wfsServerUrl))
					throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.InvalidServerUrl", "wfsServerUrl"));
				if (!wfs_version.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
					throw new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.NotSuppoertedOperation", "DescribeStoredQueries", wfs_version));
				switch (requestMethod)
				{
					case RequestMethod.GET:
						storedQueryDescriptions = DescribeStoredQueries_Get(wfsServerUrl, null, wfs_version);
						break;
					case RequestMethod.POST:
						storedQueryDescriptions = DescribeStoredQueries_Post(wfsServerUrl, null, wfs_version);
						break;
					default:
						throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.UnknownrequestMethod", requestMethod));
				}
				return storedQueryDescriptions;
			}
        /// <summary>
        /// Retrieve a list of features from a feature type on this client's WFS using the request method GET.
        /// </summary>
        /// <param name="url">The url of the WFS server.</param>
        /// <param name="typeNames">Names of feature types to retrieve.</param>
        /// <param name="BBox">The area to spatially filter features by.</param>
        /// <param name="propertyNames">The names of properties to retrieve.</param>
        /// <param name="outputFormat">The format in which to encode the result.</param>
        /// <param name="maxFeatures">The maximum number of features to retrieve.</param>
        /// <param name="versionWFS">The version of WFS.</param>
        /// <param name="requestTimeOut">Request time-out duration</param>
        /// <returns>A MultiFeatureCollection representing the retrieved features.</returns>
        public static MultiFeatureCollection GetFeature(string url, IList typeNames, DRect BBox, IList propertyNames, string outputFormat, int maxFeatures, string versionWFS = WFS_PROTOCOL_VERSION_NUMBER, int requestTimeOut = DEFAULT_TIMEOUT)
        {
            string request = CreateGetRequest(typeNames, BBox, propertyNames, outputFormat, maxFeatures, versionWFS);
            // Columns are described only for 2.0. For 1.0.0 the private overload passes null.
            return GetFeature(url, request, versionWFS, typeNames, propertyNames, requestTimeOut);
        }

        /// <summary>
        /// Retrieve a list of features from a feature type on this client's WFS using the request method GET.
        /// </summary>
        /// <param name="url">The url of the WFS server.</param>
        /// <param name="typeNames">Names of feature types to retrieve.</param>
        /// <param name="filters">The filters.</param>
        /// <param name="propertyNames">The names of properties to retrieve.</param>
        /// <param name="outputFormat">The format in which to encode the result.</param>
        /// <param name="maxFeatures">The maximum number of features to retrieve.</param>
        /// <param name="versionWFS">The version of WFS.</param>
        /// <param name="requestTimeOut">Request time-out duration</param>
        /// <returns>A MultiFeatureCollection representing the retrieved features.</returns>
        public static MultiFeatureCollection GetFeature(string url, IList typeNames, IList filters, IList propertyNames, string outputFormat, int maxFeatures, string versionWFS = WFS_PROTOCOL_VERSION_NUMBER, int requestTimeOut = DEFAULT_TIMEOUT)
        {
            string request = CreateGetRequest(typeNames, filters, propertyNames, outputFormat, maxFeatures, versionWFS);
            return GetFeature(url, request, versionWFS, typeNames, propertyNames, requestTimeOut);
        }
        /// <summary>
        /// Retrieve a list of features from a feature type on this client's WFS using the request method GET.
        /// </summary>
        /// <param name="url">The url of the WFS server.</param>
        /// <param name="typeNames">Names of feature types to retrieve.</param>
        /// <param name="propertyNames">The names of properties to retrieve.</param>
        /// <param name="outputFormat">The format in which to encode the result.</param>
        /// <param name="maxFeatures">The maximum number of features to retrieve.</param>
        /// <param name="featureIds">Ids of the features to retrieve.</param>
        /// <param name="versionWFS">The version of WFS.</param>
        /// <param name="requestTimeOut">Request time-out duration</param>
        /// <returns>A MultiFeatureCollection representing the retrieved features.</returns>
        public static MultiFeatureCollection GetFeature(string url, IList typeNames, IList propertyNames, string outputFormat, int maxFeatures, IList featureIds, string versionWFS = WFS_PROTOCOL_VERSION_NUMBER, int requestTimeOut = DEFAULT_TIMEOUT)
        {
            string request = CreateGetRequest(typeNames, propertyNames, outputFormat, maxFeatures, featureIds, versionWFS);
            return GetFeature(url, request, versionWFS, typeNames, propertyNames, requestTimeOut);
        }

		/// <summary>
		/// Retrieve a list of features from a StoredQuery type on this client's WFS using the request method GET.
		/// </summary>
		/// <param name="url">The url of the WFS server.</param>
		/// <param name="StoredQueryID">Names of feature types to retrieve.</param>
		/// <param name="paramereters">The filters.</param>
		/// <param name="outputFormat">The format in which to encode the result.</param>
		/// <param name="versionWFS">The version of WFS.</param>
		/// <param name="requestTimeOut">Request time-out duration</param>
		/// <returns>A MultiFeatureCollection representing the retrieved features.</returns>
		public static MultiFeatureCollection GetFeature(string url, string StoredQueryID, IList paramereters, string outputFormat, string versionWFS = WFS2_0_PROTOCOL_VERSION_NUMBER, int requestTimeOut = DEFAULT_TIMEOUT)
		{
			string request = CreateGetRequest(StoredQueryID, paramereters, outputFormat);
			// The true flag skips the column description before parsing. The handler works the
			// columns out from the response instead.
			return GetFeature(url, request, versionWFS, null, null, requestTimeOut, true);
		}


        /// <summary>
        /// Retrieve a list of features from a StoredQuery type on this client's WFS using the request method POST.
        /// </summary>
        /// <param name="url">The url of the WFS server.</param>
        /// <param name="StoredQuery">Stored Queries</param>
        /// <param name="outputFormat">The format in which to encode the result.</param>
        /// <param name="versionWFS">The version of WFS.</param>
        /// <param name="requestTimeOut">Request time-out duration</param>
        /// <returns>A MultiFeatureCollection representing the retrieved features.</returns>

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public static MultiFeatureCollection GetFeature(string url, WfsStoredQuery StoredQuery, string outputFormat, string versionWFS = WFS2_0_PROTOCOL_VERSION_NUMBER, int requestTimeOut = DEFAULT_TIMEOUT)
        {
            if (url == null)
                throw new ArgumentNullException("url", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "url"));
            if (StoredQuery == null)
                throw new ArgumentNullException("StoredQuery", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "StoredQuery"));


            WebRequest wr = WebRequest.Create(url);
            wr.Timeout = requestTimeOut;
            wr.Method = "POST";

            Stream s = wr.GetRequestStream();
            XmlWriter w = new XmlTextWriter(s, ENCODING);

            WriteGetFeature(StoredQuery, outputFormat, w, versionWFS);

            s.Close();

            using (WebResponse response = wr.GetResponse())
            {
                using (Stream stream = response.GetResponseStream())
                {

                    XmlReaderSettings rs = new XmlReaderSettings();
                    rs.ValidationType = ValidationType.Schema;
                    rs.IgnoreWhitespace = true;
                    rs.IgnoreComments = true;
                    XmlReader r = XmlReader.Create(stream, rs);
                    return HandleGetFeatureResponse(url, r, versionWFS, null, null, null, true);
                }
            }
        }
        /// <summary>
        /// Retrieve a list of features from a feature type on this client's WFS using the request method POST.
        /// </summary>
        /// <param name="url">The url of the WFS server.</param>
        /// <param name="queries">The list of feature types to retrieve.</param>
        /// <param name="outputFormat">The format in which to encode the result.</param>
        /// <param name="maxFeatures">The maximum number of features to retrieve.</param>
        /// <param name="versionWFS">The version of WFS.</param>
        /// <param name="requestTimeOut">Request time-out duration</param>
        /// <returns>A MultiFeatureCollection representing the retrieved features.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public static MultiFeatureCollection GetFeature(string url, IList queries, string outputFormat, int maxFeatures, string versionWFS = WFS_PROTOCOL_VERSION_NUMBER, int requestTimeOut = DEFAULT_TIMEOUT)
        {
            if (url == null)
                throw new ArgumentNullException("url", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "url"));
            if (queries == null)
                throw new ArgumentNullException("queries", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "queries"));
            if (queries.Count == 0)
                throw new ArgumentOutOfRangeException("queries", TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.ListTooSmall", "queries", 1));
            // As on the instance POST path, the default here depends on the version: "GML3" for
            // 1.0.0 and the GML 3.2 MIME type for 2.0.0.
            if (outputFormat == null)
				if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
					outputFormat = WFS2_0_OUTPUTFORMAT;
				else
					outputFormat = WFS_OUTPUTFORMAT;

            WebRequest wr = WebRequest.Create(url);
			wr.Timeout = requestTimeOut;
			wr.Method = "POST";
            
            Stream s = wr.GetRequestStream();
            XmlWriter w = new XmlTextWriter(s, ENCODING);

            WriteGetFeature(queries, outputFormat, maxFeatures, w, versionWFS);
            s.Close();
			
			using (WebResponse response = wr.GetResponse())
			{
				using (Stream stream = response.GetResponseStream())
				{
					XmlReaderSettings rs = new XmlReaderSettings();
					rs.ValidationType = ValidationType.Schema;
					rs.IgnoreWhitespace = true;
					rs.IgnoreComments = true;
					XmlReader r = XmlReader.Create(stream, rs);
					List<string> typenames = new List<string>();
					List<string> propertynames = new List<string>();
					Hashtable colHashtable = null;
					// Type and property names are collected only for 2.0. For 1.0.0 empty lists
					// and a null column table go to the handler.
					if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
					{
						foreach (Query query in queries)
						{
							if (query.TypeName != null)
								typenames.Add(query.TypeName.NamespacePrefix + ":" + query.TypeName.Name);

							if (query.PropertyNames != null)
							{

								foreach (PropertyName propertyName in query.PropertyNames)
									propertynames.Add(propertyName.Name);
							}
						}
						colHashtable = DescribeFeatureTypeInColumns(url, typenames, versionWFS, requestTimeOut);
					}
					return HandleGetFeatureResponse(url, r, versionWFS, typenames, propertynames, colHashtable);
				}
			}
		}

		    #endregion


		    #region Private Static

		/// <summary>
		/// Determines whether [is server URL valid] [the specified server URL].
		/// </summary>
		/// <param name="serverUrl">The server URL.</param>
		/// <returns>
		///   <c>true</c> if [is server URL valid] [the specified server URL]; otherwise, <c>false</c>.
		/// </returns>
		private static XmlReader CreateResponseReader(Stream stream)
		{
			// XmlTextReader is used directly so that XmlResolver can be cleared. With it null, no
			// external DTDs or entities are fetched while reading the response.
			XmlTextReader reader = new XmlTextReader(stream);
			reader.XmlResolver = null;
			return reader;
		}

		private static bool IsServerUrlValid(string serverUrl)
		{
			Uri uri;
			// Requires an absolute URI with scheme http or https. Relative paths and other schemes
			// such as file or ftp return false.
			return Uri.TryCreate(serverUrl, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
		}


		/// <summary>
		/// Gets the capabilities_ get.
		/// </summary>
		/// <param name="Url">The URL.</param>
		/// <param name="versionWFS">The version WFS.</param>
		/// <returns>WfsCapabilities.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		    private static WfsCapabilities GetCapabilities_Get(string Url, string versionWFS)
		    {
			    string request = Url;
			    if (request.IndexOf('?') == -1)
				    request += "?";
			    else
				    request += "&";
			    // No timeout is set here, so the WebRequest default applies instead of the
			    // client's timeout.
			    request += "service=WFS&version=" + versionWFS + "&request=GetCapabilities";

			    using (WebResponse response = WebRequest.Create(request).GetResponse())
			    {

				    using (Stream stream = response.GetResponseStream())
				    {
					XmlReader r = CreateResponseReader(stream);
					return HandleGetCapabilitiesResponse(Url, r);
				}
					}

						}

		    /// <summary>
		    /// Gets the capabilities_ post.
		    /// </summary>
		    /// <param name="Url">The URL.</param>
		    /// <param name="versionWFS">The version WFS.</param>
		    /// <returns>WfsCapabilities.</returns>
		    private static WfsCapabilities GetCapabilities_Post(string Url, string versionWFS)
		    {
			    WebRequest wr = WebRequest.Create(Url);
			    wr.Method = "POST";
			    // The request stream is opened without setting a timeout, so the WebRequest
			    // default applies.
			    Stream s = wr.GetRequestStream();
			    // The body is chosen by the requested version. Any version other than 2.0.0 sends
			    // the 1.0.0 body.
			    if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
				    s.Write(GETCAPABILITIES2_0_XML_BYTES, 0, GETCAPABILITIES2_0_XML_BYTES.Length);
			    else
				    s.Write(GETCAPABILITIES_XML_BYTES, 0, GETCAPABILITIES_XML_BYTES.Length);
			    s.Close();
			    // The response and its stream are disposed once the response has been read.
			    using (WebResponse response = wr.GetResponse())
			    {
				    using (Stream stream = response.GetResponseStream())
				    {
					    return HandleGetCapabilitiesResponse(Url, CreateResponseReader(stream));
				    }
			    }
		    }
		    /// <summary>
		    /// Handles the GetCapabilitiesResponse.
		    /// </summary>
		    /// <param name="Url">The URL.</param>
		    /// <param name="wfsXmlReader">The XmlReader reading the response.</param>
		    /// <returns>A WfsCapabilities object.</returns>
		    private static WfsCapabilities HandleGetCapabilitiesResponse(string Url, XmlReader wfsXmlReader)
		    {
			    if (wfsXmlReader == null)
				    throw new ArgumentNullException("wfsXmlReader", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "wfsXmlReader"));
			    wfsXmlReader.MoveToContent();
			    // The branch below is chosen by the version attribute on the root of the response,
			    // not by the requested version. A root with no version attribute gives null, and
			    // the Equals call then throws NullReferenceException.
			    string versionWFS = wfsXmlReader.GetAttribute("version");

			    if (versionWFS.Equals(WFS_PROTOCOL_VERSION_NUMBER))
			    {
				    if (wfsXmlReader.IsStartElement("WFS_Capabilities", WFS_NAMESPACE_URI))
					    return ReadWfsCapabilities(Url, versionWFS, wfsXmlReader);
				    if (wfsXmlReader.IsStartElement("ServiceExceptionReport", OGC_NAMESPACE_URI))
					    throw WfsReader.ReadServiceExceptionReport(wfsXmlReader);
			    }
			    else
			    {
				    if (wfsXmlReader.IsStartElement("WFS_Capabilities", WFS2_0_NAMESPACE_URI))
					    return ReadWfsCapabilities(Url, versionWFS, wfsXmlReader);
				    // Any ExceptionReport element is accepted, whatever its namespace, because the
				    // reader's own namespace is passed.
				    if (wfsXmlReader.IsStartElement("ExceptionReport", wfsXmlReader.NamespaceURI))
					    throw WfsReader2_0.ReadExceptionReport(wfsXmlReader);
			    }
			    throw new ApplicationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.UnknownResponse"));
		    }
		    /// <summary>
		    /// Handles the DescribeFeatureTypeResponse.
		    /// </summary>
		    /// <param name="Url">The URL.</param>
		    /// <param name="r">The XmlReader reading the response.</param>
		    /// <param name="versionWFS">The version or WFS.</param>
		    /// <returns>An XmlSchema object.</returns>
		    private static XmlSchema HandleDescribeFeatureTypeResponse(string Url, XmlReader r, string versionWFS)
		    {
			    if (r == null)
				    throw new ArgumentNullException("r", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "r"));
			    r.MoveToContent();
			    // Both exception formats are checked, so either one is turned into a thrown
			    // exception whatever version was requested.
			    if (r.IsStartElement("ServiceExceptionReport", OGC_NAMESPACE_URI))
				    throw WfsReader.ReadServiceExceptionReport(r);
			    if (r.IsStartElement("ExceptionReport", r.NamespaceURI))
				    throw WfsReader2_0.ReadExceptionReport(r);
			    return ReadDescribeFeatureType(Url, r, versionWFS);
		    }
		    /// <summary>
		    /// Creates a GET request.
		    /// </summary>
		    /// <param name="TypeNames">The names of types to request.</param>
		    /// <param name="Filters">The filters to apply to the types.</param>
		    /// <param name="PropertyNames">The names of properties to request.</param>
		    /// <param name="OutputFormat">The output format to use.</param>
		    /// <param name="MaxFeatures">The maximum number of features to retrieve in total.</param>
		    /// <param name="versionWFS">The version or WFS.</param>
		    /// <returns>A request string.</returns>
		    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "For Legacy Only.")]
		    private static string CreateGetRequest(IList TypeNames,
													   IList Filters, IList PropertyNames,
													   string OutputFormat, int MaxFeatures, string versionWFS)
		    {
			    // Filters pair with type names by position, so the counts must match. A null
			    // filter list skips the check.
			    if (Filters != null && Filters.Count != TypeNames.Count)
				    throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.FilterCountDoesNotEqualTypeNameCount"));
			    string Request = CreateGetRequest(TypeNames, null, PropertyNames, versionWFS);
			    
			    //for filter element
			    if (Filters != null)
			    {
				    // One filter is written bare. Several are each wrapped in parentheses in
				    // type-name order, for example "&FILTER=(<f1/>)(<f2/>)".
				    Request += "&FILTER=";
				    if (Filters.Count == 1)
				    {
					    // The invariant culture keeps number formatting in the filter XML
					    // independent of the thread culture.
					    StringWriter fw = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
					    XmlWriter w = new XmlTextWriter(fw);
					    FilterWriter.Write((IFilter)Filters[0], w);
					    w.Flush();
					    Request += fw.ToString();
				    }
				    else
				    {
					    // don't handle automatic conversion of a multiple filter
					    foreach (IFilter filter in Filters)
					    {
						    StringWriter fw = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
						    XmlWriter w = new XmlTextWriter(fw);
						    FilterWriter.Write(filter, w);
						    w.Flush();
						    Request += "(" + fw.ToString() + ")";
					    }
				    }
			    }

			    if (OutputFormat == null)
				    if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
					    OutputFormat = WFS2_0_OUTPUTFORMAT;
				    else
					    OutputFormat = WFS_OUTPUTFORMAT;

			    // In a query string a literal "+" is read as a space. "application/gml+xml;
			    // version=3.2" therefore becomes "application/gml%2Bxml; version=3.2" so the
			    // server sees the plus sign.
			    OutputFormat = OutputFormat.Replace("+", "%2B");

			    Request += "&OUTPUTFORMAT=" + OutputFormat;

			    // Zero or negative leaves MAXFEATURES out, so the server's own limit applies.
			    if (MaxFeatures > 0)
				    Request += "&MAXFEATURES=" + XmlConvert.ToString(MaxFeatures);

			    return Request;
		    }

		    /// <summary>
		    /// Executes a GET request.
		    /// </summary>
		    /// <param name="Url">The URL.</param>
		    /// <param name="Request">The request string.</param>
		    /// <param name="versionWFS">The version it of WFS version.</param>
		    /// <param name="colsHashtable">The cols hashtable.</param>
		    /// <param name="requestTimeOut">Request time-out duration</param>
		    /// <param name="isGetFeatureByID">is by ID</param>
		    /// <returns>A MultiFeatureCollection.</returns>
		    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes"),
		     System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		    private static MultiFeatureCollection GetFeature(string Url, string Request, string versionWFS, IList typenames, IList propertynames, Hashtable ColumnsHashtable, int requestTimeOut, bool isGetFeatureByID = false)
		    {
			    string request = Url;
			    if (request.IndexOf('?') == -1)
				    request += "?";
			    else
				    request += "&";
			    // Request already begins with "&", so it is appended straight after the fixed
			    // GetFeature parameters.
			    request += "service=WFS&version=" + versionWFS + "&request=GetFeature" + Request;
			    WebRequest wr = WebRequest.Create(request);
			    wr.Timeout = requestTimeOut;

			    using (WebResponse response = wr.GetResponse())
			    {
				    using (Stream stream = response.GetResponseStream())
				    {
					    XmlReader r = CreateResponseReader(stream);

					    // The columns were worked out by the caller. This overload never describes
					    // them itself.
					    return HandleGetFeatureResponse(Url, r, versionWFS, typenames, propertynames, ColumnsHashtable, isGetFeatureByID);
                    }
			    }
		    }

		    private static MultiFeatureCollection GetFeature(string Url, string Request, string versionWFS, IList typenames, IList propertynames, int requestTimeOut, bool IsGetFeatureByID = false)
		    {
			    if (Url == null)
				    throw new ArgumentNullException("url", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "url"));

			    string request = Url;

			    if (request.IndexOf('?') == -1)
				    request += "?";
			    else
				    request += "&";
			    request += "service=WFS&version=" + versionWFS + "&request=GetFeature" + Request;

			    WebRequest wr = WebRequest.Create(request);
			    wr.Timeout = requestTimeOut;
			    using (WebResponse response = wr.GetResponse())
			    {
				    using (Stream stream = response.GetResponseStream())
				    {
					    XmlReader r = CreateResponseReader(stream);
					    Hashtable ColumnsHashtable = null;
					    // Columns are described only for a 2.0 type-name request. By-id requests
					    // get theirs from the response, and 1.0.0 does not use them.
					    if(!IsGetFeatureByID && versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
						    ColumnsHashtable = DescribeFeatureTypeInColumns(Url, typenames, versionWFS, requestTimeOut);
					    return HandleGetFeatureResponse(Url, r, versionWFS, typenames, propertynames,ColumnsHashtable,IsGetFeatureByID);
				    }
			    }
		    }

		    /// <summary>
		    /// Creates a GET request.
		    /// </summary>
		    /// <param name="TypeNames">The names of types to request.</param>
		    /// <param name="PropertyNames">The names of properties to request.</param>
		    /// <param name="OutputFormat">The output format to use.</param>
		    /// <param name="MaxFeatures">The maximum number of features to retrieve in total.</param>
		    /// <param name="FeatureIds">The Ids of features to retrieve.</param>
		    /// <param name="versionWFS">The version or WFS.</param>
		    /// <returns>A request string.</returns>
		    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "For Legacy Only.")]
		    private static string CreateGetRequest(IList TypeNames,
													   IList PropertyNames,
													   string OutputFormat, int MaxFeatures, IList FeatureIds, string versionWFS)
		    {
			    string Request = CreateGetRequest(TypeNames, FeatureIds, PropertyNames, versionWFS);

			    if (OutputFormat == null)
				    if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
					    OutputFormat = WFS2_0_OUTPUTFORMAT;
				    else
					    OutputFormat = WFS_OUTPUTFORMAT;

			    OutputFormat = OutputFormat.Replace("+", "%2B");

			    Request += "&OUTPUTFORMAT=" + OutputFormat;

			    if (MaxFeatures > 0)
				    Request += "&MAXFEATURES=" + XmlConvert.ToString(MaxFeatures);

			    return Request;
		    }
		    /// <summary>
		    /// Creates a GET request.
		    /// </summary>
		    /// <param name="StoredQueryID">The name of Stored query id.</param>
		    /// <param name="paramereters">The list ofStoredQueryParameters.</param>
		    /// <param name="OutputFormat">The output format to use.</param>
		    /// <returns>A request string.</returns>
		    private static string CreateGetRequest(string StoredQueryID, IList paramereters, string OutputFormat)
		    {
			    if (StoredQueryID == null && paramereters == null)
				    throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.CreateGetRequest.BothArgumentMissing"));
			    if (StoredQueryID == null)
				    throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.CreateGetRequest.StoredQueryIDMissing"));
			    if (paramereters == null)
				    throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.CreateGetRequest.StoredQueryparameretersMissing"));
			    StringBuilder b = new StringBuilder();

			    string Request = null;
			    if (paramereters != null)
			    {
				    // Parameters become plain name=value pairs after the id. For id "Q" and one
				    // parameter n=5 the result is "&StoredQuery_ID=Q&n=5".
				    b.Append("&StoredQuery_ID=");
				    b.Append(StoredQueryID);
				    foreach (StoredQueryParameter p in paramereters)
				    {
					    b.Append("&" + p.Name + "=");
					    b.Append(p.Value);
				    }
				    Request = b.ToString();
			    }
			    // Without an output format no OUTPUTFORMAT parameter is sent, so the server's
			    // default applies. The other builders fill in a default instead.
			    if (OutputFormat != null)
			    {
				    OutputFormat = OutputFormat.Replace("+", "%2B");
				    Request += "&OUTPUTFORMAT=" + OutputFormat;
			    }
			    return Request;
		    }

		    /// <summary>
		    /// Gathers namespace information from a IFilter.
		    /// </summary>
		    /// <param name="filter">The filter from which to retrieve namespace information.</param>
		    /// <param name="namespaces">A hashtable to populate with prefix -> namespace mappings.</param>
		    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		    private static void AddNamespaces(IFilter Filter, Hashtable Namespaces)
		    {
			    // Walks the filter tree and records the namespace of every PropertyName it
			    // reaches, so that each one can be declared on the GetFeature root.
			    switch (Filter.FilterType)
			    {
				    case FilterType.Add:
					    AddNamespaces(((Add)Filter).Expression1, Namespaces);
					    AddNamespaces(((Add)Filter).Expression2, Namespaces);
					    break;
				    case FilterType.And:
					    foreach (object o in ((And)Filter).Operands)
						    AddNamespaces((IFilter)o, Namespaces);
					    break;
				    case FilterType.BBOX:
					    AddNamespaces(((BBOX)Filter).PropertyName, Namespaces);
					    break;
				    case FilterType.Contains:
					    AddNamespaces(((Contains)Filter).PropertyName, Namespaces);
					    break;
				    case FilterType.Crosses:
					    AddNamespaces(((Crosses)Filter).PropertyName, Namespaces);
					    break;
				    case FilterType.Disjoint:
					    AddNamespaces(((Disjoint)Filter).PropertyName, Namespaces);
					    break;
				    case FilterType.Div:
					    AddNamespaces(((Div)Filter).Expression1, Namespaces);
					    AddNamespaces(((Div)Filter).Expression2, Namespaces);
					    break;
				    case FilterType.Equals:
					    AddNamespaces(((Equals)Filter).PropertyName, Namespaces);
					    break;
				    case FilterType.Intersects:
					    AddNamespaces(((Intersects)Filter).PropertyName, Namespaces);
					    break;
				    case FilterType.Mul:
					    AddNamespaces(((Mul)Filter).Expression1, Namespaces);
					    AddNamespaces(((Mul)Filter).Expression2, Namespaces);
					    break;
				    case FilterType.Not:
					    AddNamespaces(((Not)Filter).Operand, Namespaces);
					    break;
				    case FilterType.Or:
					    foreach (object o in ((Or)Filter).Operands)
						    AddNamespaces((IFilter)o, Namespaces);
					    break;
				    case FilterType.Overlaps:
					    AddNamespaces(((Overlaps)Filter).PropertyName, Namespaces);
					    break;
				    case FilterType.PropertyIsBetween:
					    AddNamespaces(((PropertyIsBetween)Filter).Expression, Namespaces);
					    AddNamespaces(((PropertyIsBetween)Filter).LowerBoundary, Namespaces);
					    AddNamespaces(((PropertyIsBetween)Filter).UpperBoundary, Namespaces);
					    break;
				    case FilterType.PropertyIsEqualTo:
					    AddNamespaces(((PropertyIsEqualTo)Filter).Expression1, Namespaces);
					    AddNamespaces(((PropertyIsEqualTo)Filter).Expression2, Namespaces);
					    break;
				    case FilterType.PropertyIsGreaterThan:
					    AddNamespaces(((PropertyIsGreaterThan)Filter).Expression1, Namespaces);
					    AddNamespaces(((PropertyIsGreaterThan)Filter).Expression2, Namespaces);
					    break;
				    case FilterType.PropertyIsGreaterThanOrEqualTo:
					    AddNamespaces(((PropertyIsGreaterThanOrEqualTo)Filter).Expression1, Namespaces);
					    AddNamespaces(((PropertyIsGreaterThanOrEqualTo)Filter).Expression2, Namespaces);
					    break;
				    case FilterType.PropertyIsLessThan:
					    AddNamespaces(((PropertyIsLessThan)Filter).Expression1, Namespaces);
					    AddNamespaces(((PropertyIsLessThan)Filter).Expression2, Namespaces);
					    break;
				    case FilterType.PropertyIsLessThanOrEqualTo:
					    AddNamespaces(((PropertyIsLessThanOrEqualTo)Filter).Expression1, Namespaces);
					    AddNamespaces(((PropertyIsLessThanOrEqualTo)Filter).Expression2, Namespaces);
					    break;
				    case FilterType.PropertyIsLike:
					    AddNamespaces(((PropertyIsLike)Filter).PropertyName, Namespaces);
					    break;
				    case FilterType.PropertyIsNotEqualTo:
					    AddNamespaces(((PropertyIsNotEqualTo)Filter).Expression1, Namespaces);
					    AddNamespaces(((PropertyIsNotEqualTo)Filter).Expression2, Namespaces);
					    break;
				    case FilterType.PropertyIsNull:
					    AddNamespaces(((PropertyIsNull)Filter).PropertyName, Namespaces);
					    break;
				    case FilterType.PropertyName:
					    // The table is keyed by namespace URI, so the first prefix seen for a URI
					    // is the one kept.
					    if (!Namespaces.Contains(((PropertyName)Filter).Namespace))
						    Namespaces.Add(((PropertyName)Filter).Namespace, ((PropertyName)Filter).NamespacePrefix);
					    break;
				    case FilterType.Sub:
					    AddNamespaces(((Sub)Filter).Expression1, Namespaces);
					    AddNamespaces(((Sub)Filter).Expression2, Namespaces);
					    break;
				    case FilterType.Touches:
					    AddNamespaces(((Touches)Filter).PropertyName, Namespaces);
					    break;
				    case FilterType.Within:
					    AddNamespaces(((Within)Filter).PropertyName, Namespaces);
					    break;
				    // These nodes hold no property names and contribute no namespaces.
				    case FilterType.FeatureId:
				    case FilterType.Function:
				    case FilterType.Literal:
				    case FilterType.ResourceId:
					    break;
				    default:
					    // Any filter type not listed above throws. A new filter type has to be
					    // added here before it can be posted.
					    throw new Exception(String.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.UnknownFilter"), Filter.FilterType));
			    }
		    }

		    /// <summary>
		    /// Writes a GetFeature document.
		    /// </summary>
		    /// <param name="Queries">The queries.</param>
		    /// <param name="OutputFormat">The output format.</param>
		    /// <param name="MaxFeatures">The max featurese.</param>
		    /// <param name="w">The XmlWriter to write to.</param>
		    /// <param name="versionWFS">The version or WFS.</param>
		    private static void WriteGetFeature(IList Queries, string OutputFormat, int MaxFeatures, XmlWriter w, string versionWFS)
		    {
			    // Maps namespace URI → prefix. Every prefix must be declared on the root before
			    // WriteQuery runs, because WriteQuery resolves prefixes with LookupPrefix and
			    // throws when one is missing.
			    Hashtable namespaces = new Hashtable();
			    int i = 0;
			    foreach (Query query in Queries)
			    {
				    if (!namespaces.Contains(query.TypeName.Namespace))
				    {
					    if (query.TypeName.NamespacePrefix != null)
						    namespaces.Add(query.TypeName.Namespace, query.TypeName.NamespacePrefix);
					    else
						    namespaces.Add(query.TypeName.Namespace, "ns" + XmlConvert.ToString(i++));
				    }
				    if (query.PropertyNames != null)
				    {
					    foreach (PropertyName propertyName in query.PropertyNames)
						    if (!namespaces.Contains(propertyName.Namespace))
						    {
							    if (propertyName.NamespacePrefix != null)
								    namespaces.Add(propertyName.Namespace, propertyName.NamespacePrefix);
							    else
								    namespaces.Add(propertyName.Namespace, "ns" + XmlConvert.ToString(i++));
						    }
				    }
				    if (query.Filter != null)
					    AddNamespaces(query.Filter, namespaces);
			    }
			    
				
			    string xmlnsuri = null;
				string WFSnsuri = null;
				string GMLnsuri = null;
				if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
				{
					GMLnsuri = GML_3_2_NAMESPACE_URI;
					WFSnsuri = WFS2_0_NAMESPACE_URI;
				}
				else
				{
					GMLnsuri = GML_NAMESPACE_URI;
					WFSnsuri = WFS_NAMESPACE_URI;
				}


				xmlnsuri = XMLNS_NAMESPACE_URI;

				w.WriteStartDocument();
				w.WriteStartElement("wfs", "GetFeature", WFSnsuri);
				w.WriteAttributeString("version", versionWFS);
				w.WriteAttributeString("service", "WFS");
				w.WriteAttributeString("xmlns", "ogc", xmlnsuri, OGC_NAMESPACE_URI);
				w.WriteAttributeString("xmlns", "gml", xmlnsuri, GMLnsuri);
				int j = 0;
				// Written as attributes straight after version and service. That puts them on the
				// GetFeature element, so every Query child is in scope of them.
				foreach (string k in namespaces.Keys)
				{
					w.WriteAttributeString("xmlns", (String)namespaces[k], xmlnsuri, k);
					j++;
				}
				if (OutputFormat == null)
					if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
						OutputFormat = WFS2_0_OUTPUTFORMAT;
					else
						OutputFormat = WFS_OUTPUTFORMAT;
				w.WriteAttributeString("outputFormat", OutputFormat);
				// Unlike the GET builders, zero is sent here. Only a negative value leaves
				// maxFeatures out.
				if (MaxFeatures >= 0)
					w.WriteAttributeString("maxFeatures", XmlConvert.ToString(MaxFeatures));

				// The queries are written only after every namespace declaration, so LookupPrefix
				// inside WriteQuery can find them.
				foreach (object o in Queries)
					WriteQuery((Query)o, w, versionWFS);
				w.WriteEndElement();
				w.WriteEndDocument();
				w.Flush();
		    }

		    /// <summary>
		    /// Writes a part of a GetFeature document corresponding to a Query.
		    /// </summary>
		    /// <param name="Query">The query to be written.</param>
		    /// <param name="w">The XmlWriter to write to.</param>
		    /// <param name="versionWFS">The version of WFS.</param>
		    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "For Legacy Only.")]
		    private static void WriteQuery(Query Query, XmlWriter w, string versionWFS)
		    {
			    string strwfsnpuri = null;
				if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
					strwfsnpuri = WFS2_0_NAMESPACE_URI;
				else
					strwfsnpuri = WFS_NAMESPACE_URI;

			    string prefix = w.LookupPrefix(Query.TypeName.Namespace);
			    
				if (prefix == null)
				    throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.MissingPrefixForNamespace"), Query.TypeName.Namespace));
                
			    w.WriteStartElement("Query", strwfsnpuri);

			    // 2.0 uses the typeNames attribute and WFS-namespaced PropertyName elements. 1.0.0
			    // uses typeName and OGC-namespaced PropertyName elements.
			    if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
			    {
                    w.WriteAttributeString("typeNames", prefix+":"+Query.TypeName.Name);
					if (Query.PropertyNames != null)
					{
						foreach (PropertyName propertyName in Query.PropertyNames)
						{
							// A namespace that was never declared makes LookupPrefix return null,
							// and the value is then written as ":name".
							string PropertyNameprefix = w.LookupPrefix(propertyName.Namespace);
							w.WriteElementString("PropertyName", strwfsnpuri, PropertyNameprefix + ":" + propertyName.Name);
						}
					}
				}
				else
				{
					w.WriteAttributeString("typeName", prefix + ":" + Query.TypeName.Name);
					if (Query.PropertyNames != null)
					{
						foreach (PropertyName propertyName in Query.PropertyNames)
						{
							string PropertyNameprefix = w.LookupPrefix(propertyName.Namespace);
							w.WriteElementString("PropertyName", OGC_NAMESPACE_URI, PropertyNameprefix + ":" + propertyName.Name);
						}
					}
				}
			    if (Query.Filter != null)
			    {
				    // The filter is always wrapped in an OGC Filter element, whatever the version.
				    w.WriteStartElement("Filter", OGC_NAMESPACE_URI);
				    FilterWriter.Write(Query.Filter, w);
				    w.WriteEndElement();
			    }
			    w.WriteEndElement();
		    }

		    /// <summary>
		    /// Writes a GetFeature document for a stored query.
		    /// </summary>
		    /// <param name="StoredQuery">The stored query to be written.</param>
		    /// <param name="OutputFormat">The output format.</param>
		    /// <param name="w">The XmlWriter to write to.</param>
		    /// <param name="versionWFS">The version of WFS.</param>
		    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		    private static void WriteGetFeature(WfsStoredQuery StoredQuery, string OutputFormat, XmlWriter w, string versionWFS)
		    {
			    string xmlnsuri = null;
				string WFSnsuri = null;
				string GMLnsuri = null;
				if(versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
				{
					GMLnsuri = GML_3_2_NAMESPACE_URI;
					WFSnsuri = WFS2_0_NAMESPACE_URI;
				}
				else 
				{
					GMLnsuri = GML_NAMESPACE_URI;
					WFSnsuri = WFS_NAMESPACE_URI;
				}
				xmlnsuri = XMLNS_NAMESPACE_URI;

				w.WriteStartDocument();
				w.WriteStartElement("wfs", "GetFeature", WFSnsuri);                
				w.WriteAttributeString("version", versionWFS);
				w.WriteAttributeString("service", "WFS");
				w.WriteAttributeString("xmlns", "ogc", xmlnsuri, OGC_NAMESPACE_URI);
			    w.WriteAttributeString("xmlns", "gml", xmlnsuri, GMLnsuri);
			    // Written as given, with no default filled in.
			    w.WriteAttributeString("outputFormat", OutputFormat);

			    WriteStoredQuery(StoredQuery, w, versionWFS);

			    w.WriteEndElement();
			    w.WriteEndDocument();
			    w.Flush();
		    }
		    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		    private static void WriteStoredQuery(WfsStoredQuery StoredQuery, XmlWriter w, string versionWFS)
		    {
			    // Always the 2.0 namespace, because stored queries are a 2.0 feature. The
			    // versionWFS argument is not used here.
			    string WFSnsuri = WFS2_0_NAMESPACE_URI;
			    w.WriteStartElement("StoredQuery", WFSnsuri);

			    if (StoredQuery.StoredQueryID != null)
				    w.WriteAttributeString("id", StoredQuery.StoredQueryID);
			    if (StoredQuery.StoredQueryParameters != null)
			    {
				    foreach (StoredQueryParameter p in StoredQuery.StoredQueryParameters)
				    {
					    w.WriteStartElement("Parameter", WFSnsuri);
					    w.WriteAttributeString("name", p.Name);
					    // WriteString escapes the value as XML text, so parameter values may
					    // contain markup characters.
					    w.WriteString(p.Value);
					    w.WriteEndElement();
				    }
			    }

			    w.WriteEndElement();
		    }

		    /// <summary>
		    /// Handles a GetFeature response.
		    /// </summary>
		    /// <param name="Url">The URL of the WFS.</param>
		    /// <param name="r">The XmlReader reading the response.</param>
		    /// <param name="versionWFS">The version of WFS.</param>
		    /// <returns>A IFeatureCollectionList.</returns>
		    private static MultiFeatureCollection HandleGetFeatureResponse(string Url, XmlReader r, string versionWFS, IList typenames, IList propertynames,
								Hashtable columnsHashtable=null, bool isGetFeatureByID= false)
		    {
			    if (r == null)
				    throw new ArgumentNullException("r", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "r"));
			    r.MoveToContent();

				// 1.0.0 also accepts a FeatureCollectionList root in the MXP namespace, and reads
				// it the same way as a plain FeatureCollection.
				if (versionWFS.Equals(WFS_PROTOCOL_VERSION_NUMBER))
				{
					if (r.IsStartElement("FeatureCollection", WFS_NAMESPACE_URI))
						return ReadGetFeature(Url, r, WFS_PROTOCOL_VERSION_NUMBER, typenames, propertynames);
					if (r.IsStartElement("FeatureCollectionList", MXP_NAMESPACE_URI))
						return ReadGetFeature(Url, r, WFS_PROTOCOL_VERSION_NUMBER, typenames, propertynames);
					if (r.IsStartElement("ServiceExceptionReport", OGC_NAMESPACE_URI))
						throw WfsReader.ReadServiceExceptionReport(r);
				}
				else if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
				{
					// The by-id path reads the whole response into memory and takes its type name
					// from the returned feature element itself.
					if (isGetFeatureByID)
					{
						string typename = null;
						XElement node = null;
						if (r.IsStartElement("FeatureCollection", WFS2_0_NAMESPACE_URI))
						{				
							XElement c = XElement.Load(r);
							// Only the first member element is read. That member must hold exactly
							// one feature, and a second child throws.
							XElement member = c.Element(c.Name.Namespace+"member");
							if (member == null)
								return new MultiFeatureCollection();
							foreach (XElement localNode in member.Elements())
							{
								if (node == null)
								{
									node = localNode;
									// The type name is built as "prefix:LocalName" from the prefix
									// declared in the response. The column lookup then groups on
									// that response prefix.
									typename = node.GetPrefixOfNamespace(node.Name.Namespace) + ":" + node.Name.LocalName;
								}
								else
									throw new Exception(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.InvalidSotredQueryGetFeatureByIDResponse"));
							}
						}
						else if (r.IsStartElement("ExceptionReport", r.NamespaceURI))
						{
							throw WfsReader2_0.ReadExceptionReport(r);
						}
						else
						{
							// A root that is neither a collection nor an exception report is taken
							// to be the feature itself.
							node = XElement.Load(r);
							typename = node.GetPrefixOfNamespace(node.Name.Namespace) + ":" + node.Name.LocalName;
						}
						List<string> list = new List<string>();
						list.Add(typename);
						// This always uses the default timeout and the 2.0 version, whatever the
						// caller passed.
						columnsHashtable = DescribeFeatureTypeInColumns(Url, list, WFS2_0_PROTOCOL_VERSION_NUMBER, DEFAULT_TIMEOUT);

						Columns columns = columnsHashtable[typename] as Columns;
						MultiFeatureCollection rsMultiFeatures = new MultiFeatureCollection();

						IFeatureCollection col = WFSFeatureCollection2_0.CreateFeatureCollection(node, columns);
						rsMultiFeatures.Add(col);
						return rsMultiFeatures;
					}
					if (r.IsStartElement("FeatureCollection", WFS2_0_NAMESPACE_URI))
						return ReadGetFeature(Url, r, WFS2_0_PROTOCOL_VERSION_NUMBER, typenames, propertynames, columnsHashtable);
					if (r.IsStartElement("ExceptionReport", r.NamespaceURI))
						throw WfsReader2_0.ReadExceptionReport(r);
				}
			    
				// A root element that matches none of the cases above, or a version other than
				// 1.0.0 or 2.0.0, ends here.
				throw new Exception(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.UnknownResponse"));
		    }

		    /// <summary>
		    /// Reads WfsCapabilities.
		    /// </summary>
		    /// <param name="Url">The URL</param>
		    /// <param name="versionWFS">The version of WFS.</param>
		    /// <param name="r">The XmlReader containing the WfsCapabilities document.</param>
		    /// <returns>A WfsCapabilities.</returns>
		    private static WfsCapabilities ReadWfsCapabilities(string Url, string versionWFS, XmlReader r)
		    {
			    // The reader type is registered per URL and version. The first use stores the
			    // built-in reader, so any reader registered earlier for that server takes
			    // precedence.
			    Type wfsReaderType = WfsReaderFactory.GetWfsReader(Url, versionWFS);
			    if (wfsReaderType == null)
			    {
				    if (versionWFS.Equals(WFS_PROTOCOL_VERSION_NUMBER))
					    wfsReaderType = typeof(WfsReader);
				    else if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
					    wfsReaderType = typeof(WfsReader2_0);
				    WfsReaderFactory.RegisterHandler(Url, versionWFS, wfsReaderType);
			    }
			    // Reader types need a public parameterless constructor, because they are created
			    // through reflection. A new instance is made for every response.
			    IWfsReader wfsReader = (IWfsReader)wfsReaderType.GetConstructor(Type.EmptyTypes).Invoke(null);
			    return wfsReader.ReadWfsCapabilities(r);
		    }

		    /// <summary>
		    /// Reads an XmlSchema describing a set of feature types.
		    /// </summary>
		    /// <param name="Url">The URL</param>
		    /// <param name="r">The XmlReader containing the document.</param>
		    /// <param name="versionWFS">The version of WFS.</param>
		    /// <returns>An XmlSchema.</returns>
		    private static XmlSchema ReadDescribeFeatureType(string Url, XmlReader r, string versionWFS)
		    {
			    Type wfsReaderType = WfsReaderFactory.GetWfsReader(Url, versionWFS);
			    if (wfsReaderType == null)
			    {
				    if (versionWFS.Equals(WFS_PROTOCOL_VERSION_NUMBER))
					    wfsReaderType = typeof(WfsReader);
				    else if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
					    wfsReaderType = typeof(WfsReader2_0);
				    WfsReaderFactory.RegisterHandler(Url, versionWFS, wfsReaderType);
			    }
			    IWfsReader wfsReader = (IWfsReader)wfsReaderType.GetConstructor(Type.EmptyTypes).Invoke(null);

			    return wfsReader.ReadDescribeFeatureType(r);
		    }

		    /// <summary>
		    /// Reads a set of features.
		    /// </summary>
		    /// <param name="Url">The URL</param>
		    /// <param name="r">The XmlReader containing the document.</param>
		    /// <param name="versionWFS">The version of WFS.</param>
		    /// <param name="colsHashtable">The hashTable of columns.</param>
		    /// <returns>An IFeatureCollectionList.</returns>
		    private static MultiFeatureCollection ReadGetFeature(string Url, XmlReader r, string versionWFS, IList typenames, IList propertynames, Hashtable colsHashtable = null)
		    {
			    Type wfsReaderType = WfsReaderFactory.GetWfsReader(Url, versionWFS);
			    if (wfsReaderType == null)
			    {
				    if (versionWFS.Equals(WFS_PROTOCOL_VERSION_NUMBER))
					    wfsReaderType = typeof(WfsReader);
				    else if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
					    wfsReaderType = typeof(WfsReader2_0);
				    WfsReaderFactory.RegisterHandler(Url, versionWFS, wfsReaderType);
			    }
			    IWfsReader wfsReader = (IWfsReader)wfsReaderType.GetConstructor(Type.EmptyTypes).Invoke(null);

			    // Only the 2.0 reader receives the column table, type names and property names.
			    // Any other registered reader parses without them.
			    if (wfsReaderType == typeof (WfsReader2_0))
			    {
				    WfsReader2_0 readerchild = (WfsReader2_0)wfsReader;
					
				    readerchild.ColumnsHashtable = colsHashtable;
				    readerchild.Typenames = typenames;
				    readerchild.PropertyNames = propertynames;
			    }

			    return wfsReader.ReadGetFeature(r);
		    }

		    /// <summary>
		    /// Creates a GET request.
		    /// </summary>
		    /// <param name="TypeNames">The names of types to request.</param>
		    /// <param name="BBox">The bounding box within which to retrieve features.</param>
		    /// <param name="PropertyNames">The names of properties to request.</param>
		    /// <param name="OutputFormat">The output format to use.</param>
		    /// <param name="MaxFeatures">The maximum number of features to retrieve in total.</param>
		    /// <param name="versionWFS">The version of WFS.</param>
		    /// <returns>A request string.</returns>
		    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "double"),
		     System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "float"),
		     System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		    private static string CreateGetRequest(IList typeNames, DRect BBox, IList propertyNames, string outputFormat, int maxFeatures, string versionWFS)
		    {
			    // Passing null as the feature ids makes this a type-name-only request. The
			    // bounding box follows directly after it.
			    string request = CreateGetRequest(typeNames, null, propertyNames, versionWFS);
			    request += CreateGetRequest(BBox);
			    if (outputFormat == null)
				    if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
					    outputFormat = WFS2_0_OUTPUTFORMAT;
				    else
					    outputFormat = WFS_OUTPUTFORMAT;

			    outputFormat = outputFormat.Replace("+", "%2B");

			    request += "&OUTPUTFORMAT=" + outputFormat;
			    if (maxFeatures > 0)
				    request += "&MAXFEATURES=" + XmlConvert.ToString(maxFeatures);

			    return request;
		    }
		    /// <summary>
		    /// Creates a GET request.
		    /// </summary>
		    /// <param name="TypeNames">The names of types to request.</param>
		    /// <param name="PropertyNames">The names of properties to request.</param>
		    /// /// <param name="featureIds">The Ids of features to retrieve.</param>
		    /// <param name="versionWFS">The version of WFS.</param>
		    /// <returns>A request string.</returns>
		    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "For Legacy Only.")]
		    private static string CreateGetRequest(IList typeNames, IList featureIds, IList propertyNames, string versionWFS)
		    {
			    // At least one of type names or feature ids must be present and, when both are
			    // given, not both empty.
			    if (typeNames == null && featureIds == null)
				    throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.CreateGetRequest.BothMissing"));
			    if (typeNames != null && typeNames.Count == 0 && featureIds != null && featureIds.Count == 0)
				    throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.CreateGetRequest.BothMissing"));

			    // if every type has a property list, then there is no problem
			    // if there is only one type, then there is no problem
			    int count = 0;
                if (typeNames != null)
				    count += typeNames.Count;
			    if (featureIds != null)
				    count += featureIds.Count;
			    // For versions other than 2.0.0, several property names must give one entry per
			    // type or id. A single property name is always allowed.
			    if (!versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
				    if (propertyNames != null && propertyNames.Count > 1 && propertyNames.Count != count)
					    throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.CreateGetRequest.UnEqualCount"));

			    StringBuilder b = new StringBuilder();

			    // A non-null but empty type list still appends "&TYPENAME=". Remove then takes
			    // back its "=", leaving "&TYPENAME" with no value.
			    if (typeNames != null)
			    {
				    b.Append("&TYPENAME=");
				    foreach (string typeName in typeNames)
				    {
					    b.Append(typeName);
					    b.Append(',');
				    }
				    b.Remove(b.Length - 1, 1);
			    }
			    if (featureIds != null && featureIds.Count > 0)
			    {
				    b.Append("&FEATUREID=");
				    foreach (string featureId in featureIds)
				    {
					    b.Append(featureId);
					    b.Append(',');
				    }
				    b.Remove(b.Length - 1, 1);
			    }
			    if (propertyNames != null)
			    {
				    b.Append("&PROPERTYNAME=");
				    // One name is written as is. With one type and several names they are
				    // comma-separated, as in "a,b". Otherwise each name is wrapped in parentheses,
				    // as in "(a)(b)", one group per type in order.
				    if (propertyNames.Count == 1)
					    b.Append(propertyNames[0]);
				    else if (count == 1 && propertyNames.Count > 1)
				    {
					    foreach (string propertyName in propertyNames)
					    {
						    b.Append(propertyName);
						    b.Append(',');
					    }
					    b.Remove(b.Length - 1, 1);
				    }
				    else
				    {
					    foreach (string propertyName in propertyNames)
					    {
						    b.Append('(');
						    b.Append(propertyName);
						    b.Append(')');
					    }
				    }
			    }
			    return b.ToString();
		    }

		    /// <summary>
		    /// Create the GETREQUEST XML block
		    /// </summary>
		    /// <param name="BBox">The BBox.</param>
		    /// <returns>Request block</returns>
		    private static string CreateGetRequest(DRect BBox)
		    {
			    // The order is x1,y1,x2,y2, formatted by XmlConvert with "." as decimal separator
			    // whatever the culture. For example (0,0)-(10,5.5) gives "&BBOX=0,0,10,5.5".
			    StringBuilder b = new StringBuilder("&BBOX=");
			    b.Append(XmlConvert.ToString(BBox.x1));
			    b.Append(',');
			    b.Append(XmlConvert.ToString(BBox.y1));
			    b.Append(',');
			    b.Append(XmlConvert.ToString(BBox.x2));
			    b.Append(',');
			    b.Append(XmlConvert.ToString(BBox.y2));
			    return b.ToString();
		    }

		    /// <summary>
		    /// Callback method for schema validation.
		    /// </summary>
		    /// <param name="sender"></param>
		    /// <param name="args"></param>
		    private static void ValidationCallback(object sender, ValidationEventArgs args)
		    {
			    // Schema problems are only printed to the console and never interrupt column
			    // building.
			    if (args.Severity == XmlSeverityType.Warning)
				    Console.Write("WARNING: ");
			    else if (args.Severity == XmlSeverityType.Error)
				    Console.Write("ERROR: ");
			    Console.WriteLine(args.Message);
		    }
		    /// <summary>
		    /// Get a list of stored queries offered by the WFS.
		    /// </summary>
		    /// <param name="url">The URL.</param>
		    /// <param name="wfs_version">The version of WFS.</param>
		    /// <returns>A StoredQueries.</returns>
		    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		    private static StoredQueries ListStoredQueries_Get(string url, string wfs_version)
		    {
			    string request = url;
			    if (request.IndexOf('?') == -1)
				    request += "?";
			    else
				    request += "&";
			    request += "service=WFS&version=" + wfs_version + "&request=ListStoredQueries";

			    using (WebResponse response = WebRequest.Create(request).GetResponse())
			    {

				    using (Stream stream = response.GetResponseStream())
				    {
					    XmlReader r = CreateResponseReader(stream);
					    return HandleListStoredQueriesResponse(url, r);
				    }
			    }
		    }

		    /// <summary>
		    /// Posts the stored queries.
		    /// </summary>
		    /// <param name="Url">The URL.</param>
		    /// <param name="wfs_version">The version of WFS.</param>
		    /// <returns>StoredQueries.</returns>
		    private static StoredQueries ListStoredQueries_Post(string Url, string wfs_version)
		    {
			    WebRequest wr = WebRequest.Create(Url);
			    wr.Method = "POST";
			    Stream s = wr.GetRequestStream();

                s.Write(LISTSTOREDQUERIES_XML_BYTES, 0, LISTSTOREDQUERIES_XML_BYTES.Length);

			    s.Close();
			    using (WebResponse response = wr.GetResponse())
			    {
				    using (Stream stream = response.GetResponseStream())
				    {
					    return HandleListStoredQueriesResponse(Url, CreateResponseReader(stream));
				    }
			    }
		    }
		    /// <summary>
		    /// Handles stored query responses.
		    /// </summary>
		    /// <param name="url">The url.</param>
		    /// <param name="wfsXmlReader">The WFS XML reader.</param>
		    /// <returns>A StoredQueries.</returns>
		    /// <exception cref="System.ArgumentNullException"></exception>
		    /// <exception cref="System.ApplicationException"></exception>
		    private static StoredQueries HandleListStoredQueriesResponse(string url, XmlReader wfsXmlReader)
		    {
			    if (wfsXmlReader == null)
				    throw new ArgumentNullException("wfsXmlReader", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "wfsXmlReader"));
			    wfsXmlReader.MoveToContent();

			    // The qualified name "ows:ExceptionReport" is matched by its literal prefix, so an
			    // exception report that uses any other prefix is not caught here.
			    if (wfsXmlReader.IsStartElement("ows:ExceptionReport"))
				    throw WfsReader2_0.ReadExceptionReport(wfsXmlReader);

				if (wfsXmlReader.IsStartElement("ListStoredQueriesResponse", WFS2_0_NAMESPACE_URI))
				{
					Type wfsReaderType = WfsReaderFactory.GetWfsReader(url, WFS2_0_PROTOCOL_VERSION_NUMBER);
					if (wfsReaderType == null)
					{
						wfsReaderType = typeof(WfsReader2_0);
						WfsReaderFactory.RegisterHandler(url, WFS2_0_PROTOCOL_VERSION_NUMBER, wfsReaderType);
					}
					IWfsReader wfsReader = (IWfsReader)wfsReaderType.GetConstructor(Type.EmptyTypes).Invoke(null);

					return wfsReader.ReadWfsListStoredQueries(wfsXmlReader);
				}


				throw new ApplicationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.UnknownResponse"));
			    
		    }
		    /// <summary>
		    /// Get a list of stored query descriptions offered by the WFS.
		    /// </summary>
		    /// <param name="url">The url.</param>
		    /// <param name="storedQuery_Id">The stored query_ id.</param>
		    /// <param name="wfs_version">The WFS version.</param>
		    /// <returns>StoredQueryDescriptions.</returns>
		    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		    private static StoredQueryDescriptions DescribeStoredQueries_Get(string url, string storedQuery_Id, string wfs_version)
		    {
			    string request = url;
			    if (request.IndexOf('?') == -1)
				    request += "?";
			    else
				    request += "&";
			    request += "service=WFS&version=" + wfs_version + "&request=DescribeStoredQueries";
			    // An empty id is treated like null, so descriptions for every stored query are
			    // requested.
			    if (storedQuery_Id != null && storedQuery_Id.Length > 0)
				    request += "&storedQuery_Id=" + storedQuery_Id;
			    using (WebResponse response = WebRequest.Create(request).GetResponse())
			    {

				    using (Stream stream = response.GetResponseStream())
				    {
					    XmlReader r = CreateResponseReader(stream);
					    return HandleDescribeStoredQueriesResponse(url, r);
				    }
			    }
		    }
		    /// <summary>
		    /// Get the response from the request.
		    /// </summary>
		    /// <param name="Url">The URL.</param>
		    /// <param name="storedQuery_Id">The stored query_ id.</param>
		    /// <param name="wfs_version">The WFS version.</param>
		    /// <returns>A StoredQueryDescriptions.</returns>
		    private static StoredQueryDescriptions DescribeStoredQueries_Post(string Url, string storedQuery_Id, string wfs_version)
		    {
			    WebRequest wr = WebRequest.Create(Url);
			    wr.Method = "POST";
			    Stream s = wr.GetRequestStream();

			    string str = "<wfs:DescribeStoredQueries service =\"WFS\" version=\"" + wfs_version + "\""
				    + "  xmlns:wfs=\"" + WFS2_0_NAMESPACE_URI + "\" >";
			    if (storedQuery_Id != null && storedQuery_Id.Length > 0)
				    str = str + "<wfs:StoredQueryId>" + storedQuery_Id + "</wfs:StoredQueryId>";
			    str = str + "</wfs:DescribeStoredQueries>";
			    // The body is sent as ASCII, so any non-ASCII character in the id becomes "?".
			    s.Write(Encoding.ASCII.GetBytes(str), 0, Encoding.ASCII.GetBytes(str).Length);

			    s.Close();
			    using (WebResponse response = wr.GetResponse())
			    {
				    using (Stream stream = response.GetResponseStream())
				    {
					    return HandleDescribeStoredQueriesResponse(Url, CreateResponseReader(stream));
				    }
			    }
		    }
		    /// <summary>
		    /// Handles the DescribeStoredQueriesResponse.
		    /// </summary>
		    /// <param name="url">The url.</param>
		    /// <param name="wfsXmlReader">The WFS XML reader.</param>
		    /// <returns>StoredQueryDescriptions.</returns>
		    /// <exception cref="System.ArgumentNullException"></exception>
		    /// <exception cref="System.ApplicationException"></exception>
		    private static StoredQueryDescriptions HandleDescribeStoredQueriesResponse(string url, XmlReader wfsXmlReader)
		    {
			    if (wfsXmlReader == null)
				    throw new ArgumentNullException("wfsXmlReader", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "wfsXmlReader"));
			    wfsXmlReader.MoveToContent();

			    if (wfsXmlReader.IsStartElement("ows:ExceptionReport"))
				    throw WfsReader2_0.ReadExceptionReport(wfsXmlReader);

			    if (wfsXmlReader.IsStartElement("DescribeStoredQueriesResponse", WFS2_0_NAMESPACE_URI))
			    {
				    Type wfsReaderType = WfsReaderFactory.GetWfsReader(url, WFS2_0_PROTOCOL_VERSION_NUMBER);
				    if (wfsReaderType == null)
				    {
					    wfsReaderType = typeof(WfsReader2_0);
					    WfsReaderFactory.RegisterHandler(url, WFS2_0_PROTOCOL_VERSION_NUMBER, wfsReaderType);
				    }
				    IWfsReader wfsReader = (IWfsReader)wfsReaderType.GetConstructor(Type.EmptyTypes).Invoke(null);

				    return wfsReader.ReadWfsDescribeStoredQueries(wfsXmlReader);
			    }
			    throw new ApplicationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.UnknownResponse"));
			    
		    }
		    /// <summary>
		    /// Get a wfsNameSpace.
		    /// </summary>
		    /// <param name="versionWFS">WFS version.</param>
		    /// <param name="wfsNamespaceUri">URI for WFS.</param>
		    /// <param name="xmlnsNamespaceUri"> URI for XML.</param>
		    private static void GetWfsNameSpace(string versionWFS, ref string wfsNamespaceUri, ref string xmlnsNamespaceUri)
		    {
			    if (versionWFS.Equals(WFS2_0_PROTOCOL_VERSION_NUMBER))
				    wfsNamespaceUri = WFS2_0_NAMESPACE_URI;
			    else
				    wfsNamespaceUri = WFS_NAMESPACE_URI;
			    // The xmlns namespace is the same for every version. Declarations written with it
			    // become ordinary namespace declarations.
			    xmlnsNamespaceUri = XMLNS_NAMESPACE_URI;
		    }
		    #endregion Private Static
    /// <summary>
    /// No byte-order mark. This writer encoding is shared by every POST body built with
    /// XmlTextWriter.
    /// </summary>
    private static Encoding ENCODING = new UTF8Encoding(false);

    private static byte[] GETCAPABILITIES_XML_BYTES;
    private static byte[] GETCAPABILITIES2_0_XML_BYTES;
	private static byte[] LISTSTOREDQUERIES_XML_BYTES;

    const string WFS_NAMESPACE_URI = "http://www.opengis.net/wfs";
    const string OGC_NAMESPACE_URI = "http://www.opengis.net/ogc";
    const string GML_NAMESPACE_URI = "http://www.opengis.net/gml";
    const string GML_3_2_NAMESPACE_URI = "http://www.opengis.net/gml/3.2";
    const string WFS_OUTPUTFORMAT = "GML3";
    /// <summary>
    /// The plus sign is escaped as "%2B" whenever this value is put into a GET query string.
    /// </summary>
    const string WFS2_0_OUTPUTFORMAT = "application/gml+xml; version=3.2";
    const string WFS_PROTOCOL_VERSION_NUMBER = "1.0.0";
    const string WFS2_0_PROTOCOL_VERSION_NUMBER = "2.0.0";
    const string XMLNS_NAMESPACE_URI = "http://www.w3.org/2000/xmlns/";
    const string XMLNS_NAMESPACE_URI200 = "http://www.w3.org/2001/xmlns/";
    const string XSI_NAMESPACE_URI = "http://www.w3.org/2001/XMLSchema-instance";
    const string MXP_NAMESPACE_URI = "http://www.teltatro.com/mxp";
	const string WFS2_0_NAMESPACE_URI = "http://www.opengis.net/wfs/2.0";
	const string OWS1_1_NAMESPACE_URI = "http://www.opengis.net/ows/1.1";

	/// <summary>
	/// A struct held in a field, so every member assignment through _wfsClientCache changes the
	/// client's own copy. A local copy of it would not change the client's cache.
	/// </summary>
	private struct WfsClientCache
	{
		public WfsCapabilities wfsCapabilities;
		public StoredQueries storedQueries;
		public StoredQueryDescriptions storedQueryDescriptions;
		public Hashtable columnsTable;
		public Hashtable describeFeatureTypeSchema;
	}

	private WfsClientCache _wfsClientCache;
	/// <summary>
	/// In milliseconds: 100 seconds.
	/// </summary>
	private const int DEFAULT_TIMEOUT = 100000;

    }
}
