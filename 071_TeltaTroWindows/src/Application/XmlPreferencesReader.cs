/*
 * Loads a preferences XML file and turns each Preference element into a Preference object, keyed
 * by the text of its Name child. LoadFile must succeed before GetHashtable, because GetHashtable
 * reads the loaded document's root. For each element, the type attribute decides which XPath finds
 * the value child and how that child is converted. Coordinate systems go through the
 * CoordSysFactory that the constructor receives or creates, and styles go through a
 * WorkSpaceLoader. The Preference, Name and Value element names and the type and category
 * attributes match those that XmlPreferencesWriter writes.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using TeltaTro.Styles;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Engine;
using TeltaTro.Persistence;

namespace TeltaTro.Windows.Application
{
    // Load/Read the prefs XML file and stores it in a Hashtable
    sealed class XmlPreferencesReader
    {
        internal const string PREFERENCES = "Preferences";
        internal const string PREFERENCE = "Preference";
        internal const string NAME = "Name";
        internal const string VALUE = "Value";
        internal const string GEOGRAPHICCRS = "GeographicCRS";
        internal const string PROJECTEDCRS = "ProjectedCRS";

        /// <summary>
        /// Prefixes used in the XPath queries below. _nsManager binds them to these URIs, so
        /// coordinate-system and style value children must be in these namespaces to match.
        /// </summary>
        internal const string nsGML = "gml";
        internal const string nsGMLString = "http://www.opengis.net/gml";
        internal const string nsMXP = "mxp";
        internal const string nsMXPString = "http://www.teltatro.com/mxp";

        private XmlDocument _doc;
        private CoordSysFactory _csys;
        private XmlNamespaceManager _nsManager;

        public XmlPreferencesReader()
        {
            _doc = new XmlDocument();
            _csys = new CoordSysFactory();
            _nsManager = new XmlNamespaceManager(_doc.NameTable);
            _nsManager.AddNamespace(nsGML, nsGMLString);
            _nsManager.AddNamespace(nsMXP, nsMXPString);
        }

        /// <summary>
        /// Shares an existing CoordSysFactory instead of creating one; otherwise it is set up the
        /// same way as the default constructor.
        /// </summary>
        public XmlPreferencesReader(CoordSysFactory csys)
        {
            _doc = new XmlDocument();
            _csys = csys;
            _nsManager = new XmlNamespaceManager(_doc.NameTable);
            _nsManager.AddNamespace(nsGML, nsGMLString);
            _nsManager.AddNamespace(nsMXP, nsMXPString);
        }

        public void LoadFile(string preferencesFile)
        {
            if (File.Exists(preferencesFile))
            {
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // references.
                _doc.XmlResolver = null;
                _doc.Load(preferencesFile);
            }
            else
            {
                // A missing file is reported as ArgumentException with the path as the parameter
                // name; parse errors from Load propagate unchanged.
                throw new ArgumentException("Can't open file ", preferencesFile);
            }
        }

        public Hashtable GetHashtable()
        {
            Hashtable ht = new Hashtable();
            XmlElement root = _doc.DocumentElement;
            // The leading // selects Preference elements at any depth in the document, not only
            // direct children of the root.
            XmlNodeList prefNodes = root.SelectNodes(@"//" + XmlPreferencesReader.PREFERENCE);
            WorkSpaceLoader wsLoad = new WorkSpaceLoader();

            foreach (XmlElement prefNode in prefNodes)
            {
                XmlElement nameEle = (XmlElement)prefNode.SelectSingleNode(XmlPreferencesReader.NAME);
                string prefType = prefNode.GetAttribute("type");
                string prefCategory = prefNode.GetAttribute("category");
                string att;
                // Picks the XPath for the value child. For CoordSys it is whichever of
                // gml:GeographicCRS or gml:ProjectedCRS comes first; for styles it is an mxp
                // element named after the type, e.g. mxp:LineStyle; for everything else it is an
                // unprefixed Value element.
                if (prefType.Equals("CoordSys"))
                {
                    att = nsGML + ":" + XmlPreferencesReader.GEOGRAPHICCRS + "|" + nsGML + ":" + XmlPreferencesReader.PROJECTEDCRS;
                }
                else if (prefType.Equals("AreaStyle") || prefType.Equals("LineStyle") || prefType.Equals("PointStyle"))
                {
                    att = nsMXP + ":" + prefType;
                }
                else
                {
                    att = XmlPreferencesReader.VALUE;
                }
                XmlElement valEle = (XmlElement)prefNode.SelectSingleNode(att, _nsManager);

                // Keys are the Name text, so a later element with the same name replaces the
                // earlier entry; a type not listed here adds nothing.
                switch (prefType)
                {
                    case "Int":
                        // Int32.Parse and Boolean.Parse throw on malformed text, which aborts the
                        // whole call. Boolean.Parse accepts True and False in any case, as
                        // bool.ToString writes them.
                        int iVal = System.Int32.Parse(valEle.InnerText);
                        ht[nameEle.InnerText] = new Preference(nameEle.InnerText, prefCategory, iVal);
                        break;
                    case "Boolean":
                        bool bVal = Boolean.Parse(valEle.InnerText);
                        ht[nameEle.InnerText] = new Preference(nameEle.InnerText, prefCategory, bVal);
                        break;
                    case "String":
                        ht[nameEle.InnerText] = new Preference(nameEle.InnerText, prefCategory, valEle.InnerText);
                        break;
                    case "StringCollection":
                        {
                            // Every Value child becomes one entry, in document order; with no
                            // Value children the collection is empty rather than absent.
                            XmlNodeList valueNodes = prefNode.SelectNodes(att);
                            System.Collections.Specialized.StringCollection strValues = new StringCollection();
                            foreach (XmlNode node in valueNodes)
                            {
                                strValues.Add(node.InnerText);
                            }
                            ht[nameEle.InnerText] = new Preference(nameEle.InnerText, prefCategory, strValues);
                            break;
                        }
                    case "AreaStyle":
                    case "LineStyle":
                    case "PointStyle":
                        Style style = wsLoad.LoadStyle(valEle);
                        ht[nameEle.InnerText] = new Preference(nameEle.InnerText, prefCategory, style);
                        break;
                    case "ResizeMethod":
                        // Any text other than "PreserveScale" falls back to PreserveZoom.
                        if (valEle.InnerText.Equals("PreserveScale"))
                        {
                            ht[nameEle.InnerText] = new Preference(nameEle.InnerText, prefCategory, ResizeMethod.PreserveScale);
                        }
                        else
                        {
                            ht[nameEle.InnerText] = new Preference(nameEle.InnerText, prefCategory, ResizeMethod.PreserveZoom);
                        }
                        break;
                    case "CoordSys":
                        // A CoordSys preference whose element has neither CRS child is skipped
                        // instead of added.
                        if (valEle != null)
                        {
                            CoordSys csys = _csys.ConvertXmlElementToCoordSys(valEle);
                            ht[nameEle.InnerText] = new Preference(nameEle.InnerText, prefCategory, csys);
                        }
                        break;
                }
            }
            return ht;
        }
    }
}
