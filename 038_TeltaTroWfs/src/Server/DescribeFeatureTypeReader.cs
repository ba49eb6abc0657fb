/*
 * Builds DescribeFeatureType requests from either of two encodings: key-value query parameters or
 * an XML request body. Both paths leave the output format to default to XMLSCHEMA and require
 * every type name to carry a prefix. Each prefix:name becomes a TypeName with a resolved namespace
 * URI. The paths differ in where prefixes are resolved: the configuration's namespace manager for
 * parameters, the document's own in-scope declarations for XML.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Xml;

namespace TeltaTro.Wfs.Server
{
    public class DescribeFeatureTypeReader
    {
        private static char[] COMMA = new char[] { ',' };

        const string OGC_NAMESPACE_URI = "http://www.opengis.net/ogc";
        const string WFS_NAMESPACE_URI = "http://www.opengis.net/wfs";
        const string PARENTHESIS_GROUP_PATTERN = @"([()]|[^()]+)";

        /// <summary>
        /// Read an incoming describe feature type request
        /// </summary>
        /// <param name="Params">An instance of NameValueCollection</param>
        /// <param name="namespaceManager">Namespace manager</param>
        public static DescribeFeatureType Create(NameValueCollection Params, XmlNamespaceManager namespaceManager)
        {
            string outputFormat = GetValue(Params, "OUTPUTFORMAT");
            if (outputFormat == null || outputFormat.Trim().Length == 0)
                outputFormat = "XMLSCHEMA";

            string typename = GetValue(Params, "TYPENAME");
            // A blank TYPENAME counts as absent, which yields a request with no type names rather
            // than an error.
            if (typename != null && typename.Trim().Length == 0)
                typename = null;

            ArrayList typenames = null;
            string[] _typenames = null;
            if (typename != null)
            {
                // TYPENAME=ns:Road,ns:River yields two TypeName objects in the ns namespace; an
                // entry without a colon throws ApplicationException naming it.
                _typenames = typename.Split(COMMA);
                typenames = new ArrayList(_typenames.Length);
                foreach (string name in _typenames)
                {
                    int i = name.IndexOf(':');
                    if (i == -1)
                    {
                        string message = WfsResourceManager.GetString("TeltaTro.Wfs.Server.DescribeFeatureTypeReader.MissingNamespaceForTypeName");
                        message = string.Format(message, name);
                        throw new ApplicationException(message);
                    }

                    // NameTable.Get returns the atomized prefix string the manager already knows,
                    // or null if its table has never seen it.
                    string prefix = namespaceManager.NameTable.Get(name.Substring(0, i));
                    string uri = namespaceManager.LookupNamespace(prefix);

                    typenames.Add(new TeltaTro.Wfs.Client.TypeName(uri, name.Substring(i + 1)));
                }
            }

            return new DescribeFeatureType(outputFormat, typenames);
        }

        /// <summary>
        /// Read an incoming describe feature type request
        /// </summary>
        /// <param name="r">An instance of XmlReader</param>
        public static DescribeFeatureType Create(XmlReader r)
        {
            r.MoveToContent();

            // A missing attribute stays null, and DescribeFeatureType then applies the XMLSCHEMA
            // default.
            string outputFormat = r.GetAttribute("outputFormat");

            ArrayList typenames = new ArrayList();

            // An empty DescribeFeatureType element is skipped whole and yields no type names.
            if (r.IsEmptyElement)
            {
                r.Skip();
            }
            else
            {
                r.ReadStartElement("DescribeFeatureType", WFS_NAMESPACE_URI);

                r.MoveToContent();

                while (r.IsStartElement("TypeName", WFS_NAMESPACE_URI))
                {
                    string propertyName = r.ReadElementString("TypeName", WFS_NAMESPACE_URI);

                    int i = propertyName.IndexOf(':');

                    if (i == -1)
                    {
                        string message = WfsResourceManager.GetString("TeltaTro.Wfs.Server.DescribeFeatureTypeReader.MissingNamespaceForTypeName");
                        message = string.Format(message, propertyName);
                        throw new ApplicationException(message);
                    }

                    string prefix = propertyName.Substring(0, i);
                    // Prefixes resolve against the namespace declarations in scope in the request
                    // document, not the server configuration.
                    string uri = r.LookupNamespace(prefix);

                    typenames.Add(new TeltaTro.Wfs.Client.TypeName(uri, propertyName.Substring(i + 1)));

                    r.MoveToContent();
                }

                r.ReadEndElement();
            }

            return new DescribeFeatureType(outputFormat, typenames);
        }

        private static string GetValue(NameValueCollection Params, string Parameter)
        {
            // Keys match case-insensitively, null keys are skipped and the first match wins;
            // NameValueCollection.Get joins repeated values with commas, which TYPENAME splitting
            // then treats as separate names.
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

        private DescribeFeatureTypeReader() 
        {
        }
    }
}
