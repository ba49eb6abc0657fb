/*
 * Converts map layer filter objects to and from XML elements in the mxp namespace. Reading starts
 * at ParseMapLayerFilter, which picks a parser from the element's local name; compound, not and
 * tool filters call back into it for their child elements, so nested filters are read recursively.
 * Writing starts at Create(IMapLayerFilter), which picks an overload from the filter's runtime
 * type and recurses the same way for nested filters. Both directions share a caller-supplied
 * dictionary: on reading it maps ref ids to layers or table keys, and on writing it maps layers or
 * table keys to ids. Two static tables, filled once in the static constructor, translate layer
 * types to and from their text names.
 */
using System;
using System.Xml;
using System.Collections;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using System.Text;
using System.Collections.Generic;

namespace TeltaTro.Persistence
{
    /// <summary>
    /// Apart from the two type tables and reads of Session.Current, the class keeps no state, so
    /// the parse and create methods can be called in any order; each call works only on the nodes,
    /// document and dictionary it is given.
    /// </summary>
    internal class MapLayerFilterPersistence
    {
        // For MapLayerTypeFilter implementation
        static Hashtable MAP_LAYER_TYPE_MAPPER;
        /// <summary>
        /// Inverse of MAP_LAYER_TYPE_MAPPER: maps each LayerType to the name written in the types
        /// attribute. Both tables are filled in the static constructor, and each name must map back
        /// to the same value, or a type filter would not survive a write followed by a read.
        /// </summary>
        static Hashtable LAYERTYPE_MAPPER;
		
		#region ParseEnabledLayers
		/// <summary>
		/// Reads the required enabled attribute with XmlConvert.ToBoolean, so only the XML boolean
		/// forms true, false, 1 and 0 are accepted; any other value throws a FormatException rather
		/// than an XmlException.
		/// </summary>
		internal static FilterEnabledLayers ParseMapLayerEnabledFilter(XmlNode root)
		{
			var enabledAttr = root.Attributes["enabled"];
			if (enabledAttr == null)
				throw new XmlException("Required attribute 'enabled' missing.");
			return new FilterEnabledLayers(XmlConvert.ToBoolean(enabledAttr.Value));
		}
		#endregion // ParseEnabledLayers

        #region Parse Map Tool Filter

        /// <summary>
        /// Rebuilds a ToolFilter from a MapToolFilter element. The name attribute and a
        /// MapToolInitialFilter child are required, while MapToolFinalFilter, LayerInclude and
        /// LayerExclude are optional. Each child is found by name, so their order in the document
        /// does not matter. Nested filters are parsed through ParseMapLayerFilter, and layer refs
        /// are resolved through the dictionary, so the layers must already be registered there
        /// under their ids.
        /// </summary>
        static internal ToolFilter ParseMapToolFilter(XmlNode root, IDictionary dictionary, Map map)
        {
            //
            // PARSE NAME
            //
            XmlAttribute nameAttr = root.Attributes["name"];
            if (nameAttr == null)
                throw new XmlException(string.Format(Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.AttrNotFound"), "http://www.teltatro.com/mxp:name"));

            //
            // PARSE MapToolInitialFilter
            //
            XmlNode node = root["MapToolInitialFilter", "http://www.teltatro.com/mxp"];
            if(node==null)
                throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.MapToolInitialFilterNotFound"), "http://www.teltatro.com/mxp"));
            XmlElement e = (XmlElement)node;
            IMapLayerFilter initialStateFilter = null;
            // Only the first element child of MapToolInitialFilter is used; any further elements,
            // and non-element nodes such as comments or whitespace, are ignored.
            foreach(XmlNode n in e.ChildNodes)
                if(n.NodeType==XmlNodeType.Element)
                {
                    initialStateFilter = ParseMapLayerFilter((XmlElement)n, dictionary, map);
                    break;
                }
            // Reached only when MapToolInitialFilter has no element child at all; a failure inside
            // ParseMapLayerFilter throws on its own instead of returning null.
            if(initialStateFilter==null)
                throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.MapLayerFilterNotFound"), "http://www.teltatro.com/mxp"));

            //
            // PARSE MapToolFinalFilter
            //
            IMapLayerFilter overrideFilter = null;
            // The final filter is optional and stays null when absent. It is passed to ToolFilter
            // as the override filter, and Create writes it back only when OverrideFilter is
            // non-null.
            node = root["MapToolFinalFilter", "http://www.teltatro.com/mxp"];
            if (node != null)
            {
                e = (XmlElement)node;
                foreach (XmlNode n in e.ChildNodes)
                    if (n.NodeType == XmlNodeType.Element)
                    {
                        overrideFilter = ParseMapLayerFilter((XmlElement)n, dictionary, map);
                        break;
                    }
            }

			//
			//
			// PARSE LayerInclude
            IMapLayer[] includeLayers = null;
            // The refs attribute holds layer ids separated by single spaces.
            node = root["LayerInclude", "http://www.teltatro.com/mxp"];
			if(node!=null)
			{
				e = (XmlElement)node;
				XmlAttribute refsAttr = e.Attributes["refs"];
				if (refsAttr == null)
					throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.AttrRefsNotFound"), "http://www.teltatro.com/mxp"));
                string[] splits;
                // When Session.Current.PartialWSLoadingEnabled is set, ids the dictionary does not
                // contain are dropped before lookup. For example, refs "a b c" with only a and c
                // in the dictionary yields a two-element array.
                if (Session.Current.PartialWSLoadingEnabled)
                {
                    string[] allLayers = refsAttr.Value.Split(' ');
                    List<string> layerList = new List<string>();
                    foreach (string s in allLayers)
                        if (dictionary.Contains(s))
                            layerList.Add(s);
                    splits = layerList.ToArray();
                }else
                    splits = refsAttr.Value.Split(' ');
                // On the other path every token is kept, so the array length equals the token
                // count, including the empty tokens that doubled spaces produce.
                includeLayers = new IMapLayer[splits.Length];
				for(int i=0, n=splits.Length; i<n; i++)
					includeLayers[i] = (IMapLayer)dictionary[splits[i]];
			}

			//
			//
			// PARSE LayerExclude
			IMapLayer[] excludeLayers = null;
			// Parsed the same way as LayerInclude, including the partial loading pass, but the
			// result is not given to the constructor; it is applied after construction.
			node = root["LayerExclude", "http://www.teltatro.com/mxp"];
			if(node!=null)
			{
				e = (XmlElement)node;
				XmlAttribute refsAttr = e.Attributes["refs"];
				if (refsAttr == null)
					throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.AttrRefsNotFound"), "http://www.teltatro.com/mxp"));
                string[] splits;
                if (Session.Current.PartialWSLoadingEnabled)
                {
                    string[] allLayers = refsAttr.Value.Split(' ');
                    List<string> layerList = new List<string>();
                    foreach (string s in allLayers)
                        if (dictionary.Contains(s))
                            layerList.Add(s);
                    splits = layerList.ToArray();
                }
                else
                    splits = refsAttr.Value.Split(' ');
				excludeLayers = new IMapLayer[splits.Length];
				for(int i=0, n=splits.Length; i<n; i++)
					excludeLayers[i] = (IMapLayer)dictionary[splits[i]];
			}

            // includeLayers is null when LayerInclude is absent. Excluded layers are applied only
            // after construction, each through SetExplicitInclude(layer, false), and null entries
            // are skipped.
            var toolFilter = new ToolFilter(map, initialStateFilter, overrideFilter, nameAttr.Value, includeLayers);
            if (excludeLayers != null)
            {
                foreach(var layer in excludeLayers)
                    if (layer != null)
                        toolFilter.SetExplicitInclude(layer, false);
            }

            return toolFilter;
        }
        #endregion

        #region Parse Map Layer Filter

        /// <summary>
        /// Reads a CompoundMapLayerFilter. Among the child elements in the mxp namespace, the one
        /// named Operator selects the operator and every other one is parsed recursively as an
        /// operand; elements in other namespaces and non-element nodes are skipped. If several
        /// Operator elements are present, the last one wins, since each overwrites e. Both an
        /// operator and at least two operands are required.
        /// </summary>
        internal static IMapLayerFilter ParseCompoundMapLayerFilter(XmlElement root, IDictionary dictionary, Map map)
        {
            XmlElement e = null;
            ArrayList filters = new ArrayList();
            foreach (XmlNode n in root.ChildNodes)
                if (n.NodeType == XmlNodeType.Element)
                {
                    XmlElement child = (XmlElement)n;
                    if ("http://www.teltatro.com/mxp".Equals(child.NamespaceURI))
                    {
                        if ("Operator".Equals(child.LocalName))
                            e = child;
                        else
                            filters.Add(ParseMapLayerFilter(child, dictionary, map));
                    }
                }

            // Checked before the operand count, so a missing operator is reported first even when
            // operands are also too few.
            if (e == null)
                throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.OperatorNotFound"), "http://www.teltatro.com/mxp"));

            if (filters.Count < 2)
                throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.NumberOfMapLayerFilter2"), filters.Count));

            // parse the content of the Operator element to determine which
            // operator will be used to composite this compound filter.
            XmlText xText = null;
            // Only the first text child of Operator is read; CreateOperator writes the whole
            // operator string as a single text node.
            foreach (XmlNode n in e.ChildNodes)
                if (n.NodeType == XmlNodeType.Text)
                {
                    xText = (XmlText)n;
                    break;
                }
            if (xText == null)
                throw new XmlException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.NoOperatorTextContentFound"));

            // For "teltatro:op and" the first colon is at index 8, so the code space is the eight
            // characters "teltatro".
            int firstColonIndex = xText.Value.IndexOf(':');
            if (firstColonIndex == -1)
                throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.OperatorNoCodeSpace"), xText.Value));

            // The code space is the text before the first colon. Only "teltatro" is accepted; any
            // other prefix is rejected instead of being read as an operator.
            string codeSpace = xText.Substring(0, firstColonIndex);
            if (codeSpace == "teltatro")
            {
                // The text after the colon is split on single spaces and the second token is the
                // operator. For example, "teltatro:op and" gives ["op", "and"], so splits[1] is
                // "and". This matches the "teltatro:op and" and "teltatro:op or" strings written by
                // CreateBinaryCompoundFilter, so the two must change together.
                string[] splits = xText.Value.Substring(firstColonIndex + 1).Split(' ');
                // The token comparison is case-sensitive, so "AND" is rejected. Operands keep
                // document order, which is the order Create wrote them from filter.Filters.
                switch (splits[1])
                {
                    case "and":
                        return new FilterAnd((IMapLayerFilter[])filters.ToArray(typeof(IMapLayerFilter)));

                    case "or":
                        return new FilterOr((IMapLayerFilter[])filters.ToArray(typeof(IMapLayerFilter)));

                    default:
                        throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.UnknownOperator"), splits[1]));
                }
            }
            else
                throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.UnknownCodeSpace"), codeSpace));
        }

        /// <summary>
        /// Picks the parser from the element's local name, but only for elements in the mxp
        /// namespace; an unknown local name throws UnknownMapLayerFilter with both namespace and
        /// name. The dictionary and map are passed down unchanged, and only the compound, not and
        /// tool parsers take the map.
        /// </summary>
        internal static IMapLayerFilter ParseMapLayerFilter(XmlElement root, IDictionary dictionary, Map map)
        {
            if ("http://www.teltatro.com/mxp".Equals(root.NamespaceURI))
                switch (root.LocalName)
                {
                    case "CompoundMapLayerFilter":
                        return ParseCompoundMapLayerFilter(root, dictionary, map);
                    case "MapLayerSpecificFilter":
                        return ParseMapLayerSpecificFilter(root, dictionary);
                    case "MapLayerTableFilter":
                        return ParseMapLayerTableFilter(root, dictionary);
                    case "MapLayerTypeFilter":
                        return ParseMapLayerTypeFilter(root);
                    case "MapLayerVisibilityFilter":
                        return ParseMapLayerVisibilityFilter(root);
                    case "MapToolFilter":
                        return ParseMapToolFilter(root, dictionary, map);
                    case "NotMapLayerFilter":
                        return ParseNotMapLayerFilter(root, dictionary, map);
					case "MapLayerEnabledFilter":
						return ParseMapLayerEnabledFilter(root);
                    default:
                        throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.UnknownMapLayerFilter"), root.NamespaceURI, root.LocalName));
                }

            // Reached for elements outside the mxp namespace, since the switch handles every name
            // inside it by returning or throwing.
            throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.UnknownMapLayerFilter"), root.NamespaceURI, root.LocalName));
        }

        /// <summary>
        /// Wraps the first element child in a FilterNot; later element children are ignored, and a
        /// NotMapLayerFilter with no element child throws.
        /// </summary>
        internal static FilterNot ParseNotMapLayerFilter(XmlElement root, IDictionary dictionary, Map map)
        {
            // find the child element that specifies the filter
            XmlElement node = null;
            foreach (XmlNode n in root.ChildNodes)
                if (n.NodeType == XmlNodeType.Element)
                {
                    node = (XmlElement)n;
                    break;
                }

            if (node == null)
                throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.ChildElementNotFound"), root.NamespaceURI, root.LocalName));

            return new FilterNot(ParseMapLayerFilter(node, dictionary, map));
        }

        /// <summary>
        /// Each ref id is looked up in the dictionary, and the string found there is used as the
        /// key into the session catalog. An id whose catalog lookup yields null throws
        /// TableNotFoundForRef, so one bad ref fails the whole filter. Tables keep the order of the
        /// refs.
        /// </summary>
        internal static FilterByTable ParseMapLayerTableFilter(XmlElement root, IDictionary dictionary)
        {
            XmlAttribute xAttribute = root.Attributes["refs"];
            if (xAttribute == null)
                throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.AttrRefsNotFound"), "MapLayerTableFilter"));

            string[] splits = xAttribute.Value.Split(' ');
            ArrayList tables = new ArrayList(splits.Length);
            foreach (string id in splits)
            {
                Table table = TeltaTro.Engine.Session.Current.Catalog[(string)dictionary[id]];
                if (table == null)
                    throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.TableNotFoundForRef"), id));
                tables.Add(table);
            }
            return new FilterByTable((Table[])tables.ToArray(typeof(Table)));
        }

        /// <summary>
        /// Resolves each ref id straight to a layer through the dictionary. Unlike LayerInclude in
        /// the tool filter, there is no partial loading pass, so an id that resolves to null throws
        /// LayerNotFoundForRef and the whole filter fails.
        /// </summary>
        internal static FilterSpecificLayers ParseMapLayerSpecificFilter(XmlElement root, IDictionary dictionary)
        {
            XmlAttribute xAttribute = root.Attributes["refs"];
            if (xAttribute == null)
                throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.AttrRefsNotFound"), ":MapLayerSpecificFilter"));

            string[] splits = xAttribute.Value.Split(' ');
            ArrayList layers = new ArrayList(splits.Length);
            foreach (string id in splits)
            {
                IMapLayer layer = (IMapLayer)dictionary[id];
                if (layer == null)
                    throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.LayerNotFoundForRef"), id));
                layers.Add(layer);
            }
            return new FilterSpecificLayers((IMapLayer[])layers.ToArray(typeof(IMapLayer)));
        }

        /// <summary>
        /// Names are split on single spaces, trimmed, then looked up case-sensitively in
        /// MAP_LAYER_TYPE_MAPPER; unknown names and empty tokens are skipped rather than rejected.
        /// For example, "raster foo  grid" yields [Raster, Grid]. Only an absent or zero-length
        /// attribute throws, so a value of one space gives an empty type list, which is how Create
        /// writes an empty list.
        /// </summary>
        static internal IMapLayerFilter ParseMapLayerTypeFilter(XmlNode root)
        {
            XmlAttribute attribute = root.Attributes["types"];
            if (attribute == null)
                throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.TypesAttrMissing"), "http://www.teltatro.com/mxp:MapLayerTypeFilter."));

            string value = attribute.Value;
            if (value.Length == 0)
                throw new XmlException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.TypesAttrEmpty"));

            string[] splits = value.Split(' ');
            ArrayList types = new ArrayList(splits.Length);
            foreach (string mapLayerType in splits)
            {
                object type = MAP_LAYER_TYPE_MAPPER[mapLayerType.Trim()];
                if (type != null)
                    types.Add(type);
            }
            return new FilterByLayerType((LayerType[])types.ToArray(typeof(LayerType)));
        }

        /// <summary>
        /// Maps the two flags onto four filter classes: both true gives FilterAllLayers, only
        /// useVisible gives FilterVisibleLayers(true), only useNotVisible gives
        /// FilterVisibleLayers(false), and neither gives FilterNoLayers. This is the inverse of the
        /// visibility Create overloads, so each of those classes reads back as the same class. Both
        /// attributes are required.
        /// </summary>
        internal static IMapLayerFilter ParseMapLayerVisibilityFilter(XmlNode root)
        {
            XmlAttribute attrib = root.Attributes["useVisible"];
            if (attrib == null)
                throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.UseVisibleMissing"), "http://www.teltatro.com/mxp:MapLayerVisibilityFilter."));

            bool useVisible = XmlConvert.ToBoolean(attrib.Value);

            attrib = root.Attributes["useNotVisible"];
            if (attrib == null)
                throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.UseNotVisibleMissing"), "http://www.teltatro.com/mxp:MapLayerVisibilityFilter."));

            bool useNotVisible = XmlConvert.ToBoolean(attrib.Value);

            if (useVisible)
            {
                if (useNotVisible)
                    return new FilterAllLayers();
                else
                    return new FilterVisibleLayers(true);
            }
            else if (useNotVisible)
                return new FilterVisibleLayers(false);
            else
                return new FilterNoLayers();
        }
        #endregion

        #region Create Map Tool Filter

        /// <summary>
        /// Writes a ToolFilter as MapToolFilter. Instead of storing an include list, it walks every
        /// layer of filter.Map and records each one, except graticule layers, as included or
        /// excluded according to GetExplicitInclude, so the written lists cover the whole map at
        /// save time. Layer ids come from the dictionary, which must map each such layer to its id
        /// string.
        /// </summary>
        static internal XmlElement Create(ToolFilter filter, XmlDocument doc, IDictionary dictionary)
        {
            XmlElement mapToolRoot = doc.CreateElement("MapToolFilter", "http://www.teltatro.com/mxp");
            XmlAttribute nameAttr = doc.CreateAttribute("name");
            nameAttr.Value = filter.CustomPropertyName;
            mapToolRoot.Attributes.Append(nameAttr);

            XmlElement child = doc.CreateElement("MapToolInitialFilter", "http://www.teltatro.com/mxp");
            // The initial filter goes through the general dispatcher, so any supported filter
            // kind, including a nested ToolFilter, can appear here.
            child.AppendChild(Create(filter.InitialStateFilter, doc, dictionary));
            mapToolRoot.AppendChild(child);

            StringBuilder layerIncludes = new StringBuilder();
            StringBuilder layerExcludes = new StringBuilder();

            // Each id is followed by a space, and the trailing space is cut off below with
            // ToString(0, Length - 1). For example, ids a and b build "a b " and write "a b".
            MapLayerEnumerator e = filter.Map.Layers.GetMapLayerEnumerator();
            while (e.MoveNext())
            {
                TeltaTro.Mapping.IMapLayer layer = e.Current;
                // Graticule layers are left out of both lists, so neither element has an entry for
                // them.
                if (layer is TeltaTro.Mapping.GraticuleLayer)
                    continue;

                if (filter.GetExplicitInclude(layer))
                {
                    layerIncludes.Append((string)dictionary[layer]);
                    layerIncludes.Append(' ');
                }
                else
                {
                    layerExcludes.Append((string)dictionary[layer]);
                    layerExcludes.Append(' ');
                }
            }

            // An element is written only when its list is non-empty. The parser allows this
            // because both LayerInclude and LayerExclude are optional, so a map whose layers are
            // all included has no LayerExclude element.
            if (layerIncludes.Length > 0)
            {
                XmlAttribute layersAttr = doc.CreateAttribute("refs");
                layersAttr.Value = layerIncludes.ToString(0, layerIncludes.Length - 1);
                XmlElement layerIncludeRoot = doc.CreateElement("LayerInclude", "http://www.teltatro.com/mxp");
                layerIncludeRoot.Attributes.Append(layersAttr);
                mapToolRoot.AppendChild(layerIncludeRoot);
            }

            if (layerExcludes.Length > 0)
            {
                XmlAttribute layersAttr = doc.CreateAttribute("refs");
                layersAttr.Value = layerExcludes.ToString(0, layerExcludes.Length - 1);
                XmlElement layerExcludeRoot = doc.CreateElement("LayerExclude", "http://www.teltatro.com/mxp");
                layerExcludeRoot.Attributes.Append(layersAttr);
                mapToolRoot.AppendChild(layerExcludeRoot);
            }

            // The final filter is written last, after the layer lists; the parser finds each child
            // by name, so this order is not needed for reading back.
            if (filter.OverrideFilter != null)
            {
                child = doc.CreateElement("MapToolFinalFilter", "http://www.teltatro.com/mxp");
                child.AppendChild(Create(filter.OverrideFilter, doc, dictionary));
                mapToolRoot.AppendChild(child);
            }
            return mapToolRoot;
        }
        #endregion // Create Map Tool Filter

        #region Create Map Layer Filter

        /// <summary>
        /// These operator strings are the ones ParseCompoundMapLayerFilter splits: code space
        /// teltatro, then the operator as the second space-separated token after the colon.
        /// </summary>
        internal static XmlElement Create(FilterAnd filter, XmlDocument doc, IDictionary dictionary)
        {
            return CreateBinaryCompoundFilter("teltatro:op and", filter.Filters, doc, dictionary);
        }

        internal static XmlElement Create(FilterOr filter, XmlDocument doc, IDictionary dictionary)
        {
            return CreateBinaryCompoundFilter("teltatro:op or", filter.Filters, doc, dictionary);
        }

        /// <summary>
        /// Writes the wrapped filter as the only child element, which ParseNotMapLayerFilter takes
        /// as its first element child.
        /// </summary>
        internal static XmlElement Create(FilterNot filter, XmlDocument doc, IDictionary dictionary)
        {
            XmlElement root = doc.CreateElement("NotMapLayerFilter", "http://www.teltatro.com/mxp");
            root.AppendChild(Create(filter.Filter, doc, dictionary));
            return root;
        }

        /// <summary>
        /// Counterpart of ParseMapLayerFilter. It tests the runtime type in the order listed and
        /// the first match wins, so if any of these classes derives from another, the earlier test
        /// decides which element is written. A filter of any other type throws UnknownIMapfilter
        /// naming its type.
        /// </summary>
        internal static XmlElement Create(IMapLayerFilter filter, XmlDocument doc, IDictionary dictionary)
        {
            if (filter is FilterAllLayers)
                return Create((FilterAllLayers)filter, doc);
            else if (filter is FilterAnd)
                return Create((FilterAnd)filter, doc, dictionary);
            else if (filter is FilterOr)
                return Create((FilterOr)filter, doc, dictionary);
            else if (filter is FilterByLayerType)
                return Create((FilterByLayerType)filter, doc);
            else if (filter is FilterByTable)
                return Create((FilterByTable)filter, doc, dictionary);
            else if (filter is FilterNoLayers)
                return Create((FilterNoLayers)filter, doc);
            else if (filter is FilterSpecificLayers)
                return Create((FilterSpecificLayers)filter, doc, dictionary);
            else if (filter is FilterVisibleLayers)
                return Create((FilterVisibleLayers)filter, doc);
            else if (filter is FilterNot)
                return Create((FilterNot)filter, doc, dictionary);
            else if (filter is ToolFilter)
                return Create((ToolFilter)filter, doc, dictionary);
			else if (filter is FilterEnabledLayers)
				return Create((FilterEnabledLayers)filter, doc);

			throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.UnknownIMapfilter"), filter.GetType()));
        }

        /// <summary>
        /// Writes the Operator element first, then one child per filter in array order. The reader
        /// does not need Operator to come first, because it finds Operator by name.
        /// </summary>
        static private XmlElement CreateBinaryCompoundFilter(string op, IMapLayerFilter[] filters, XmlDocument doc, IDictionary dictionary)
        {
            XmlElement root = doc.CreateElement("CompoundMapLayerFilter", "http://www.teltatro.com/mxp");
            root.AppendChild(CreateOperator(op, doc));

            foreach (IMapLayerFilter filter in filters)
                root.AppendChild(Create(filter, doc, dictionary));

            return root;
        }

        /// <summary>
        /// FilterNoLayers and FilterAllLayers have no element of their own; they are written as a
        /// visibility filter with both flags false, or both true, which
        /// ParseMapLayerVisibilityFilter maps back to these classes.
        /// </summary>
        internal static XmlElement Create(FilterNoLayers filter, XmlDocument doc)
        {
            return CreateMapLayerVisibilityFilter(false, false, doc);
        }

        internal static XmlElement Create(FilterAllLayers filter, XmlDocument doc)
        {
            return CreateMapLayerVisibilityFilter(true, true, doc);
        }

		/// <summary>
		/// XmlConvert.ToString writes the flag as lowercase true or false, a form that
		/// XmlConvert.ToBoolean accepts on reading.
		/// </summary>
		internal static XmlElement Create(FilterEnabledLayers filter, XmlDocument doc)
		{
			var enabledAttr = doc.CreateAttribute("enabled");
			enabledAttr.Value = XmlConvert.ToString(filter.Enabled);

			var root = doc.CreateElement("MapLayerEnabledFilter", "http://www.teltatro.com/mxp");
			root.Attributes.Append(enabledAttr);
			return root;
		}

        /// <summary>
        /// Looks up each table's id under the key "_table_" plus its alias, so the dictionary must
        /// hold that entry for every table. On reading, the id is mapped back through the
        /// dictionary to a catalog key, so both directions depend on the same dictionary contents.
        /// </summary>
        internal static XmlElement Create(FilterByTable filter, XmlDocument doc, IDictionary dictionary)
        {
            StringBuilder tables = new StringBuilder();
            foreach (Table table in filter.Tables)
            {
                string id = (string)dictionary["_table_" + table.Alias];
                tables.Append(id);
                tables.Append(' ');
            }

            XmlAttribute layersAttr = doc.CreateAttribute("refs");
            layersAttr.Value = tables.ToString(0, tables.Length - 1);

            XmlElement root = doc.CreateElement("MapLayerTableFilter", "http://www.teltatro.com/mxp");
            root.Attributes.Append(layersAttr);
            return root;
        }

        /// <summary>
        /// Writes each layer's id from the dictionary in the order of filter.Layers, separated by
        /// single spaces with the trailing space removed; ParseMapLayerSpecificFilter splits on
        /// those same spaces.
        /// </summary>
        internal static XmlElement Create(FilterSpecificLayers filter, XmlDocument doc, IDictionary dictionary)
        {
            StringBuilder layerRefs = new StringBuilder();
            foreach (IMapLayer layer in filter.Layers)
            {
                string layerRef = (string)dictionary[layer];
                layerRefs.Append(layerRef);
                layerRefs.Append(' ');
            }

            XmlAttribute layersAttr = doc.CreateAttribute("refs");
            layersAttr.Value = layerRefs.ToString(0, layerRefs.Length - 1);

            XmlElement root = doc.CreateElement("MapLayerSpecificFilter", "http://www.teltatro.com/mxp");
            root.Attributes.Append(layersAttr);
            return root;
        }

        /// <summary>
        /// useNotVisible is always the negation of useVisible here, so this writes either (true,
        /// false) or (false, true), the two pairs the reader turns back into FilterVisibleLayers.
        /// </summary>
        internal static XmlElement Create(FilterVisibleLayers filter, XmlDocument doc)
        {
            return CreateMapLayerVisibilityFilter(filter.Visible, !filter.Visible, doc);
        }

        /// <summary>
        /// Each layer type is written by its name from LAYERTYPE_MAPPER. A type missing from that
        /// table throws UnknownLayerType instead of being dropped, although the reader skips
        /// unknown names.
        /// </summary>
        internal static XmlElement Create(FilterByLayerType filterByLayerType, XmlDocument doc)
        {
            StringBuilder types = new StringBuilder();
            foreach (LayerType layerType in filterByLayerType.LayerTypes)
            {
                string type = (string)LAYERTYPE_MAPPER[layerType];
                if (type == null)
                    throw new XmlException(string.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.UnknownLayerType"), layerType));

                types.Append(type);
                types.Append(' ');
            }

            XmlAttribute layerTypesAttr = doc.CreateAttribute("types");
            // The types string is written space-separated. It must use the same names that
            // MAP_LAYER_TYPE_MAPPER reads back.
            // An empty type list is written as a single space, which reads back as an empty list.
            layerTypesAttr.Value = types.Length > 0 ? types.ToString(0, types.Length - 1) : " ";

            XmlElement root = doc.CreateElement("MapLayerTypeFilter", "http://www.teltatro.com/mxp");
            root.Attributes.Append(layerTypesAttr);
            return root;
        }

        /// <summary>
        /// Shared writer for FilterNoLayers, FilterAllLayers and FilterVisibleLayers. Both
        /// attributes are always written, because the reader requires both.
        /// </summary>
        static private XmlElement CreateMapLayerVisibilityFilter(bool useVisible, bool useNotVisible, XmlDocument doc)
        {
            XmlAttribute visAttrib = doc.CreateAttribute("useVisible");
            visAttrib.Value = XmlConvert.ToString(useVisible);
            XmlAttribute notVisAttrib = doc.CreateAttribute("useNotVisible");
            notVisAttrib.Value = XmlConvert.ToString(useNotVisible);

            XmlElement root = doc.CreateElement("MapLayerVisibilityFilter", "http://www.teltatro.com/mxp");
            root.Attributes.Append(visAttrib);
            root.Attributes.Append(notVisAttrib);
            return root;
        }

        /// <summary>
        /// The operator string becomes the element's only child, a single text node, which
        /// ParseCompoundMapLayerFilter reads as the first text child.
        /// </summary>
        static XmlElement CreateOperator(string op, XmlDocument doc)
        {
            XmlElement e = doc.CreateElement("Operator", "http://www.teltatro.com/mxp");
            e.AppendChild(doc.CreateTextNode(op));
            return e;
        }
        #endregion // Create Map Layer Filter

        /// <summary>
        /// Fills both layer type tables with the same twelve pairs in opposite directions.
        /// Hashtable.Add throws on a duplicate key, so a name or type listed twice makes the type
        /// initializer fail. Names are matched case-sensitively, so spellings such as drillDown
        /// must match exactly. A new LayerType needs an entry in both tables: if it is missing from
        /// LAYERTYPE_MAPPER it cannot be written, and if it is missing from MAP_LAYER_TYPE_MAPPER
        /// it is dropped on read.
        /// </summary>
        static MapLayerFilterPersistence()
        {
            MAP_LAYER_TYPE_MAPPER = new Hashtable();
            MAP_LAYER_TYPE_MAPPER.Add("vector", LayerType.Normal);
            MAP_LAYER_TYPE_MAPPER.Add("raster", LayerType.Raster);
            MAP_LAYER_TYPE_MAPPER.Add("seamless", LayerType.Seamless);
            MAP_LAYER_TYPE_MAPPER.Add("grid", LayerType.Grid);
            MAP_LAYER_TYPE_MAPPER.Add("wms", LayerType.Wms);
            MAP_LAYER_TYPE_MAPPER.Add("drillDown", LayerType.Drilldown);
            MAP_LAYER_TYPE_MAPPER.Add("group", LayerType.Group);
            MAP_LAYER_TYPE_MAPPER.Add("objectTheme", LayerType.ObjectTheme);
            MAP_LAYER_TYPE_MAPPER.Add("userDraw", LayerType.UserDraw);
            MAP_LAYER_TYPE_MAPPER.Add("unknown", LayerType.Unknown);
            MAP_LAYER_TYPE_MAPPER.Add("label", LayerType.Label);
            MAP_LAYER_TYPE_MAPPER.Add("tileserver", LayerType.TileServer);

            LAYERTYPE_MAPPER = new Hashtable();
            LAYERTYPE_MAPPER.Add(LayerType.Normal, "vector");
            LAYERTYPE_MAPPER.Add(LayerType.Raster, "raster");
            LAYERTYPE_MAPPER.Add(LayerType.Seamless, "seamless");
            LAYERTYPE_MAPPER.Add(LayerType.Grid, "grid");
            LAYERTYPE_MAPPER.Add(LayerType.Wms, "wms");
            LAYERTYPE_MAPPER.Add(LayerType.Drilldown, "drillDown");
            LAYERTYPE_MAPPER.Add(LayerType.Group, "group");
            LAYERTYPE_MAPPER.Add(LayerType.ObjectTheme, "objectTheme");
            LAYERTYPE_MAPPER.Add(LayerType.UserDraw, "userDraw");
            LAYERTYPE_MAPPER.Add(LayerType.Unknown, "unknown");
            LAYERTYPE_MAPPER.Add(LayerType.Label, "label");
            LAYERTYPE_MAPPER.Add(LayerType.TileServer, "tileserver");
        }

        /// <summary>
        /// Private, so the class cannot be instantiated; every member is static.
        /// </summary>
        private MapLayerFilterPersistence()
        {
        }
    }
}
