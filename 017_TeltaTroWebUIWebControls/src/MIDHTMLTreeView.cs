/*
 * Builds an XML tree of the map's layers as nested "branch" elements and renders it to HTML
 * through an XSLT stylesheet. The constructor captures the layer control and its client ID, and
 * Map must be set before BuildTree runs, because every element reads Map.UniqueID. BuildTree
 * creates a fresh document through initDocument, adds a root folder, then hands each layer to a
 * type-specific creator; group layers recurse, and label sources and feature layers add modifier
 * leaves. A folder's expanded flag is read from the layer control's TreeState under the same
 * string used as its alias. RenderTree reads the built document, so it must follow BuildTree.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using TeltaTro.Mapping;
using TeltaTro.Styles;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Builds the layer tree of a map as XML and renders it as HTML.
	/// </summary>
	[ToolboxItem(false)]
	internal partial class MIDHTMLTreeView
	{
		/// <summary>
		/// Set through Map before BuildTree; a null map throws on the first Map.UniqueID or
		/// MapExport access.
		/// </summary>
		MapControl _map;
		LayerControl _layerControl;

		/// <summary>
		/// Replaced on every BuildTree call and null until the first one, so RenderTree before
		/// BuildTree throws.
		/// </summary>
		XmlDocument _doc;
		string _root;
		/// <summary>
		/// Every alias and id ends with this value, e.g. layer alias "roads" and ID "lc1" give
		/// "roads_nonselectable_lc1".
		/// </summary>
		string _lyrControlID;
		/// <summary>
		/// Maps alias keys to "true" or "false"; each value is cast to string, so a non-string
		/// entry throws InvalidCastException.
		/// </summary>
		System.Collections.Hashtable _hshTreeState;
		public MIDHTMLTreeView(LayerControl lc)
		{
			_layerControl = lc;
			_lyrControlID = lc.ClientID;
		}

		public MapControl Map
		{
			get
			{
				return _map;
			}
			set
			{
				_map = value;
			}
		}

		public void BuildTree(string s)
		{
			_root = s;
			initDocument();

			XmlElement rt = _doc.DocumentElement;

			XmlElement br = _doc.CreateElement("branch");
			br.SetAttribute("branchtype", "", "folder");
			// The title needs the exported map to be a FeatureViewer; any other type throws
			// InvalidCastException.
			br.SetAttribute("title", "", ((FeatureViewer)Map.MapExport.Map).Name);
			br.SetAttribute("code", "", "1");
			br.SetAttribute("alias", "", "root");
			br.SetAttribute("lcid", "", _lyrControlID);
			br.SetAttribute("mapid", "", Map.UniqueID);
			// The root folder is always expanded and never looked up in the tree state.
			br.SetAttribute("expanded", null, "true");
			br.SetAttribute("img", null, TeltaTroMapTool.GetResourcePath() + "/lcmap.bmp");
			rt.AppendChild(br);
			// Must be loaded before the loop, because every creator reads it to restore expanded
			// flags.
			_hshTreeState = _layerControl.TreeState;
			

			// The first matching type test wins, and layers matching none of the four types are
			// left out of the tree.
			foreach (IMapLayer l in Map.MapExport.Map.Layers)
			{
				if (l is LabelLayer)
					br.AppendChild(CreateLabelLayerElement(l));
				else if (l is ObjectThemeLayer)
					br.AppendChild(CreateObjectThemeElement(l));
				else if (l is FeatureLayer)
					br.AppendChild(CreateFeatureLayerElement(l));
				else if (l is TeltaTro.Mapping.GroupLayer)
					br.AppendChild(CreateGroupLayerElement(l));

			}

		}

		/// <summary>
		/// Builds a folder per label layer with one child per label source: a source with modifiers
		/// becomes a folder of modifier leaves, otherwise a leaf.
		/// </summary>
		private XmlElement CreateLabelLayerElement(IMapLayer layer)
		{
			
			XmlElement lyr = _doc.CreateElement("branch");
			lyr.SetAttribute("branchtype", "", "folder");
			lyr.SetAttribute("title", "", layer.Name);
			lyr.SetAttribute("code", "", "2");

			lyr.SetAttribute("alias", "", string.Format("{0}_nonselectable_{1}",layer.Alias, _lyrControlID));
			lyr.SetAttribute("lcid", "", _lyrControlID);
			lyr.SetAttribute("mapid", "", Map.UniqueID);

			// Same string as the alias, so state saved under a folder's alias restores it on the
			// next build.
			string key = string.Format("{0}_nonselectable_{1}",layer.Alias, _lyrControlID);
			
			// A missing key or absent state table leaves the folder collapsed.
			if (_hshTreeState != null && _hshTreeState.Contains(key))
				lyr.SetAttribute("expanded", null, (string)_hshTreeState[key]);
			else
				lyr.SetAttribute("expanded", null, "false");
			

			lyr.SetAttribute("img", null, TeltaTroMapTool.GetResourcePath() + "/lclabel.bmp");
			foreach (LabelSource s in ((LabelLayer)layer).Sources)
			{
				XmlElement lbls = _doc.CreateElement("branch");
				bool isFolder = false;
				if (s.Modifiers.Count > 0)
					isFolder = true;
				lbls.SetAttribute("title", null, s.Name);
				if(isFolder)
				{
					lbls.SetAttribute("branchtype", "", "folder");
					// Combines layer and source alias, e.g. "cities", "names" and "lc1" give
					// "cities_names_nonselectable_lc1".
					key = string.Format("{0}_{1}_nonselectable_{2}", layer.Alias, s.Alias, _lyrControlID);
					if (_hshTreeState != null && _hshTreeState.Contains(key))
						lbls.SetAttribute("expanded", null, (string)_hshTreeState[key]);
					else
						lbls.SetAttribute("expanded", null, "false");

					lbls.SetAttribute("code", "", "2");
					lbls.SetAttribute("alias", "", string.Format("{0}_{1}_nonselectable_{2}", layer.Alias, s.Alias, _lyrControlID));
				}
				else
				{
					lbls.SetAttribute("branchtype", "", "leaf");
					lbls.SetAttribute("code", "", "nonselectable");
					// Leaves carry an id instead of an alias and have no expanded flag.
					lbls.SetAttribute("id", "", string.Format("{0}_{1}_nonselectable_{2}", layer.Alias, s.Alias, _lyrControlID));
				}
				lbls.SetAttribute("lcid", "", _lyrControlID);
				lbls.SetAttribute("mapid", "", Map.UniqueID);

				lbls.SetAttribute("img", null, TeltaTroMapTool.GetResourcePath() + "/lclabelsource.bmp");
				if(isFolder)
					CreateLabelModifierElement(s, lbls);
				lyr.AppendChild(lbls);
			}

			return lyr;
		}

		/// <summary>
		/// A feature layer is a folder of its style modifiers when it has any, otherwise a leaf;
		/// its icon follows the geometry of the table's first styled row.
		/// </summary>
		private XmlElement CreateFeatureLayerElement(IMapLayer layer)
		{
			FeatureLayer flayer = (FeatureLayer)layer;
			XmlElement lyr = _doc.CreateElement("branch");
			// Serves as alias for the folder form and as id for the leaf form.
			string key = string.Format("{0}_featurelayer_{1}", layer.Alias, _lyrControlID);
			bool isFolder = flayer.Modifiers.Count > 0;
			lyr.SetAttribute("title", "", layer.Name);
			if (isFolder)
			{
				lyr.SetAttribute("branchtype", "", "folder");
				lyr.SetAttribute("code", "", "1");
				lyr.SetAttribute("alias", "", key);
				if (_hshTreeState != null && _hshTreeState.Contains(key))
					lyr.SetAttribute("expanded", null, (string)_hshTreeState[key]);
				else
					lyr.SetAttribute("expanded", null, "false");
			}
			else
			{
				lyr.SetAttribute("branchtype", "", "leaf");
				lyr.SetAttribute("code", "", "featurelayer");
				lyr.SetAttribute("id", "", key);
			}
			lyr.SetAttribute("lcid", "", _lyrControlID);
			lyr.SetAttribute("mapid", "", Map.UniqueID);
			// A null from DetermineRemoteGeomType falls back to the generic layer icon.
			lyr.SetAttribute("img", null, TeltaTroMapTool.GetResourcePath() + (DetermineRemoteGeomType(flayer) ?? "/lclayer.bmp"));
			if (isFolder)
				CreateFeatureModifierElement(flayer, lyr);
			return lyr;
		}

		/// <summary>
		/// Opens a new connection, selects the mi_style column of the layer's table and takes the
		/// first non-null style; its type picks an icon path. Returns null when no row has a style
		/// or the query throws MIException; other exceptions propagate after cleanup.
		/// </summary>
		private string DetermineRemoteGeomType(FeatureLayer layer)
		{
			TeltaTro.Data.Table tbl = layer.Table;

			// fire off a query; look at the result
			// get the style out; cast it to its subtype
			TeltaTro.Styles.Style nextStyle = null;
			
			TeltaTro.Data.MIConnection conn = null;
			TeltaTro.Data.GalveTec cmd = null;
			TeltaTro.Data.MIDataReader rdr = null;
			try
			{
				conn = new TeltaTro.Data.MIConnection();
				conn.Open();
				cmd = conn.CreateCommand();
				// Embedded quotes are doubled inside the quoted name, e.g. alias my"t gives
				// "my""t"; a null alias becomes an empty quoted name.
				cmd.CommandText = "select mi_style from \""+ (tbl.Alias ?? string.Empty).Replace("\"", "\"\"") + "\"";
				cmd.CommandType = System.Data.CommandType.Text;

				rdr = cmd.ExecuteReader();

				while(rdr.Read())
				{
					//pick the first entry
					// that has a style and use it
					if(!rdr.IsDBNull(0))
					{
						nextStyle = rdr.GetStyle(0);
						// Stops at the first styled row; later rows are not read.
						break;
					}

				}
				
				
			}
			catch(TeltaTro.Data.MIException)
			{
				//fine... no style for this layer
			}
			finally
			{
				// Cleanup runs on success and failure: command disposed, reader closed, connection
				// closed, each only if created.
				if(cmd != null)
				{
					cmd.Dispose();
					cmd = null;
				}
			
				if(rdr != null)
					rdr.Close();

				if(conn != null)
				{
					conn.Close();
					conn = null;
				}
			}
			if(nextStyle != null)
			{
				// Line styles are tested first; a style of an unlisted type still returns the
				// generic icon rather than null.
				if(nextStyle is TeltaTro.Styles.SimpleLineStyle)
					return "/lclayerline.bmp";
				else if(nextStyle is TeltaTro.Styles.SimpleInterior
					|| nextStyle is TeltaTro.Styles.AreaStyle)
					return "/lclayerregion.bmp";
				else if(nextStyle is TeltaTro.Styles.BasePointStyle)
					return "/lclayerpoint.bmp";
				else
					return "/lclayer.bmp";
			}

			//we get here if no style was found
			return null;
		}
		/// <summary>
		/// Adds one leaf per label modifier to the source's folder; each id is built from the
		/// source alias and the modifier alias, not the layer alias.
		/// </summary>
		private void CreateLabelModifierElement(LabelSource source, XmlElement lyrElement)
		{
			foreach (LabelModifier lblmod in source.Modifiers)
			{
				XmlElement xm = _doc.CreateElement("branch");
				xm.SetAttribute("branchtype", "", "leaf");
				xm.SetAttribute("title", null, lblmod.Name);
				xm.SetAttribute("code", "", "nonselectable");
				xm.SetAttribute("lcid", "", _lyrControlID);
				xm.SetAttribute("mapid", "", Map.UniqueID);

				xm.SetAttribute("id", "", string.Format("{0}_{1}_nonselectable_{2}", source.Alias, lblmod.Alias, _lyrControlID));
				xm.SetAttribute("img", null, TeltaTroMapTool.GetResourcePath() + "/lcmodifier.bmp");
				lyrElement.AppendChild(xm);
			}
		}
		/// <summary>
		/// Adds one leaf per style modifier to the feature layer's folder, with an id from the
		/// layer and modifier aliases.
		/// </summary>
		private void CreateFeatureModifierElement(FeatureLayer layer, XmlElement lyrElement)
		{
				foreach (FeatureStyleModifier mod in layer.Modifiers)
				{
					XmlElement xm = _doc.CreateElement("branch");
					xm.SetAttribute("branchtype", "", "leaf");
					xm.SetAttribute("title", null, mod.Name);
					xm.SetAttribute("code", "", "nonselectable");
					xm.SetAttribute("lcid", "", _lyrControlID);
					xm.SetAttribute("mapid", "", Map.UniqueID);

					xm.SetAttribute("id", "", string.Format("{0}_{1}_nonselectable_{2}", layer.Alias, mod.Alias, _lyrControlID));
					xm.SetAttribute("img", null, TeltaTroMapTool.GetResourcePath() + "/lcmodifier.bmp");
					lyrElement.AppendChild(xm);
				}
		}

		/// <summary>
		/// An object theme layer is always a single leaf with the modifier icon, never a folder.
		/// </summary>
		private XmlElement CreateObjectThemeElement(IMapLayer layer)
		{
			XmlElement xm = _doc.CreateElement("branch");
			xm.SetAttribute("branchtype", "", "leaf");
			xm.SetAttribute("title", null, layer.Name);
			xm.SetAttribute("code", "", "nonselectable");
			xm.SetAttribute("lcid", "", _lyrControlID);
			xm.SetAttribute("mapid", "", Map.UniqueID);

			xm.SetAttribute("id", "", string.Format("{0}_nonselectable_{1}", layer.Alias, _lyrControlID));
			xm.SetAttribute("img", null, TeltaTroMapTool.GetResourcePath() + "/lcmodifier.bmp");
			return xm;
		}

		/// <summary>
		/// layer is a maplayer here
		/// groupLayer is a grouplayer
		/// we create layers using the mapLayers
		/// descend recursively into another groupLayer if we find one
		/// </summary>
		/// <param name="layer"></param>
		/// <returns></returns>
		private XmlElement CreateGroupLayerElement(IMapLayer layer)
		{
			XmlElement lbls = _doc.CreateElement("branch");
			lbls.SetAttribute("branchtype", "", "folder");
			
			lbls.SetAttribute("title", "", ((TeltaTro.Mapping.GroupLayer)layer).Name);
			lbls.SetAttribute("code", "", "3");
			// Unlike the other keys, the group alias is the bare layer alias with no control ID
			// suffix.
			lbls.SetAttribute("alias", "", layer.Alias);

			lbls.SetAttribute("lcid", "", _lyrControlID);
			lbls.SetAttribute("mapid", "", Map.UniqueID);

			// The tree state is looked up under that bare alias.
			if (_hshTreeState != null && _hshTreeState.Contains(layer.Alias))
				lbls.SetAttribute("expanded", null, (string)_hshTreeState[layer.Alias]);
			else
				lbls.SetAttribute("expanded", null, "false");


			lbls.SetAttribute("img", null, TeltaTroMapTool.GetResourcePath() + "/lcgroup.bmp");

			// Only label, feature and group layers are added here; object theme layers and other
			// types inside a group are skipped.
			foreach (IMapLayer mapLayer in (TeltaTro.Mapping.GroupLayer)layer)
			{
				//is this layer actually another group layer? if so, descend recursively
				if(mapLayer is TeltaTro.Mapping.LabelLayer)
					lbls.AppendChild(CreateLabelLayerElement(mapLayer));
				else if(mapLayer is FeatureLayer)
					lbls.AppendChild(CreateFeatureLayerElement(mapLayer));
				else if(mapLayer is TeltaTro.Mapping.GroupLayer)
					lbls.AppendChild(CreateGroupLayerElement(mapLayer));
			}
			return lbls;
		}

		public void RenderTree(HtmlTextWriter output)
		{
			// the XPath navigator is a class to traverse the XML tree we produced
			XPathNavigator nav = _doc.DocumentElement.CreateNavigator();

			// load the XSLT stylesheet
			XslTransform xt = new XslTransform();
			// The stylesheet is loaded from the physical resource directory on every render.
			string VirtualPath = HttpContext.Current.Server.MapPath(TeltaTroMapTool.GetResourcePath());
			xt.Load(VirtualPath + "/treeview.xslt");

			// set the arguments for the stylesheet: the image directory
			XsltArgumentList xslArg = new XsltArgumentList();
			// The stylesheet gets the resource path with a trailing slash, e.g. "/res" becomes
			// "/res/", to prefix image names.
			xslArg.AddParam("param-img-directory", "", string.Format("{0}/",TeltaTroMapTool.GetResourcePath()));
			// The transformed HTML is written straight to the page's writer.
			xt.Transform(nav, xslArg, output, null);
		}

		/// <summary>
		/// Starts a new document with an xml declaration, an xml-stylesheet instruction and an
		/// empty "treeview" element, discarding any earlier tree.
		/// </summary>
		private void initDocument()
		{
			//// XML root starts here
			_doc = new XmlDocument();
			XmlProcessingInstruction root;
			root = _doc.CreateProcessingInstruction("xml", " version='1.0' encoding='UTF-8'");
			_doc.AppendChild(root);

			// append the xml-stylesheet string
			//
			string VirtualPath = HttpContext.Current.Server.MapPath(TeltaTroMapTool.GetResourcePath());
			string manualPath = "type='text/xsl' href='treeview.xslt'";
			root = _doc.CreateProcessingInstruction("xml-stylesheet", manualPath);
			_doc.AppendChild(root);

			//// the starting point for the xml tree
			XmlElement rootNode = _doc.CreateElement("treeview");
			// Appended last, so it becomes the DocumentElement that BuildTree attaches the root
			// folder to.
			_doc.AppendChild(rootNode);
		}

	}


}
