/*
 * Builds lookup tables over a WMS layer hierarchy and derives a table alias and bounds for each
 * layer. The constructor stores the raw connection XML, the data-source XML and the root layer. It
 * parses the data-source set into fragments keyed by id, then indexes layers by name while
 * recording the DataSourceRef aliases found in each leaf layer's XML. It then builds a temporary
 * map through WmsMapLoader from the indexed names, reads the aliases and extents from that map,
 * and removes the map from the session's map factory. Afterwards, GetLayer finds layers by name,
 * and BuildDataSourceDefinitionSet gathers the data-source fragments a list of layers needs,
 * descending through group layers via GetDataSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;

namespace TeltaTro.Wms
{
    /// <summary>
    /// LayerManger holds the layer definition, data source definition and map of the Wms server configuration
    /// and provides retrieval of layer, layer data source and schema information.
    /// </summary>
    internal sealed class LayerManager
    {
        /// <summary>
        /// These raw XML strings are kept unchanged so that ConfigurationWriter can write them back
        /// through the ConnectionSet and DataSourceDefinitionSet properties.
        /// </summary>
        private readonly string _connectionSet;
        private readonly string _dataSourceDefinitionSet;
        private LayerDefinition _rootLayer;

        // default bounds is max extent for Long/Lat
        // these are the bounds used for layers whose bounds cannot be taken from a feature layer
        private static readonly Envelope _defaultBounds = new Envelope(Session.Current.CoordSysFactory.CreateLongLat(DatumID.WGS84), new DRect(-180,90,180,-90));
        /// <summary>
        /// Maps each data-source definition id to its full XML fragment; GetDataSource uses it to
        /// turn aliases into fragments.
        /// </summary>
        private readonly DataSourceDefinitionManager _dataSourceDefManager;
        
        /// <summary>
        /// Stores each child of a DataSourceDefinitionSet by its id attribute, keeping the child's
        /// whole outer XML as the value.
        /// </summary>
        private sealed class DataSourceDefinitionManager
        {
            private void Add(string xmlDef)
            {
                // Only the root element is read, to get its id; Hashtable.Add throws on a
                // duplicate id or on a null id from a missing attribute.
                XmlTextReader reader = new XmlTextReader(new StringReader(xmlDef));
                reader.MoveToContent();
                string id = reader.GetAttribute("id");
                reader.Close();
                _data.Add(id, xmlDef);
            }

            internal string Get(string alias)
            {
                // The Hashtable indexer returns null for an unknown alias, so Get returns null
                // instead of throwing.
                return (string)_data[alias];
            }

            internal static DataSourceDefinitionManager Create(string dataSourceDefinitionSet)
            {
                DataSourceDefinitionManager dsdManager = new DataSourceDefinitionManager();
                XmlReader dsdReader = new XmlTextReader(new StringReader(dataSourceDefinitionSet));
                dsdReader.MoveToContent();

                // A self-closing set element yields an empty manager.
                if (!dsdReader.IsEmptyElement)
                {
                    dsdReader.ReadStartElement("DataSourceDefinitionSet", "http://www.teltatro.com/mxp/wms");
                    dsdReader.MoveToContent();

                    // ReadOuterXml consumes one child and leaves the reader on the next node, and
                    // MoveToContent skips whitespace. The loop ends when the reader reaches the
                    // set's end tag.
                    while (!dsdReader.LocalName.Equals("DataSourceDefinitionSet"))
                    {
                        dsdManager.Add(dsdReader.ReadOuterXml());
                        dsdReader.MoveToContent();
                    }
                }
                return dsdManager;
            }

            /// <summary>
            /// Keyed by definition id; values are the XML strings passed to Add.
            /// </summary>
            private Hashtable _data = new Hashtable();
        }

        public string ConnectionSet
        {
            get
            {
                return _connectionSet;
            }
        }

        public string DataSourceDefinitionSet
        {
            get
            {
                return _dataSourceDefinitionSet;
            }
        }

        public LayerDefinition RootLayer
        {
            get
            {
                return _rootLayer;
            }
        }

        /// <summary>
        /// Key = layer name; value = array of string alias of DataSourceDefinition corresponding to the layer
        /// </summary>
        private readonly Hashtable _layerDataSourceTable = new Hashtable();

        /// <summary>
        /// Key = layer name; Value = LayerDefinition object
        /// </summary>
        private Hashtable _layerTable = new Hashtable();

        /// <summary>
        /// Create a LayerManager instance
        /// </summary>
        /// <param name="connectionSet">XML for connections</param>
        /// <param name="dataSourceDefinitionSet">XML data source definition set</param>
        /// <param name="rootLayer">Root layer</param>
        public LayerManager(string connectionSet, string dataSourceDefinitionSet, LayerDefinition rootLayer)
        {
            _connectionSet = connectionSet;
            _dataSourceDefinitionSet = dataSourceDefinitionSet;
            _rootLayer = rootLayer;

            // The id lookup is built before indexing; Index does not use it, but GetDataSource
            // does later.
            _dataSourceDefManager = DataSourceDefinitionManager.Create(dataSourceDefinitionSet);

            // Index fills _layerTable and _layerDataSourceTable and must run first, because
            // BuildMap receives the name table's keys. A duplicate layer name throws
            // ConfigurationException before any map is built.
            Index(rootLayer);
            
            // build a map and get schemas
            Map map = new WmsMapLoader(this).BuildMap(_layerTable.Keys);

            // set default bounds for each layer
            // layer bounds are e.g needed for legend generation, which happens before the map is created.
            // so we need to figure out the correct bounds to use. These are guaranteed to be non-null for any
            // screen rendering logic because it's based on the user input bounds. For legends it's important to
            // always return the same bounds for a layer because it's used to determine in-view scale range
            CoordSys defaultBoundsCs = Session.Current.CoordSysFactory.CreateCoordSys("epsg:4326");

            // The same data-source XML is parsed again as a DOM so that a definition's
            // DataSourceName can be looked up by id.
            XmlDocument dataSourceDocument;
            dataSourceDocument = new XmlDocument();
            dataSourceDocument.LoadXml(_dataSourceDefinitionSet);
            XmlElement dataSourceElement = dataSourceDocument.DocumentElement;
            
            // Only named layers that carry a LayerString get TableAlias and Bounds here; group
            // layers are left unchanged.
            foreach (LayerDefinition layer in _layerTable.Values)
            {
                if (layer.LayerString != null)
                {
                    // Finds the first alias="..." value by text search, using positions from a
                    // lowercased copy but taking the substring from the original so the value
                    // keeps its case. For example, in ... alias="Roads" ..., beginIdx is the match
                    // position plus 7, the length of alias=", and length runs to the next quote,
                    // which gives Roads.
                    int beginIdx = layer.LayerString.ToLower().IndexOf("alias=\"") + 7;
                    int length = layer.LayerString.ToLower().IndexOf("\"", beginIdx) - beginIdx;
                    string alias = layer.LayerString.Substring(beginIdx, length);
                    // The map built above is indexed by these alias values.
                    IMapLayer mapLayer = map.Layers[alias];

                    // Finds the first ref="..." value, the data-source definition id, in the same
                    // way; 5 is the length of ref=".
                    beginIdx = layer.LayerString.ToLower().IndexOf("ref=\"") + 5;
                    length = layer.LayerString.ToLower().IndexOf("\"", beginIdx) - beginIdx;
                    string dataSourceDefinitionAlias = layer.LayerString.Substring(beginIdx, length);

                    // The table alias defaults to the map layer's alias and is replaced by the
                    // DataSourceName text of the definition whose id matches. The search stops at
                    // the first matching definition and at its first DataSourceName child.
                    string tableAlias = mapLayer.Alias;
                    if (dataSourceElement.LocalName.Equals("DataSourceDefinitionSet"))
                    {
                        foreach (XmlNode dataSourceDefinitionNode in dataSourceElement.ChildNodes)
                        {
                            if (dataSourceDefinitionNode.LocalName.EndsWith("DataSourceDefinition") &&
                                dataSourceDefinitionNode.Attributes["id"] != null && dataSourceDefinitionNode.Attributes["id"].Value.Equals(dataSourceDefinitionAlias))
                            {
                                foreach (XmlNode dataSourceNameNode in dataSourceDefinitionNode.ChildNodes)
                                {
                                    if (dataSourceNameNode.LocalName.Equals("DataSourceName"))
                                    {
                                        tableAlias = dataSourceNameNode.InnerText;
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                    layer.TableAlias = tableAlias;

                    // A feature layer gets its own extent reprojected into EPSG:4326 by Copy; any
                    // other layer type gets the shared world envelope.
                    FeatureLayer fl = mapLayer as FeatureLayer;
                    if (fl != null)
                    {
                        layer.Bounds = new Envelope(fl.CoordSys, fl.Bounds).Copy(defaultBoundsCs) as Envelope;
                    }
                    else
                        layer.Bounds = _defaultBounds;
                }
            }
            // The map was needed only to read aliases and extents, so it is removed from the
            // session's map factory once every layer is done.
            Session.Current.MapFactory.Remove(map);
        }

        /// <summary>
        /// A null name returns null without a lookup, and an unknown name also yields null from the
        /// Hashtable.
        /// </summary>
        internal LayerDefinition GetLayer(string layerName)
        {
            LayerDefinition ret = null;
            if (layerName != null)
                ret = (LayerDefinition)_layerTable[layerName];
            return ret;
        }

        /// <summary>
        /// For a leaf layer, returns the fragments for its recorded aliases in the order they were
        /// first seen. For a group layer, recurses into each child by name and merges the results,
        /// dropping duplicate strings. For example, children using X,Y and Y,Z give X,Y,Z. An alias
        /// with no matching id yields a null entry.
        /// </summary>
        private string[] GetDataSource(string layerName)
        {
            string[] ret = new string[0];
            if (layerName != null)
            {
                LayerDefinition ld = this.GetLayer(layerName);
                if (ld.LayerString != null)
                {
                    IList al = (IList)_layerDataSourceTable[layerName];
                    if (al != null && al.Count != 0)
                    {
                        ret = new string[al.Count];
                        for (int i = 0; i < ret.Length; i++)
                            ret[i] = _dataSourceDefManager.Get((string)al[i]);
                    }
                }
                else
                {
                    ArrayList dsccArr = new ArrayList();
                    foreach (LayerDefinition l in ld.LayerList)
                    {
                        string[] dscArr = GetDataSource(l.Name);
                        foreach (string dsc in dscArr)
                            if (!dsccArr.Contains(dsc))
                                dsccArr.Add(dsc);
                    }
                    ret = (string[])dsccArr.ToArray(typeof(string));
                }
            }
            return ret;
        }

        /// <summary>
        /// Wraps, inside one DataSourceDefinitionSet element in the mxp namespace, each distinct
        /// fragment the listed layers need, in the order first met. Null entries from unmatched
        /// aliases are skipped.
        /// </summary>
        internal string BuildDataSourceDefinitionSet(IList layerNames)
        {
            StringWriter retWriter = new StringWriter();
            XmlWriter dsdWriter = new XmlTextWriter(retWriter);
            dsdWriter.WriteStartElement("DataSourceDefinitionSet", "http://www.teltatro.com/mxp");
            ArrayList dsconArr = new ArrayList();
            foreach (string layerName in layerNames)
            {
                string[] dscArr = this.GetDataSource(layerName);
                foreach (string dsc in dscArr)
                {
                    if ((dsc != null) && !dsconArr.Contains(dsc))
                    {
                        dsdWriter.WriteRaw(dsc);
                        dsconArr.Add(dsc);
                    }
                }
            }
            dsdWriter.WriteEndElement();
            // Flushing before reading the StringWriter makes sure the returned text includes the
            // closing tag.
            dsdWriter.Flush();
            string ret = retWriter.ToString();
            dsdWriter.Close();
            return ret;
        }

        /// <summary>
        /// Walks the tree depth-first. Unnamed layers are not added to _layerTable, but their
        /// children are still visited.
        /// </summary>
        private void Index(LayerDefinition layer)
        {
            if (layer.Name != null)
            {
                // index by layer name
                if (_layerTable.ContainsKey(layer.Name))
                    throw new ConfigurationException(string.Format(WmsResourceManager.GetString("DuplicateLayerName"), layer.Name));
                _layerTable.Add(layer.Name, layer);
            }
            // A layer with a child list recurses; any other layer has its LayerString scanned for
            // DataSourceRef elements.
            if (layer.LayerList != null)
            {
                foreach (LayerDefinition childLayer in layer.LayerList)
                    Index(childLayer);
            }
            else
            {
                XmlReader layerStringReader = new XmlTextReader(new StringReader(layer.LayerString));
                // Skip already moves to the node after the reference, so Read runs only otherwise.
                while (!layerStringReader.EOF)
                {
                    // Each DataSourceRef in the mxp namespace, at any depth, adds its ref value to
                    // the layer's list once. A layer with no references gets no entry, which
                    // GetDataSource treats as having no data sources.
                    if (layerStringReader.IsStartElement("DataSourceRef", "http://www.teltatro.com/mxp"))
                    {
                        string dsAlias = layerStringReader.GetAttribute("ref");
                        if (!_layerDataSourceTable.ContainsKey(layer.Name))
                            _layerDataSourceTable.Add(layer.Name, new ArrayList());
                        IList al = (IList)_layerDataSourceTable[layer.Name];
                        if (!al.Contains(dsAlias))
                            al.Add(dsAlias);
                        layerStringReader.Skip();
                    }
                    else
                        layerStringReader.Read();
                }
                layerStringReader.Close();
            }
        }
    }
}
