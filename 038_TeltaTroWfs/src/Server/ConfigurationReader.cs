/*
 * Turns a configuration XML document into a Configuration by reading it strictly in document order
 * with a forward-only XmlReader. ReadConfiguration checks the root Version attribute and hands off
 * to Read_1_0, the only supported layout. Read_1_0 walks a fixed sequence: root attributes,
 * namespace declarations, the service element, the connection element and the table set. Along the
 * way it collects prefixes into one namespace manager that later resolves table and column names.
 * Each step expects the reader to sit on a particular element, so reordering elements in the file
 * or steps in the method makes the reads throw.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;

namespace TeltaTro.Wfs.Server
{
    public class ConfigurationReader
    {
        const string MXP_WFS_NAMESPACE_URI = "http://www.teltatro.com/mxp/wfs";
        const string MXP_NAMESPACE_URI = "http://www.teltatro.com/mxp";
        const string WFS_NAMESPACE_URI = "http://www.opengis.net/wfs";

        private ConfigurationReader() 
        {
        }

        public static Configuration ReadConfiguration(XmlReader r)
        {
            r.MoveToContent();
            // A missing Version attribute raises XmlException; any value other than the single
            // case below raises ApplicationException with the value in the message.
            string version = r.GetAttribute("Version");
            if (version == null)
                throw new XmlException(WfsResourceManager.GetString("TeltaTro.Wfs.Server.ConfigurationReader.MissingVersionAttribute"));
            switch(version)
            {
                case "MXP_WFS_Configuration_1_0":
                    {
                        return Read_1_0(r);
                    }
                default:
                    {
                        string message = WfsResourceManager.GetString("TeltaTro.Wfs.Server.ConfigurationReader.UnknownVersion");
                        message = string.Format(message, version);
                        throw new ApplicationException(message);
                    }
            }
        }

        private static Configuration Read_1_0(XmlReader r)
        {	
            r.MoveToContent();
            // Read validation attributes
            string attr = r.GetAttribute("validateRequests");
            // XmlConvert.ToBoolean accepts true, false, 1 and 0 and throws on anything else; an
            // absent attribute counts as false.
            bool validateRequests = (attr != null) && System.Xml.XmlConvert.ToBoolean(attr);
            attr = r.GetAttribute("humanReadableResponse");
            bool humanReadableResponse = (attr != null) && System.Xml.XmlConvert.ToBoolean(attr);

            // Read namespaces
            r.ReadStartElement("WfsServer", MXP_WFS_NAMESPACE_URI);

            // The first NamespaceUri element is read unconditionally, so a file without one
            // throws, and a NamespaceUri lacking a prefix attribute passes null to AddNamespace,
            // which throws ArgumentNullException.
            XmlNamespaceManager nsm = new XmlNamespaceManager(new NameTable());
            nsm.AddNamespace("gml", "http://www.opengis.net/gml");
            r.MoveToContent();
            string prefix = r.GetAttribute("prefix");
            string uri = r.ReadElementString("NamespaceUri", MXP_WFS_NAMESPACE_URI);
            nsm.AddNamespace(prefix, uri);
            r.MoveToContent();
            // After this loop, prefix and uri hold the last declared namespace; they become the
            // default for tables whose Name has no prefix and, unless a later table overrides
            // them, the configuration's own namespace.
            while (r.IsStartElement("NamespaceUri", MXP_WFS_NAMESPACE_URI))
            {
                prefix = r.GetAttribute("prefix");
                uri = r.ReadElementString("NamespaceUri", MXP_WFS_NAMESPACE_URI);
                nsm.AddNamespace(prefix, uri);
                r.MoveToContent();
            }

            // Read service
            Service service = Service.Parse(r);

            // Save connection string element
            r.MoveToContent();
            // The element after the service is kept whole as an XML string, and reading it moves
            // the reader past it.
            string connectionSet = r.ReadOuterXml();

            // Read tables
            SortedList tables = new SortedList();
            r.MoveToContent();
            // Each Table holds Name, then optional Title, Abstract and Keywords in that order, an
            // optional ColumnList, and finally one element kept as raw XML for the select clause.
            r.ReadStartElement("TableSet", MXP_WFS_NAMESPACE_URI);
            r.MoveToContent();
            while (r.IsStartElement("Table", MXP_WFS_NAMESPACE_URI))
            {
                r.ReadStartElement("Table", MXP_WFS_NAMESPACE_URI);
                r.MoveToContent();
                // Type name
                string typename = r.ReadElementString("Name", MXP_WFS_NAMESPACE_URI);
                // For roads:Road the prefix roads is looked up and typename becomes Road; an
                // unknown prefix gives a null uri, and an unprefixed name keeps the prefix and uri
                // left by the previous table or declaration.
                string[] typenameParts = typename.Split(':');
                if (typenameParts.Length > 1)
                {
                    prefix = typenameParts[0];
                    uri = nsm.LookupNamespace(prefix);
                    typename = typenameParts[1];
                }

                // Title
                string title = null;
                r.MoveToContent();
                if (r.IsStartElement("Title", MXP_WFS_NAMESPACE_URI))
                    title = r.ReadElementString("Title", MXP_WFS_NAMESPACE_URI);

                // Abstract
                string abstr = null;
                r.MoveToContent();
                if (r.IsStartElement("Abstract", MXP_WFS_NAMESPACE_URI))
                    abstr = r.ReadElementString("Abstract", MXP_WFS_NAMESPACE_URI);

                // Keywords
                string keywords = null;
                r.MoveToContent();
                if (r.IsStartElement("Keywords", MXP_WFS_NAMESPACE_URI))
                    keywords = r.ReadElementString("Keywords", MXP_WFS_NAMESPACE_URI);

                // Columns
                ArrayList columns = null;
                r.MoveToContent();
                if (r.IsStartElement("ColumnList", MXP_WFS_NAMESPACE_URI))
                {
                    r.ReadStartElement("ColumnList", MXP_WFS_NAMESPACE_URI);
                    columns = new ArrayList();
                    r.MoveToContent();
                    while (r.IsStartElement("Column", MXP_WFS_NAMESPACE_URI))
                    {
                        // A column's namespace defaults to the table's; a propertyName such as
                        // gml:geometry switches it to the gml URI and strips the prefix, while a
                        // missing propertyName reuses columnName.
                        string columnName = r.GetAttribute("columnName");
                        string featureUri = uri;
                        string featurePrefix = prefix;
                        string propertyName = r.GetAttribute("propertyName");
                        if (propertyName == null)
                            propertyName = columnName;
                        else
                        {
                            string[] names = propertyName.Split(':');
                            if (names.Length > 1)
                            {
                                featurePrefix = names[0];
                                propertyName = names[1];
                                featureUri = nsm.LookupNamespace(featurePrefix);
                            }
                        }

                        bool mandatory = false;
                        string attrValue = r.GetAttribute("mandatory");
                        if (!string.IsNullOrEmpty(attrValue))
                            mandatory = XmlConvert.ToBoolean(attrValue);

                        // With table prefix roads, roads:width gets the alias width while
                        // gml:geometry keeps gml:geometry.
                        string alias = featurePrefix == prefix ? propertyName : featurePrefix + ":" + propertyName;

                        columns.Add(new TableColumn(columnName, alias, new TeltaTro.Wfs.Client.PropertyName(featureUri, propertyName), mandatory));
                        // Column elements are read as start tags only, so one Read steps past an
                        // empty Column element.
                        r.Read();
                        r.MoveToContent();
                    }
                    r.ReadEndElement();
                }

                r.MoveToContent();
                string selectClause = r.ReadOuterXml();
                WfsTable table = new WfsTable(typename, title, abstr, keywords, selectClause);
                table.Columns = columns;
                table.Prefix = prefix;
                table.Uri = uri;

                // Keyed by the unprefixed type name, so two tables with the same local name in
                // different namespaces collide and SortedList.Add throws ArgumentException.
                tables.Add(typename, table);

                r.MoveToContent();
                r.ReadEndElement();
                r.MoveToContent();
            }

            // Closes TableSet and then the WfsServer root, in that order.
            r.MoveToContent();
            r.ReadEndElement();
            r.MoveToContent();
            r.ReadEndElement();

            // The constructor's manager knows only the final prefix and gml, so it is replaced by
            // the one holding every declared prefix.
            Configuration config = new Configuration(uri, prefix, service, connectionSet, tables);
            config.NamespaceManager = nsm;
            config.ValidateRequests = validateRequests;
            config.HumanReadableResponse = humanReadableResponse;
            return config;
        }
    }
}
