/*
 * Keeps a list of map layers for one Web Map Service server and builds GetMap and GetFeatureInfo
 * requests from them. A client starts either from a capabilities object or from an XML
 * map-definition file; in the file case only the version and request URLs are known, and the full
 * capabilities are fetched from the server the first time the Capabilities property is read. Layer
 * edits, SRS changes and image settings update cached bounding boxes and raise change events in a
 * fixed chain. Save writes the same XML layout the file constructor reads, using the shared
 * XmlTags names.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Net;
using System.Xml;
using TeltaTro.Geometry;

namespace TeltaTro.Wms
{

    /// <summary>
    /// Layers are kept in _layerList in insertion order, with index 0 first; MapDescription sends
    /// them to the server in reverse order. The two bounding-box caches are rebuilt on demand after
    /// any change that marks them stale.
    /// </summary>
    public class WmsClient
    {
        /// <summary>
        /// Element and attribute names shared by the file constructor and Save, so renaming one
        /// changes both the file that is written and the file that can be read back.
        /// </summary>
        private struct XmlTags
        {
            public const string MI_WMS_MapDefinition = @"MI_WMS_MapDefinition";
            public const string version = @"version";
            public const string wms_version = @"wms_version";
            public const string HTTP = @"HTTP";
            public const string GetCapabilities = @"GetCapabilities";
            public const string GetMap = @"GetMap";
            public const string GetFeatureInfo = @"GetFeatureInfo";
            public const string Exception = @"Exception";
            public const string format = @"format";
            public const string SRS = @"SRS";
            public const string Image = @"Image";
            public const string bgcolor = @"bgcolor";
            public const string transparent = @"transparent";
            public const string Layer = @"Layer";
            public const string Name = @"Name";
            public const string Style = @"Style";
            public const string LatLonBoundingBox = @"LatLonBoundingBox";
            public const string BoundingBox = @"BoundingBox";
            public const string minx = @"minx";
            public const string miny = @"miny";
            public const string maxx = @"maxx";
            public const string maxy = @"maxy";
        }

        #region Construction

        /// <summary>
        /// The capabilities are taken as already complete, so _hasCapabilities is true and the
        /// Capabilities getter never contacts the server for this client.
        /// </summary>
        public WmsClient(ICapabilities capabilities)
        {
            if (capabilities == null) throw new ArgumentNullException("capabilities");

            _capabilities = capabilities;
            _hasCapabilities = true;
            // The exception format depends on the protocol version, so it replaces the field's
            // 1.1.1 default with the one for the capabilities' version.
            _exceptionType = WmsRequest.DefaultWmsExceptionType(_capabilities.Version);
        }

        /// <summary>
        /// Builds a client from a saved map definition without contacting the server; only the
        /// version, the request URLs and the per-layer settings come from the file.
        /// </summary>
        public WmsClient(FileInfo xmlFile)
        {
            Capabilities capabilities = new Capabilities();

            XmlTextReader reader = new XmlTextReader(xmlFile.Open(FileMode.Open, FileAccess.Read, FileShare.Read));
            // With no resolver, the reader does not fetch external entities or DTDs named in the
            // file.
            reader.XmlResolver = null;

            //ignore "empty" TextNodes between elements
            reader.WhitespaceHandling = WhitespaceHandling.None;

            // MoveToContent skips the XML declaration so the attributes are read from the root
            // element.
            reader.MoveToContent();
            string fileFormatVersion = reader.GetAttribute(XmlTags.version);

            // The root's wms_version attribute sets the protocol version used by every later
            // request and by the default MIME type.
            capabilities.Version = reader.GetAttribute(XmlTags.wms_version);

            reader.ReadStartElement(XmlTags.MI_WMS_MapDefinition);
            reader.MoveToContent();
            // The loop runs until the reader is back on the closing map-definition tag. Elements
            // with names it does not know are skipped.
            while (!reader.LocalName.Equals(XmlTags.MI_WMS_MapDefinition))
            {
                switch (reader.LocalName)
                {
                    case XmlTags.HTTP:
                        capabilities.CapabilitiesRequestUrl = reader.GetAttribute(XmlTags.GetCapabilities);
                        capabilities.MapRequestUrl = reader.GetAttribute(XmlTags.GetMap);
                        capabilities.FeatureInfoRequestUrl = reader.GetAttribute(XmlTags.GetFeatureInfo);
                        // Skip moves past the whole element, including any children, so the loop's
                        // MoveToContent lands on the next sibling.
                        reader.Skip();
                        break;

                    case XmlTags.Exception:
                        _exceptionType = reader.GetAttribute(XmlTags.format);
                        reader.Skip();
                        break;

                    // SRS has to appear before any Layer element, because each layer's BoundingBox
                    // is matched against _srs while that layer is read; Save writes them in this
                    // order.
                    case XmlTags.SRS:
                        _srs = reader.ReadElementString(XmlTags.SRS);
                        break;

                    case XmlTags.Image:
                        // FromHtml reads the attribute as an HTML colour string, such as a name or
                        // a #-prefixed hex value.
                        _bgColor = ColorTranslator.FromHtml(reader.GetAttribute(XmlTags.bgcolor));
                        // Only the exact lowercase text "true" turns transparency on; any other
                        // value, or a missing attribute, leaves it false.
                        _transparent = "true".Equals(reader.GetAttribute(XmlTags.transparent));
                        MimeType = reader.GetAttribute(XmlTags.format);
                        reader.Skip();
                        break;

                    case XmlTags.Layer:
                        reader.ReadStartElement(XmlTags.Layer);
                        string layer = null;
                        string style = null;
                        // Both boxes start in the merge-initialised state, so a layer with no
                        // matching box keeps that state, which the BoundingBox property later
                        // treats as unknown bounds.
                        DRect llBbox = new DRect();
                        llBbox.InitForMerging();
                        DRect bbox = new DRect();
                        bbox.InitForMerging();
                        // The inner loop stops when the reader reaches the Layer end tag, which
                        // ReadEndElement then consumes.
                        while (!reader.LocalName.Equals(XmlTags.Layer))
                        {
                            switch (reader.LocalName)
                            {
                                case XmlTags.Name:
                                    layer = reader.ReadElementString(XmlTags.Name);
                                    break;

                                case XmlTags.Style:
                                    style = reader.ReadElementString(XmlTags.Style);
                                    break;

                                case XmlTags.LatLonBoundingBox:
                                    llBbox.x1 = XmlConvert.ToDouble(reader.GetAttribute(XmlTags.minx));
                                    llBbox.y1 = XmlConvert.ToDouble(reader.GetAttribute(XmlTags.miny));
                                    llBbox.x2 = XmlConvert.ToDouble(reader.GetAttribute(XmlTags.maxx));
                                    llBbox.y2 = XmlConvert.ToDouble(reader.GetAttribute(XmlTags.maxy));
                                    reader.Skip();
                                    break;

                                case XmlTags.BoundingBox:
                                    // The comparison ignores case, so "epsg:4326" in the file
                                    // matches an SRS of "EPSG:4326". Boxes for other systems are
                                    // skipped, and if several match, the last one wins.
                                    if (string.Compare(reader.GetAttribute(XmlTags.SRS), _srs, true) == 0)
                                    {
                                        bbox.x1 = XmlConvert.ToDouble(reader.GetAttribute(XmlTags.minx));
                                        bbox.y1 = XmlConvert.ToDouble(reader.GetAttribute(XmlTags.miny));
                                        bbox.x2 = XmlConvert.ToDouble(reader.GetAttribute(XmlTags.maxx));
                                        bbox.y2 = XmlConvert.ToDouble(reader.GetAttribute(XmlTags.maxy));
                                    }
                                    reader.Skip();
                                    break;

                                default:
                                    reader.Skip();
                                    break;
                            }

                            // ReadElementString and Skip leave the reader just after the element,
                            // so MoveToContent is needed to reach the next element node before
                            // LocalName is tested again.
                            reader.MoveToContent();
                        }
                        reader.ReadEndElement();
                        reader.MoveToContent();

                        // The box read from the file goes through the same adjustment as the area
                        // of interest passed to GetMap, which depends on the version and SRS.
                        WmsClientUtilities.CheckBounds(ref bbox, capabilities.Version, _srs);
                        // The internal overload only adds the layer; it raises no events and does
                        // not touch the cache flags.
                        AddLayer(layer, style, llBbox, bbox);

                        break;

                    default:
                        reader.Skip();
                        break;
                }
                reader.MoveToContent();
            }
            // Consumes the closing map-definition tag that ended the loop.
            reader.ReadEndElement();
            reader.Close();

            // These two lines are order dependent!!
            // If _hasCapabilities is true and _capabilities is null the Capabilities getter attempts
            // to retrieve the capabilities from the _capabilities.CapabilitiesRequestUrl
            // property which is NULL when the WmsClient is constructed from file.  Therefore
            // set _capabilities with the request url read from the file and then set _hasCapabilities to false.

            _capabilities = capabilities;
            _hasCapabilities = false;
        }

        //Used by Copy
        internal WmsClient(WmsClient wmsClient)
        {
            // Gets a fresh Capabilities object so the copy does not share mutable capability data
            // with the source.
            Capabilities ourCapabilities = new Capabilities();
            // Reading the source's Capabilities property can fetch them from the server first.
            // Only the version and the capabilities and map URLs are copied, and _hasCapabilities
            // stays false, so the copy fetches its own capabilities the first time they are needed.
            ICapabilities srcCapabilities = wmsClient.Capabilities;
            ourCapabilities.Version = srcCapabilities.Version;
            ourCapabilities.CapabilitiesRequestUrl = srcCapabilities.CapabilitiesRequestUrl;
            ourCapabilities.MapRequestUrl = srcCapabilities.MapRequestUrl;

            _capabilities = ourCapabilities;

            // string.Copy throws if the source has no SRS, so the source must have one set before
            // it is copied.
            _srs = string.Copy(wmsClient.Srs);
            _mimeType = (wmsClient.MimeType != null) ? string.Copy(wmsClient.MimeType) : null;
            _transparent = wmsClient.Transparent;
            _bgColor = wmsClient.BGColor;
            _exceptionType = (wmsClient.ExceptionType != null) ? string.Copy(wmsClient.ExceptionType) : null;
            // Each layer is rebuilt through WmsMapLayer's copy constructor, so later style or
            // bounds changes on the copy's layers are made on those copied objects.
            foreach (WmsMapLayer layer in wmsClient.Layers)
                _layerList.Add(new WmsMapLayer(layer));
        }

        // <summary>
        // Copies an equivilent WmsClient object
        // </summary>
        // <remarks>
        // Makes a copy that is separate from the original object.
        // The copy is equivilent to the original.
        // </remarks>
        public WmsClient Copy()
        {
            // Goes through the internal copy constructor, which may fetch the source's
            // capabilities first.
            return new WmsClient(this);
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Returns an image of the client.
        /// </summary>
        /// <returns>A byte[] from which any number of image types can be created.</returns>
        public byte[] GetMap(DRect aoi, int width, int height)
        {
            // The caller's rectangle is passed by value, so any change CheckBounds makes applies
            // only to this request.
            CheckBounds(ref aoi);
            // The array is empty here. MapDescription, which is evaluated as an argument before
            // the WmsMapRequest constructor runs, fills it with each layer's style in the same
            // reversed order as the layer names.
            string[] styleList = new string[_layerList.Count];
            WmsRequest wmsRequest = new WmsRequest(
                new WmsMapRequest(MapDescription(aoi, width, height, styleList), styleList, MimeType)
                    {
                        BGColor = _bgColor,
                        Transparency = _transparent
                    }
                , _capabilities.Version);
            // Exception format, extra query parameters and credentials come from the client's
            // current property values at the time of the call.
            wmsRequest.ExceptionType = ExceptionType;
            wmsRequest.UserDefinedParameters = UserDefinedParameters;
            wmsRequest.Credentials = Credentials;
            // The response bytes are returned unchanged; the image format is whatever MimeType
            // asked for.
            return WmsClientUtilities.GetMap(_capabilities.MapRequestUrl, wmsRequest);
        }

        /// <summary>
        /// Returns the feature information at a point of the client's map.
        /// </summary>
        /// <returns>A byte[] holding the server's response.</returns>
        public byte[] GetFeatureInfo(DRect aoi, int width, int height, string[] queryLayerList,
                                     Point queryPoint, string format)
        {
            // Asks the server for at most one feature.
            return GetFeatureInfo(aoi, width, height, queryLayerList, queryPoint, format, 1);
        }

        /// <summary>
        /// Returns the feature information at a point of the client's map.
        /// </summary>
        /// <returns>A byte[] holding the server's response.</returns>
        public byte[] GetFeatureInfo(DRect aoi, int width, int height, string[] queryLayerList,
                                     Point queryPoint, string format, int featureCount)
        {
            // The area and size must match the map the point was picked on, because the server
            // maps the pixel point back through the same description.
            CheckBounds(ref aoi);
            WmsRequest wmsRequest = new WmsRequest(
                new WmsFeatureInfoRequest(MapDescription(aoi, width, height), queryLayerList,
                                          queryPoint, format, _capabilities.Version)
                    {
                        FeatureCount = featureCount
                    }
                , _capabilities.Version);
            wmsRequest.ExceptionType = ExceptionType;
            wmsRequest.UserDefinedParameters = UserDefinedParameters;
            wmsRequest.Credentials = Credentials;
            // The request is sent to the map request URL from the capabilities.
            return WmsClientUtilities.GetFeatureInfo(_capabilities.MapRequestUrl, wmsRequest);
        }

        #region Save
        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one.
        /// </summary>
        internal void Save(string fileName)
        {
            // Create truncates an existing file, so no old bytes are left at its end.
            FileStream fs = new FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            // The stream overload only flushes the writer and does not close it, so this method
            // closes the file stream itself.
            Save(fs);
            fs.Flush();
            fs.Close();
        }

        internal void Save(Stream stream)
        {
            // UTF8Encoding(false) writes no byte-order mark at the start of the file.
            XmlTextWriter wr = new XmlTextWriter(stream, new System.Text.UTF8Encoding(false));
            wr.Indentation = 0;
            wr.WriteStartDocument();
            wr.WriteStartElement(XmlTags.MI_WMS_MapDefinition);
            // "1.0" is the version of the map-definition file layout. The server protocol version
            // is written separately in wms_version.
            wr.WriteAttributeString(XmlTags.version, "1.0");
            wr.WriteAttributeString(XmlTags.wms_version, _capabilities.Version);
            
            wr.WriteStartElement(XmlTags.HTTP);
            wr.WriteAttributeString(XmlTags.GetCapabilities, _capabilities.CapabilitiesRequestUrl);
            wr.WriteAttributeString(XmlTags.GetMap, _capabilities.MapRequestUrl);
            wr.WriteEndElement();

            wr.WriteStartElement(XmlTags.Exception);
            // These values are written as stored. The reader expects them under the same names
            // when the file is loaded again.
            wr.WriteAttributeString(XmlTags.format, _exceptionType);
            wr.WriteEndElement();

            wr.WriteStartElement(XmlTags.SRS);
            wr.WriteString(_srs);
            wr.WriteEndElement();

            wr.WriteStartElement(XmlTags.Image);
            // The colour is written as its signed 32-bit ARGB integer in invariant number format.
            wr.WriteAttributeString(XmlTags.bgcolor, XmlConvert.ToString(_bgColor.ToArgb()));
            wr.WriteAttributeString(XmlTags.transparent, XmlConvert.ToString(_transparent));
            wr.WriteAttributeString(XmlTags.format, _mimeType);
            wr.WriteEndElement();

            foreach (WmsMapLayer layer in _layerList)
            {
                wr.WriteStartElement(XmlTags.Layer);
                	wr.WriteStartElement(XmlTags.Name);
                		wr.WriteString(layer.Layer);
                	wr.WriteEndElement();
                wr.WriteStartElement(XmlTags.Style);
                wr.WriteString(layer.Style);
                wr.WriteEndElement();

                // Layer bounds come from the server capabilities, not from the stored layer, so
                // reading Capabilities here may fetch them from the server first. The first entry
                // is written as the lat/lon box and the rest as SRS-tagged boxes.
                WmsBounds[] bounds = Capabilities.GetLayer(layer.Layer).Bounds;

                wr.WriteStartElement(XmlTags.LatLonBoundingBox);
                wr.WriteAttributeString(XmlTags.minx, XmlConvert.ToString(bounds[0].Bounds.x1));
                wr.WriteAttributeString(XmlTags.miny, XmlConvert.ToString(bounds[0].Bounds.y1));
                wr.WriteAttributeString(XmlTags.maxx, XmlConvert.ToString(bounds[0].Bounds.x2));
                wr.WriteAttributeString(XmlTags.maxy, XmlConvert.ToString(bounds[0].Bounds.y2));
                wr.WriteEndElement();

                // Each extra entry carries its own SRS, so the file constructor can later pick the
                // one matching the SRS it has read.
                if (bounds.Length > 1)
                {
                    for (int i = 1; i < bounds.Length; i++)
                    {
                        wr.WriteStartElement(XmlTags.BoundingBox);
                        wr.WriteAttributeString(XmlTags.SRS, bounds[i].Srs);
                        wr.WriteAttributeString(XmlTags.minx, XmlConvert.ToString(bounds[i].Bounds.x1));
                        wr.WriteAttributeString(XmlTags.miny, XmlConvert.ToString(bounds[i].Bounds.y1));
                        wr.WriteAttributeString(XmlTags.maxx, XmlConvert.ToString(bounds[i].Bounds.x2));
                        wr.WriteAttributeString(XmlTags.maxy, XmlConvert.ToString(bounds[i].Bounds.y2));
                        wr.WriteEndElement();
                    }
                }
                wr.WriteEndElement();
            }
            wr.WriteEndElement();
            wr.WriteEndDocument();
            // Flush pushes the buffered XML into the stream but leaves it open, so the caller
            // still owns it and must close it.
            wr.Flush();
        }
        #endregion Save

        #region LayerManipulation

        /// <summary>
        /// Every public add path ends here. It marks both cached bounding boxes stale, then raises
        /// LayerAdded followed by the bounds and image-property events.
        /// </summary>
        protected void AddLayer(WmsMapLayer mapLayer)
        {
            _layerList.Add(mapLayer);
            _mbrIsCurrent = false;
            _latLongMbrIsCurrent = false;
            OnLayerAdded(new WmsLayerAddedEventArgs(mapLayer));
        }

        /// <summary>
        /// Add a new layer to the end of the list of layers.
        /// </summary>
        /// <param name="layer">The ILayer to add.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public void AddLayer(IWmsLayer layer)
        {
            // The cast picks the IWmsStyle overload rather than the string one; a null style
            // leaves the layer's style unset.
            AddLayer(layer, (IWmsStyle)null);
        }

        /// <summary>
        /// Add a new layer to the end of the list of layers.
        /// </summary>
        /// <param name="layer">The ILayer to add.</param>
        /// <param name="style">The IWmsStyle to add.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public void AddLayer(IWmsLayer layer, IWmsStyle style)
        {
            if (layer == null) throw new ArgumentNullException("layer");

            DRect llBounds;
            // Protocol versions 1.3.0 and later name lat/lon bounds "CRS:84", and earlier ones
            // "EPSG:4326". This overload reads the version from _capabilities without fetching the
            // full capabilities.
            if (Common.GetVersion(_capabilities.Version) >= SupportedVersions.Version130)
            {
                llBounds = GetBounds(layer, "CRS:84");
            }
            else
            {
                llBounds = GetBounds(layer, "EPSG:4326");
            }

            // If the layer has no bounds in the client's current SRS, GetBounds returns the
            // merge-initialised rectangle, and reading BoundingBox will then throw.
            DRect bounds = GetBounds(layer, Srs);
            AddLayer(new WmsMapLayer(layer.Name, style != null ? style.Name : null, llBounds, bounds));
        }

        /// <summary>
        /// Add a new layer to the end of the list of layers.
        /// </summary>
        /// <param name="layer">Name of the layer to add.</param>
        /// <param name="style">The style to add.</param>
        /// <exception cref="ArgumentException"></exception>
        public void AddLayer(string layer, string style)
        {
            // Unlike the IWmsLayer overload, this one reads Capabilities, which can fetch them
            // from the server, and rejects names the server does not list.
            if (layer == null) throw new ArgumentNullException("layer");
            ICapabilities capabilities = Capabilities;

            IWmsLayer wmsLayer = capabilities.GetLayer(layer);
            if (wmsLayer == null)
                throw new ArgumentException(
                    string.Format(WmsResourceManager.GetString("LayerNotDefined"), layer));

            DRect llBounds;
            if (Common.GetVersion(capabilities.Version) >= SupportedVersions.Version130)
            {
                llBounds = GetBounds(wmsLayer, "CRS:84");
            }
            else
            {
                llBounds = GetBounds(wmsLayer, "EPSG:4326");
            }

            DRect bounds = GetBounds(wmsLayer, Srs);
            AddLayer(new WmsMapLayer(layer, style, llBounds, bounds));
        }

        /// <summary>
        /// Add a new layer to the end of the list of layers.
        /// </summary>
        /// <param name="layerName">The name of the layer to add.</param>
        /// <exception cref="ArgumentException"></exception>
        public void AddLayer(string layerName)
        {
            // The cast picks the string-style overload, so the layer is added with no style.
            AddLayer(layerName, (string)null);
        }

        /// <summary>
        /// Used while loading a file, when the bounds come from the file rather than the
        /// capabilities.
        /// </summary>
        internal void AddLayer(string layer, string style, DRect latLonBoundingBox, DRect BoundingBox)
        {
            if (layer == null) throw new ArgumentNullException("layer");

            _layerList.Add(new WmsMapLayer(layer, style, latLonBoundingBox, BoundingBox));
        }


        public void RemoveLayer(int layerNumber)
        {
            // An out-of-range index throws from ArrayList before the cache flags change or any
            // event is raised.
            _layerList.RemoveAt(layerNumber);
            _mbrIsCurrent = false;
            _latLongMbrIsCurrent = false;

            OnLayerRemoved(new WmsLayerChangedEventArgs(layerNumber));
        }

        public void MoveLayerUp(int layerNumber)
        {
            // Index 0 is already first and cannot move up. An index at or past the count throws
            // from the ArrayList indexer.
            if (layerNumber <= 0) throw new ArgumentOutOfRangeException("layerNumber");

            object layer = _layerList[layerNumber];
            // Removes the layer and inserts it one place earlier: with [A, B, C] and index 2 the
            // list becomes [A, C, B]. The event carries the index the layer had before the move.
            _layerList.RemoveAt(layerNumber);
            _layerList.Insert(layerNumber - 1, layer);

            OnLayerMovedUp(new WmsLayerChangedEventArgs(layerNumber));
        }

        public void MoveLayerDown(int layerNumber)
        {
            // Moving the last layer down leaves the order unchanged. For [A, B, C] and index 2,
            // removal leaves a count of 2, and 3 > 2 appends C back at the end. Index 0 gives [B,
            // A, C].
            object layer = _layerList[layerNumber];
            _layerList.RemoveAt(layerNumber);
            if (layerNumber + 1 > _layerList.Count) _layerList.Add(layer);
            else _layerList.Insert(layerNumber + 1, layer);

            // The order changes only what is drawn, not the combined bounds, so just the
            // image-properties chain runs.
            OnLayerMovedDown(new WmsLayerChangedEventArgs(layerNumber));
        }

        public void ChangeStyle(int layerNumber, string styleName)
        {
            // The style names are compared with the case-sensitive culture comparison; when they
            // are equal, including both null, nothing changes and no event is raised.
            if (string.Compare(styleName, ((WmsMapLayer)_layerList[layerNumber]).Style) != 0)
            {
                ((WmsMapLayer)_layerList[layerNumber]).ChangeStyle(styleName);
                OnLayerStyleChanged(new WmsLayerChangedEventArgs(layerNumber));
            }
        }

        public int GetLayerIndex(WmsMapLayer layer)
        {
            // IndexOf uses the layer's Equals and returns -1 when the layer is not in the list.
            return _layerList.IndexOf(layer);
        }

        #endregion LayerManipulation

        #endregion Methods

        #region Properties

        public ICapabilities Capabilities
        {
            get
            {
                // Capabilities are fetched lazily, once, with the credentials and the user-defined
                // parameters.
                if (!_hasCapabilities)
                {
                    WmsRequest wmsRequest = WmsClientUtilities.GetCapabilitiesRequest(
                        _capabilities.Version,
                        UserDefinedParameters);
                    wmsRequest.Credentials = Credentials;
                    _capabilities = WmsClientUtilities.GetCapabilities(
                        _capabilities.CapabilitiesRequestUrl,
                        wmsRequest);
                    _hasCapabilities = true;
                }
                return _capabilities;
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so changing the list while enumerating it
        /// makes the enumerator throw.
        /// </summary>
        public IEnumerable Layers
        {
            get
            {
                return _layerList;
            }
        }

        /// <summary>
        /// Names come out in list order, index 0 first, unlike MapDescription, which reverses them.
        /// </summary>
        public string[] LayerNames
        {
            get
            {
                string[] names = new string[_layerList.Count];
                int index = 0;

                foreach (WmsMapLayer layer in Layers)
                    names[index++] = layer.Layer;
                return names;
            }
        }

        public bool HasLayers
        {
            get { return _layerList.Count > 0; }
        }

        /// <summary>
        /// A new sorted list is built on every read, and building it may fetch the capabilities.
        /// </summary>
        public IEnumerable SrsList
        {
            get { return GetSrsList(); }
        }

        public bool IsValidSrs(string srs)
        {
            // Contains on the sorted list uses exact, case-sensitive string equality.
            return GetSrsList().Contains(srs);
        }

        /// <summary>
        /// Builds the sorted set of SRS values offered by every listed layer. With layer 0 offering
        /// {EPSG:4326, EPSG:3857} and layer 1 offering {EPSG:3857, CRS:84}, the result is
        /// {EPSG:3857}. Layers the capabilities do not know are skipped, and if layer 0 is unknown
        /// the result is empty. With no layers the server is not contacted.
        /// </summary>
        private ArrayList GetSrsList()
        {
            ArrayList arrayList = new ArrayList();
            if (_layerList.Count > 0)
            {
                ICapabilities capabilities = Capabilities;
                //can't instaniate a WmsClient without at least one layers
                IWmsLayer layer = capabilities.GetLayer(((WmsMapLayer)_layerList[0]).Layer);

                if (layer != null)
                {
                    foreach (string srs in layer.Srs)
                        arrayList.Add(srs);

                    for (int i = 1; i < _layerList.Count; i++)
                    {
                        layer = capabilities.GetLayer(((WmsMapLayer)_layerList[i]).Layer);
                        if (layer != null)
                            arrayList = Intersects(arrayList, layer.Srs);
                    }
                }
            }
            arrayList.Sort();
            return arrayList;
        }

        /// <summary>
        /// The union of every layer's lat/lon box, cached until a layer is added or removed. With
        /// no layers it stays in the merge-initialised state.
        /// </summary>
        public DRect LatLonBoundingBox
        {
            get
            {
                if (!_latLongMbrIsCurrent)
                {
                    _latLongMbr = new DRect();
                    _latLongMbr.InitForMerging();
                    foreach (WmsMapLayer layer in _layerList)
                        _latLongMbr.MergeRects(layer.LatLonBoundingBox);
                    _latLongMbrIsCurrent = true;
                }
                return _latLongMbr;
            }
        }

        /// <summary>
        /// The union of every layer's box in the current SRS, cached until a layer is added or
        /// removed or the SRS changes.
        /// </summary>
        public DRect BoundingBox
        {
            get
            {
                if (!_mbrIsCurrent)
                {
                    _mbr = new DRect();
                    _mbr.InitForMerging();
                    // A merge-initialised rectangle marks a layer with no bounds in the current
                    // SRS; meeting one throws instead of merging a box that has no real extent.
                    DRect invalidBounds = new DRect();
                    invalidBounds.InitForMerging();
                    foreach (WmsMapLayer layer in _layerList)
                    {
                        if (layer.BoundingBox == invalidBounds)
                            throw new ApplicationException(
                                string.Format(WmsResourceManager.GetString("UnableToCalculateBounds"), _srs));
                        _mbr.MergeRects(layer.BoundingBox);
                    }
                    _mbrIsCurrent = true;
                }
                return _mbr;
            }
        }

        public string Srs
        {
            get
            {
                return _srs;
            }
            set
            {
                // Null throws. A value equal to the current one, by the case-sensitive culture
                // comparison, returns without recomputing bounds or raising events.
                if (value == null) throw new ArgumentNullException();
                if (string.Compare(_srs, value) != 0)
                {
                    _srs = value;
                    // Each layer's box is recomputed for the new SRS before the event, so handlers
                    // that read BoundingBox see the new values. This can fetch the capabilities.
                    ResetBounds(_srs);
                    OnClientSrsChanged(new WmsClientSrsChangedEventArgs(_srs));
                }
            }
        }

        public string MimeType
        {
            get
            {
                // When no type is set, the server's preferred format is looked up and stored, so
                // it is chosen once; this can fetch the capabilities.
                if (_mimeType == null)
                    _mimeType = PreferredMimeType();
                return _mimeType;
            }
            set
            {
                // The comparison runs before the null check, so setting null while no type is
                // stored returns without effect; any other null throws.
                if (string.Compare(_mimeType, value) != 0)
                {
                    if (value == null) throw new ArgumentNullException();
                    _mimeType = value;
                    OnClientImagePropertiesChanged(new EventArgs());
                }
            }
        }

        public bool Transparent
        {
            get
            {
                return _transparent;
            }
            set
            {
                if (_transparent != value)
                {
                    _transparent = value;
                    OnClientImagePropertiesChanged(new EventArgs());
                }
            }
        }

        public Color BGColor
        {
            get
            {
                return _bgColor;
            }
            set
            {
                // The colours are compared by ARGB value, so a named colour and an ARGB colour
                // with the same components count as equal and raise no event.
                if (_bgColor.ToArgb() != value.ToArgb())
                {
                    _bgColor = value;
                    OnClientImagePropertiesChanged(new EventArgs());
                }
            }
        }

        public string ExceptionType
        {
            get
            {
                return _exceptionType;
            }
            set
            {
                // Only null is rejected; the value is sent to the server as given.
                if (value == null) throw new ArgumentNullException();
                _exceptionType = value;
            }
        }

        /// <summary>
        /// A NameValueCollection which allows for the inclusion of userdefined parameters. If the same parameter is defined twice it is undefined which value will be used.
        /// </summary>
        public NameValueCollection UserDefinedParameters
        {
            get
            {
                return _userDefinedParameters;
            }
            set
            {
                _userDefinedParameters = value;
            }
        }

        /// <summary>
        /// Gets or sets the credentials for authenticating with the Url's Server
        /// </summary>
        public NetworkCredential Credentials
        {
            get
            {
                return _credentials;
            }
            set
            {
                _credentials = value;
            }
        }
        #endregion Properties

        #region Utility

        /// <summary>
        /// Version strings that start with "1.0" look for the format name "PNG"; later versions
        /// look for the MIME type "image/png". Versions shorter than three characters make
        /// Substring throw.
        /// </summary>
        string PreferredMimeType()
        {
            if (Capabilities.Version.Substring(0, 3) == "1.0")
                return PreferredMimeType("PNG");
            return PreferredMimeType("image/png");
        }
        /// <summary>
        /// The match ignores case and returns the server's own spelling. If no format matches, the
        /// first listed format is returned, or null when the server lists none.
        /// </summary>
        string PreferredMimeType(string mimeType)
        {
            foreach (string mimeTypeItem in Capabilities.MapFormats)
                if (string.Compare(mimeTypeItem, mimeType, true) == 0)
                    return mimeTypeItem;
            if (Capabilities.MapFormats.Length == 0) return null;
            return Capabilities.MapFormats[0];
        }

        /// <summary>
        /// Used for feature-info requests, which need no styles.
        /// </summary>
        WmsMapDescription MapDescription(DRect aoi, int width, int height)
        {
            return MapDescription(aoi, width, height, null);
        }

        /// <summary>
        /// Fills both arrays back to front, so list index 0 becomes the last entry. With layers [A,
        /// B, C], the server gets [C, B, A], and styleList lines up with those names entry for
        /// entry.
        /// </summary>
        WmsMapDescription MapDescription(DRect aoi, int width, int height, string[] styleList)
        {
            string[] layerList = new string[_layerList.Count];
            int idx = layerList.Length - 1;
            foreach (WmsMapLayer layer in Layers)
            {
                layerList[idx] = layer.Layer;
                if (styleList != null)
                    styleList[idx] = layer.Style;
                idx--;
            }

            return new WmsMapDescription(layerList, Srs, aoi, width, height, _capabilities.Version);
        }

        /// <summary>
        /// Only the SRS-specific boxes are recomputed, because lat/lon boxes do not depend on the
        /// SRS; so only _mbrIsCurrent is cleared.
        /// </summary>
        void ResetBounds(string srs)
        {
            ICapabilities capabilities = Capabilities;
            foreach (WmsMapLayer layer in Layers)
                layer.BoundingBox = GetBounds(capabilities.GetLayer(layer.Layer), srs);
            _mbrIsCurrent = false;
        }

        /// <summary>
        /// Returns the layer's box in the given SRS, or a merge-initialised rectangle when the
        /// layer is null or has no box in that SRS. Callers treat that rectangle as unknown bounds.
        /// </summary>
        static DRect GetBounds(IWmsLayer layer, string srs)
        {
            DRect bounds = new DRect();
            bounds.InitForMerging();
            if (layer != null)
            {
                WmsBounds wmsBounds = layer.GetBounds(srs);
                if (wmsBounds != null)
                    bounds = wmsBounds.Bounds;
            }
            return bounds;
        }

        /// <summary>
        /// Keeps the items of b that also occur in a, in b's order, and then sorts them. A
        /// duplicate in b is added once for each time it occurs.
        /// </summary>
        internal static ArrayList Intersects(ArrayList a, IEnumerable b)
        {
            ArrayList result = new ArrayList();
            foreach (object item in b)
                if (a.Contains(item))
                    result.Add(item);
            result.Sort();
            return result;
        }

        /// <summary>
        /// The rectangle is passed by reference so the version- and SRS-dependent adjustment in the
        /// utility class is written back to the caller's copy.
        /// </summary>
        bool CheckBounds(ref DRect bounds)
        {
            return WmsClientUtilities.CheckBounds(ref bounds, _capabilities.Version, _srs);
        }

        #endregion Utility

        #region Members

        /// <summary>
        /// False when _capabilities holds only the version and URLs. The Capabilities getter then
        /// fetches the full set on its next read.
        /// </summary>
        bool _hasCapabilities;
        ICapabilities _capabilities;

        string _srs;
        string _mimeType;
        bool _transparent;
        Color _bgColor = Color.White;
        /// <summary>
        /// The 1.1.1 default applies until a constructor sets one for the actual version, or a
        /// file's Exception element replaces it.
        /// </summary>
        string _exceptionType = WmsRequest.DefaultWmsExceptionType("1.1.1");

        /// <summary>
        /// Holds WmsMapLayer objects, cast back to that type wherever they are read.
        /// </summary>
        ArrayList _layerList = new ArrayList();
        /// <summary>
        /// Cleared by layer add and remove and by an SRS change, and set again when BoundingBox
        /// rebuilds _mbr.
        /// </summary>
        bool _mbrIsCurrent = false;
        bool _latLongMbrIsCurrent = false;

        DRect _mbr = new DRect(0, 0, 0, 0);
        DRect _latLongMbr = new DRect(0, 0, 0, 0);

        NameValueCollection _userDefinedParameters;
        NetworkCredential _credentials;
        #endregion Members

        #region Events

        #region LayerEvents

        /// <summary>
        /// The LayerAdded event handler.
        /// </summary>
        public delegate void LayerAddedHandler(WmsClient client, WmsMapLayer layer);
        /// <summary>
        /// The LayerAdded event.
        /// </summary>
        public event LayerAddedHandler LayerAdded;
        /// <summary>
        /// Called when a layer is added to the client.
        /// </summary>
        /// <param name="e">The event parameters.</param>
        protected virtual void OnLayerAdded(WmsLayerAddedEventArgs e)
        {
            // A null argument raises nothing. Otherwise LayerAdded runs first, then
            // ClientBoundsChanged, then ClientImagePropertiesChanged, because a new layer changes
            // both the extent and the image.
            if (e != null)
            {
                if (LayerAdded != null) LayerAdded(this, e.Layer);
                OnClientBoundsChanged(e);
            }
        }

        /// <summary>
        /// The LayerRemoved event handler.
        /// </summary>
        public delegate void LayerRemovedHandler(WmsClient client, int layer);
        /// <summary>
        /// The LayerRemoved event.
        /// </summary>
        public event LayerRemovedHandler LayerRemoved;
        /// <summary>
        /// Called when a layer is removed from the client.
        /// </summary>
        /// <param name="e">The event parameters.</param>
        protected virtual void OnLayerRemoved(WmsLayerChangedEventArgs e)
        {
            if (e != null)
            {
                // Handlers receive the index the layer had before it was removed, so it no longer
                // addresses that layer.
                if (LayerRemoved != null) LayerRemoved(this, e.Index);
                OnClientBoundsChanged(e);
            }
        }

        /// <summary>
        /// The LayerMoveUp event handler.
        /// </summary>
        public delegate void LayerMovedUpHandler(WmsClient client, int layer);
        /// <summary>
        /// The LayerMoveUp event.
        /// </summary>
        public event LayerMovedUpHandler LayerMovedUp;
        /// <summary>
        /// Called when a layer is moved up in the client.
        /// </summary>
        /// <param name="e">The event parameters.</param>
        protected virtual void OnLayerMovedUp(WmsLayerChangedEventArgs e)
        {
            if (e != null)
            {
                // Handlers receive the old index; the layer is now at index - 1.
                if (LayerMovedUp != null) LayerMovedUp(this, e.Index);
                OnClientImagePropertiesChanged(e);
            }
        }

        /// <summary>
        /// The LayerMoveDown event handler.
        /// </summary>
        public delegate void LayerMovedDownHandler(WmsClient client, int layer);
        /// <summary>
        /// The LayerMoveDown event.
        /// </summary>
        public event LayerMovedDownHandler LayerMovedDown;
        /// <summary>
        /// Called when a layer is moved down in the client.
        /// </summary>
        /// <param name="e">The event parameters.</param>
        protected virtual void OnLayerMovedDown(WmsLayerChangedEventArgs e)
        {
            if (e != null)
            {
                // Handlers receive the old index; the layer is now one place later unless it was
                // already last.
                if (LayerMovedDown != null) LayerMovedDown(this, e.Index);
                OnClientImagePropertiesChanged(e);
            }
        }

        /// <summary>
        /// The LayerStyleChanged event handler.
        /// </summary>
        public delegate void LayerStyleChangedHandler(WmsClient client, int layer);
        /// <summary>
        /// The LayerStyleChanged event.
        /// </summary>
        public event LayerStyleChangedHandler LayerStyleChanged;
        /// <summary>
        /// Called when a style is changed.
        /// </summary>
        /// <param name="e">The event parameters.</param>
        protected virtual void OnLayerStyleChanged(WmsLayerChangedEventArgs e)
        {
            if (e != null)
            {
                // Handlers receive the index of the layer whose style changed; the new style is
                // already stored when they run.
                if (LayerStyleChanged != null) LayerStyleChanged(this, e.Index);
                OnClientImagePropertiesChanged(e);
            }
        }

        #endregion LayerEvents

        /// <summary>
        /// The ClientSrsChanged event handler.
        /// </summary>
        public delegate void ClientSrsChangedHandler(WmsClient client, string srs);
        /// <summary>
        /// The ClientSrsChanged event.
        /// </summary>
        public event ClientSrsChangedHandler ClientSrsChanged;
        /// <summary>
        /// Called when the client SRS is changed.
        /// </summary>
        /// <param name="e">The event parameters.</param>
        protected virtual void OnClientSrsChanged(WmsClientSrsChangedEventArgs e)
        {
            if (e != null)
            {
                // The new SRS is passed on, and the bounds and image-property events follow
                // because both the extent and the image depend on it.
                if (ClientSrsChanged != null) ClientSrsChanged(this, e.Srs);
                OnClientBoundsChanged(e);
            }
        }

        /// <summary>
        /// The ClientBoundsChanged event handler.
        /// </summary>
        public delegate void ClientBoundsChangedHandler(WmsClient client);
        /// <summary>
        /// The ClientBoundsChanged event.
        /// </summary>
        public event ClientBoundsChangedHandler ClientBoundsChanged;

        /// <summary>
        /// The ClientImagePropertiesChanged event handler.
        /// </summary>
        public delegate void ClientImagePropertiesChangedHandler(WmsClient client);
        /// <summary>
        /// The ClientImagePropertiesChanged event.
        /// </summary>
        public event ClientImagePropertiesChangedHandler ClientImagePropertiesChanged;
        /// <summary>
        /// Called when the image changes (Srs is changed, transparency, etc).
        /// </summary>
        /// <param name="e">The event parameters.</param>
        protected virtual void OnClientImagePropertiesChanged(EventArgs e)
        {
            // This is the last link of every event chain and raises only
            // ClientImagePropertiesChanged.
            if (e != null)
                if (ClientImagePropertiesChanged != null) ClientImagePropertiesChanged(this);
        }

        /// <summary>
        /// Called when the Client Bounding Box Changes (Srs is changed, LayerAdded or Deleted).
        /// </summary>
        /// <param name="e">The event parameters.</param>
        protected virtual void OnClientBoundsChanged(EventArgs e)
        {
            if (e != null)
            {
                // ClientBoundsChanged always runs before ClientImagePropertiesChanged, so a
                // handler of the first sees the image event still to come.
                if (ClientBoundsChanged != null) ClientBoundsChanged(this);
                OnClientImagePropertiesChanged(e);
            }
        }
        #endregion Events
    }
}
