using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Text;
using TeltaTro.Data;

using TeltaTro.Engine;
using TeltaTro.Geometry;

namespace TeltaTro.Wfs.Client
{
    /// <summary>
    /// This interface defines the methods requires to parse objects in the WFS namespace and return the requested objects.
    /// </summary>
	/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]/Comments/*'/>
    /// <docdoc file="CoreFeaturesRelease.xml.doc" path="Exceptions/Exception[@name='WfsException']/*" />
    interface IWfsReader
    {

		/// <summary>
		/// Method to read a WFS GetCapabilities response.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadWfsCapabilities(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A WfsCapabilities object.</returns>
		WfsCapabilities ReadWfsCapabilities(XmlReader r);

		/// <summary>
		/// Method to read a schema.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadDescribeFeatureType(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A an XmlSchema object.</returns>
		XmlSchema ReadDescribeFeatureType(XmlReader r);

		/// <summary>
		/// Method to read the feature set.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadGetFeature(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A MultiFeatureCollection object.</returns>
		MultiFeatureCollection ReadGetFeature(XmlReader r);

		/// <summary>
		/// Method to read a Filter_Capabilities element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadFilterCapabilities(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A FilterCapabilities object.</returns>
		FilterCapabilities ReadFilterCapabilities(XmlReader r);
		
		/// <summary>
		/// Method to read a Service element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadService(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A Service object.</returns>
		Service ReadService(XmlReader r);
		
		/// <summary>
		/// Method to read a Capability element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadCapability(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A Capability object.</returns>
		Capability ReadCapability(XmlReader r);
		
		/// <summary>
		/// Method to read a FeatureTypeList element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadFeatureTypeList(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A list of FeatureType objects.</returns>
		FeatureTypeList ReadFeatureTypeList(XmlReader r);
		
		/// <summary>
		/// ReadRequest
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadRequest(XmlReader)"]/Comments/*'/>		
		/// <param name="r">The XML reader.</param>
		/// <returns>A data representation of the WFS request object.</returns>
		Request ReadRequest(XmlReader r);
		
		/// <summary>
		/// Method to read a SpatialCapabilities element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadSpatialCapabilities(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A SpatialCapabilities object.</returns>
		SpatialCapabilities ReadSpatialCapabilities(XmlReader r);
		
		/// <summary>
		/// Method to read a ScalarCapabilities element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadScalarCapabilities(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A ScalarCapabilities object.</returns>
		ScalarCapabilities ReadScalarCapabilities(XmlReader r);
		
		/// <summary>
		/// Method to read an Operations element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadOperations(XmlReader)"]/Comments/*'/>
		/// <returns>An Operations object.</returns>
		/// <param name="r">The XML reader.</param>
		Operations ReadOperations(XmlReader r);
		
		/// <summary>
		/// Method to read a FeatureType element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadFeatureType(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A FeatureType object.</returns>
		FeatureType ReadFeatureType(XmlReader r);
		
		/// <summary>
		/// Method to read a GetCapabilitiesType element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadGetCapabilitiesType(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A GetCapabilitiesType object.</returns>
		GetCapabilitiesType ReadGetCapabilitiesType(XmlReader r);

		/// <summary>
		/// Method to read a LockFeatureType element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadLockFeatureType(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A LockFeatureType object.</returns>
		LockFeatureType ReadLockFeatureType(XmlReader r);

		/// <summary>
		/// Method to read a DescribeFeatureTypeType element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadDescribeFeatureTypeType(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A DescribeFeatureTypeType object.</returns>
		DescribeFeatureTypeType ReadDescribeFeatureTypeType(XmlReader r);

		/// <summary>
		/// Method to read a TransactionType element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadTransactionType(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A TransactionType object.</returns>
		TransactionType ReadTransactionType(XmlReader r);

		/// <summary>
		/// Method to read a GetFeatureWithLockType element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadGetFeatureWithLockType(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A GetFeatureWithLockType object.</returns>
		GetFeatureWithLockType ReadGetFeatureWithLockType(XmlReader r);
		
		/// <summary>
		/// Method to read a SchemaDescriptionLanguage element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadSchemaDescriptionLanguage(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A SchemaDescriptionLanguage interface.</returns>
		IList ReadSchemaDescriptionLanguage(XmlReader r);
		
		/// <summary>
		/// Method to read a SpatialOperators element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadSpatialOperators(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A SpatialOperators object.</returns>
		SpatialOperators ReadSpatialOperators(XmlReader r);
		
		/// <summary>
		/// Method to read a ComparisonOperators element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadComparisonOperators(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A ComparisonOperators object.</returns>
		ComparisonOperators ReadComparisonOperators(XmlReader r);
		
		/// <summary>
		/// Method to read a DcpType element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadDcpType(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A DcpType object.</returns>
		DcpType ReadDcpType(XmlReader r);
		
		/// <summary>
		/// Method to read an ArithmeticOperators element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadArithmeticOperators(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>An ArithmeticOperators object.</returns>
		ArithmeticOperators ReadArithmeticOperators(XmlReader r);
		
		/// <summary>
		/// Method to read a Function_Names element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadFunctionNames(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A list of Function objects.</returns>
		IList ReadFunctionNames(XmlReader r);

		/// <summary>
		/// Method to read a Function_Name element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadFunctionName(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A Function object.</returns>
		Function ReadFunctionName(XmlReader r);
		
		/// <summary>
		/// Method to read an Http element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadHttp(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>An Http object.</returns>
		Http ReadHttp(XmlReader r);
		
		/// <summary>
		/// Method to read a StoredQueries element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadWfsListStoredQueries(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A StoredQueries object.</returns>
        StoredQueries ReadWfsListStoredQueries(XmlReader r);
		
		/// <summary>
		/// Method to read a StoredQueryDescriptions element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadWfsDescribeStoredQueries(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A StoredQueryDescriptions object.</returns>	
        StoredQueryDescriptions ReadWfsDescribeStoredQueries(XmlReader r);
    }
	
    /// <summary>
    /// Implements IWfsReader.
    /// </summary>
    internal class WfsReader: IWfsReader
	{
		#region constants

		// Namespace URIs
		/// <summary>
		/// OGC Namespace URI
		/// </summary>
		protected const string OGC_NAMESPACE_URI = "http://www.opengis.net/ogc";

		/// <summary>
		/// WFS Namespace URI
		/// </summary>
		protected const string WFS_NAMESPACE_URI = "http://www.opengis.net/wfs";

		/// <summary>
		/// MXP Namespace URI
		/// </summary>
		protected const string MXP_NAMESPACE_URI = "http://www.teltatro.com/mxp";

		#endregion

		#region Methods

 		/// <summary>
		/// Method to read a WFS Capabilities stream.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A WfsCapabilities object.</returns>		
		public WfsCapabilities ReadWfsCapabilities(XmlReader r)
		{
			r.MoveToContent();
			// A GetCapabilities document must hold its sections in this fixed order: Service,
			// Capability, FeatureTypeList, Filter_Capabilities. Each reader consumes its element
			// completely before the next one starts.
			r.ReadStartElement ("WFS_Capabilities", WFS_NAMESPACE_URI);
			Service service = ReadService(r);
			Capability capability = ReadCapability(r);
			FeatureTypeList featureTypeList = ReadFeatureTypeList(r);
			FilterCapabilities filterCapabilities = ReadFilterCapabilities(r);
            r.MoveToContent();
			r.ReadEndElement();
			// The three null sections have no counterpart in this service version. The version
			// string is fixed to match the version the document is read as.
			return new WfsCapabilities	(service,
				capability,
				featureTypeList,
				filterCapabilities,
				null,
				null,
				null,
				"1.0.0");
		}

		/// <summary>
		/// Method to read a schema.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A an XmlSchema object.</returns>
		public XmlSchema ReadDescribeFeatureType(XmlReader r)
		{
			// Without a validation callback, schema errors are raised as exceptions rather than
			// reported.
			return XmlSchema.Read(r, null);
		}

		/// <summary>
		/// Method to read the feature set.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A MultiFeatureCollection object.</returns>
		public MultiFeatureCollection ReadGetFeature(XmlReader r)
		{
			MultiFeatureCollection multiFeatureCollection = new MultiFeatureCollection();
			r.MoveToContent();
			// An empty FeatureCollectionList has no end tag to consume, so it is skipped whole and
			// an empty MultiFeatureCollection is returned.
			if(r.IsEmptyElement)
				r.Skip();
			else
			{
				r.ReadStartElement("FeatureCollectionList", WfsReader.MXP_NAMESPACE_URI);
				r.MoveToContent();
				while(r.IsStartElement("FeatureCollection", WfsReader.MXP_NAMESPACE_URI) == true)
				{
					// ReadOuterXml copies the whole FeatureCollection subtree into a string and
					// leaves the outer reader on the next sibling. Each collection is therefore
					// parsed by its own reader, independent of the position of this one.
					IFeatureCollection featureCollection = GmlHandlerFactory.CreateFeatureCollection(WfsReader.MXP_NAMESPACE_URI, new XmlTextReader(
						new StringReader(r.ReadOuterXml())));
					multiFeatureCollection.Add(featureCollection);
					r.MoveToContent();
				}
				r.MoveToContent();
				r.ReadEndElement();
			}
			return multiFeatureCollection;
		}

		/// <summary>
		/// Method to read a Functions element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A list of Function objects.</returns>
		protected IList ReadFunctions(XmlReader r)
		{
			ArrayList functions = new ArrayList();
			r.MoveToContent();
			r.ReadStartElement("Functions", WfsReader.OGC_NAMESPACE_URI);
			// The loop stops only at the OGC Functions end tag. Any child other than
			// Function_Names throws.
			while(r.NamespaceURI != WfsReader.OGC_NAMESPACE_URI || r.LocalName != "Functions")
			{
				switch(r.LocalName)
				{
					case "Function_Names":
						functions.AddRange(ReadFunctionNames(r));
						break;
					default:
						throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.UnexpectedElement", new object[]{r.NamespaceURI, r.LocalName}));
				}
				r.MoveToContent();
			}
			r.MoveToContent();
			r.ReadEndElement();
			return functions;
		}

		/// <summary>
		/// Method to read a LatLongBoundingBox element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>An envelope object.</returns>
		protected static Envelope ReadLatLongBoundingBox(XmlReader r)
		{
			r.MoveToContent();
			double minx = XmlConvert.ToDouble(r.GetAttribute("minx"));
			double miny = XmlConvert.ToDouble(r.GetAttribute("miny"));
			double maxx = XmlConvert.ToDouble(r.GetAttribute("maxx"));
			double maxy = XmlConvert.ToDouble(r.GetAttribute("maxy"));
			// Skip moves past the element, including any content, so the caller's loop resumes at
			// the next sibling.
			r.Skip();
			// The bounds are always tagged with EPSG 4326, whatever the feature type's SRS element
			// says.
			Envelope envelope = new Envelope(Session.Current.CoordSysFactory.CreateCoordSys("4326",
				CodeSpace.Epsg), new DRect(minx, miny, maxx, maxy));
			return envelope;
		}

		/// <summary>
		/// Method to read a FilterCapabilities element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A FilterCapabilities object.</returns>
		public FilterCapabilities ReadFilterCapabilities(XmlReader r)
		{
			SpatialCapabilities spatialCapabilities = null;
			ScalarCapabilities scalarCapabilities = null;
			r.MoveToContent();
			r.ReadStartElement("Filter_Capabilities", WfsReader.OGC_NAMESPACE_URI);
			r.MoveToContent();
			// The loop stops on any node named Filter_Capabilities, which in practice is the end
			// tag. Children in a namespace other than OGC throw before the name is examined.
			while(("Filter_Capabilities") != r.LocalName)
			{
				if(WfsReader.OGC_NAMESPACE_URI != r.NamespaceURI)
					throw new XmlException(string.Format(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsReader.UnexpectedNamespace"), r.NamespaceURI));
				switch (r.LocalName)
				{
					case "Spatial_Capabilities":
						spatialCapabilities = ReadSpatialCapabilities(r);
						break;
					case "Scalar_Capabilities":
						scalarCapabilities = ReadScalarCapabilities(r);
						break;
					default:
						throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.UnexpectedElement", new object[]{r.NamespaceURI, r.LocalName}));
				}
				r.MoveToContent();
			}
			r.MoveToContent();
			r.ReadEndElement();
			return new FilterCapabilities(spatialCapabilities, scalarCapabilities);
		}

		/// <summary>
		/// Method to read a Service element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A Service object.</returns>
		public Service ReadService(XmlReader r)
		{
			r.MoveToContent();
			r.ReadStartElement("Service", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			string name = r.ReadElementString("Name", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			string title = r.ReadElementString("Title", WfsReader.WFS_NAMESPACE_URI);
			string description = null;
			r.MoveToContent();
			// Abstract, Keywords, Fees and AccessConstraints are optional and stay null when
			// absent. Name, Title and OnlineResource are required and must appear in schema order.
			if(true == r.IsStartElement("Abstract", WfsReader.WFS_NAMESPACE_URI))
				description = r.ReadElementString("Abstract", WfsReader.WFS_NAMESPACE_URI);
			string keywords = null;
			r.MoveToContent();
			if(true == r.IsStartElement("Keywords", WfsReader.WFS_NAMESPACE_URI))
				keywords = r.ReadElementString("Keywords", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			string onlinResource = r.ReadElementString("OnlineResource", WfsReader.WFS_NAMESPACE_URI);
			string fees = null;
			r.MoveToContent();
			if(true == r.IsStartElement("Fees", WfsReader.WFS_NAMESPACE_URI))
				fees = r.ReadElementString("Fees", WfsReader.WFS_NAMESPACE_URI);
			string accessConstraints = null;
			r.MoveToContent();
			if(true == r.IsStartElement("AccessConstraints", WfsReader.WFS_NAMESPACE_URI))
				accessConstraints = r.ReadElementString("AccessConstraints", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			r.ReadEndElement();
			return new Service(name, title, onlinResource, description, keywords, fees, accessConstraints);
		}

		/// <summary>
		/// Method to read a Capability element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A Capability object.</returns>
		public Capability ReadCapability(XmlReader r)
		{
			r.MoveToContent();
			r.ReadStartElement("Capability", WfsReader.WFS_NAMESPACE_URI);
			Request request = ReadRequest(r);
			XmlNode vendorSpecificCapabilities = null;
			r.MoveToContent();
			// Only the local name is compared. XmlDocument.Load consumes the whole
			// VendorSpecificCapabilities subtree and keeps it as a detached DOM node.
			if(r.LocalName.Equals("VendorSpecificCapabilities"))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(r);
				vendorSpecificCapabilities = doc.DocumentElement;
			}
			r.MoveToContent();
			r.ReadEndElement();
			return new Capability(request, vendorSpecificCapabilities);
		}

		/// <summary>
		/// Method to read a FeatureTypeList element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A list of FeatureType objects.</returns>
		public FeatureTypeList ReadFeatureTypeList(XmlReader r)
		{
			r.MoveToContent();
			r.ReadStartElement("FeatureTypeList", WfsReader.WFS_NAMESPACE_URI);
			Operations opertions = null;
			r.MoveToContent();
			// The optional Operations element applies to the whole list and must come before the
			// first FeatureType.
			if(r.LocalName.Equals("Operations"))
                opertions = ReadOperations(r);
			ArrayList featureTypes = new ArrayList();
			r.MoveToContent();
			// FeatureType elements are read while the name matches, so an empty list is accepted.
			// Namespaces are not checked here, but ReadFeatureType requires the WFS namespace.
			while(r.LocalName.Equals("FeatureType") == true)
			{
				featureTypes.Add(ReadFeatureType(r));
				r.MoveToContent();
			}
			r.MoveToContent();
			r.ReadEndElement();
			return new FeatureTypeList(opertions, featureTypes, "1.0.0");
		}

		/// <summary>
		/// ReadRequest
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A data representation of the WFS request object.</returns>
		public Request ReadRequest(XmlReader r)
		{
			GetCapabilitiesType getCapabilities = null;
			DescribeFeatureTypeType describeFeatureType = null;
			TransactionType transaction = null;
			GetFeatureType getFeature = null;
			GetFeatureWithLockType getFeatureWithLock = null;
			LockFeatureType lockFeature = null;
			r.MoveToContent();
			r.ReadStartElement("Request", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			// The loop ends when the reader reaches the Request end tag. A child with an unknown
			// name throws. A repeated child replaces the earlier value, so the last one wins.
			while(r.LocalName.Equals("Request") == false)
			{
				switch(r.LocalName)
				{
					case "GetCapabilities":
						getCapabilities = ReadGetCapabilitiesType(r);
						break;
					case "DescribeFeatureType":
						describeFeatureType = ReadDescribeFeatureTypeType(r);
						break;
					case "Transaction":
						transaction = ReadTransactionType(r);
						break;
					case "GetFeature":
						getFeature = ReadGetFeatureType(r);
						break;
					case "GetFeatureWithLock":
						getFeatureWithLock = ReadGetFeatureWithLockType(r);
						break;
					case "LockFeature":
						lockFeature = ReadLockFeatureType(r);
						break;
					default:
						throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.UnexpectedElement", new object[]{r.NamespaceURI, r.LocalName}));
				}
				r.MoveToContent();
			}
			r.ReadEndElement();
			return new Request(getCapabilities, describeFeatureType, transaction, getFeature, getFeatureWithLock, lockFeature);
		}

		/// <summary>
		/// Method to read a SpatialCapabilities element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A SpatialCapabilities object.</returns>
		public SpatialCapabilities ReadSpatialCapabilities(XmlReader r)
		{
			SpatialOperators spatialOperators = null;
			r.MoveToContent();
			// An empty Spatial_Capabilities element is rejected. It cannot contain the
			// Spatial_Operators element this method requires.
			if(r.IsEmptyElement == true)
				throw new XmlException(string.Format(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsReader.MissingRequiredElement"), WfsReader.WFS_NAMESPACE_URI + ":Spatial_Operators"));
			r.ReadStartElement("Spatial_Capabilities", WfsReader.OGC_NAMESPACE_URI);
			r.MoveToContent();
			// Spatial_Operators is read by name in any namespace. Other children are skipped, so a
			// Spatial_Capabilities element containing only unknown children yields null operators.
			while("Spatial_Capabilities" != r.LocalName)
			{
				switch(r.LocalName)
				{
					case "Spatial_Operators":
						spatialOperators = ReadSpatialOperators(r);
						break;
					default:
						r.Skip();
						break;
				}
				r.MoveToContent();
			}
			r.ReadEndElement();
			return new SpatialCapabilities(spatialOperators);
		}

		/// <summary>
		/// Method to read a ScalarCapabilities element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A ScalarCapabilities object.</returns>
		public ScalarCapabilities ReadScalarCapabilities(XmlReader r)
		{
			bool logicalOperators = false;
			ComparisonOperators comparisonOperators = null;
			ArithmeticOperators arithmeticOperators = null;
			r.MoveToContent();
			r.ReadStartElement("Scalar_Capabilities", WfsReader.OGC_NAMESPACE_URI);
			r.MoveToContent();
			while(r.LocalName.Equals("Scalar_Capabilities") == false)
			{
				switch(r.LocalName)
				{
					// Logical_Operators has no content of interest; its presence alone sets the
					// flag.
					case "Logical_Operators":
						logicalOperators = true;
						r.Skip();
						break;
					case "Comparison_Operators":
						comparisonOperators = ReadComparisonOperators(r);
						break;
					case "Arithmetic_Operators":
						arithmeticOperators = ReadArithmeticOperators(r);
						break;
					default:
						throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.UnexpectedElement", new object[]{r.NamespaceURI, r.LocalName}));
				}
				r.MoveToContent();
			}
			r.MoveToContent();
			r.ReadEndElement();
			return new ScalarCapabilities(logicalOperators, comparisonOperators, arithmeticOperators);
		}

		/// <summary>
		/// Method to read an Operations element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>An Operations object.</returns>
		public Operations ReadOperations(XmlReader r)
		{
			bool insert = false;
			bool update = false;
			bool delete = false;
			bool query = false;
			bool lockElement = false;
			r.MoveToContent();
			r.ReadStartElement("Operations", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			// Each operation is a marker element. Only its name counts, and the element itself is
			// skipped whatever it contains.
			while(("Operations") != r.LocalName)
			{
				switch (r.LocalName)
				{
					case "Insert":
						insert = true;
						break;
					case "Update":
						update = true;
						break;
					case "Delete":
						delete = true;
						break;
					case "Query":
						query = true;
						break;
					case "Lock":
						lockElement = true;
						break;
					default:
						throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.UnexpectedElement", new object[]{r.NamespaceURI, r.LocalName}));
				}
				// This Skip runs for every recognised name. An unknown name throws before it is
				// reached.
				r.Skip();
				r.MoveToContent();
			}
			r.ReadEndElement();
			// The Operations constructor takes its arguments in the order insert, delete, update,
			// which differs from the order the flags are declared in.
			return new Operations(insert, delete, update, query, lockElement);
		}

		/// <summary>
		/// Method to read a FeatureType element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A FeatureType object.</returns>
		public FeatureType ReadFeatureType(XmlReader r)
		{
			string title = null;
			string description = null;
			string keywords = null;
			Operations operations = null;
			ArrayList latLongBoundingBoxes = new ArrayList();
			ArrayList metadataURL = new ArrayList();

			r.MoveToContent();
			// The children are read in a fixed order: Name, then optional Title, Abstract and
			// Keywords, then SRS, optional Operations, any number of LatLongBoundingBox elements
			// and any number of MetadataURL elements. An element out of this order makes a later
			// required read fail.
			r.ReadStartElement("FeatureType", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			String name = r.ReadElementString("Name", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			if("Title".Equals(r.LocalName))
				title = r.ReadElementString("Title", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			if("Abstract".Equals(r.LocalName))
				description = r.ReadElementString("Abstract", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			if("Keywords".Equals(r.LocalName))
				keywords = r.ReadElementString("Keywords", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			// SRS is required. ReadElementString throws if the next element is anything else.
			string srs = r.ReadElementString("SRS", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			if("Operations".Equals(r.LocalName))
				operations = ReadOperations(r);
			r.MoveToContent();
			while("LatLongBoundingBox".Equals(r.LocalName))
			{
				latLongBoundingBoxes.Add(ReadLatLongBoundingBox(r));
				r.MoveToContent();
			}
			r.MoveToContent();
			while("MetadataURL".Equals(r.LocalName))
			{
				metadataURL.Add(r.ReadElementString("MetadataURL", WfsReader.WFS_NAMESPACE_URI));
				r.MoveToContent();
			}
			r.ReadEndElement();
			// The two null arguments stay empty in this service version, which supplies no values
			// for them.
			return new FeatureType(name, title, description, keywords, srs, operations, latLongBoundingBoxes, metadataURL, null, null, "1.0.0");
		}

		/// <summary>
		/// Method to read a GetCapabilitiesType element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A GetCapabilitiesType object.</returns>
		public GetCapabilitiesType ReadGetCapabilitiesType(XmlReader r)
		{
			ArrayList dCPTypes = new ArrayList();

			if (r == null)
				throw new ArgumentNullException("r", Session.Current.Resources.GetString("ArgumentNullException", new object[]{"r"}));

			r.MoveToContent();
			r.ReadStartElement("GetCapabilities", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			// DCPType elements are optional here, so a GetCapabilities with none gives an empty
			// list. A DCPType in the wrong namespace throws.
			while(r.LocalName.Equals("DCPType"))
			{
				if (r.NamespaceURI != WfsReader.WFS_NAMESPACE_URI)
					throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.UnexpectedElement", new object[]{r.NamespaceURI, r.LocalName}));

				dCPTypes.Add(ReadDcpType(r));
				r.MoveToContent();
			}
			r.MoveToContent();
			r.ReadEndElement();
			
			return new GetCapabilitiesType(dCPTypes);
		}

		/// <summary>
		/// Method to read a LockFeatureType element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A LockFeatureType object.</returns>
		public LockFeatureType ReadLockFeatureType(XmlReader r)
		{
			ArrayList dCPTypes = new ArrayList();

			if (r == null)
				throw new ArgumentNullException("r", Session.Current.Resources.GetString("ArgumentNullException", new object[]{"r"}));

			r.MoveToContent();
			r.ReadStartElement("LockFeature", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			while(r.LocalName.Equals("DCPType"))
			{
				if (r.NamespaceURI != WfsReader.WFS_NAMESPACE_URI)
					throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.UnexpectedElement", new object[]{r.NamespaceURI, r.LocalName}));

				dCPTypes.Add(ReadDcpType(r));
				r.MoveToContent();
			}
			r.MoveToContent();
			r.ReadEndElement();
			return new LockFeatureType(dCPTypes);
		}

		/// <summary>
		/// Method to read a DescribeFeatureTypeType element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A DescribeFeatureTypeType object.</returns>
		public DescribeFeatureTypeType ReadDescribeFeatureTypeType(XmlReader r)
		{
			ArrayList dCPTypes = new ArrayList();

			if (r == null)
				throw new ArgumentNullException("r", Session.Current.Resources.GetString("ArgumentNullException", new object[]{"r"}));

			r.MoveToContent();
			r.ReadStartElement("DescribeFeatureType", WfsReader.WFS_NAMESPACE_URI);
			// SchemaDescriptionLanguage is required and must come before the DCPType elements.
			IList schemaDescriptionLanguages = ReadSchemaDescriptionLanguage(r);
			r.MoveToContent();
			while(r.LocalName.Equals("DCPType"))
			{
				if (r.NamespaceURI != WfsReader.WFS_NAMESPACE_URI)
					throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.UnexpectedElement", new object[]{r.NamespaceURI, r.LocalName}));

				dCPTypes.Add(ReadDcpType(r));
				r.MoveToContent();
			}
			r.MoveToContent();
			r.ReadEndElement();
			return new DescribeFeatureTypeType(schemaDescriptionLanguages, dCPTypes);
		}

		/// <summary>
		/// Method to read a TransactionType element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A TransactionType object.</returns>
		public TransactionType ReadTransactionType(XmlReader r)
		{
			ArrayList dCPTypes = new ArrayList();

			if (r == null)
				throw new ArgumentNullException("r", Session.Current.Resources.GetString("ArgumentNullException", new object[]{"r"}));

			r.MoveToContent();
			r.ReadStartElement("Transaction", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			while(r.LocalName.Equals("DCPType"))
			{
				if (r.NamespaceURI != WfsReader.WFS_NAMESPACE_URI)
					throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.UnexpectedElement", new object[]{r.NamespaceURI, r.LocalName}));

				dCPTypes.Add(ReadDcpType(r));
				r.MoveToContent();
			}
			r.MoveToContent();
			r.ReadEndElement();
			return new TransactionType(dCPTypes);
		}

		/// <summary>
		/// Method to read a GetFeatureType element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A GetFeatureType object.</returns>
		protected GetFeatureType ReadGetFeatureType(XmlReader r)
		{
			ArrayList resultFormats = new ArrayList();
			ArrayList dCPTypes = new ArrayList();

			if (r == null)
				throw new ArgumentNullException("r", Session.Current.Resources.GetString("ArgumentNullException", new object[]{"r"}));

			r.MoveToContent();
			r.ReadStartElement("GetFeature", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			// ResultFormat holds one empty element per format, and each element's local name is
			// recorded as the format name. For example, children GML2 and XML give the list
			// {"GML2", "XML"}.
			r.ReadStartElement("ResultFormat", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			while(r.LocalName.Equals("ResultFormat") == false)
			{
				resultFormats.Add(r.LocalName);
				r.Skip();
				r.MoveToContent();
			}
			r.ReadEndElement();
			// At least one result format and at least one DCPType are required. Either list being
			// empty throws after the element has been partly consumed.
			if (resultFormats.Count == 0)
				throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.MissingGml2Element"));
			r.MoveToContent();
			while(r.LocalName.Equals("DCPType"))
			{
				if (r.NamespaceURI != WfsReader.WFS_NAMESPACE_URI)
					throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.UnexpectedElement", new object[]{r.NamespaceURI, r.LocalName}));

				dCPTypes.Add(ReadDcpType(r));
				r.MoveToContent();
			}
			if (dCPTypes.Count == 0)
				throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsReader.ReadGetFeatureType.MissingDCPTypeElements"));
			r.MoveToContent();
			r.ReadEndElement();
			return new GetFeatureType(resultFormats, dCPTypes);
		}

		/// <summary>
		/// Method to read a GetFeatureWithLockType element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A GetFeatureWithLockType object.</returns>
		public GetFeatureWithLockType ReadGetFeatureWithLockType(XmlReader r)
		{
			ArrayList resultFormats = new ArrayList();
			ArrayList dCPTypes = new ArrayList();

			if (r == null)
				throw new ArgumentNullException("r", Session.Current.Resources.GetString("ArgumentNullException", new object[]{"r"}));

			r.MoveToContent();
			r.ReadStartElement("GetFeatureWithLock", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			// This follows the same layout as GetFeature: a ResultFormat list of element names,
			// then one or more DCPType elements.
			r.ReadStartElement("ResultFormat", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			while(r.LocalName.Equals("ResultFormat") == false)
			{
				resultFormats.Add(r.LocalName);
				r.Skip();
				r.MoveToContent();
			}
			r.ReadEndElement();
			if (resultFormats.Count == 0)
				throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.MissingGml2Element"));
			r.MoveToContent();
			while(r.LocalName.Equals("DCPType"))
			{
				if (r.NamespaceURI != WfsReader.WFS_NAMESPACE_URI)
					throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.UnexpectedElement", new object[]{r.NamespaceURI, r.LocalName}));

				dCPTypes.Add(ReadDcpType(r));
				r.MoveToContent();
			}
			if (dCPTypes.Count == 0)
				throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsReader.ReadGetFeatureType.MissingDCPTypeElements"));
			r.MoveToContent();
			r.ReadEndElement();
			return new GetFeatureWithLockType(resultFormats, dCPTypes);
		}

		/// <summary>
		/// Method to read a SchemaDescriptionLanguage element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A SchemaDescriptionLanguage interface.</returns>
		public IList ReadSchemaDescriptionLanguage(XmlReader r)
		{
			r.MoveToContent();
			r.ReadStartElement("SchemaDescriptionLanguage", WfsReader.WFS_NAMESPACE_URI);
			ArrayList languages = new ArrayList();
			// Each child's local name is taken as a language name. The loop ends at the
			// SchemaDescriptionLanguage end tag.
			while("SchemaDescriptionLanguage" != r.LocalName)
			{
				languages.Add(r.LocalName);
				r.Skip();
				r.MoveToContent();
			}
			r.MoveToContent();
			r.ReadEndElement();
			return languages;
		}

		/// <summary>
		/// Method to read a SpatialOperators element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A SpatialOperators object.</returns>
		public SpatialOperators ReadSpatialOperators(XmlReader r)
		{
			bool bBox = false;
			bool equals = false;
			bool disjoint = false;
			bool intersect = false;
			bool touches = false;
			bool crosses = false;
			bool within = false;
			bool contains = false;
			bool overlaps = false;
			bool beyond = false;
			bool dwithin = false;

			r.MoveToContent();
			// An empty Spatial_Operators element has no end tag, so ReadStartElement and
			// ReadEndElement are skipped. In that case no flag is set and the check below throws.
			if(r.IsEmptyElement == false)
			{
				r.ReadStartElement("Spatial_Operators", WfsReader.OGC_NAMESPACE_URI);
				r.MoveToContent();
				while("Spatial_Operators" != r.LocalName)
				{
					switch(r.LocalName)
					{
						case "BBOX":
							bBox = true;
							break;
						case "Equals":
							equals = true;
							break;
						case "Disjoint":
							disjoint = true;
							break;
						case "Intersect":
							intersect = true;
							break;
						case "Touches":
							touches = true;
							break;
						case "Crosses":
							crosses = true;
							break;
						case "Within":
							within = true;
							break;
						case "Contains":
							contains = true;
							break;
						case "Overlaps":
							overlaps = true;
							break;
						case "Beyond":
							beyond = true;
							break;
						case "DWithin":
							dwithin = true;
							break;
					}
					r.Skip();
					r.MoveToContent();
				}
				r.ReadEndElement();
			}
			// This test throws when no spatial operator was recognised. That includes an empty
			// Spatial_Operators element and one whose children all have unknown names, since
			// unknown names are only skipped.
			if((bBox == false) && (equals == false) && (bBox == false) && (disjoint == false) && (intersect == false) && (touches == false) && (crosses == false) && (within == false) && (contains == false) && (overlaps == false) && (beyond == false) && (dwithin == false))
				throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsReader.ReadSpatialOperators.MissingContent"));
			return new SpatialOperators(bBox, equals, disjoint, intersect, touches, crosses, within, contains, overlaps, beyond, dwithin);
		}

		/// <summary>
		/// Method to read a ComparisonOperators element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A ComparisonOperators object.</returns>
		public ComparisonOperators ReadComparisonOperators(XmlReader r)
		{
			bool simpleComparisons = false;
			bool like = false;
			bool between = false;
			bool nullCheck = false;

			r.MoveToContent();
			if(r.IsEmptyElement == false)
			{
				r.ReadStartElement("Comparison_Operators", WfsReader.OGC_NAMESPACE_URI);
				r.MoveToContent();
				while("Comparison_Operators" != r.LocalName)
				{
					switch(r.LocalName)
					{
						case "Simple_Comparisons":
							simpleComparisons = true;
							break;
						case "Like":
							like = true;
							break;
						case "Between":
							between = true;
							break;
						case "NullCheck":
							nullCheck = true;
							break;
					}
					r.Skip();
					r.MoveToContent();
				}
				r.ReadEndElement();
			}
			// This throws when no comparison operator was recognised. That covers an empty element
			// as well as one whose children have only unknown names.
			if((simpleComparisons == false) && (like == false) && (between == false) && (nullCheck == false))
				throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsReader.ReadComparisonOperators.MissingContent"));
			return new ComparisonOperators(simpleComparisons, like, between, nullCheck);
		}

		/// <summary>
		/// Method to read a DcpType element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A DcpType object.</returns>
		public DcpType ReadDcpType(XmlReader r)
		{
			DcpType dcpType = null;

			r.MoveToContent();
			r.ReadStartElement("DCPType", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			// Only HTTP is understood. Any other child is skipped so that the end tag can still be
			// read, and the null check below then rejects it.
			switch(r.LocalName)
			{
				case "HTTP":
					dcpType = ReadHttp(r);
					break;
				default:
					r.Skip();
					break;
			}
			r.MoveToContent();
			r.ReadEndElement();

			// The reader has already moved past the DCPType end tag here, so an unsupported DCP
			// child is consumed completely before the exception is thrown.
			if (dcpType == null)
				throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsReader.ReadDcpType.MissingHttpDcpType"));

			return dcpType;
		}

		/// <summary>
		/// Method to read an ArithmeticOperators element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>An ArithmeticOperators object.</returns>
		public ArithmeticOperators ReadArithmeticOperators(XmlReader r)
		{
			bool simpleArithmetic = false;
			ArrayList functions = new ArrayList();

			// The depth must be taken before ReadStartElement, while the reader is still on the
			// Arithmetic_Operators start tag. The loop test depends on that value.
			int depth = r.Depth;
			r.MoveToContent();
			r.ReadStartElement("Arithmetic_Operators", WfsReader.OGC_NAMESPACE_URI);
			r.MoveToContent();
			// Every child of Arithmetic_Operators sits deeper than the depth recorded before the
			// start tag, so the loop stops once the reader is back on the closing tag. Elements in
			// other namespaces, and unknown OGC elements, are skipped rather than rejected.
			while((r.Depth > depth) == true)
			{
				if(r.NamespaceURI == WfsReader.OGC_NAMESPACE_URI)
				{
					switch(r.LocalName)
					{
						case "Simple_Arithmetic":
							r.Skip();
							simpleArithmetic = true;
							break;
						case "Functions":
							functions.AddRange(this.ReadFunctions(r));
							break;
						default:
							r.Skip();
							break;
					}
				}
				else
					r.Skip();
				r.MoveToContent();
			}
			if(!simpleArithmetic && (0 == functions.Count))
				throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.MissingSimpleArithmeticAndFunctionElements"));
			r.MoveToContent();
			r.ReadEndElement();
			return new ArithmeticOperators(simpleArithmetic, functions);
		}

		/// <summary>
		/// Method to read a Function_Names element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A list of Function objects.</returns>
		public IList ReadFunctionNames(XmlReader r)
		{
			if (r == null)
				throw new ArgumentNullException("r", Session.Current.Resources.GetString("ArgumentNullException", new object[]{"r"}));

			ArrayList functions = new ArrayList();
			r.MoveToContent();
			r.ReadStartElement("Function_Names", WfsReader.OGC_NAMESPACE_URI);
			r.MoveToContent();

			// Every child until the OGC Function_Names end tag is read as a Function_Name. A child
			// with another name fails inside ReadFunctionName.
			while(WfsReader.OGC_NAMESPACE_URI != r.NamespaceURI || "Function_Names" != r.LocalName)
			{
				functions.Add(ReadFunctionName(r));
				r.MoveToContent();
			}
			r.ReadEndElement();
			return functions;
		}

		/// <summary>
		/// Method to read a Function_Name element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A Function object.</returns>
		public Function ReadFunctionName(XmlReader r)
		{
			r.MoveToContent();
			// nArgs is required and must parse as an Int32. A value such as "2" gives a function
			// that takes two arguments.
			string nArgs = r.GetAttribute("nArgs");
			if(null == nArgs)
				throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.MissingXmlAttribute", new object[]{"nArgs"}));
			return new Function(XmlConvert.ToInt32(nArgs), r.ReadElementString("Function_Name", WfsReader.OGC_NAMESPACE_URI));
		}

		/// <summary>
		/// Method to read an Http element.
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>An Http object.</returns>
		public Http ReadHttp(XmlReader r)
		{
			string get = null;
			string post = null;
			r.MoveToContent();
			r.ReadStartElement("HTTP", WfsReader.WFS_NAMESPACE_URI);
			r.MoveToContent();
			// Get must come before Post. If the order is reversed, Post is read, Get is left
			// unread, and ReadEndElement fails on it. A missing entry leaves its URL null.
			if("Get" == r.LocalName)
			{
				get = r.GetAttribute("onlineResource");
				r.Skip();
			}
			r.MoveToContent();
			if("Post" == r.LocalName)
			{
				post = r.GetAttribute("onlineResource");
				r.Skip();
			}
			r.MoveToContent();
			r.ReadEndElement();
			return new Http(get, post);
		}

		/// <summary>
		/// ReadServiceExceptionReport
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A container holding one or more service exceptions.</returns>
		public static ServiceExceptionReport ReadServiceExceptionReport(XmlReader r)
		{
			if (r == null)
				throw new ArgumentNullException("r", Session.Current.Resources.GetString("ArgumentNullException", new object[]{"r"}));

			ArrayList exceptions = new ArrayList();
			r.MoveToContent();
			r.ReadStartElement("ServiceExceptionReport", WfsReader.OGC_NAMESPACE_URI);

			r.MoveToContent();
			// ServiceException elements are read until the next node is anything other than an OGC
			// ServiceException. An empty report gives an empty list.
			while("ServiceException".Equals(r.LocalName) && WfsReader.OGC_NAMESPACE_URI.Equals(r.NamespaceURI))
			{
				exceptions.Add(WfsReader.ReadServiceException(r));
				r.MoveToContent();
			}

			r.MoveToContent();
			r.ReadEndElement();

			return new ServiceExceptionReport(exceptions);
		}

		/// <summary>
		/// ReadServiceException
		/// </summary>
		/// <param name="r">The XML reader.</param>
		/// <returns>A ServiceException which can be thrown within the context of WFS.</returns>
		public static ServiceException ReadServiceException(XmlReader r)
		{
			if (r == null)
				throw new ArgumentNullException("r", Session.Current.Resources.GetString("ArgumentNullException", new object[]{"r"}));

			r.MoveToContent();
			// Code and locator are optional attributes and stay null when absent. They are read
			// before ReadElementString moves the reader past the element.
			string exceptionCode = r.GetAttribute("code");
			string locator = r.GetAttribute("locator");
			string exceptionText = r.ReadElementString("ServiceException", WfsReader.OGC_NAMESPACE_URI);

			return new ServiceException(exceptionCode, locator, exceptionText);
		}

		/// <summary>
		/// Method to read a StoredQueries element. 
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadWfsListStoredQueries(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A StoredQueries object.</returns>
		public StoredQueries ReadWfsListStoredQueries(XmlReader r)
		{
			// Stored queries belong to a later service version, so this reader always throws for
			// them.
			throw new NotImplementedException( Session.Current.Resources.GetString("TeltaTro.Wfs.Client.NotSuppoertedOperation", new object[]{"ListStoredQueries", "1.0.0"}));
		}

		/// <summary>
		/// Method to read a StoredQueryDescriptions element.
		/// </summary>
		/// <include file='WfsCommon.xml.doc' path='//Interface[@name="IWfsReader"]//Method[@name="ReadWfsDescribeStoredQueries(XmlReader)"]/Comments/*'/>
		/// <param name="r">The XML reader.</param>
		/// <returns>A StoredQueryDescriptions object.</returns>		
		public StoredQueryDescriptions ReadWfsDescribeStoredQueries(XmlReader r)
		{
			throw new NotImplementedException( Session.Current.Resources.GetString("TeltaTro.Wfs.Client.NotSuppoertedOperation", new object[]{"DescribeStoredQueries", "1.0.0"}));
		}

		#endregion
	}
}
