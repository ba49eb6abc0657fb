/*
 * Parses the service configuration XML in one forward pass with a fixed element order. It expects
 * a VTServer root holding one or more NamespaceUri elements, an OnlineResource that is read and
 * dropped, an optional ConnectionSet and the TileSets list. After these come optional
 * ClippingBufferRatio, Cache and ErrorLog elements. Each optional part is detected with
 * IsStartElement on its namespaced name, while a required element that is missing or out of place
 * makes the XmlReader throw. The result is a Configuration whose namespace manager holds gml and
 * every declared prefix.
 */
using TeltaTro.Geometry;
using TeltaTro.VectorTiling;
using System;
using System.Collections.Generic;
using System.Xml;

namespace TeltaTro.VectorTile.Server
{
	/// <summary>
	/// Reads a VT Service configuration using an <code>XmlReader</code>.
	/// </summary>
	public class ConfigurationReader
	{
		private const string MXP_VT_NAMESPACE_URI = "http://www.teltatro.com/mxp/vt";

		private const string MXP_NAMESPACE_URI = "http://www.teltatro.com/mxp";

		private const string CONFIG_FILE_PARAM_KEY = "configFile";

		private const double CLIPPING_BUFFER_RATIO = 0.001;

		/// <summary>
		/// Private, so the class is used only through its static entry point.
		/// </summary>
		private ConfigurationReader() { }


		internal static Configuration ReadConfiguration(XmlReader r)
		{
			r.MoveToContent();
			return Read(r);
		}

		private static Configuration Read(XmlReader r)
		{
			r.MoveToContent();
			r.ReadStartElement("VTServer", MXP_VT_NAMESPACE_URI);
			XmlNamespaceManager nsMgr = new XmlNamespaceManager(new NameTable());
			nsMgr.AddNamespace("gml", "http://www.opengis.net/gml/3.2");
			r.MoveToContent();
			// The prefix attribute must be read before ReadElementString moves past the element.
			string NamespacePrefix = r.GetAttribute("prefix");
			string NamespaceUri = r.ReadElementString("NamespaceUri", MXP_VT_NAMESPACE_URI);
			nsMgr.AddNamespace(NamespacePrefix, NamespaceUri);
			r.MoveToContent();
			// Each later NamespaceUri element overwrites NamespacePrefix and NamespaceUri, so the
			// Configuration gets the last pair while nsMgr collects all of them.
			while (r.IsStartElement("NamespaceUri", MXP_VT_NAMESPACE_URI))
			{
				NamespacePrefix = r.GetAttribute("prefix");
				NamespaceUri = r.ReadElementString("NamespaceUri", MXP_VT_NAMESPACE_URI);
				nsMgr.AddNamespace(NamespacePrefix, NamespaceUri);
				r.MoveToContent();
			}
			r.ReadElementString("OnlineResource", MXP_VT_NAMESPACE_URI);
			r.MoveToContent();
			String connectionSet = null;
			if (r.IsStartElement("ConnectionSet", MXP_VT_NAMESPACE_URI))
			{
				// Kept as raw outer XML text and later handed to the tile generator unparsed.
				connectionSet = r.ReadOuterXml();
				r.MoveToContent();
			}

			r.ReadStartElement("TileSets", MXP_VT_NAMESPACE_URI);
			r.MoveToContent();
			Dictionary<string, VtTileSet> tables = new Dictionary<string, VtTileSet>();
			while (r.IsStartElement("TileSet", MXP_VT_NAMESPACE_URI))
			{
				string id = r.GetAttribute("id");
				bool tileSetCacheEnabled = true;
				// Only a case-insensitive "off" disables caching; a missing or any other value
				// leaves it on.
				String tileSetCacheEnabledValue = r.GetAttribute("CacheEnabled");
				if (!string.IsNullOrEmpty(tileSetCacheEnabledValue))
					if (tileSetCacheEnabledValue.ToLower().Equals("off"))
						tileSetCacheEnabled = false;
				r.ReadStartElement("TileSet", MXP_VT_NAMESPACE_URI);
				r.MoveToContent();
				// The first child of TileSet is captured whole as XML text, and ReadOuterXml also
				// moves the reader past it.
				String xml = r.ReadOuterXml();
				string targetCoordSys = null;
				if (r.IsStartElement("TargetCoordSys", MXP_VT_NAMESPACE_URI))
				{
					r.ReadStartElement("TargetCoordSys", MXP_VT_NAMESPACE_URI);
					r.MoveToContent();
					targetCoordSys = r.ReadElementString("SRSName", MXP_VT_NAMESPACE_URI);
					r.MoveToContent();
					r.ReadEndElement();
					r.MoveToContent();
				}
				DRect tileSetBounds = new DRect();
				if (r.IsStartElement("TileBounds", MXP_VT_NAMESPACE_URI))
				{
					// Uses double.Parse, so all four attributes are required and are read with the
					// current culture's number format.
					double minx = double.Parse(r.GetAttribute("minx"));
					double maxx = double.Parse(r.GetAttribute("maxx"));
					double miny = double.Parse(r.GetAttribute("miny"));
					double maxy = double.Parse(r.GetAttribute("maxy"));

					tileSetBounds = new DRect(minx, miny, maxx, maxy);

					// An empty element has no end tag, so only its start is consumed; otherwise
					// the start and end tags are both read.
					if (!r.IsEmptyElement)
					{
						r.ReadStartElement();
						r.MoveToContent();
						r.ReadEndElement();
					}
					else r.ReadStartElement();
					r.MoveToContent();
				}
				VtTileSet tileSet = new VtTileSet(id, xml, targetCoordSys, tileSetBounds, tileSetCacheEnabled);
				// Ids are stored lower-cased to match the request lookup, and two ids that differ
				// only in case make Add throw.
				tables.Add(id.ToLower(), tileSet);

				r.MoveToContent();
				r.ReadEndElement();
				r.MoveToContent();
			}

			r.MoveToContent();
			// Closes TileSets.
			r.ReadEndElement();
			r.MoveToContent();
			// The default of 0.001 applies when ClippingBufferRatio is absent.
			double clippingBufferRatio = CLIPPING_BUFFER_RATIO;
			if (r.IsStartElement("ClippingBufferRatio", MXP_VT_NAMESPACE_URI))
			{
				clippingBufferRatio = double.Parse(r.ReadElementString("ClippingBufferRatio", MXP_VT_NAMESPACE_URI));
				r.MoveToContent();
			}

			String cacheDir = null;
			// An empty Cache element is consumed and leaves cacheDir null, which Configuration
			// turns into an empty string.
			if (r.IsStartElement("Cache", MXP_VT_NAMESPACE_URI))
				if (!r.IsEmptyElement)
				{
					r.ReadStartElement("Cache", MXP_VT_NAMESPACE_URI);
					r.MoveToContent();
					if (r.IsStartElement("CacheDir", MXP_VT_NAMESPACE_URI))
						cacheDir = r.ReadElementString("CacheDir", MXP_VT_NAMESPACE_URI);
					r.MoveToContent();
					r.ReadEndElement();
				}
				else r.ReadStartElement("Cache", MXP_VT_NAMESPACE_URI);

            r.MoveToContent();
			bool ErrorLogEnabled = false;
			String ErrorLogDir = null;
			if (r.IsStartElement("ErrorLog", MXP_VT_NAMESPACE_URI))
			{
                // Only a case-insensitive "on" in the ErrorLogEnabled attribute turns logging on.
                if (r.GetAttribute("ErrorLogEnabled").ToLower().Equals("on"))
					ErrorLogEnabled = true;
				if (!r.IsEmptyElement)
				{
					r.ReadStartElement("ErrorLog", MXP_VT_NAMESPACE_URI);
					r.MoveToContent();
					if (r.IsStartElement("ErrorLogDir", MXP_VT_NAMESPACE_URI))
						ErrorLogDir = r.ReadElementString("ErrorLogDir", MXP_VT_NAMESPACE_URI);
					r.MoveToContent();
					r.ReadEndElement();
				}
				else r.ReadStartElement("ErrorLog", MXP_VT_NAMESPACE_URI);
			}
			r.MoveToContent();
			// Closes VTServer.
			r.ReadEndElement();

			Configuration ret = new Configuration(NamespaceUri, NamespacePrefix, connectionSet, tables, clippingBufferRatio, cacheDir, ErrorLogDir, ErrorLogEnabled);
			// Replaces the constructor's single-namespace manager with the one that holds gml and
			// all declared prefixes.
			ret.NamespaceManager = nsMgr;
            return ret;
		}
	}
}
