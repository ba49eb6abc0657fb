using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Reads the responses of a WFS 2.0.0 server. The parts that 2.0.0 shares with 1.0.0 are read
	/// as <see cref="WfsReader"/> reads them.
	/// </summary>
	internal class WfsReader2_0 : WfsReader, IWfsReader
	{
		protected const string OWS_NAMESPACE_URI = "http://www.opengis.net/ows/1.1";
		private const string WFS2_NAMESPACE_URI = "http://www.opengis.net/wfs/2.0";
		private const string FES_NAMESPACE_URI = "http://www.opengis.net/fes/2.0";
		private static readonly XNamespace Ows = OWS_NAMESPACE_URI;
		private static readonly XNamespace Wfs2 = WFS2_NAMESPACE_URI;
		private static readonly XNamespace Fes = FES_NAMESPACE_URI;
		private static readonly XNamespace XLink = "http://www.w3.org/1999/xlink";

		/// <summary>The columns of the requested feature types, by type name (from DescribeFeatureType).</summary>
		public Hashtable ColumnsHashtable { get; set; }

		/// <summary>The requested type names, prefixed.</summary>
		public IList Typenames { get; set; }

		/// <summary>The requested property names.</summary>
		public IList PropertyNames { get; set; }

		private static string Text(XElement parent, XName name)
		{
			XElement e = parent == null ? null : parent.Element(name);
			return e == null ? null : e.Value;
		}

		private static string[] Values(XElement parent, XName name)
		{
			if (parent == null)
				return null;
			List<string> values = new List<string>();
			foreach (XElement e in parent.Elements(name))
				values.Add(e.Value);
			return values.ToArray();
		}

		private static bool Has(XElement operators, XName element, string name)
		{
			if (operators == null)
				return false;
			foreach (XElement e in operators.Elements(element))
				if ((string)e.Attribute("name") == name)
					return true;
			return false;
		}

		/// <summary>
		/// Reads a WFS 2.0.0 WFS_Capabilities document: the OWS service identification, provider and
		/// operations metadata, the feature type list and the filter capabilities.
		/// </summary>
		public new WfsCapabilities ReadWfsCapabilities(XmlReader r)
		{
			r.MoveToContent();
			XElement root = (XElement)XNode.ReadFrom(r);
			if (root.Name != Wfs2 + "WFS_Capabilities")
				throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Wfs.UnexpectedElement", new object[] { root.Name.NamespaceName, root.Name.LocalName }));

			ServiceIdentification identification = null;
			XElement id = root.Element(Ows + "ServiceIdentification");
			if (id != null)
				identification = new ServiceIdentification(Text(id, Ows + "Title"), Text(id, Ows + "Abstract"),
					Values(id.Element(Ows + "Keywords"), Ows + "Keyword"), Text(id, Ows + "ServiceType"),
					Text(id, Ows + "ServiceTypeVersion"), Text(id, Ows + "Fees"), Text(id, Ows + "AccessConstraints"));

			ServiceProvider provider = null;
			XElement prov = root.Element(Ows + "ServiceProvider");
			if (prov != null)
			{
				ServiceContact contact = null;
				XElement sc = prov.Element(Ows + "ServiceContact");
				if (sc != null)
				{
					ContactInfo info = null;
					XElement ci = sc.Element(Ows + "ContactInfo");
					if (ci != null)
					{
						XElement phone = ci.Element(Ows + "Phone");
						XElement address = ci.Element(Ows + "Address");
						info = new ContactInfo(
							phone == null ? null : new ContactInfoPhone(Text(phone, Ows + "Voice"), Text(phone, Ows + "Facsimile")),
							address == null ? null : new ContactInfoAddress(Text(address, Ows + "City"), Text(address, Ows + "AdministrativeArea"),
								Text(address, Ows + "PostalCode"), Text(address, Ows + "Country"), Text(address, Ows + "ElectronicMailAddress")));
					}
					contact = new ServiceContact(Text(sc, Ows + "IndividualName"), Text(sc, Ows + "PositionName"), info);
				}
				provider = new ServiceProvider(Text(prov, Ows + "ProviderName"), contact);
			}

			OperationsMetadata operations = null;
			XElement om = root.Element(Ows + "OperationsMetadata");
			if (om != null)
			{
				List<Operation> list = new List<Operation>();
				foreach (XElement op in om.Elements(Ows + "Operation"))
				{
					XElement http = op.Element(Ows + "DCP") == null ? null : op.Element(Ows + "DCP").Element(Ows + "HTTP");
					OperationDCP dcp = null;
					if (http != null)
					{
						XElement get = http.Element(Ows + "Get");
						XElement post = http.Element(Ows + "Post");
						dcp = new OperationDCP(new DcpHttp(get == null ? null : new HTTPGet((string)get.Attribute(XLink + "href")),
							post == null ? null : new HTTPPost((string)post.Attribute(XLink + "href"))));
					}
					list.Add(new Operation(dcp, ReadParameters(op), ReadConstraints(op), null, (string)op.Attribute("name")));
				}
				operations = new OperationsMetadata(list.ToArray(), ReadParameters(om), ReadConstraints(om));
			}

			ArrayList featureTypes = new ArrayList();
			XElement ftl = root.Element(Wfs2 + "FeatureTypeList");
			if (ftl != null)
			{
				foreach (XElement ft in ftl.Elements(Wfs2 + "FeatureType"))
				{
					ArrayList boxes = new ArrayList();
					foreach (XElement box in ft.Elements(Ows + "WGS84BoundingBox"))
					{
						// The corners are "longitude latitude", always in WGS 84.
						string[] lower = Text(box, Ows + "LowerCorner").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
						string[] upper = Text(box, Ows + "UpperCorner").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
						boxes.Add(new Envelope(Session.Current.CoordSysFactory.CreateCoordSys("4326", CodeSpace.Epsg),
							new DRect(XmlConvert.ToDouble(lower[0]), XmlConvert.ToDouble(lower[1]), XmlConvert.ToDouble(upper[0]), XmlConvert.ToDouble(upper[1]))));
					}
					ArrayList metadataUrls = new ArrayList();
					foreach (XElement m in ft.Elements(Wfs2 + "MetadataURL"))
						metadataUrls.Add((string)m.Attribute(XLink + "href"));
					XElement keywords = ft.Element(Ows + "Keywords");
					featureTypes.Add(new FeatureType(Text(ft, Wfs2 + "Name"), Text(ft, Wfs2 + "Title"), Text(ft, Wfs2 + "Abstract"),
						keywords == null ? null : string.Join(",", Values(keywords, Ows + "Keyword")), null, null, boxes, metadataUrls,
						Text(ft, Wfs2 + "DefaultCRS"), new ArrayList(Values(ft, Wfs2 + "OtherCRS")), "2.0.0"));
				}
			}

			XElement fc = root.Element(Fes + "Filter_Capabilities");
			return new WfsCapabilities(null, null, new FeatureTypeList(null, featureTypes, "2.0.0"),
				fc == null ? null : ReadFilterCapabilities(fc), identification, provider, operations, "2.0.0");
		}

		private static Parameter[] ReadParameters(XElement parent)
		{
			List<Parameter> list = new List<Parameter>();
			foreach (XElement p in parent.Elements(Ows + "Parameter"))
				list.Add(new Parameter(Values(p.Element(Ows + "AllowedValues"), Ows + "Value"), (string)p.Attribute("name")));
			return list.ToArray();
		}

		private static Constraint[] ReadConstraints(XElement parent)
		{
			List<Constraint> list = new List<Constraint>();
			foreach (XElement c in parent.Elements(Ows + "Constraint"))
				list.Add(new Constraint((string)c.Attribute("name"), Text(c, Ows + "DefaultValue"), c.Element(Ows + "NoValues") != null,
					Values(c.Element(Ows + "AllowedValues"), Ows + "Value")));
			return list.ToArray();
		}

		/// <summary>Reads a FES 2.0 Filter_Capabilities element.</summary>
		public new FilterCapabilities ReadFilterCapabilities(XmlReader r)
		{
			r.MoveToContent();
			return ReadFilterCapabilities((XElement)XNode.ReadFrom(r));
		}

		private static FilterCapabilities ReadFilterCapabilities(XElement fc)
		{
			XElement conf = fc.Element(Fes + "Conformance");
			Conformance conformance = conf == null ? null : new Conformance(new ArrayList(ReadConstraints(conf)));

			Id_Capabilities idCaps = null;
			XElement idc = fc.Element(Fes + "Id_Capabilities");
			if (idc != null)
			{
				ArrayList ids = new ArrayList();
				foreach (XElement ri in idc.Elements(Fes + "ResourceIdentifier"))
					ids.Add(new ResourceIdentifier((string)ri.Attribute("name"), ri));
				idCaps = new Id_Capabilities(ids);
			}

			ScalarCapabilities scalar = null;
			XElement sc = fc.Element(Fes + "Scalar_Capabilities");
			if (sc != null)
			{
				XElement co = sc.Element(Fes + "ComparisonOperators");
				XName op = Fes + "ComparisonOperator";
				ComparisonOperators comparison = co == null || !co.HasElements ? null : new ComparisonOperators(false,
					Has(co, op, "PropertyIsLike"), Has(co, op, "PropertyIsBetween"), Has(co, op, "PropertyIsNull"), Has(co, op, "PropertyIsNil"),
					Has(co, op, "PropertyIsLessThan"), Has(co, op, "PropertyIsGreaterThan"), Has(co, op, "PropertyIsLessThanOrEqualTo"),
					Has(co, op, "PropertyIsGreaterThanOrEqualTo"), Has(co, op, "PropertyIsEqualTo"), Has(co, op, "PropertyIsNotEqualTo"), "2.0.0");
				scalar = new ScalarCapabilities(sc.Element(Fes + "LogicalOperators") != null, comparison, null);
			}

			SpatialCapabilities spatial = null;
			XElement spc = fc.Element(Fes + "Spatial_Capabilities");
			if (spc != null)
			{
				ArrayList operands = new ArrayList();
				XElement go = spc.Element(Fes + "GeometryOperands");
				if (go != null)
					foreach (XElement g in go.Elements(Fes + "GeometryOperand"))
						operands.Add(new GeometryOperand((string)g.Attribute("name"), g));
				XElement so = spc.Element(Fes + "SpatialOperators");
				XName op = Fes + "SpatialOperator";
				spatial = new SpatialCapabilities(new SpatialOperators(Has(so, op, "BBOX"), Has(so, op, "Equals"), Has(so, op, "Disjoint"),
					Has(so, op, "Intersects"), Has(so, op, "Touches"), Has(so, op, "Crosses"), Has(so, op, "Within"), Has(so, op, "Contains"),
					Has(so, op, "Overlaps"), Has(so, op, "Beyond"), Has(so, op, "DWithin")), new GeometryOperands(operands), "2.0.0");
			}

			TemporalCapabilities temporal = null;
			XElement tc = fc.Element(Fes + "Temporal_Capabilities");
			if (tc != null)
			{
				ArrayList operands = new ArrayList();
				XElement to = tc.Element(Fes + "TemporalOperands");
				if (to != null)
					foreach (XElement t in to.Elements(Fes + "TemporalOperand"))
						operands.Add(new TemporalOperand((string)t.Attribute("name"), t));
				XElement tops = tc.Element(Fes + "TemporalOperators");
				XName op = Fes + "TemporalOperator";
				temporal = new TemporalCapabilities(new TemporalOperands(operands), new TemporalOperators(Has(tops, op, "After"),
					Has(tops, op, "Before"), Has(tops, op, "Begins"), Has(tops, op, "BegunBy"), Has(tops, op, "TContains"), Has(tops, op, "During"),
					Has(tops, op, "TEquals"), Has(tops, op, "TOverlaps"), Has(tops, op, "Meets"), Has(tops, op, "OverlappedBy"),
					Has(tops, op, "MetBy"), Has(tops, op, "Ends"), Has(tops, op, "EndedBy")));
			}

			ArrayList functions = new ArrayList();
			XElement fs = fc.Element(Fes + "Functions");
			if (fs != null)
				foreach (XElement f in fs.Elements(Fes + "Function"))
				{
					XElement args = f.Element(Fes + "Arguments");
					functions.Add(new Function(args == null ? 0 : new List<XElement>(args.Elements(Fes + "Argument")).Count,
						(string)f.Attribute("name"), null, null, "2.0.0"));
				}

			return new FilterCapabilities(spatial, scalar, idCaps, temporal, conformance, functions, "2.0.0");
		}

		/// <summary>
		/// Reads a WFS 2.0.0 FeatureCollection: one collection a requested type name, built from the
		/// wfs:member elements of that type with the columns DescribeFeatureType gave for it.
		/// </summary>
		public new MultiFeatureCollection ReadGetFeature(XmlReader r)
		{
			r.MoveToContent();
			XElement root = (XElement)XNode.ReadFrom(r);
			MultiFeatureCollection result = new MultiFeatureCollection();
			if (Typenames == null)
				return result;
			foreach (string typename in Typenames)
			{
				XElement members = new XElement(root.Name);
				foreach (XElement member in root.Elements(Wfs2 + "member"))
					foreach (XElement feature in member.Elements())
						if (feature.GetPrefixOfNamespace(feature.Name.Namespace) + ":" + feature.Name.LocalName == typename
							|| feature.Name.LocalName == typename)
							members.Add(new XElement(member.Name, feature));
				Columns columns = ColumnsHashtable == null ? null : ColumnsHashtable[typename] as Columns;
				result.Add(WFSFeatureCollection2_0.CreateFeatureCollection(WFS2_NAMESPACE_URI, members, columns));
			}
			return result;
		}

		/// <summary>Reads a ListStoredQueriesResponse.</summary>
		public new StoredQueries ReadWfsListStoredQueries(XmlReader r)
		{
			r.MoveToContent();
			XElement root = (XElement)XNode.ReadFrom(r);
			ArrayList queries = new ArrayList();
			foreach (XElement q in root.Elements(Wfs2 + "StoredQuery"))
			{
				List<ReturnFeatureType> types = new List<ReturnFeatureType>();
				foreach (XElement t in q.Elements(Wfs2 + "ReturnFeatureType"))
					types.Add(new ReturnFeatureType(t.Value.Trim(), t));
				queries.Add(new StoredQuery((string)q.Attribute("id"), ReadTitles(q), types.ToArray()));
			}
			return new StoredQueries(queries);
		}

		/// <summary>Reads a DescribeStoredQueriesResponse.</summary>
		public new StoredQueryDescriptions ReadWfsDescribeStoredQueries(XmlReader r)
		{
			r.MoveToContent();
			XElement root = (XElement)XNode.ReadFrom(r);
			ArrayList descriptions = new ArrayList();
			foreach (XElement d in root.Elements(Wfs2 + "StoredQueryDescription"))
			{
				List<StoredQueryParameterDescription> parameters = new List<StoredQueryParameterDescription>();
				foreach (XElement p in d.Elements(Wfs2 + "Parameter"))
					parameters.Add(new StoredQueryParameterDescription((string)p.Attribute("name"), (string)p.Attribute("type")));
				List<QueryExpressionText> texts = new List<QueryExpressionText>();
				foreach (XElement q in d.Elements(Wfs2 + "QueryExpressionText"))
				{
					List<ReturnFeatureType> types = new List<ReturnFeatureType>();
					foreach (string t in ((string)q.Attribute("returnFeatureTypes") ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
						types.Add(new ReturnFeatureType(t, q));
					texts.Add(new QueryExpressionText((string)q.Attribute("isPrivate") == "true", (string)q.Attribute("language"), types.ToArray()));
				}
				descriptions.Add(new StoredQueryDescription((string)d.Attribute("id"), ReadTitles(d), parameters.ToArray(), texts.ToArray()));
			}
			return new StoredQueryDescriptions(descriptions);
		}

		private static StoredQueryTitle[] ReadTitles(XElement parent)
		{
			List<StoredQueryTitle> titles = new List<StoredQueryTitle>();
			foreach (XElement t in parent.Elements(Wfs2 + "Title"))
				titles.Add(new StoredQueryTitle((string)t.Attribute(XNamespace.Xml + "lang"), t.Value));
			return titles.ToArray();
		}

		/// <summary>
		/// Reads an OWS ExceptionReport element (the reader then stands after it) into the
		/// exception the client throws.
		/// </summary>
		public static ExceptionReport ReadExceptionReport(XmlReader r)
		{
			r.MoveToContent();
			XElement report = (XElement)XNode.ReadFrom(r);
			ArrayList exceptions = new ArrayList();
			foreach (XElement exception in report.Elements())
			{
				if (exception.Name.LocalName != "Exception")
					continue;
				XElement text = null;
				foreach (XElement child in exception.Elements())
				{
					if (child.Name.LocalName == "ExceptionText")
					{
						text = child;
						break;
					}
				}
				exceptions.Add(new ExceptionText((string)exception.Attribute("exceptionCode"),
					(string)exception.Attribute("locator"), text == null ? null : text.Value));
			}
			return new ExceptionReport(exceptions);
		}
	}
}
