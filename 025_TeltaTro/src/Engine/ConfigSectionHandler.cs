/*
 * Turns a configuration section into a ConfigurationInfo object when the .NET configuration system
 * asks for it through the IConfigurationSectionHandler contract. Create builds a fresh
 * ConfigurationInfo in _ci and walks the section's direct children. Each recognised element goes
 * to a parser that fills one property of _ci, and other elements and whitespace are skipped. The
 * parsers write into _ci, so they depend on Create having set it first. Application data paths are
 * resolved to strings, while the three code-mapping sections are kept as lists of raw XmlNode
 * objects.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Xml;
using TeltaTro.Geometry;
using TeltaTro.Data;

namespace TeltaTro.Engine
{
    /// <summary>
	///	This file contains source for a class designed to handle the 
	///	Configuration section that is used by the Session to describe 
	///	Data Directories and other configurable properties. 
	/// </summary>
	public class ConfigSectionHandler : System.Configuration.IConfigurationSectionHandler
	{
		/// <summary>
		/// Element names are matched exactly, so a name with different casing falls to the default
		/// branch and is ignored.
		/// </summary>
		private const string appDataNodeName = "ApplicationDataPaths";
		private const string literalPathNodeName = "Path";
		private const string specialPathNodeName = "SpecialPath";
        private const string epsgNodeName = "EPSG_Code_Mappings";
        private const string sridNodeName = "SRID_Code_Mappings";
        private const string crsNodeName = "CRS_Code_Mappings";
		/// <summary>
		/// The object under construction, replaced on every Create call, so each call yields a
		/// separate result.
		/// </summary>
		private ConfigurationInfo _ci;

        public object Create(object parent, object configContext, System.Xml.XmlNode section)
		{
			_ci = new ConfigurationInfo();

			IEnumerator ienum = section.GetEnumerator();
			while (ienum.MoveNext())
			{
				System.Xml.XmlNode n = ienum.Current as System.Xml.XmlNode;
				if (n != null && n.NodeType != System.Xml.XmlNodeType.Whitespace)
				{
					switch (n.Name)
					{
						// If the same element appears twice, the later result overwrites the
						// earlier one, because each parser assigns its property rather than
						// appending to it.
						case appDataNodeName:
							ParseAppDataPaths(n);
							break;
                        case epsgNodeName:
                            ParseEPSGCodes(n);
                            break;
                        case sridNodeName:
                            ParseSRIDCodes(n);
                            break;
                        case crsNodeName:
                            ParseCRSCodes(n);
                            break;
                        default:
							break;
					}
				}
			}
			return _ci;
		}
        private void ParseAppDataPaths(XmlNode appDataPathSection)
		{
			ArrayList paths = new ArrayList();
			IEnumerator ienum = appDataPathSection.GetEnumerator();
			while (ienum.MoveNext())
			{
				XmlNode n = ienum.Current as XmlNode;
				if (n!= null && n.NodeType != System.Xml.XmlNodeType.Whitespace)
				{
					switch(n.Name)
					{
						// A Path element contributes its inner text in document order; an empty
						// element adds nothing.
						case literalPathNodeName:
							string pathStr = n.InnerText;
							if (pathStr != null && pathStr.Length > 0)
								paths.Add(n.InnerText);
							break;
						case specialPathNodeName:
							ParseSpecialPath(n, paths);
							break;
						default:
							break;
					}
				}
			}
			// An ApplicationDataPaths element with no usable children yields an empty array, not
			// null.
			_ci.ApplicationDataPaths = (string[])paths.ToArray(typeof(String));
		}
		private void ParseSpecialPath(XmlNode specialPathNode, ArrayList appDataPaths)
		{
			IEnumerator ienum = specialPathNode.GetEnumerator();
			while (ienum.MoveNext())
			{
				XmlNode n = ienum.Current as XmlNode;
				if (n != null && n.NodeType != System.Xml.XmlNodeType.Whitespace &&
					n.Name != null && n.Name.Length > 0)
				{
					// We need to parse folder and its innertext (sub folders)
					// and send combined path to filepaths.
					bool success = true;
					// The child element's own name selects the folder and its text is the
					// subfolder, e.g. <Personal>Maps</Personal> becomes
					// Path.Combine(GetFolderPath(Personal), "Maps").
					string folder = n.Name;
					Environment.SpecialFolder spFolder = Environment.SpecialFolder.ApplicationData;
					try
					{
						// Enum.Parse is case-sensitive here. A name that is not a SpecialFolder
						// member throws ArgumentException, which skips only that element rather
						// than failing the whole section.
						spFolder = (Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder), folder);
					}
					catch (ArgumentException)
					{
						success = false;
					}

					if (success && n.InnerText != null && n.InnerText.Length > 0)
					{
						string combinedFilePath = System.IO.Path.Combine(Environment.GetFolderPath(spFolder), n.InnerText);
						appDataPaths.Add(combinedFilePath);
					}
				}
			}
		}
		private void ParseEPSGCodes(XmlNode epsgCodesSection)
		{
			ArrayList epsgN = new ArrayList();

			IEnumerator ienum = epsgCodesSection.GetEnumerator();
			while (ienum.MoveNext())
			{
				System.Xml.XmlNode n = ienum.Current as System.Xml.XmlNode;
				// Every non-whitespace child, comment nodes included, is stored as the node itself
				// without reading its content; the SRID and CRS parsers below follow the same
				// rule.
				if (n != null && n.NodeType != System.Xml.XmlNodeType.Whitespace)
					epsgN.Add(n);
			}			
			_ci.EPSGCodes = epsgN;
		} 
        private void ParseSRIDCodes(XmlNode sridCodesSection)
        {
            ArrayList sridN = new ArrayList();

            IEnumerator ienum = sridCodesSection.GetEnumerator();
            while (ienum.MoveNext())
            {
                System.Xml.XmlNode n = ienum.Current as System.Xml.XmlNode;
                if (n != null && n.NodeType != System.Xml.XmlNodeType.Whitespace)
                    sridN.Add(n);
            }
            _ci.SRIDCodes = sridN;
        }
        private void ParseCRSCodes(XmlNode crsCodesSection)
        {
            ArrayList crsN = new ArrayList();
            IEnumerator ienum = crsCodesSection.GetEnumerator();
            while (ienum.MoveNext())
            {
                System.Xml.XmlNode n = ienum.Current as System.Xml.XmlNode;
                if (n != null && n.NodeType != System.Xml.XmlNodeType.Whitespace)
                    crsN.Add(n);
            }
            _ci.CRSCodes = crsN;
        }
    }
}
