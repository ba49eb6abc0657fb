namespace TeltaTro.Geometry
{
	using System;
	using System.IO;
	using System.Text;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Xml.Schema;
	using System.Runtime.Serialization;

	using TeltaTro.Engine;
	using TeltaTro.CoordSysWrapper;

	/// <summary>
	/// A factory class for creating CoordSys objects.
	/// </summary>
	/// <remarks>
    /// The Origin, Range, and Bounds parameters are all specified in x, y coordinates.
    /// The x, y coordinates depend on the coordinate system type as described below.
	/// <list type="table">
	/// <item>
	/// <term>Type</term>
	/// <description>x,y Coordinates</description>
	/// </item>
	/// <item>
	/// <term>LongLat</term>
	/// <description>Longitude, Latitude in degrees</description>
	/// </item>
	/// <item>
	/// <term>All other</term>
	/// <description>Projected map coordinates in user-specified linear units</description>
	/// </item>
	/// </list>
	/// </remarks>
	[Serializable()]
	sealed public class CoordSysFactory : ISerializable
	{
		#region Xml element names
		internal const string GEOGRAPHICCRS = "GeographicCRS";
		internal const string PROJECTEDCRS = "ProjectedCRS";
		internal const string SRSID = "srsID";
		internal const string USESELLIPSOIDALCS = "usesEllipsoidalCS";
		internal const string USESGEODETICDATUM = "usesGeodeticDatum";
		internal const string BASECRS = "baseCRS";
		internal const string DEFINEDBYCONVERSION = "definedByConversion";
		internal const string USESCARTESIANCS = "usesCartesianCS";
		internal const string COORDSYS = "coordsys";
		internal const string COORDINATESYSTEMSET = "CoordinateSystemSet";
		internal const string REMARKS = "remarks";
		internal const string METADATA = "metaDataProperty";
		internal const string CATEGORY = "category";
		internal const string CODE = "code";
		internal const string CODESPACE = "codeSpace";
		internal const string TELTATRO = "teltatro";
		internal const string EPSG = "EPSG";
		internal const string SRID = "SRID";
		internal const string CRS = "CRS";
		internal const string WKT = "WKT";
		internal const string SRSNAME = "srsName";
		internal const string NAME = "name";
        internal const string TELTATROCOORDINATESYSTEMSET = "TeltaTroCoordinateSystemSet";
		internal XmlNamespaceManager _nsManager;
		#endregion

		private XmlDocument _doc;

		/// <summary>
		/// Constructs a coordinate system factory with an empty CoordSys set.
		/// </summary>
		public CoordSysFactory()
		{
			Init();
			// The empty set still gets a declaration and a CoordinateSystemSet root, because
			// registration appends to DocumentElement.
			InitXmlDoc(_doc);
		}

		/// <summary>
		/// Constructs a CoordSysFactory with CoordSys set loaded from file.
		/// </summary>
		/// <param name="projectionFile">name of file</param>
		public CoordSysFactory(string projectionFile) 
		{
			if (!File.Exists(projectionFile))
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.FileNotFound"), projectionFile);

			Init();
			// Load replaces the whole document, so no InitXmlDoc call is needed. The file must
			// have a root element for later appends and enumeration.
			_doc.Load(projectionFile);
		}

        internal CoordSysFactory(XmlDocument doc)
        {
            // The given document is used directly, not copied. Registrations through this factory
            // change the caller's document.
            _doc = doc;
			_nsManager = new XmlNamespaceManager( _doc.NameTable );
			// XPath queries below use the "gml" prefix. An empty-prefix mapping does not apply to
			// unprefixed names in XPath, so queries must keep the prefix.
			_nsManager.AddNamespace( "gml", "http://www.opengis.net/gml" );
			_nsManager.AddNamespace( String.Empty, "http://www.opengis.net/gml" );
		}

		private void Init() 
		{
            _doc = new XmlDocument();
			_nsManager = new XmlNamespaceManager( _doc.NameTable );
			_nsManager.AddNamespace( "gml", "http://www.opengis.net/gml" );
			_nsManager.AddNamespace( String.Empty, "http://www.opengis.net/gml" );
		}

		/// <summary>
		/// Registers a coordinate system given a coordinate system object and a name for this coordinate system. Typically used in conjunction with the CoordSys class to create custom and non-earth coordinate systems.
		/// </summary>
		/// <param name="coordSys">a coordinate system object</param>
		/// <param name="name">a name for this coordinate system. This is the name that can be used to select this coordinate system with CreateCoordSys. </param>
		/// <param name="category">a category for this coordinate system. If not null, this cateogry will be saved with the coordinate system. </param>
		/// <returns>
		///A return value of (true) indicates that the coordinate system was added to the set. 
        /// A return value of ( false ) indicates that the coordinate system was not added to the set because the coordinate system already exists.
		/// </returns>
		public bool RegisterCoordSys( CoordSys coordSys, string name, string category )
		{
			if( coordSys == null )
				throw new ArgumentException( );

			if( _doc == null )
			{
				_doc = new XmlDocument( );
				InitXmlDoc( _doc );
			}

			// A registration that matches an existing entry by CoordSys, name and category is
			// refused. The same CoordSys under another name is added.
			if( HasCoordSys( coordSys, name, category ) )
				return ( false );

			XmlElement csys = ConvertCoordSysToXmlElement( _doc, coordSys, name, category, null );
			_doc.DocumentElement.AppendChild( csys );
			return ( true );
		}

		/// <summary>
		/// Registers a coordinate system given a CoordSysInfo object.
		/// </summary>
		/// <param name="coordSysInfo">a coordsysInfo object</param>
		/// <returns>
		///A return value of (true) indicates that the coordinate system was added to the set. 
        /// A return value of ( false ) indicates that the coordinate system was not added to the set because the coordinate system already exists.
		/// </returns>
		public bool RegisterCoordSysInfo( CoordSysInfo coordSysInfo )
		{
			if( coordSysInfo == null )
				throw new ArgumentException( );

			// A null CoordSys inside the info throws ArgumentException from RegisterCoordSys.
			return ( RegisterCoordSys( coordSysInfo.CoordSys, coordSysInfo.Name, coordSysInfo.Category ) );
		}


		internal bool HasElement( XmlElement newNode )
		{
			// Two elements are duplicates only if srsName, category, first codespace and first
			// code all match. A same-named system under another category is kept as a separate
			// entry.
			foreach( XmlElement node in _doc.DocumentElement.ChildNodes )
			{
				string selectString = "gml:srsName";

				// Each compared element must hold srsName and srsID/name with a codeSpace.
				// SelectSingleNode returns null for a missing node, and reading InnerText on it
				// throws. Entries written with an empty category have no category node, so a
				// missing category reads as an empty string.
				if( node.SelectSingleNode( selectString, this._nsManager ).InnerText == newNode.SelectSingleNode( selectString, this._nsManager ).InnerText )
				{
					// it has same srsName, now check category
					selectString = "gml:metaDataProperty/gml:category";
					if( NodeTextOrEmpty( node, selectString ) == NodeTextOrEmpty( newNode, selectString ) )
					{
						// has same srsName and category, now check srsID -- codespace + code
						selectString = "gml:srsID/gml:name/@gml:codeSpace";
						
						if( node.SelectSingleNode( selectString, this._nsManager ).InnerText == newNode.SelectSingleNode( selectString, this._nsManager ).InnerText )
						{
							// srsName, category and codespace all match -- now just check code
							selectString = "gml:srsID/gml:name";

							if( node.SelectSingleNode( selectString, this._nsManager ).InnerText == newNode.SelectSingleNode( selectString, this._nsManager ).InnerText )
								return true;
						}
					}
				}
			}
			return false;
		}

		private string NodeTextOrEmpty( XmlNode parent, string selectString )
		{
			XmlNode found = parent.SelectSingleNode( selectString, this._nsManager );
			return ( found != null ? found.InnerText : String.Empty );
		}

		internal bool HasCoordSys( CoordSys coordSys, string name, string category )
		{
			// This check parses every stored element back into a CoordSys, so its cost grows with
			// the size of the set on each registration. Elements whose codespace is not recognised
			// give null and are skipped.
			foreach( XmlElement node in _doc.DocumentElement.ChildNodes )
			{
				CoordSysInfo info = ConvertXmlElementToCoordSysInfo( node );
				// The CoordSys comparison uses ==. Whether that compares values or references
				// depends on the CoordSys type. The name and category must also match exactly,
				// case included.
				if( info != null && info.CoordSys == coordSys && info.Name == name && info.Category == category )
					return true;
			}
			return false;
		}

		/// <summary>
		/// Converts an instance of CoordSys class to XmlElement object.
		/// </summary>
		/// <param name="doc">An instance of XmlDocument class.</param>
		/// <param name="coordSysInfo">Instance of CoordSysInfo class to be converted.</param>
		/// <returns>Returns an instance of XmlElement object.</returns>
		public XmlElement ConvertCoordSysInfoToXmlElement( XmlDocument doc, CoordSysInfo coordSysInfo )
		{
			if( coordSysInfo == null || doc == null )
				throw new ArgumentException();

			return ( ConvertCoordSysToXmlElement( doc, coordSysInfo.CoordSys, 
				coordSysInfo.Name, coordSysInfo.Category, null ) );
		}

		private void Split( string srsid, out string codeSpace, out string code )
		{
			// The input must contain a colon, or temp[1] throws IndexOutOfRangeException. For
			// "SRID:8307" the results are codeSpace "SRID" and code "8307". Anything after a
			// second colon is dropped.
			string[] temp = srsid.Split( new char[] { ':' } );
			codeSpace = temp[0];
			code = temp[1];
		}

		/// <summary>
		/// Converts an instance of CoordSys class to XmlElement object.
		/// </summary>
		/// <param name="doc">An instance of XmlDocument class.</param>
		/// <param name="coordSys">Instance of CoordSysInfo class to be converted.</param>
		/// <param name="name"></param>
		/// <param name="category"></param>
		/// <param name="epsgCode"></param>
		/// <returns>Returns an instance of XmlElement object.</returns>
		public XmlElement ConvertCoordSysToXmlElement( XmlDocument doc, CoordSys coordSys, string name, string category, string epsgCode )
		{
			if( coordSys == null || doc == null )
				throw new ArgumentException();
			
			string prjString = "";
			// 1000u is passed as a size limit for the PRJ text produced.
			coordSys.GetInternal().CoordSysInfoToPRJString( ref prjString, 1000u, true );

			prjString.Trim().Replace( " ", "" );

			XmlElement crs;
			XmlElement srid;

			// LongLat becomes a GeographicCRS and every other type becomes a ProjectedCRS. The
			// child elements apart from srsName are written empty.
			if( coordSys.Type == CoordSysType.LongLat )
			{
				// geographic CRS
				crs = doc.CreateElement( "gml", GEOGRAPHICCRS, "http://www.opengis.net/gml" );

				srid = doc.CreateElement( "gml", SRSNAME, "http://www.opengis.net/gml" );
				srid.InnerText = name;
				crs.AppendChild( srid );

				srid = doc.CreateElement( "gml", USESELLIPSOIDALCS, "http://www.opengis.net/gml" );
				crs.AppendChild( srid );

				srid = doc.CreateElement( "gml", USESGEODETICDATUM, "http://www.opengis.net/gml" );
				crs.AppendChild( srid );
			}
			else
			{
				// projected CRS
				crs = doc.CreateElement( "gml", PROJECTEDCRS, "http://www.opengis.net/gml" );

				srid = doc.CreateElement( "gml", SRSNAME, "http://www.opengis.net/gml" );
				srid.InnerText = name;
				crs.AppendChild( srid );

				srid = doc.CreateElement( "gml", BASECRS, "http://www.opengis.net/gml" );
				crs.AppendChild( srid );

				srid = doc.CreateElement( "gml", DEFINEDBYCONVERSION, "http://www.opengis.net/gml" );
				crs.AppendChild( srid );

				srid = doc.CreateElement( "gml", USESCARTESIANCS, "http://www.opengis.net/gml" );
				crs.AppendChild( srid );
			}

			// The metaDataProperty element is written only for a non-empty category. Readers that
			// need a category must handle its absence.
			if( !String.IsNullOrEmpty( category ) )
			{
				// there's a category present -- save it here (otherwise "")
				srid = doc.CreateElement( "gml", METADATA, "http://www.opengis.net/gml" );
				crs.AppendChild( srid );

				XmlElement cat = doc.CreateElement( "gml", CATEGORY, "http://www.opengis.net/gml" );
				cat.InnerText = category;
				srid.AppendChild( cat );
			}

			// The "teltatro" srsID is always appended first, before any EPSG, SRID, CRS or WKT
			// entries. HasElement and ConvertXmlElementToCoordSys read only the first srsID, so
			// this order must stay.
			srid = CreateSRIDElement( doc, TELTATRO, "coordsys " + prjString );
			crs.AppendChild( srid );

			if( !String.IsNullOrEmpty( epsgCode ) )
			{
				srid = CreateSRIDElement( doc, EPSG, epsgCode );
				crs.AppendChild( srid );
			}
			
			string[] strings = coordSys.SrsNames( CodeSpace.Epsg );

			if( strings != null )
			{
				foreach( string s in strings )
				{
					string codeSpace = "";
					string code = "";

					// Each name is expected as "codeSpace:code". For example, "EPSG:4326" writes
					// only "4326". The codespace written is the constant for the list being
					// walked, not the text before the colon.
					Split( s, out codeSpace, out code );					

					// Leaves out an EPSG code that equals the explicit epsgCode, compared
					// case-insensitively, so the same number is not written twice. With no
					// explicit code, every EPSG name is written.
					if( epsgCode == null || code.ToLower() != epsgCode.ToLower() )
					{
						// this if test prevents a given epsg number from appearing twice ... 
						// once as reverse engineered and one as the original
						srid = CreateSRIDElement( doc, EPSG, code );
						crs.AppendChild( srid );
					}
				}
			}

			strings = coordSys.SrsNames( CodeSpace.Srid );

			if( strings != null )
			{
				foreach( string s in strings )
				{
					string codeSpace = "";
					string code = "";

					Split( s, out codeSpace, out code );

					srid = CreateSRIDElement( doc, SRID, code );
					crs.AppendChild( srid );
				}
			}

			strings = coordSys.SrsNames( CodeSpace.Crs );

			if( strings != null )
			{
				foreach( string s in strings )
				{
					string codeSpace = "";
					string code = "";

					Split( s, out codeSpace, out code );					

					srid = CreateSRIDElement( doc, CRS, code );
					crs.AppendChild( srid );
				}
			}

			strings = coordSys.SrsNames( CodeSpace.Wkt );

			if( strings != null )
			{
				foreach( string s in strings )
				{
					string codeSpace = "";
					string code = "";

					Split( s, out codeSpace, out code );					
					
					srid = CreateSRIDElement( doc, WKT, code );
					crs.AppendChild( srid );
				}
			}

			return ( crs );
		}

		private XmlElement CreateSRIDElement( XmlDocument doc, string codeSpace, string code )
		{
			XmlElement srsid = doc.CreateElement( "gml", SRSID, "http://www.opengis.net/gml" );
			XmlElement name = doc.CreateElement( "gml", NAME, "http://www.opengis.net/gml" );
			name.InnerText = code;

			XmlAttribute nameAttribute = doc.CreateAttribute( "gml", CODESPACE, "http://www.opengis.net/gml" );
			nameAttribute.Value = codeSpace;
			name.Attributes.Append( nameAttribute );
			srsid.AppendChild( name );

			return ( srsid );
		}

		/// <summary>
		/// Converts an instance of XmlElement class to a CoordSys object.
		/// </summary>
		/// <param name="crs">An instance of XmlElement class to be converted.</param>
		/// <returns>Returns a CoordSys object converted from XmlElement object.</returns>
		public CoordSys ConvertXmlElementToCoordSys( XmlElement crs )
		{
			// Only the first srsID decides how the element is rebuilt. The "teltatro" check ignores
			// case, and the EPSG, SRID and CRS checks compare upper case. WKT and unknown
			// codespaces return null.
			string selectString = "gml:srsID/gml:name/@gml:codeSpace";
			string srsid = crs.SelectSingleNode( selectString, _nsManager ).InnerText;
			if( srsid.ToLower().Equals( TELTATRO ) || srsid.ToUpper().Equals( EPSG ) ||  srsid.ToUpper().Equals( SRID ) ||  srsid.ToUpper().Equals( CRS ) )
			{
				string key = crs.SelectSingleNode( "gml:srsID/gml:name", _nsManager ).InnerText;
				// The key is rebuilt as "codespace:code", for example "EPSG:4326", and resolved by
				// the same path as CreateCoordSys(string).
				return ( CreateCoordSys( srsid + ":" + key ) );
			}
			else
				return ( null );
		}

		/// <summary>
		/// Converts an instance of XmlElement class to a CoordSysInfo object.
		/// </summary>
		/// <param name="crs">An instance of XmlElement class to be converted.</param>
		/// <returns>Returns a CoordSysInfo object converted from XmlElement object.</returns>
		public CoordSysInfo ConvertXmlElementToCoordSysInfo( XmlElement crs )
		{
			CoordSysInfo csi = null;
			CoordSys cs = ConvertXmlElementToCoordSys( crs );
			if( cs != null )
			{
				XmlNode categoryNode = crs.SelectSingleNode( "gml:metaDataProperty/gml:category", _nsManager );
				// A missing category node becomes an empty string rather than null. So an entry
				// saved with a null category reads back as "", not null, which matters to the
				// equality check in HasCoordSys.
				string category = categoryNode != null ? categoryNode.InnerText : String.Empty;
				csi = new CoordSysInfo( cs, crs.SelectSingleNode( "gml:srsName", _nsManager ).InnerText, category );
			}
			
			return ( csi );
		}

		#region Initialisation and Conversion Functions
        /// <summary>
        /// This expects an empty document. Calling it on a document that already has a root adds a
        /// second root element, and XmlDocument throws.
        /// </summary>
        internal static void InitXmlDoc(XmlDocument doc)
		{
			XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
			doc.AppendChild(declaration);
			// The root is created in the gml namespace. Every entry is appended directly under it,
			// and the enumerator and duplicate checks walk only its direct children.
			doc.AppendChild(doc.CreateElement("gml", COORDINATESYSTEMSET, "http://www.opengis.net/gml"));
		}

		internal CoordSys CreateFromTeltaTroCode( string code )
		{
			mCoordSys temp = mCoordSys.InitCSYSFromTeltaTroCodeString( code, true );
			if( temp != null )
				return ( new CoordSys( temp ) );
			return ( null );
		}

		internal CoordSys CreateFromEPSGCode( string code )
		{
			// Convert.ToInt32 throws FormatException for non-numeric text and OverflowException
			// beyond the Int32 range. It returns 0 for a null string.
			mCoordSys temp = mCoordSys.InitCSYSFromEPSGCode( Convert.ToInt32( code ), true );
			if( temp != null )
				return ( new CoordSys( temp ) );
			return ( null );
		}

		internal CoordSys CreateFromSRIDCode( string code )
		{
			mCoordSys temp = mCoordSys.InitCSYSFromSRIDCode( Convert.ToInt32( code ), true );
			if( temp != null )
				return ( new CoordSys( temp ) );
			return ( null );
		}

		internal CoordSys CreateFromCRSCode( string code )
		{
			mCoordSys temp = mCoordSys.InitCSYSFromCRSCode( Convert.ToInt32( code ), true );
			if( temp != null )
				return ( new CoordSys( temp ) );
			return ( null );
		}
		#endregion

		#region Load, Save, Add, Convert, and Enumerate XML Functions
		/// <summary>
		/// Converts a regular projection file to an XML projection file.
		/// </summary>
		/// <param name="prjFile">the name of the projection file to convert. Use *.prj for the file extension.</param>
		/// <param name="xmlFile">the name of the Xml file to create. Use *.xml for the file extension.</param>
		/// <returns>Returns true if it succeeds, false if it fails.</returns>
		public static bool ConvertPrjFileToXml( string prjFile, string xmlFile )
		{
			string category = null;
		
			XmlDocument doc = new XmlDocument();
			// A separate factory is used only for parsing and element creation. Its own document
			// is never filled or saved.
			CoordSysFactory csf = new CoordSysFactory();
			ISession s = Session.Current;
			InitXmlDoc( doc );

			XmlElement root = doc.DocumentElement;

			string line;

			int index;

			// The file is read with the system's default ANSI code page, not UTF-8. The output is
			// written through XmlDocument with the UTF-8 declaration from InitXmlDoc.
			using( StreamReader f = new StreamReader( prjFile, System.Text.Encoding.Default ) )
			{
				line = f.ReadLine();

				while( line != null )
				{
					line = line.Trim();
					// A category line looks like "\"--- World ---\"". Substring from 4 up to the
					// closing "---\"" gives " World ", which is trimmed to "World". Without the
					// closing marker, index is -1 and Substring throws.
					if( line.StartsWith( "\"---" ) )
					{
						// THIS IS A CATEGORY
						index = line.IndexOf( "---\"" );
						line = line.Substring( 4, index - 4 );
						// The category carries forward to every later projection line until the
						// next category line. Lines before the first category get null.
						category = line.Trim();
					}
					else if( line.Length > 0 )
					{
						string name;
						string epsgCode;
						GetNameFromPRJString( ref line, out name, out epsgCode );
						// GetNameFromPRJString has already stripped the name, so this runs on the
						// parameter part only. CreateFromPrjString then parses it again for a
						// name, and that second pass finds no quotes and leaves the string
						// unchanged.
						line = line.Replace( " ", "" );
						// If the line cannot be parsed, cs is null and ConvertCoordSysToXmlElement
						// throws ArgumentException. Conversion stops there and no file is saved.
						CoordSys cs = csf.CreateFromPrjString( line );
						XmlElement crs = csf.ConvertCoordSysToXmlElement( doc, cs, name, category, epsgCode );
						root.AppendChild( crs );
					}
					line = f.ReadLine();
				}
			}

			doc.Save( xmlFile );
			// This returns true whenever it gets this far. Failures surface as exceptions, not as
			// false.
			return ( true );
		}

		/// <summary>
		/// Saves all the CoordSys objects into a projection (*.xml) file.
		/// </summary>
		/// <param name="fileName">the name of the file to be saved as</param>
		public void SaveProjectionFile( string fileName )
		{
			// With no document, nothing is written and no file is created.
			if( _doc != null )
				_doc.Save( fileName );
		}

		/// <summary>
		/// Loads projection (*.xml) file containing saved CoordSys objects.
		/// </summary>
		/// <param name="projectionFile">full path to the file to open</param>
		/// <exception cref="System.ArgumentException"> Exception is thrown if file cannot be openned.</exception>
		public void LoadProjectionFile( string projectionFile )
		{
			if( File.Exists( projectionFile ) )
			{
				// The document is replaced only after the file is found to exist. If Load then
				// fails, the set is already replaced by a new, empty document.
				_doc = new XmlDocument();
				_doc.Load( projectionFile );
			}
			else
				throw new ArgumentException( Session.Current.Resources.GetString( "TeltaTro.Geometry.FileNotFound" ), projectionFile );
		}

		/// <summary>
		/// Loads the default projection file(*.xml)
        /// The method returns the full path to the default projection file
        /// based on the info given below:
        /// 1..Search for projection file based on current culture example. TeltaTroCoordinateSystemSet.en-US.xml
        /// 2..Search for projection file based on two letter abbreviation of current culture example. TeltaTroCoordinateSystemSet.en.xml
        /// 3..Search for projection file. This is the base file. It does not contain language skins. TeltaTroCoordinateSystemSet.xml
		/// </summary>
		public static string GetDefaultProjectionFilename()
		{
            string culture = System.Threading.Thread.CurrentThread.CurrentCulture.Name;
            string twoLetterIso = System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
            
            // Lookup goes from most to least specific: full culture name such as "en-US", then the
            // two-letter language such as "en", then the base file. The first hit wins, and null
            // means none was found.
            string file=Session.InternalCurrent.GetInternalApp().SearchForFile("TeltaTroCoordinateSystemSet." + culture + ".xml");
            if( file == null )
                file=Session.InternalCurrent.GetInternalApp().SearchForFile("TeltaTroCoordinateSystemSet." + twoLetterIso + ".xml");
            
            if( file == null )
                file=Session.InternalCurrent.GetInternalApp().SearchForFile("TeltaTroCoordinateSystemSet.xml");

            return file;
		}

        /// <summary>
        /// Load default projection file with the given culture given below.        
        /// </summary>
        public bool LoadDefaultProjectionFile()
        {
            string filepath = CoordSysFactory.GetDefaultProjectionFilename();
            // A missing default file returns false and leaves the current document untouched.
            if (string.IsNullOrEmpty(filepath))
                return false;

            // A found file replaces the whole current set rather than being merged into it.
            _doc = new XmlDocument();
            _doc.Load(filepath);
            return true;
        }

		/// <summary>
		/// Removes all previous CoordSys objects from the CoordSysFactory object.
		/// </summary>
		public void Clear()
		{
			// A fresh document is created rather than the root being emptied, so enumerators over
			// the old ChildNodes keep seeing the old set.
			_doc = new XmlDocument();
			InitXmlDoc( _doc );
		}

		/// <summary>
		/// Adds a projection (*.xml) file to an existing CoordSysFactory object.
		/// </summary>
		/// <param name="projectionFile">the projection file to be added</param>
		public void AddProjectionFile( string projectionFile )
		{
			if( File.Exists( projectionFile ) )
			{

				// With no document yet, the file is loaded as-is and no duplicate filtering
				// happens.
				if( _doc == null )
				{
					_doc = new XmlDocument();
					_doc.Load( projectionFile );
				}
				else
				{
					XmlDocument docTemp = new XmlDocument();
					docTemp.Load( projectionFile );

					// Every loaded element is checked against the current set and only new ones
					// are imported. The entries of a file loaded into an empty factory are not
					// checked against each other.
					foreach( XmlElement node in docTemp.DocumentElement.ChildNodes )
					{
						if( !this.HasElement( node ) )
						{
							// The node must be imported before appending, because a node owned by
							// docTemp cannot be added to _doc.
							XmlElement importNode = (XmlElement)_doc.ImportNode( node, true );
							_doc.DocumentElement.AppendChild( importNode );
						}
					}
				}
			}
			else
				throw new ArgumentException( Session.Current.Resources.GetString( "TeltaTro.Geometry.FileNotFound" ), projectionFile );
		}

		/// <summary>
		/// Creates an enumerator for the list of CoordSys objects. Use this enumerator to iterate through a list of strings, teltatro codes, EPSG codes, and so forth.
		/// </summary>
		/// <returns>a CoordSysInfoEnumerator object</returns>
		public CoordSysInfoEnumerator GetCoordSysInfoEnumerator()
		{
			// The enumerator walks the live ChildNodes of the current document. Replacing _doc
			// through Load, Clear or LoadDefault does not affect an enumerator made before that.
			return ( new CoordSysInfoEnumerator( _doc.DocumentElement.ChildNodes, this ) );
		}
		#endregion

		#region Additional Create Functions

		/// <summary>
		/// Creates a datum object given a TeltaTro Professional datum number.
		/// </summary>
		/// <param name="datumNumber">A TeltaTro Professional datum number.</param>
		/// <returns>Returns a Datum object.</returns>
		public Datum CreateDatum( DatumID datumNumber )
		{
			// This rejects any number cast into DatumID that is not a named member.
			if( !Enum.IsDefined( typeof( DatumID ), datumNumber ) )
				throw new ArgumentOutOfRangeException();

			return ( new Datum( datumNumber ) );
		}

		/// <summary>
		/// Creates a custom datum object.
		/// </summary>
		/// <param name="ellipsoid">An Ellipsoid enumerator.</param>
		/// <param name="shiftX">Defines the offset of the local datum to WGS84.</param>
		/// <param name="shiftY">Defines the offset of the local datum to WGS84.</param>
		/// <param name="shiftZ">Defines the offset of the local datum to WGS84.</param>
		/// <param name="rotateX">Defines the rotation of the local datum to WGS84 in arcseconds.</param>
		/// <param name="rotateY">Defines the rotation of the local datum to WGS84 in arcseconds.</param>
		/// <param name="rotateZ">Defines the rotation of the local datum to WGS84 in arcseconds.</param>
		/// <param name="scaleAdjust">The local scaling factor. To convert a value from parts-per-million to a scale adjust value, divide the power 1x10 of the value by 1 minus 100,000. For example, the value 1.5 parts-per-million would be (1x10^1.5)/(1-100,000) which equals -35.
		/// <param name="primeMeridian">Could be used to test if the results match results in other applications.</param>
		/// <returns>Returns a Datum object.</returns>
		/// </param>
		public Datum CreateDatum( Ellipsoid ellipsoid, double shiftX, double shiftY, double shiftZ, double rotateX, 
			double rotateY, double rotateZ, double scaleAdjust, double primeMeridian )
		{
			if( !Enum.IsDefined( typeof( Ellipsoid ), ellipsoid ) )
				throw new ArgumentOutOfRangeException();

			return ( new Datum( ellipsoid, shiftX, shiftY, shiftZ, rotateX, rotateY, rotateZ, scaleAdjust, primeMeridian ) );
		}

		/// <summary>
		/// This method creates an affine transformation info object.
		/// </summary>
		/// <param name="units">
		/// <para>The translation component of the affine is expressed in these units. Translation can also be specified by setting either term C or F or both.</para>
		/// <para>0 ... Default projection units - same as the source coordinate system</para>
		/// <para>1 ... Miles</para>
		/// <para>2 ... Kilometers</para>
		/// <para>3 ... Inches</para>
		/// <para>4 ... Feet</para>
		/// <para>5 ... Yards</para>
		/// <para>6 ... Millimeters</para>
		/// <para>7 ... Centimeters</para>
		/// <para>8 ... Meters</para>
		/// <para>10 ... Nautical miles</para>
		/// <para>16 ... Number of units</para>
		/// <para>31 ... Degrees Minutes Seconds with a precision of hundreds of a second</para>
		/// <para>32 ... Degrees Minutes Seconds with a precision of thousands of a second</para>
		/// <para>33 ... Degrees Minutes Seconds with a precision of ten-thousandths of a second</para>
		/// <para>40 ... User-defined </para>
		/// </param>
		/// <param name="a">equation element (a X + b Y + c)</param>
		/// <param name="b">equation element (d X + e Y + f)</param>
		/// <param name="c">equation element (a X + b Y + c)</param>
		/// <param name="d">equation element (d X + e Y + f)</param>
		/// <param name="e">equation element (a X + b Y + c)</param>
		/// <param name="f">equation element (d X + e Y + f)</param>
		/// <example>
		/// <code>
		/// // cs is a NonEarth coordinate system in meters
		/// CoordSysFactory factory = new CoordSysFactory();
		/// AffineTransform affine = factory.CreateAffineTransform( DistanceUnit.Yard, .9144, 0, 0, .9144, 0, 0 );
		/// 
		/// CoordSys yards = factory.CreateCoordSys( CoordSysType.NonEarth, null, DistanceUnit.Yard, 0, 0, 0, 0, 0, 1, 0, 0, 10000, affine );
		/// </code>
		/// </example>
		/// <returns>Returns a new instance of the AffineTransform class.</returns>
		public AffineTransform CreateAffineTransform( DistanceUnit units, double a, double b,
			double c, double d, double e, double f )
		{
			if( !Enum.IsDefined( typeof( DistanceUnit ), units ) )
				throw new ArgumentOutOfRangeException();

			return ( new AffineTransform( units, a, b, c, d, e, f ) );
		}

		/// <summary>
		/// Creates a coordinate system based on a MapBasic string.
		/// </summary>
		/// <param name="coordSysClause">A subclause of a Create Map or Update Map statement that defines a coordinate system; the result of calling the CoordSysClause function.</param>
		/// <returns>A defined coordinate system object. If no CoordSys object is specified then this is set to null.</returns>
		public CoordSys CreateFromMapBasicString( string coordSysClause )
		{
			mCoordSys cs = mCoordSys.InitCSYSFromMapBasicString( coordSysClause );
			if( cs != null )
				return ( new CoordSys( cs ) );
			else
				return ( null );
		}

		private static void GetNameFromPRJString( ref string prjstring, out string name, out string epsgCode )
		{
			int pos = 0;
			int pos2 = 0;
			name = "";
			epsgCode = null;
			bool hasEpsg = false;

			pos = prjstring.IndexOf( '\"' );
			// The first quote is searched with a character literal and the second from one past
			// it. The name is the text between them, so a line without two quotes keeps an empty
			// name and an unchanged string.
			pos2 = prjstring.IndexOf( '"', pos + 1 );

			if( pos >= 0 && pos2 >= 0 && pos2 > pos )
			{
				name = prjstring.Substring( pos + 1, pos2 - pos - 1 );

				// A "\p" marker inside the quoted name starts an EPSG code. The name is cut just
				// before it.
				pos = name.IndexOf( "\\p" );
				if( pos >= 0 )
				{
					hasEpsg = true;
					name = name.Substring( 0, pos );
				}

				name = name.Trim();

				if( hasEpsg )
				{
					// pos here is an index into the name, not into prjstring. Adding 3 skips the
					// opening quote and the two marker characters, which only lines up when the
					// opening quote is the first character of prjstring. For "\"UTM 1 \\p32601\",
					// 8, 104" the code is "32601" and the name becomes "UTM 1 [EPSG 32601]".
					epsgCode = prjstring.Substring( pos + 3 );
					pos = epsgCode.IndexOf( '"' );
					// The code runs up to the closing quote of the name. If no quote follows, pos
					// is -1 and Substring throws.
					epsgCode = epsgCode.Substring( 0, pos );
					name = string.Format("{0} [EPSG {1}]", name, epsgCode);
				}

				// Drops the quoted name and the first comma-separated field after it. "\"Name\",
				// 1, 104, 7" leaves "104, 7".
				prjstring = prjstring.Substring( pos2 + 1 );
				pos = prjstring.IndexOf( ',' );
				prjstring = prjstring.Substring( pos + 1 );
				prjstring = prjstring.Trim();
			}
		}

		/// <summary>
		/// Creates a coordinate system given a string in the TeltaTro *.prj format.
		/// </summary>
		/// <param name="coordSysClause">The string in the TeltaTro *.prj format.</param>
		/// <returns>Returns an instance of CoordSys created from the string.</returns>
		public CoordSys CreateFromPrjString( string coordSysClause )
		{
			string name;
			string epsgCode = null;

			GetNameFromPRJString( ref coordSysClause, out name, out epsgCode );

			mCoordSys cs = mCoordSys.InitCSYSFromPRJString( coordSysClause, true );
			if( cs != null )
				return ( new CoordSys( cs ) );
			else
				return ( null );
		}

		/// <overloads>Creates an instance of a long-lat coordinate system.</overloads>
		/// <summary>
		/// Creates an instance of a long-lat coordinate system based on a datum ID.
		/// </summary>
		/// <param name="datumID">A predefined datum ID.</param>
		/// <returns>Returns an instance of a long-lat coordinate system.</returns>
		public CoordSys CreateLongLat( DatumID datumID )
		{
			if( !Enum.IsDefined( typeof( DatumID ), datumID ) )
				throw new ArgumentOutOfRangeException();

			Datum datum = CreateDatum( datumID );
			// LongLat systems take x and y in degrees. The Mile unit and zero parameters are
			// passed only to satisfy the general overload.
			return ( CreateCoordSys( CoordSysType.LongLat, datum, DistanceUnit.Mile, 0, 0, 0, 0, 0, 0, 0, 0, 0, null ) );
		}

		/// <summary>
		/// Creates an instance of a long-lat coordinate system based on a datum ID and bounds.
		/// </summary>
		/// <param name="datumID">A predefined datum ID.</param>
		/// <param name="bounds">Bounds of the coordinate system (see remarks section for CoordSysFactory).</param>
		/// <returns>Returns an instance of a long-lat coordinate system.</returns>
		public CoordSys CreateLongLat( DatumID datumID, DRect bounds )
		{
			if( !Enum.IsDefined( typeof( DatumID ), datumID ) )
				throw new ArgumentOutOfRangeException();

			Datum datum = CreateDatum( datumID );
			// Bounds are in degrees for LongLat, and the overload it calls rejects empty or
			// reversed bounds.
			return ( CreateCoordSys( CoordSysType.LongLat, datum, DistanceUnit.Mile, 0, 0, 0, 0, 0, 0, 0, 0, 0, bounds, null ) );
		}

		/// <summary>
		/// Creates an instance of a long-lat coordinate system.
		/// </summary>
		/// <param name="datum">A custom datum.</param>
		/// <returns>Returns an instance of a long-lat coordinate system.</returns>
		public CoordSys CreateLongLat( Datum datum )
		{
			return ( CreateCoordSys( CoordSysType.LongLat, datum, DistanceUnit.Mile, 0, 0, 0, 0, 0, 0, 0, 0, 0, null ) );
		}

		/// <summary>
		/// Creates an instance of a long-lat coordinate system.
		/// </summary>
		/// <param name="datum">A custom datum.</param>
		/// <param name="bounds">Bounds of the coordinate system (see remarks section for CoordSysFactory).</param>
		/// <returns>Returns an instance of a long-lat coordinate system.</returns>
		public CoordSys CreateLongLat( Datum datum, DRect bounds )
		{
			return ( CreateCoordSys( CoordSysType.LongLat, datum, DistanceUnit.Mile, 0, 0, 0, 0, 0, 0, 0, 0, 0, bounds, null ) );
		}

		/// <summary>
		/// Creates a specific coordinate system given a well-known coordinate system name (srsName), such as EPSG 3003.
		/// </summary>
		/// <param name="srsName">The name of a specific coordinate system -- for example, the coordinate system name on an EPSG coordinate system list.</param>
		/// <returns>Returns a specific coordinate system.</returns>
		public CoordSys CreateCoordSys( string srsName )
		{
			mCoordSys cs = mCoordSys.InitCSYSFromCodeSpaceCodeString( srsName, true );
			if( cs != null )
				return ( new CoordSys( cs ) );
			else
				return ( null );
		}

		/// <summary>
		/// Creates an instance of a predefined coordinate system from a coordinate system code.
		/// </summary>
		/// <param name="code">a coordinate system code</param>
		/// <param name="codeSpace">a key type (codespace) that represents the code parameter value. Valid values are EPSG, TeltaTro, SRID, and CRS</param>
		/// <returns>Returns a coordinate system.</returns>
		public CoordSys CreateCoordSys( string code, CodeSpace codeSpace )
		{
			// Only the defined enum values pass this check. The default case is reached for a
			// defined value with no branch, such as Wkt, and returns null.
			if( !Enum.IsDefined( typeof( CodeSpace ), codeSpace ) )
				throw new ArgumentOutOfRangeException();

			CoordSys cs = null;

			switch( codeSpace )
			{
				case CodeSpace.TeltaTro:
					cs = CreateFromTeltaTroCode( code );
					break;

				case CodeSpace.Epsg:
					cs = CreateFromEPSGCode( code );
					break;

				case CodeSpace.Srid:
					cs = CreateFromSRIDCode( code );
					break;

				case CodeSpace.Crs:
					cs = CreateFromCRSCode( code );
					break;

				default:
					break;
			}

			return ( cs );
		}

		/// <summary>
		/// Creates an instance of a custom coordinate system.
		/// </summary>
		/// <param name="type">a coordinate system type</param>
		/// <param name="datum">a datum</param>
		/// <param name="units">a coordinate system units</param>
		/// <param name="originLongitude">the point of origination longitude in degrees</param>
		/// <param name="originLatitude">the point of origination latitude in degrees</param>
		/// <param name="standardParallelOne">the first standard parallel for LambertConformalConic projections. in degrees</param>
		/// <param name="standardParallelTwo">the second standard parallel for LambertConformalConic projections. in degrees</param>
		/// <param name="azimuth">the azimuth (rotation) angle in degrees for oblique projections</param>
		/// <param name="scaleFactor">of projection of central area. The scale factor is expressed as a decimal in the range of 0 to 1000. For example, a value of 1000 would be equal to 100 percent.</param>
		/// <param name="falseEasting">the offset to be applied to the origin-x for projections. Cartesian projections only. Specify in user-specified units.</param>
		/// <param name="falseNorthing">the offset to be applied to the origin-y for projections. Cartesian projections only. Specify in user-specified units.</param>
		/// <param name="range">the maximum distance from the origin point that this coordinate system is valid for. Specify in user-specified units.</param>
		/// <param name="bounds">bounds of the coordinate system (see remarks section for CoordSysFactory).</param>
		/// <param name="affineTransform">representation of affine transformation specifications for the coordinate system.</param>
		/// <example>
		/// <code>
		/// Datum datum = factory.CreateDatum( Ellipsoid.WorldGeodetic1984,
		///		0, 0, 0, 0, 0, 0, 0, 0 );
		/// CoordSys csSwissTM93 = factory.CreateCoordSys( CoordSysType.ProjectedModifiedTransverseMercator,
		///		datum, DistanceUnit.Meter,
		///		21 + 10/60.0 + 0.95 / 3600.0, 10 + 40/3600.0 + 58.858/3600.0,
		///		0, 0, 0, 1, 181.042, -0.037, 1000.0, 
		///		new DRect( 420000 - 100000, 350000 - 100000, 420000 + 100000, 350000 + 100000 ),
		///		null );
		///
		/// DRect bounds = new DRect( -180, -90, 180, 90 );
		/// datum = factory.CreateDatum( Ellipsoid.WorldGeodetic1984 );
		/// CoordSys csLongLat = factory.CreateCoordSys( CoordSysType.LongLat, datum,
		///		DistanceUnit.Degree,
		///		0, 0, 0, 0, 0, 0, 0, 0, 0, bounds, null );
		/// </code>
		/// </example>
		/// <returns>Returns an instance of CoordSys created from the input parameters.</returns>
		public CoordSys CreateCoordSys( CoordSysType type, Datum datum, DistanceUnit units,
			double originLongitude, double originLatitude, double standardParallelOne, double standardParallelTwo,
			double azimuth, double scaleFactor, double falseEasting, double falseNorthing,
			double range, DRect bounds, AffineTransform affineTransform )
		{
			// The last argument is a bearing, fixed at 0 here because this overload has no bearing
			// parameter.
			CoordSysParams cSysparams = new CoordSysParams( originLongitude, originLatitude, standardParallelOne, standardParallelTwo,
				azimuth, scaleFactor, falseEasting, falseNorthing, range, 0 );
	
			return ( CreateCoordSys( type, datum, units, cSysparams,
				bounds, affineTransform ) );
		}

		/// <summary>
		/// Creates an instance of a custom coordinate system.
		/// </summary>
		/// <param name="type">a coordinate system type</param>
		/// <param name="datum">a datum</param>
		/// <param name="units">a coordinate system units</param>
		/// <param name="originLongitude">the point of origination longitude in degrees</param>
		/// <param name="originLatitude">the point of origination latitude in degrees</param>
		/// <param name="standardParallelOne">the first standard parallel for LambertConformalConic projections. in degrees</param>
		/// <param name="standardParallelTwo">the second standard parallel for LambertConformalConic projections. in degrees</param>
		/// <param name="azimuth">the azimuth (rotation) angle in degrees for oblique projections</param>
		/// <param name="scaleFactor">of projection of central area. The scale factor is expressed as a decimal in the range of 0 to 1000. For example, a value of 1000 would be equal to 100 percent.</param>
		/// <param name="falseEasting">the offset to be applied to the origin-x for projections. Cartesian projections only. Specify in user-specified units.</param>
		/// <param name="falseNorthing">the offset to be applied to the origin-y for projections. Cartesian projections only. Specify in user-specified units.</param>
		/// <param name="range">the maximum distance from the origin point that this coordinate system is valid for. Specify in user-specified units.</param>
		/// <param name="affineTransform">representation of affine transformation specifications for the coordinate system.</param>
		/// <example>
		/// <code>
		/// Datum datum = factory.CreateDatum( Ellipsoid.WorldGeodetic1984,
		///		0, 0, 0, 0, 0, 0, 0, 0 );
		/// CoordSys csSwissTM93 = factory.CreateCoordSys( CoordSysType.ProjectedModifiedTransverseMercator,
		///		datum, DistanceUnit.Meter,
		///		21 + 10/60.0 + 0.95 / 3600.0, 10 + 40/3600.0 + 58.858/3600.0,
		///		0, 0, 0, 1, 181.042, -0.037, 1000.0,
		///		null );
		///
		/// DRect bounds = new DRect( -180, -90, 180, 90 );
		/// datum = factory.CreateDatum( Ellipsoid.WorldGeodetic1984 );
		/// CoordSys csLongLat = factory.CreateCoordSys( CoordSysType.LongLat, datum,
		///		DistanceUnit.Degree,
		///		0, 0, 0, 0, 0, 0, 0, 0, 0, bounds, null );
		/// </code>
		/// </example>
		/// <returns>Returns an instance of CoordSys created from the input parameters.</returns>
		public CoordSys CreateCoordSys( CoordSysType type, Datum datum, DistanceUnit units,
			double originLongitude, double originLatitude, double standardParallelOne, double standardParallelTwo,
			double azimuth, double scaleFactor, double falseEasting, double falseNorthing,
			double range, AffineTransform affineTransform )
		{
			CoordSysParams cSysparams = new CoordSysParams( originLongitude, originLatitude, standardParallelOne, standardParallelTwo,
				azimuth, scaleFactor, falseEasting, falseNorthing, range, 0 );

			return ( CreateCoordSys( type, datum, units, cSysparams,
				affineTransform ) );
		}

		/// <summary>
		/// Creates an instance of a custom coordinate system.
		/// </summary>
		/// <param name="type">a coordinate system type</param>
		/// <param name="datum">a datum</param>
		/// <param name="units">a coordinate system units</param>
		/// <param name="cSysparams">all coordinate system attributes. These include OriginLongitude, OriginLatitude, StandardParallelOne, StandardParallelTwo, Azimuth, ScaleFactor, FalseEasting, FalseNorthing,  and Range</param>
		/// <param name="bounds">a bounds of the coordinate system (see remarks section for CoordSysFactory).</param>
		/// <param name="affineTransform">representation of affine transformation specifications for the coordinate system.</param>
		/// <returns>ReturnsReturns an instance of CoordSys created from the input parameters.</returns>
		public CoordSys CreateCoordSys( CoordSysType type, Datum datum, DistanceUnit units, CoordSysParams cSysparams,
			DRect bounds, AffineTransform affineTransform )
		{
			if( !Enum.IsDefined( typeof( CoordSysType ), type ) )
				throw new ArgumentOutOfRangeException();

			if( !Enum.IsDefined( typeof( DistanceUnit ), units ) )
				throw new ArgumentOutOfRangeException();

			// Bounds must have positive width and height. A zero-width rectangle such as x1 = x2 =
			// 5 is rejected as well as a reversed one, so a single point or a line cannot serve as
			// bounds.
			if( bounds.x1 >= bounds.x2 || bounds.y1 >= bounds.y2 )
				throw new ArgumentException();

			mCoordSys cs = null;

			// A null datum selects the overload that takes no datum info. A null cSysparams throws
			// when its fields are read.
			if( datum == null )
			{
				// Without an affine, the affine unit passed on is ProjectionUnits. With one, its
				// own info and units are passed on.
				if( affineTransform == null )
					cs = mCoordSys.InitCSYSFromUserDefinedParameters( type, units,
						cSysparams.originLongitude, cSysparams.originLatitude,
						cSysparams.standardParallelOne, cSysparams.standardParallelTwo,
						cSysparams.azimuth, cSysparams.scaleFactor, cSysparams.falseEasting, cSysparams.falseNorthing,
						cSysparams.range,  cSysparams.bearing, bounds, DistanceUnit.ProjectionUnits, true );
				else
					cs = mCoordSys.InitCSYSFromUserDefinedParameters( type, units,
						cSysparams.originLongitude, cSysparams.originLatitude,
						cSysparams.standardParallelOne, cSysparams.standardParallelTwo,
						cSysparams.azimuth, cSysparams.scaleFactor, cSysparams.falseEasting, cSysparams.falseNorthing,
						cSysparams.range, cSysparams.bearing, bounds,
						affineTransform.AffineInfo, affineTransform.Units, true );
			}
			else
			{
				if( affineTransform == null )
					cs = mCoordSys.InitCSYSFromUserDefinedParameters( type, datum.GetDatumInfo(),
						units, 
						cSysparams.originLongitude, cSysparams.originLatitude,
						cSysparams.standardParallelOne, cSysparams.standardParallelTwo,
						cSysparams.azimuth, cSysparams.scaleFactor, cSysparams.falseEasting, cSysparams.falseNorthing,
						cSysparams.range, cSysparams.bearing, bounds, DistanceUnit.ProjectionUnits, true );
				else
					cs = mCoordSys.InitCSYSFromUserDefinedParameters( type, datum.GetDatumInfo(),
						units, 
						cSysparams.originLongitude, cSysparams.originLatitude,
						cSysparams.standardParallelOne, cSysparams.standardParallelTwo,
						cSysparams.azimuth, cSysparams.scaleFactor, cSysparams.falseEasting, cSysparams.falseNorthing,
						cSysparams.range, cSysparams.bearing, bounds,
						affineTransform.AffineInfo, affineTransform.Units, true );
			}


			if( cs != null )
				return ( new CoordSys( cs ) );
			else
				return ( null );
		}

		/// <summary>
		/// Creates an instance of a custom coordinate system.
		/// </summary>
		/// <param name="type">a coordinate system type</param>
		/// <param name="datum">a datum</param>
		/// <param name="units">a coordinate system units</param>
		/// <param name="cSysparams">all coordinate system attributes. These include OriginLongitude, OriginLatitude, StandardParallelOne, StandardParallelTwo, Azimuth, ScaleFactor, FalseEasting, FalseNorthing,  and Range</param>
		/// <param name="affineTransform">representation of affine transformation specifications for the coordinate system.</param>
		/// <returns>ReturnsReturns an instance of CoordSys created from the input parameters.</returns>
		public CoordSys CreateCoordSys( CoordSysType type, Datum datum, DistanceUnit units, CoordSysParams cSysparams,
			AffineTransform affineTransform )
		{
			if( !Enum.IsDefined( typeof( CoordSysType ), type ) )
				throw new ArgumentOutOfRangeException();

			if( !Enum.IsDefined( typeof( DistanceUnit ), units ) )
				throw new ArgumentOutOfRangeException();

			mCoordSys cs = null;

			if( datum == null )
			{
				if( affineTransform == null )
					cs = mCoordSys.InitCSYSFromUserDefinedParameters( type, units,
						cSysparams.originLongitude, cSysparams.originLatitude,
						cSysparams.standardParallelOne, cSysparams.standardParallelTwo,
						cSysparams.azimuth, cSysparams.scaleFactor, cSysparams.falseEasting, cSysparams.falseNorthing,
						cSysparams.range,  cSysparams.bearing, DistanceUnit.ProjectionUnits, true );
				else
					cs = mCoordSys.InitCSYSFromUserDefinedParameters( type, units,
						cSysparams.originLongitude, cSysparams.originLatitude,
						cSysparams.standardParallelOne, cSysparams.standardParallelTwo,
						cSysparams.azimuth, cSysparams.scaleFactor, cSysparams.falseEasting, cSysparams.falseNorthing,
						cSysparams.range, cSysparams.bearing,
						affineTransform.AffineInfo, affineTransform.Units, true );
			}
			else
			{
				if( affineTransform == null )
					cs = mCoordSys.InitCSYSFromUserDefinedParameters( type, datum.GetDatumInfo(),
						units, 
						cSysparams.originLongitude, cSysparams.originLatitude,
						cSysparams.standardParallelOne, cSysparams.standardParallelTwo,
						cSysparams.azimuth, cSysparams.scaleFactor, cSysparams.falseEasting, cSysparams.falseNorthing,
						cSysparams.range, cSysparams.bearing, DistanceUnit.ProjectionUnits, true );
				else
					cs = mCoordSys.InitCSYSFromUserDefinedParameters( type, datum.GetDatumInfo(),
						units, 
						cSysparams.originLongitude, cSysparams.originLatitude,
						cSysparams.standardParallelOne, cSysparams.standardParallelTwo,
						cSysparams.azimuth, cSysparams.scaleFactor, cSysparams.falseEasting, cSysparams.falseNorthing,
						cSysparams.range, cSysparams.bearing,
						affineTransform.AffineInfo, affineTransform.Units, true );
			}

			if( cs != null )
				return ( new CoordSys( cs ) );
			else
				return ( null );
		}

		/// <summary>
		/// Creates a nonearth coordinate system.
		/// </summary>
		/// <param name="units">the coordinate system units</param>
		/// <param name="bounds">the minimum and maximum x, y values for the coordinate system</param>
		/// <returns>Returns an instance of CoordSys created from the input parameters.</returns>
		public CoordSys CreateNonEarth( DistanceUnit units, DRect bounds )
		{
			// NonEarth takes no datum and no affine, and the bounds must pass the size check in
			// CreateCoordSys.
			return ( CreateCoordSys( CoordSysType.NonEarth, null, units, 0, 0, 0, 0, 0, 0, 0, 0, 0, bounds, null ) );
		}
		#endregion

		#region Additional Functions
		/// <summary>
		/// Creates an instance of the CoordinateTransform class for transforming coordinates from one coordinate system to another.
		/// </summary>
		/// <param name="srcCoordSys">the coordinate system to transform to or from</param>
		/// <param name="destCoordSys">the other coordinate system</param>
		/// <returns>Returns a coordinate transform class</returns>
		public CoordinateTransform CreateCoordinateTransform( CoordSys srcCoordSys, CoordSys destCoordSys )
		{
			// A null argument returns null instead of throwing, and so does a pair the engine
			// cannot transform between.
			if( srcCoordSys == null || destCoordSys == null )
				return ( null );

			mCoordSysXForm xform = mCoordSysXForm.InitCXFORM( srcCoordSys.GetInternal(), destCoordSys.GetInternal() );

			if( xform == null )
				return ( null );
			else
				return ( new CoordinateTransform( xform ) );
		}

		/// <summary>
		/// Creates an instance of a CoordSysInfo class from a CoordSys object.
		/// </summary>
		/// <param name="csys">A CoordSys object as defined by the CoordSys constructors or other factory functions.</param>
		/// <returns>Returns an instance of a CoordSysInfo class if the class is found (that is, the MapbasicString properties match exactly). Otherwise, returns null.</returns>
		public CoordSysInfo GetCoordSysInfo( CoordSys csys )
		{
			if( csys == null )
				return ( null );

			CoordSysInfoEnumerator csiEnumerator = GetCoordSysInfoEnumerator();
			CoordSysInfo temp = null;
			CoordSysInfo result = null;
			CoordSysInfo tempWGS = null;

			while( csiEnumerator.MoveNext() )
			{
				temp = csiEnumerator.Current;
				// An entry whose datum number is 0 is treated as WGS for the preference below.
				// Equivalents on any other datum win over it.
				bool WGS = temp.CoordSys.Datum.GetDatumInfo().Datum == 0;

				// An exact match of the MapBasic string, bounds ignored, returns at once. It beats
				// any equivalent found earlier in the enumeration, so list order only matters
				// among entries that are equivalent but not identical.
				if( temp.CoordSys.MapBasicStringWithoutBounds == csys.MapBasicStringWithoutBounds )
				{
					return ( temp );
				}
				else if( result == null && temp.CoordSys.Equivalent( csys, true ) )
				{
					if( WGS )	// we want to hold on to an equivalent that doesn't use WGS
						tempWGS = temp;
					else
						result = temp;
				}
			
			}	// end while

			// Lookup order is: exact string match, then the first non-WGS equivalent, then a WGS
			// equivalent, and null if none of these exist.
			if( result != null )
				return ( result );
			else
				return ( tempWGS );
		}

		/// <summary>
		/// Creates an instance of a CoordSysInfo class and returns it's name.
		/// </summary>
		/// <param name="csys">A CoordSys object as defined by the CoordSys constructors or other facotry functions.</param>
		/// <returns>Returns an instance of the CoordSysInfo class &amp; name of the CoordSysInfo found (that is, the MapbasicString properties match exactly). Otherwise, returns an empty string.</returns>
		public string CoordSysName( CoordSys csys )
		{
			string name = "";
			// With no exact or equivalent match, the name is an empty string, never null.
			CoordSysInfo csi = GetCoordSysInfo( csys );
			if( csi != null )
				name = csi.Name;

			return ( name );
		}

		#region Register Functions
		/// <summary>
		/// Registers a correct EPSG code for a coordinate system if the the code and the coordinate system do not refer to the same coordinate system in standard EPSG.
		/// </summary>
		/// <param name="code">An EPSG code.</param>
		/// <param name="coordsys">A coordinate system object.</param>
		public void RegisterEPSGCode( int code, CoordSys coordsys )
		{
			if( coordsys == null )
				throw new ArgumentNullException( "coordSys" );

			// False from the alias table means the code is already registered. This is reported as
			// an ApplicationException, not a bool.
			if( !mProjectionAlias.AddPOSCCode( code, coordsys.GetInternal() ) )
				throw new ApplicationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.CodeExists" ) );
		}

		/// <summary>
		/// Registers a correct SRID code for a coordinate system if the the code and the coordinate system do not refer to the same coordinate system in standard SRID.
		/// </summary>
		/// <param name="code">An SRID code.</param>
		/// <param name="coordsys">A coordinate system object.</param>
		public void RegisterSRIDCode( int code, CoordSys coordsys )
		{
			if( coordsys == null )
				throw new ArgumentNullException( "coordSys" );

			if( !mProjectionAlias.AddSRIDCode( code, coordsys.GetInternal() ) )
				throw new ApplicationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.CodeExists" ) );
		}

		/// <summary>
		/// Registers a correct CRS code for a coordinate system if the the code and the coordinate system do not refer to the same coordinate system in standard CRS.
		/// </summary>
		/// <param name="code">a CRS code</param>
		/// <param name="coordsys">a coordinate system object</param>
		public void RegisterCRSCode( int code, CoordSys coordsys )
		{
			if( coordsys == null )
				throw new ArgumentNullException( "coordSys" );

			if( !mProjectionAlias.AddCRSCode( code, coordsys.GetInternal() ) )
				throw new ApplicationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.CodeExists" ) );
		}

		/// <summary>
		/// Registers a correct WKT code for a coordinate system if the the code and the coordinate system do not refer to the same coordinate system in standard WKT.
		/// </summary>
		/// <param name="code">a WKT code</param>
		/// <param name="coordsys">a coordinate system object</param>
		public void RegisterWKT( string code, CoordSys coordsys )
		{
			if( coordsys == null )
				throw new ArgumentNullException( "coordSys" );

			if( !mProjectionAlias.AddWKTCode( code, coordsys.GetInternal() ) )
				throw new ApplicationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.CodeExists" ) );
		}

		#endregion
		#endregion

		#region ISerializable

		/// <summary>
		/// Gets the object data.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Records whether this is the session's shared factory, so the deserializer can tell
			// whether to hand back that instance.
			info.AddValue( "SessionFactory", Session.Current.CoordSysFactory == this );
            System.IO.MemoryStream s = new System.IO.MemoryStream();
			_doc.Save( s );
			info.AddValue( "Doc", s );
			// Deserialization is redirected to CoordSysFactoryDeserializer, so this class needs no
			// serialization constructor.
			info.SetType( typeof( CoordSysFactoryDeserializer ) );
		}

		/// <summary>
		/// Sets the object data.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		public void SetObjectData( SerializationInfo info, StreamingContext context )
		{
			System.IO.MemoryStream s = (System.IO.MemoryStream)info.GetValue( "Doc", typeof( System.IO.MemoryStream ) );
			// The stream is left at its end after saving, so it is rewound before loading.
			s.Position = 0;
			_doc = new XmlDocument();
			_doc.Load( s );
		}
		#endregion
	}
}
