/*
 * Builds GetFeature requests from either key-value query parameters or an XML request body,
 * turning each requested type or feature id into a Query. The parameter path parses PROPERTYNAME,
 * TYPENAME, FEATUREID and BBOX and checks that their counts line up. It then emits one query per
 * type name followed by one per feature id, resolving prefixes through the supplied namespace
 * manager and the configuration's namespace. The XML path walks wfs:Query elements in order,
 * reading optional ogc:PropertyName and ogc:Filter children and resolving prefixes from the
 * document itself. Both paths end in the GetFeature constructor, which throws when no query was
 * produced.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Wfs.Client;

namespace TeltaTro.Wfs.Server
{
    public class GetFeatureReader
    {
        private static char[] COMMA = new char[] { ',' };

        const string OGC_NAMESPACE_URI = "http://www.opengis.net/ogc";
        const string WFS_NAMESPACE_URI = "http://www.opengis.net/wfs";
        /// <summary>
        /// Matches either one parenthesis or a run of characters without parentheses, so (a:x)(b:y)
        /// splits into (, a:x, ), (, b:y and ).
        /// </summary>
        const string PARENTHESIS_GROUP_PATTERN = @"([()]|[^()]+)";

        public static GetFeature Read(NameValueCollection Params, XmlNamespaceManager namespaceManager, Configuration config)
        {
            // HANDLE
            string handle = null;

            // OUTPUTFORMAT
            string outputFormat = GetValue(Params, "outputformat");

            // MAXFEATURES
            int maxFeatures = -1;
            // An absent or blank MAXFEATURES leaves -1; any other value goes through Int32.Parse
            // and throws if it is not an integer.
            string sMaxFeatures = GetValue(Params, "maxfeatures");
            if (sMaxFeatures != null && sMaxFeatures.Trim().Length > 0)
                maxFeatures = Int32.Parse(sMaxFeatures);

            // PROPERTYNAME
            string propertyName = GetValue(Params, "PROPERTYNAME");
            //If propertyName equals *, properties of all features should be returned
            if ("*".Equals(propertyName))
                propertyName = null;
            // Each entry is a PropertyName array for one query, or null meaning all properties; a
            // single entry applies to every query, while several must pair with queries in order.
            ArrayList propertyNames = new ArrayList();
            if (propertyName != null && propertyName.Trim().Length > 0)
            {
                // Without parentheses the whole value is one list: ns:a,ns:b gives one entry of
                // two PropertyName objects that every query shares, and each name must carry a
                // prefix or ApplicationException is thrown.
                if (propertyName.IndexOf("(") == -1)
                {
                    string[] pn = propertyName.Split(COMMA);
                    TeltaTro.Wfs.Client.PropertyName[] p = new TeltaTro.Wfs.Client.PropertyName[pn.Length];
                    int i = 0;
                    foreach (string name in pn)
                    {
                        int index = name.IndexOf(':');
                        if (index == -1)
                        {
                            string message = WfsResourceManager.GetString("TeltaTro.Wfs.Server.GetFeatureReader.MissingPrefix");
                            message = string.Format(message, "PROPERTYNAME", name);
                            throw new ApplicationException(message);
                        }

                        string prefix = name.Substring(0, index);
                        string attrName = name.Substring(index + 1);
                        string uri = namespaceManager.LookupNamespace(namespaceManager.NameTable.Get(prefix));
                        p[i++] = new TeltaTro.Wfs.Client.PropertyName(uri, attrName);
                    }
                    propertyNames.Add(p);
                }
                else
                {
                    // The loop starts on the opening parenthesis and steps over it; a list adds an
                    // array and then skips its closing and the next opening parenthesis, while an
                    // empty group or * adds null. Tracing (ns:a,ns:b)(*): the first group adds
                    // [ns:a, ns:b], the second adds null, and the next step finds no match, so the
                    // loop ends.
                    Match pattern = Regex.Match(propertyName, PARENTHESIS_GROUP_PATTERN);
                    while (pattern.Success)
                    {
                        pattern = pattern.NextMatch();
                        string pn = pattern.Value.Trim();
                        if (")".Equals(pn))
                        {
                            propertyNames.Add(null);
                        }
                        else
                        {
                            if ("*".Equals(pn))
                            {
                                propertyNames.Add(null);
                            }
                            else
                            {
                                string[] pns = pn.Split(COMMA);
                                TeltaTro.Wfs.Client.PropertyName[] p = new TeltaTro.Wfs.Client.PropertyName[pns.Length];
                                int i = 0;
                                foreach (string name in pns)
                                {
                                    int index = name.IndexOf(':');
                                    if (index == -1)
                                    {
                                        string message = WfsResourceManager.GetString("TeltaTro.Wfs.Server.GetFeatureReader.MissingPrefix");
                                        message = string.Format(message, "PROPERTYNAME", name);
                                        throw new ApplicationException(message);
                                    }

                                    string prefix = name.Substring(0, index);
                                    string attrName = name.Substring(index + 1);
                                    string uri = namespaceManager.LookupNamespace(namespaceManager.NameTable.Get(prefix));
                                    p[i++] = new TeltaTro.Wfs.Client.PropertyName(uri, attrName);
                                }
                                propertyNames.Add(p);
                            }
                            pattern = pattern.NextMatch();
                        }
                        pattern = pattern.NextMatch();
                    }
                }
            }

            // TYPENAME
            string[] typenames = new string[0];
            // An absent TYPENAME or FEATUREID leaves an empty array, so the matching query loop
            // below adds nothing.
            string typename = GetValue(Params, "TYPENAME");
            if (typename != null)
                typenames = typename.Split(COMMA);

            // FEATURE_ID
            string[] featureIds = new string[0];
            string featureId = GetValue(Params, "FEATUREID");
            if (featureId != null)
                featureIds = featureId.Split(COMMA);

            // Validate our property name vs TYPENAME/FEATUREID
            if (propertyNames.Count > 1)
            {
                // PROPERTYNAME=(ns:a)(ns:b) with TYPENAME=ns:T and FEATUREID=T.1 gives 2 entries
                // for 1 + 1 queries and passes; with only TYPENAME=ns:T it throws.
                if (propertyNames.Count != (typenames.Length + featureIds.Length))
                    throw new ApplicationException(WfsResourceManager.GetString("TeltaTro.Wfs.Server.GetFeatureReader.InvalidPropertyNameCount"));
            }

            // BBOX
            Envelope BBOX = null;
            string BBOX_str = GetValue(Params, "BBOX");
            if (BBOX_str != null)
            {
                string[] bbox = BBOX_str.Split(COMMA);
                // Exactly the first four values are used; fewer throw an index error. Convert uses
                // the invariant culture when parsing the numbers.
                double minX = Convert.ToDouble(bbox[0], CultureInfo.InvariantCulture);
                double minY = Convert.ToDouble(bbox[1], CultureInfo.InvariantCulture);
                double maxX = Convert.ToDouble(bbox[2], CultureInfo.InvariantCulture);
                double maxY = Convert.ToDouble(bbox[3], CultureInfo.InvariantCulture);
                // Values run minX,minY,maxX,maxY; an inverted box throws, and a valid one becomes
                // an envelope in the EPSG 4326 system created through the current session.
                if (minX > maxX || minY > maxY)
                    throw new ApplicationException(WfsResourceManager.GetString("TeltaTro.Wfs.Server.GetFeatureReader.InvalidBBox"));
                BBOX = new Envelope(Session.Current.CoordSysFactory.CreateCoordSys("4326", CodeSpace.Epsg),
                    new DRect(minX, minY, maxX, maxY));
            }

            ArrayList filters = new ArrayList();

            // A FILTER parameter is never accepted: alongside BBOX it throws the mutual-exclusion
            // error, otherwise NotSupportedException.
            string filter = GetValue(Params, "FILTER");
            if (filter != null)
            {
                // Validate filter vs BBOX
                if (BBOX != null)
                    throw new ApplicationException(WfsResourceManager.GetString("TeltaTro.Wfs.Server.GetFeatureReader.FilterAndBBoxMutex"));

                throw new NotSupportedException(WfsResourceManager.GetString("TeltaTro.Wfs.Server.GetFeatureReader.FilterParameterNotSupported"));
            }

            // Validate filters vs TYPENAME
            if (filters.Count > 0)
            {
                if (filters.Count != typenames.Length)
                    throw new ApplicationException(WfsResourceManager.GetString("TeltaTro.Wfs.Server.GetFeatureReader.InvalidFilterCount"));
            }

            // pnIndex stays 0 when there is at most one property entry, so that entry is reused;
            // otherwise it advances once per query across both loops.
            int pnIndex = 0;
            int bboxIndex = 0;
            ArrayList queries = new ArrayList();
            foreach (string typeName in typenames)
            {
                // A type name without a colon throws ApplicationException naming the TYPENAME
                // parameter and the value.
                int i = typeName.IndexOf(':');
                if (i == -1)
                {
                    string message = WfsResourceManager.GetString("TeltaTro.Wfs.Server.GetFeatureReader.MissingNamespacePrefix");
                    message = string.Format(message, "TYPENAME", typeName);
                    throw new ApplicationException(message);
                }

                string prefix = typeName.Substring(0, i);
                string uri = namespaceManager.LookupNamespace(namespaceManager.NameTable.Get(prefix));
                string name = typeName.Substring(i + 1);

                TeltaTro.Wfs.Client.PropertyName[] p = (propertyNames.Count > 0) ? (TeltaTro.Wfs.Client.PropertyName[])propertyNames[pnIndex] : null;
                Query q;
                // With a BBOX, each type-name query also gets a BBOX filter on the property Obj in
                // the configuration's namespace; the feature-id queries below never do.
                if (BBOX == null)
                    q = new Query(new TeltaTro.Wfs.Client.TypeName(uri, name), p);
                else
                    q = new Query(new TeltaTro.Wfs.Client.TypeName(uri, name), p, new TeltaTro.Wfs.Client.BBOX(
                        new TeltaTro.Wfs.Client.PropertyName(config.NamespaceUri, "Obj"), BBOX));

                queries.Add(q);

                if (propertyNames.Count > 1)
                    pnIndex++;

                if (filters.Count > 1)
                    bboxIndex++;
            }

            foreach (string id in featureIds)
            {
                // An id such as roads.17 splits at its first dot: roads becomes the type name in
                // the configuration's namespace and 17 the sole feature id of that query. An id
                // without a dot makes Substring throw ArgumentOutOfRangeException.
                int i = id.IndexOf('.');
                string ns = id.Substring(0, i);
                TeltaTro.Wfs.Client.PropertyName[] p = (propertyNames.Count > 0) ? (TeltaTro.Wfs.Client.PropertyName[])propertyNames[pnIndex] : null;
                FeatureIdCollection fids = new FeatureIdCollection();
                fids.Add(id.Substring(i + 1));
                Query q = new Query(new TeltaTro.Wfs.Client.TypeName(config.NamespaceUri, ns), p, fids);
                queries.Add(q);

                if (propertyNames.Count > 1)
                    pnIndex++;
            }

            // On this path handle is always null, and outputFormat is null when the parameter is
            // absent.
            return new GetFeature(queries, handle, outputFormat, maxFeatures);
        }

        public static GetFeature Read(XmlReader r)
        {
            r.MoveToContent();

            // outputFormat attribute
            string outputFormat = r.GetAttribute("outputFormat");

            // handle attribute
            string handle = r.GetAttribute("handle");

            // maxFeatures attribute
            string max = r.GetAttribute("maxFeatures");
            // maxFeatures stays -1 unless the attribute is present; XmlConvert.ToInt32 throws on a
            // non-integer value.
            int maxFeatures = -1;
            if (max != null)
                maxFeatures = XmlConvert.ToInt32(max);

            // Read this operation
            r.ReadStartElement("GetFeature", WFS_NAMESPACE_URI);

            // Read queries
            ArrayList queries = new ArrayList();
            r.MoveToContent();
            while (r.IsStartElement("Query", WFS_NAMESPACE_URI))
            {
                r.GetAttribute("handle");//guard against this now

                // Typename
                string typeName = r.GetAttribute("typeName");
                // A Query without typeName makes IndexOf throw NullReferenceException; one without
                // a prefix throws ApplicationException.
                int i = typeName.IndexOf(':');
                if (i == -1)
                {
                    string message = WfsResourceManager.GetString("TeltaTro.Wfs.Server.GetFeatureReader.MissingNamespacePrefix");
                    message = string.Format(message, "typeName", typeName);
                    throw new ApplicationException(message);
                }

                string prefix = typeName.Substring(0, i);
                string ns = typeName.Substring(i + 1);
                // Prefixes resolve against the namespaces in scope in the request document.
                string uri = r.LookupNamespace(prefix);

                TeltaTro.Wfs.Client.TypeName tn = new TeltaTro.Wfs.Client.TypeName(uri, ns);
                r.GetAttribute("featureVersion");//guard against this now

                // An empty Query element asks for the type with no property list and no filter.
                if (r.IsEmptyElement)
                {
                    queries.Add(new TeltaTro.Wfs.Client.Query(tn));
                    r.Skip();
                }
                else
                {
                    ArrayList propertyNames = new ArrayList();
                    TeltaTro.Wfs.Client.IFilter filter = null;

                    r.ReadStartElement("Query", WFS_NAMESPACE_URI);

                    // PropertyName elements
                    r.MoveToContent();
                    while (r.IsStartElement("PropertyName", OGC_NAMESPACE_URI))
                    {
                        string propertyName = r.ReadElementString("PropertyName", OGC_NAMESPACE_URI);
                        // An unprefixed property name takes the current uri, which is the type's
                        // namespace until a prefixed property name replaces it; from then on,
                        // later unprefixed names and the filter use that newer namespace.
                        i = propertyName.IndexOf(':');
                        if (i == -1)
                            propertyNames.Add(new TeltaTro.Wfs.Client.PropertyName(uri, propertyName));
                        else
                        {
                            prefix = propertyName.Substring(0, i);
                            ns = propertyName.Substring(i + 1);
                            uri = r.LookupNamespace(prefix);
                            propertyNames.Add(new TeltaTro.Wfs.Client.PropertyName(uri, ns));
                        }
                        r.MoveToContent();
                    }

                    // filter element
                    if (r.IsStartElement("Filter", OGC_NAMESPACE_URI))
                    {
                        r.ReadStartElement("Filter", OGC_NAMESPACE_URI);
                        filter = TeltaTro.Wfs.Client.FilterReader.Read(r, uri);
                        r.MoveToContent();
                        r.ReadEndElement();
                    }

                    // Closes this Query; the MoveToContent after it puts the reader on the next
                    // sibling so the loop can test for another Query.
                    r.MoveToContent();
                    r.ReadEndElement();

                    queries.Add(new TeltaTro.Wfs.Client.Query(tn, propertyNames, filter));
                }
                r.MoveToContent();
            }
            return new GetFeature(queries, handle, outputFormat, maxFeatures);
        }

        /// <summary>
        /// Works the same way as the lookup in DescribeFeatureTypeReader: keys match
        /// case-insensitively, null keys are skipped, the first match is returned, and
        /// NameValueCollection.Get joins repeated values with commas.
        /// </summary>
        private static string GetValue(NameValueCollection Params, string Parameter)
        {
            string[] keys = Params.AllKeys;
            foreach (string key in keys)
            {
                if (key != null)
                {
                    if (key.ToLower().Equals(Parameter.ToLower()))
                    {
                        object value = Params.Get(key);
                        if ((value != null) && (value.GetType() == typeof(string)))
                            return value as string;
                    }
                }
            }

            return null;
        }

        private GetFeatureReader() 
        {
        }
    }
}
