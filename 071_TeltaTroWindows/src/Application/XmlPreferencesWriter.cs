/*
 * Builds an XML preferences document from a Preferences object and saves it to disk. WriteTo first
 * builds the whole document in memory through buildXmlDoc, then creates the target directory if
 * needed and saves. Each Preference becomes a Preference element with type and category
 * attributes, a Name child and one or more value children. GetType derives the type attribute from
 * the value's runtime type name, and XmlPreferencesReader later switches on that name.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using TeltaTro.Common;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Persistence;
using TeltaTro.Mapping;

namespace TeltaTro.Windows.Application
{
    // Write the preferences object into an XML document
    sealed class XmlPreferencesWriter
    {
        internal const string PREFERENCES = "Preferences";
        internal const string PREFERENCE = "Preference";
        internal const string NAME = "Name";
        internal const string VALUE = "Value";
        private XmlDocument _doc;

        public XmlPreferencesWriter()
        {
            _doc = new XmlDocument();
        }

        /// <summary>
        /// localPreferences splits preferences between two outputs: true writes only the
        /// systemlocal category, and false writes every other category. Saving both ways therefore
        /// covers each preference once.
        /// </summary>
        private void buildXmlDoc(TeltaTro.Windows.Application.Preferences prefs, bool localPreferences)
        {
            // create XML Declaration
            XmlDeclaration xmldecl;
            xmldecl = _doc.CreateXmlDeclaration("1.0", "utf-8", null);
            _doc.AppendChild(xmldecl);

            // create root
            XmlNode root = _doc.CreateNode(XmlNodeType.Element, XmlPreferencesWriter.PREFERENCES, "");
            _doc.AppendChild(root);

            // Elements are written in the order that GetSortedListByCategory returns them.
            ArrayList prefList = prefs.GetSortedListByCategory();

            WorkSpacePersistence wsPer = new WorkSpacePersistence();
            foreach (object o in prefList)
            {
                Preference pref = (Preference)o;
                if (localPreferences == false && pref.Category.Equals("systemlocal"))
                {
                    continue;
                }
                if (localPreferences == true && pref.Category.Equals("systemlocal") == false  )
                {
                    continue;
                }
                // create each pref element
                XmlElement prefNode = (XmlElement)_doc.CreateNode(XmlNodeType.Element, XmlPreferencesWriter.PREFERENCE, "");
                string typeString = GetType(pref.Value.GetType());
                prefNode.SetAttribute("type", typeString);
                prefNode.SetAttribute("category", pref.Category);
                root.AppendChild(prefNode);

                // create a NAME element and add it to prefNode
                XmlElement nameEle = (XmlElement)_doc.CreateNode(XmlNodeType.Element, XmlPreferencesWriter.NAME, "");
                XmlNode prefText = _doc.CreateTextNode(pref.Name);
                nameEle.AppendChild(prefText);
                prefNode.AppendChild(nameEle);

                // create a VALUE element and add it to prefNode
                if (typeString.Equals("CoordSys") == true)
                {
                    // Coordinate system
                    CoordSysFactory csf = Session.Current.CoordSysFactory;
                    CoordSys csys = (CoordSys)pref.Value;
                    // The coordinate system is stored through its CoordSysInfo. The session's
                    // factory converts that info into an element created in _doc, so it can be
                    // appended directly.
                    CoordSysInfo csyi = csf.GetCoordSysInfo(csys);
                    XmlElement valueNode = csf.ConvertCoordSysInfoToXmlElement(_doc, csyi);
                    prefNode.AppendChild(valueNode);
                }
                else if (pref.Value is Style)
                {
                    // Styles
                    XmlElement valueNode = wsPer.SaveStyle(wsPer, (Style)pref.Value);
                    // ImportNode deep-copies the style element into _doc, because a node must
                    // belong to this document before it can be appended here.
                    prefNode.AppendChild(_doc.ImportNode(valueNode, true));
                }
                else if (pref.Value is StringCollection)
                {
                    StringCollection strCol = pref.Value as StringCollection;
                    // A collection writes one Value element per string; an empty collection leaves
                    // the Preference with only its Name child.
                    foreach (string str in strCol)
                    {
                        XmlNode valueNode = _doc.CreateNode(XmlNodeType.Element, XmlPreferencesWriter.VALUE, "");
                        XmlNode valueText = _doc.CreateTextNode(str);
                        valueNode.AppendChild(valueText);
                        prefNode.AppendChild(valueNode);
                    }
                }
                else
                {
                    XmlNode valueNode = _doc.CreateNode(XmlNodeType.Element, XmlPreferencesWriter.VALUE, "");
                    // Other values are stored as their ToString text, which the reader parses back
                    // for the Int, Boolean, String and ResizeMethod types.
                    XmlNode valueText = _doc.CreateTextNode(pref.Value.ToString());
                    valueNode.AppendChild(valueText);
                    prefNode.AppendChild(valueNode);
                }
            }
        }

        /// <summary>
        /// Takes the last dot-separated segment of the full type name and trims trailing digits.
        /// For example, System.Int32 becomes Int32 and then Int, matching the reader's Int case,
        /// while System.Boolean stays Boolean.
        /// </summary>
        private string GetType(Type type)
        {
            string typeName = type.ToString();
            string[] nameStr = typeName.Split('.');
            char[] trimChar = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            return nameStr[nameStr.Length - 1].TrimEnd(trimChar);
        }

        public void WriteTo(TeltaTro.Windows.Application.Preferences prefs, bool localPreferences, string path)
        {
            // buildXmlDoc runs outside the try, so errors while building propagate. Only
            // directory-creation and save failures are caught, printed to the console and not
            // rethrown.
            buildXmlDoc(prefs, localPreferences);
            try
            {
                string dir = System.IO.Path.GetDirectoryName(path);
                if (System.IO.Directory.Exists(dir)==false)
                {
                    System.IO.Directory.CreateDirectory(dir);
                }
                _doc.Save(path);
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: {0}", e.ToString());
            }
        }
    }
}
