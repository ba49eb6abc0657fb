/*
 * Serializes a ServerConfiguration into a WMS capabilities XML document on a stream the caller
 * supplies. It picks between a namespaced, schema-based layout and an older DTD-based layout by
 * comparing the requested version with SupportedVersions.Version130. A static Write call creates a
 * private instance that owns one XmlTextWriter, and the instance Write emits the Service section,
 * the Request operations, the Exception formats and the layer tree before the writer is flushed
 * and closed. WriteCapabilitiesLayer recurses through the layer tree and hands bounds, bounding
 * boxes, attribution, metadata, feature lists and legends to helper methods. All of these append
 * to the same shared writer at its current position, so the call order here fixes the element
 * order of the output.
 */
using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Xml;
using System.Web.Configuration;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using TeltaTro.Engine;


namespace TeltaTro.Wms
{
    /// <summary>
    /// Builds the WMS Capabilities XML document from a ServerConfiguration
    /// instance.
    /// </summary>
    internal class CapabilitiesWriter
    {
        /// <summary>
        /// The single writer every method appends to. Helpers write into whatever element their
        /// caller left open, so start and end calls must stay balanced across methods.
        /// </summary>
        private XmlTextWriter _writer;

        // The URL of the DTD for the capabilities document defaults to the official WMS DTD, but an application
        // setting can be used to redefine the URL. This allows the DTD to be served from a local folder, so that
        // a server running behind a firewall can still publish its capabilities.
        private const string _dtdUrlParamKey = @"dtdUrlCapabilities";
        private const string _dtdUrlDefault = "http://schemas.opengis.net/wms/1.1.1/capabilities_1_1_1.dtd";

        /// <summary>
        /// Private, so instances exist only inside the static Write methods, which pair
        /// construction with Close. UTF8Encoding(false) makes the output UTF-8 without a byte order
        /// mark.
        /// </summary>
        private CapabilitiesWriter(Stream outputStream)
        {
            _writer = new XmlTextWriter(outputStream, new UTF8Encoding(false));
        }

        /// <summary>
        /// Closing an XmlTextWriter also closes the stream it wraps, so the caller's output stream
        /// cannot be written to after a static Write returns.
        /// </summary>
        private void Close()
        {
            _writer.Flush();
            _writer.Close();
        }

        /// <summary>
        /// Convenience overload that always writes the "1.3.0" layout. The version string is passed
        /// unchanged to the root element's version attribute.
        /// </summary>
        public static void Write(Stream outputStream, ServerConfiguration config)
        {
            CapabilitiesWriter cw = new CapabilitiesWriter(outputStream);
            cw.Write(config, "1.3.0"); // by default, write out 1.3.0 capabilities
            cw.Close();
        }

        /// <summary>
        /// Version-selecting overload. Common.GetVersion parses strVersion for the layout
        /// decisions, but the string exactly as given is what appears in the root version
        /// attribute.
        /// </summary>
        public static void Write(Stream outputStream, ServerConfiguration config, string strVersion)
        {
            CapabilitiesWriter cw = new CapabilitiesWriter(outputStream);
            cw.Write(config, strVersion);

            cw.Close();
        }

        /// <summary>
        /// Emits the whole document in a fixed sequence: the root element, then Service, then
        /// Capability containing Request, Exception and the root Layer, then closes everything and
        /// flushes. It does not close the writer; the static callers do that.
        /// </summary>
        private void Write(ServerConfiguration config, string strVersion)
        {
            // Writes the XML declaration. It must come before the DOCTYPE that the older layout
            // writes below.
            _writer.WriteStartDocument();

            // Obtain the URL for the DTD from the web configuration file
            string dtdUrl = WebConfigurationManager.AppSettings[CapabilitiesWriter._dtdUrlParamKey];
            // A missing app setting yields null, so the default DTD URL is used. A value that is
            // present is normalized through Uri; a malformed or relative value makes the Uri
            // constructor throw UriFormatException, which also falls back to the default.
            if (dtdUrl == null)
                dtdUrl = CapabilitiesWriter._dtdUrlDefault;
            else
            {
                try
                {
                    dtdUrl = new Uri(dtdUrl).ToString();
                }
                catch (System.UriFormatException)
                {
                    dtdUrl = CapabilitiesWriter._dtdUrlDefault;
                }
                catch (System.NullReferenceException)
                {
                    dtdUrl = CapabilitiesWriter._dtdUrlDefault;
                }
            }

            // The parsed version drives every layout choice below, both in this method and in the
            // helpers it is passed to.
            System.Version version = Common.GetVersion(strVersion);
            
            // Versions at or above SupportedVersions.Version130 get a namespaced root element with
            // an XSD schemaLocation and no DOCTYPE. Older versions get a DOCTYPE pointing at
            // dtdUrl, so the DTD URL computed above only affects the older path.
            if (version >= SupportedVersions.Version130)
            {
                
                // This code writes the request type as:
                // <WMS_Capabilities version="1.3.0" xmlns="http://www.opengis.net/wms" xmlns:xlink="http://www.w3.org/1999/xlink">
                _writer.WriteStartElement("WMS_Capabilities", "http://www.opengis.net/wms");

                // NOTE: The spec says that the xmlns:xlink attribute should be present in the above tag. When it is left in
                // the WriteStartElement the attribute never appears in the output xml, for some reason the above constructor
                // does not add it like the other elements are added
                _writer.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance",
                    "http://www.opengis.net/wms http://schemas.opengis.net/wms/1.3.0/capabilities_1_3_0.xsd");
            }
            else
            {
                // The public identifier is null, so only the system identifier dtdUrl is written.
                // The last argument is an internal subset that declares VendorSpecificCapabilities
                // as an EMPTY element.
                _writer.WriteDocType("WMT_MS_Capabilities", null, dtdUrl, "<!ELEMENT VendorSpecificCapabilities EMPTY>");
                _writer.WriteStartElement("WMT_MS_Capabilities");
            }

            // Lands on whichever root element was just opened, since that is the writer's current
            // open element on both paths.
            _writer.WriteAttributeString("version", strVersion);
            _writer.WriteStartElement("Service");

            // mandatory elements within service node
            _writer.WriteElementString("Name", config.Name);
            _writer.WriteElementString("Title", config.Title);

            _writer.WriteElementString("Abstract", config.Abstract);

            // Keywords that are optional
            if (config.KeywordListWithVocab != null && config.KeywordListWithVocab.Length > 0)
            {
                _writer.WriteStartElement("KeywordList");
                foreach (WMSKeyWord keyword in config.KeywordListWithVocab)
                {
                    _writer.WriteStartElement("Keyword");
                    // The vocabulary attribute is written only in the newer layout and only when
                    // non-empty; older output keeps just the keyword text.
                    if (version >= SupportedVersions.Version130 && (!string.IsNullOrEmpty(keyword.Vocabulary)))
                        _writer.WriteAttributeString("vocabulary", keyword.Vocabulary);
                    _writer.WriteValue(keyword.Keyword);
                    _writer.WriteEndElement();
                }
                _writer.WriteEndElement();
            }

            // mandatory element on service node
            _writer.WriteStartElement("OnlineResource");
            // Binds the xlink prefix explicitly on this element by writing an attribute in the
            // reserved xmlns namespace, so the xlink:type and xlink:href attributes that follow
            // resolve on the same element. Every OnlineResource in this class repeats this
            // declaration.
            _writer.WriteAttributeString("xmlns", "xlink", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/1999/xlink");
            _writer.WriteAttributeString("xlink", "type", "http://www.w3.org/1999/xlink", "simple");
            // The href is the server's BaseUrl, the same URL that is advertised for each operation
            // in the Request section.
            _writer.WriteAttributeString("xlink", "href", "http://www.w3.org/1999/xlink",
                config.BaseUrl);
            _writer.WriteEndElement();

            // Optional element for contact info
            if (config.ContactInformation != null)
            {
                // Inside ContactInformation, each single-value element is written only when its
                // value is non-null, in the order shown. Once ContactPersonPrimary or
                // ContactAddress exists, all of its children are written without null checks.
                _writer.WriteStartElement("ContactInformation");
                if (config.ContactInformation.ContactPersonPrimary != null)
                {
                    _writer.WriteStartElement("ContactPersonPrimary");
                    _writer.WriteElementString("ContactPerson", config.ContactInformation.ContactPersonPrimary.ContactPerson);
                    _writer.WriteElementString("ContactOrganization", config.ContactInformation.ContactPersonPrimary.ContactOrganization);
                    _writer.WriteEndElement();
                }
                if (config.ContactInformation.ContactPosition != null) // Mandatory if you have ContactPerson in that group
                    _writer.WriteElementString("ContactPosition", config.ContactInformation.ContactPosition);

                if (config.ContactInformation.ContactAddress != null)
                {
                    _writer.WriteStartElement("ContactAddress");
                    _writer.WriteElementString("AddressType", config.ContactInformation.ContactAddress.AddressType);
                    _writer.WriteElementString("Address", config.ContactInformation.ContactAddress.Address);
                    _writer.WriteElementString("City", config.ContactInformation.ContactAddress.City);
                    _writer.WriteElementString("StateOrProvince", config.ContactInformation.ContactAddress.StateOrProvince);
                    _writer.WriteElementString("PostCode", config.ContactInformation.ContactAddress.PostCode);
                    _writer.WriteElementString("Country", config.ContactInformation.ContactAddress.Country);
                    _writer.WriteEndElement();
                }
                if (config.ContactInformation.ContactVoiceTelephone != null)
                    _writer.WriteElementString("ContactVoiceTelephone", config.ContactInformation.ContactVoiceTelephone);
                if (config.ContactInformation.ContactFacsimileTelephone != null)
                    _writer.WriteElementString("ContactFacsimileTelephone", config.ContactInformation.ContactFacsimileTelephone);
                if (config.ContactInformation.ContactElectronicMailAddress != null)
                    _writer.WriteElementString("ContactElectronicMailAddress", config.ContactInformation.ContactElectronicMailAddress);

                _writer.WriteEndElement();
            }

            // Fees is always written in the Service section. A null or empty configured value
            // becomes the literal "none"; for example, Fees = "" writes <Fees>none</Fees>.
            if (config.Fees == null || config.Fees.Length == 0)
            {
                _writer.WriteElementString("Fees", "none"); // mandatory element on service node
            }
            else
            {
                _writer.WriteElementString("Fees", config.Fees);
            }

            // Uses the same substitution as Fees: a null or empty AccessConstraints value becomes
            // "none".
            if (config.AccessConstraints == null || config.AccessConstraints.Length == 0)
            {
                _writer.WriteElementString("AccessConstraints", "none"); // mandatory
            }
            else
            {
                _writer.WriteElementString("AccessConstraints", config.AccessConstraints);
            }


            // Closes Service. The Capability and Request elements opened next stay open until near
            // the end of this method.
            _writer.WriteEndElement(); //service
            _writer.WriteStartElement("Capability");
            _writer.WriteStartElement("Request");


            _writer.WriteStartElement("GetCapabilities");

        
            // The older capabilities MIME type is listed for every version; the newer layout adds
            // text/xml as a second format.
            _writer.WriteElementString("Format", "application/vnd.ogc.wms_xml"); // mandatory elements
            if (version >= SupportedVersions.Version130)
                _writer.WriteElementString("Format", "text/xml");
            // This might be more elegant if it used generic types for writing the tree structures, but since there are
            // 3 nested levels which I think is unique, I didn't feel it was worthwhile
            _writer.WriteStartElement("DCPType");
            _writer.WriteStartElement("HTTP");
            _writer.WriteStartElement("Get");
            _writer.WriteStartElement("OnlineResource");
            _writer.WriteAttributeString("xmlns", "xlink", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/1999/xlink");
            _writer.WriteAttributeString("xlink", "type", "http://www.w3.org/1999/xlink", "simple");
            _writer.WriteAttributeString("xlink", "href", "http://www.w3.org/1999/xlink",
                config.BaseUrl);
            // The five end calls close OnlineResource, Get, HTTP, DCPType and finally
            // GetCapabilities, in that order. The GetMap and GetFeatureInfo blocks below close the
            // same way.
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteEndElement();

            _writer.WriteStartElement("GetMap");
            // Lists each MIME type from ExportFormatMimeType.SupportedMimeTypes that is not in
            // config.ExcludedMimeTypes, in the order of the supported list. ExcludedMimeTypes
            // defaults to an empty array, so with no exclusions every supported type is listed.
            foreach (string mime_type in ExportFormatMimeType.SupportedMimeTypes)
                if (Array.IndexOf(config.ExcludedMimeTypes, mime_type) == -1)
                    _writer.WriteElementString("Format", mime_type); // mandatory element

            _writer.WriteStartElement("DCPType");
            _writer.WriteStartElement("HTTP");
            _writer.WriteStartElement("Get");
            _writer.WriteStartElement("OnlineResource");
            _writer.WriteAttributeString("xmlns", "xlink", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/1999/xlink");
            _writer.WriteAttributeString("xlink", "type", "http://www.w3.org/1999/xlink", "simple");
            _writer.WriteAttributeString("xlink", "href", "http://www.w3.org/1999/xlink",
                config.BaseUrl);
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteEndElement();

            // When DisableFeatureInfo is set, the GetFeatureInfo operation is left out of the
            // Request section entirely.
            if (!config.DisableFeatureInfo)
            {
                _writer.WriteStartElement("GetFeatureInfo");
                _writer.WriteElementString("Format", "application/x-teltatro-gml3"); // mandatory elements
                _writer.WriteElementString("Format", "text/plain");

                _writer.WriteStartElement("DCPType");
                _writer.WriteStartElement("HTTP");
                _writer.WriteStartElement("Get");
                _writer.WriteStartElement("OnlineResource");
                _writer.WriteAttributeString("xmlns", "xlink", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/1999/xlink");
                _writer.WriteAttributeString("xlink", "type", "http://www.w3.org/1999/xlink", "simple");
                _writer.WriteAttributeString("xlink", "href", "http://www.w3.org/1999/xlink",
                    config.BaseUrl);
                _writer.WriteEndElement();
                _writer.WriteEndElement();
                _writer.WriteEndElement();
                _writer.WriteEndElement();
                _writer.WriteEndElement();
            }
            // Closes Request. Exception and the root Layer are then written as its siblings inside
            // Capability.
            _writer.WriteEndElement();

            WriteExceptions(version);

            // Writes the whole layer tree starting at the root. Recursion nests each child inside
            // its parent's Layer element.
            WriteCapabilitiesLayer(config.LayerManager.RootLayer, version);

            // Closes Capability.
            _writer.WriteEndElement();
            _writer.WriteEndElement(); // root capabilities element
            _writer.WriteEndDocument();

            // Pushes buffered output to the stream; the writer stays open until Close.
            _writer.Flush();
        }

        /// <summary>
        /// Writes one Layer element and, recursively, all of its descendants before closing it, so
        /// the XML nesting mirrors the LayerList nesting. The recursion is as deep as the layer
        /// tree.
        /// </summary>
        private void WriteCapabilitiesLayer(LayerDefinition layer, System.Version version)
        {
            _writer.WriteStartElement("Layer");
            // Mandatory attribute.  Indicates the layer can be used in a GetFeatureInfo request.
            _writer.WriteAttributeString("queryable",  (layer.IsQueryable ? "1" : "0"));

            // Optional element to identify the name of the layer. 
            if (layer.Name != null)
            {
                _writer.WriteElementString("Name", layer.Name);
            }

            // Mandatory element to identify the title of the layer.
            _writer.WriteElementString("Title", layer.Title);

            // Optional element describing the layer.
            if (layer.Abstract != null)
            {
                _writer.WriteElementString("Abstract", layer.Abstract);
            }

            // Optional keywords describing the layer. 
            if (layer.KeywordListWithVocab != null && layer.KeywordListWithVocab.Length > 0)
            {
                _writer.WriteStartElement("KeywordList");
                foreach (WMSKeyWord keyword in layer.KeywordListWithVocab)
                {
                    _writer.WriteStartElement("Keyword");
                    if (version >= SupportedVersions.Version130 && (!string.IsNullOrEmpty(keyword.Vocabulary)))
                        _writer.WriteAttributeString("vocabulary", keyword.Vocabulary);
                    _writer.WriteValue(keyword.Keyword);
                    _writer.WriteEndElement();
                }
                _writer.WriteEndElement();
            }

            // Optional: Srs change the Name of element depending on version

            string tagName = version >= SupportedVersions.Version130 ? "CRS" : "SRS";
            // The same SrsList entries become CRS elements in the newer layout and SRS elements in
            // the older one. A null list writes none.
            if (layer.SrsList != null)
            {
                foreach (string srsString in layer.SrsList)
                    _writer.WriteElementString(tagName, srsString);
            }

            // The geographic bounds of the layer
            WriteLayerBounds(layer, version);

            // Only the newer layout gets per-SRS BoundingBox elements; older output carries only
            // the LatLonBoundingBox written by WriteLayerBounds.
            if (version >= SupportedVersions.Version130)
            {
                // Bounding box of the layer in each of its coordinate reference systems
                WriteBoundingBox(layer, version);
            }




            // Optional: attribution of the layer
            WriteAttribution(layer);


            // Optional: metadata URLs of the layer
            WriteMetadata(layer);

            // Optional: feature list URLs of the layer
            WriteFeatureListURLs(layer);


            //Mandatory: Add the styles to the inteface
            StyleDefinition[] styleDefinitions = layer.StyleSet;
            // A child's StyleSet already contains the parent's styles followed by its own, so any
            // style also in the parent's StyleSet is skipped here to avoid repeating inherited
            // styles. The root layer compares against an empty array and writes all of its styles.
            System.Collections.IList styleDefinitionsParent = (layer.Parent != null) ? layer.Parent.StyleSet : new StyleDefinition[0];



            if (styleDefinitions != null)
            {

                // Contains uses StyleDefinition.Equals, which compares name, title, abstract and
                // style string. For example, if the parent has [A] and the child's own set is [B],
                // the child's StyleSet is [A, B]; A is found in the parent set and skipped, so
                // only B is written under the child.
                foreach (StyleDefinition style in styleDefinitions)
                    if (!styleDefinitionsParent.Contains(style))
                    {
                        _writer.WriteStartElement("Style");
                        _writer.WriteElementString("Name", style.Name);
                        _writer.WriteElementString("Title", style.Title);
                        // An empty or null style abstract produces no Abstract element.
                        if (style.Abstract != null && style.Abstract.Length > 0)
                            _writer.WriteElementString("Abstract", style.Abstract);
                        // Optional and is only for version 1.1.0 or higher
                        if (version >= SupportedVersions.Version110)
                            WriteLegendURL(style);
                        _writer.WriteEndElement();
                    }
            }

            // Optional if version is 1.3.0
            if (version >= SupportedVersions.Version130)
            {

                // Zero is the unset default of these double fields, so a zero denominator writes
                // no element. XmlConvert.ToString uses invariant formatting, so the decimal
                // separator is a dot whatever the server locale.
                if (layer.MinScaleDenominator != 0.0)
                    _writer.WriteElementString("MinScaleDenominator", XmlConvert.ToString(layer.MinScaleDenominator));
                if (layer.MaxScaleDenominator != 0.0)
                    _writer.WriteElementString("MaxScaleDenominator", XmlConvert.ToString(layer.MaxScaleDenominator));
            }

            // Child layers come after all of this layer's own elements, so nested Layer elements
            // are the last children of their parent.
            if (layer.LayerList != null && layer.LayerList.Length > 0)
            {
                foreach (LayerDefinition childLayer in layer.LayerList)
                    WriteCapabilitiesLayer(childLayer, version);
            }

            // Closes this layer's element only after every descendant has been written.
            _writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one LegendURL per entry in style.Legends; a null style or a null Legends array
        /// writes nothing. The xlink:type comes from each legend's OnlineResourceType rather than
        /// the fixed "simple" used for operation URLs.
        /// </summary>
        private void WriteLegendURL(StyleDefinition style)
        {
            if (style != null && style.Legends != null)
            {
                foreach (Legends style_legends in style.Legends)
                {
                    _writer.WriteStartElement("LegendURL");
                    _writer.WriteAttributeString("width", style_legends.Width.ToString());
                    _writer.WriteAttributeString("height", style_legends.Height.ToString());
                    _writer.WriteElementString("Format", style_legends.ImageFormat);
                    _writer.WriteStartElement("OnlineResource");
                    _writer.WriteAttributeString("xmlns", "xlink", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/1999/xlink");
                    _writer.WriteAttributeString("xlink", "type", "http://www.w3.org/1999/xlink",
                        style_legends.OnlineResourceType);
                    _writer.WriteAttributeString("xlink", "href", "http://www.w3.org/1999/xlink",
                        style_legends.LegendURL);
                    _writer.WriteEndElement();
                    _writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Writes one MetadataURL element per entry, each with a type attribute, a Format and an
        /// OnlineResource. A null layer or a null Metadatas array writes nothing.
        /// </summary>
        private void WriteMetadata(LayerDefinition layer)
        {
            if (layer != null && layer.Metadatas != null)
            {
                foreach (Metadata metadata in layer.Metadatas)
                {
                    _writer.WriteStartElement("MetadataURL");

                    //Mandatory Attribute 
                    _writer.WriteAttributeString("type", metadata.Type);

                    // Mandatory
                    _writer.WriteElementString("Format", metadata.MetadataFormat);

                    _writer.WriteStartElement("OnlineResource");
                    _writer.WriteAttributeString("xmlns", "xlink", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/1999/xlink");
                    _writer.WriteAttributeString("xlink", "type", "http://www.w3.org/1999/xlink",
                        metadata.OnlineResourceType);
                    _writer.WriteAttributeString("xlink", "href", "http://www.w3.org/1999/xlink",
                        metadata.MetadataURL);
                    _writer.WriteEndElement();
                    _writer.WriteEndElement();
              }
             }
        }
        /// <summary>
        /// Writes a single Attribution element holding a Title, an OnlineResource and a LogoURL.
        /// Nothing is written when the layer has no LayerAttribution.
        /// </summary>
        private void WriteAttribution(LayerDefinition layer)
        {
             if (layer != null && layer.LayerAttribution != null)
            {
            _writer.WriteStartElement("Attribution");

            _writer.WriteElementString("Title", layer.LayerAttribution.Title);

            _writer.WriteStartElement("OnlineResource");
            _writer.WriteAttributeString("xmlns", "xlink", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/1999/xlink");
            _writer.WriteAttributeString("xlink", "type", "http://www.w3.org/1999/xlink",  layer.LayerAttribution.URL.ResourceType);
            _writer.WriteAttributeString("xlink", "href", "http://www.w3.org/1999/xlink",   layer.LayerAttribution.URL.URL);
            _writer.WriteEndElement();

            // LogoURL stays open for its Format and OnlineResource children. The end call after
            // the inner OnlineResource closes LogoURL, and the one after it closes Attribution.
            _writer.WriteStartElement("LogoURL");
                _writer.WriteAttributeString("height",   layer.LayerAttribution.UrlLogo.Height.ToString());
                _writer.WriteAttributeString("width",   layer.LayerAttribution.UrlLogo.Width.ToString());

                // Mandatory
                _writer.WriteElementString("Format",layer.LayerAttribution.UrlLogo.ResourceInformation.Format);
                _writer.WriteStartElement("OnlineResource");
                _writer.WriteAttributeString("xmlns", "xlink", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/1999/xlink");
                _writer.WriteAttributeString("xlink", "type", "http://www.w3.org/1999/xlink",  layer.LayerAttribution.UrlLogo.ResourceInformation.OnLineResource.ResourceType);
                _writer.WriteAttributeString("xlink", "href", "http://www.w3.org/1999/xlink",   layer.LayerAttribution.UrlLogo.ResourceInformation.OnLineResource.URL);
                _writer.WriteEndElement();
            _writer.WriteEndElement();

            _writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes one FeatureListURL per entry, with the same null handling and shape as
        /// WriteMetadata but no type attribute.
        /// </summary>
        private void WriteFeatureListURLs(LayerDefinition layer)
        {
            if (layer != null && layer.FeatureLists != null)
            {
                foreach (FeatureList featurelist in layer.FeatureLists)
                {
                    _writer.WriteStartElement("FeatureListURL");

                    // Mandatory
                    _writer.WriteElementString("Format", featurelist.Format);

                    _writer.WriteStartElement("OnlineResource");
                    _writer.WriteAttributeString("xmlns", "xlink", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/1999/xlink");
                    _writer.WriteAttributeString("xlink", "type", "http://www.w3.org/1999/xlink",
                        featurelist.OnlineResourceType);
                    _writer.WriteAttributeString("xlink", "href", "http://www.w3.org/1999/xlink",
                        featurelist.FeatureListURL);
                    _writer.WriteEndElement();
                    _writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Both branches write the same four values from layer.Bounds.Bounds: x1 and x2 as west and
        /// east, y1 and y2 as south and north. For a layer without a LayerString, Bounds is the
        /// merge of its children's bounds, so reading it walks the whole subtree.
        /// </summary>
        private void WriteLayerBounds(LayerDefinition layer, System.Version version)
        {
            DRect layerDimensions = layer.Bounds.Bounds;

            if (version >= SupportedVersions.Version130)
            {
                // Mandatory element for the version 1.3.0 and higher
                _writer.WriteStartElement("EX_GeographicBoundingBox");
                _writer.WriteElementString("westBoundLongitude", XmlConvert.ToString(layerDimensions.x1));
                _writer.WriteElementString("eastBoundLongitude", XmlConvert.ToString(layerDimensions.x2));
                _writer.WriteElementString("southBoundLatitude", XmlConvert.ToString(layerDimensions.y1));
                _writer.WriteElementString("northBoundLatitude", XmlConvert.ToString(layerDimensions.y2));
                _writer.WriteEndElement();
            }
            else
            {
                // Mandatory element for the version 1.1.1 and lower.
                _writer.WriteStartElement("LatLonBoundingBox");
                // The older layout carries the same rectangle as minx/miny/maxx/maxy attributes
                // instead of the named child elements used above.
                _writer.WriteAttributeString("minx", XmlConvert.ToString(layerDimensions.x1));
                _writer.WriteAttributeString("miny", XmlConvert.ToString(layerDimensions.y1));
                _writer.WriteAttributeString("maxx", XmlConvert.ToString(layerDimensions.x2));
                _writer.WriteAttributeString("maxy", XmlConvert.ToString(layerDimensions.y2));
                _writer.WriteEndElement();
            }

        }

        /// <summary>
        /// For each SRS of the layer, transforms the layer's bounds from EPSG:4326 into that SRS
        /// and writes one BoundingBox whose CRS attribute is the SRS name. The order of SrsList
        /// sets the order of the BoundingBox elements.
        /// </summary>
        private void WriteBoundingBox(LayerDefinition layer, System.Version version)

        {
            if (layer.SrsList != null)
            {
                foreach (string csString in layer.SrsList)
                {
                    // The bounds are read again on each iteration, so each transform starts from
                    // the layer's own bounds rather than from the previous SRS's result.
                    DRect boundingBox = layer.Bounds.Bounds;
                        TeltaTro.Geometry.CoordSys newDestinationCoordSys = Session.Current.CoordSysFactory.CreateCoordSys(csString);
                    // An SRS name that the coordinate system factory cannot create throws a
                    // ConfigurationException, which stops the entire capabilities output.
                    if (newDestinationCoordSys == null)
                        throw new ConfigurationException(@"InvalidSrsName");
                    CoordinateTransform transform = new CoordinateTransform(Session.Current.CoordSysFactory.CreateCoordSys("EPSG:4326"),
                    newDestinationCoordSys);
                    // The transform updates boundingBox in place through the ref parameter.
                    transform.CoordSys1ToCoordSys2(ref boundingBox);

                    //Adds another check to make sure destination CoordSys don't pick max values
                    WmsClientUtilities.CheckBounds(ref boundingBox, version.ToString(), csString);
                    _writer.WriteStartElement("BoundingBox");

                    _writer.WriteAttributeString("CRS",csString );
                    // Coordinates are rounded to six decimal places before formatting; for
                    // example, 12.3456789 becomes 12.345679.
                    _writer.WriteAttributeString("minx", XmlConvert.ToString(System.Math.Round(boundingBox.x1, 6)));
                    _writer.WriteAttributeString("miny", XmlConvert.ToString(System.Math.Round(boundingBox.y1, 6)));
                    _writer.WriteAttributeString("maxx", XmlConvert.ToString(System.Math.Round(boundingBox.x2, 6)));
                    _writer.WriteAttributeString("maxy", XmlConvert.ToString(System.Math.Round(boundingBox.y2, 6)));
                    _writer.WriteEndElement();
                }
            }

        }

        /// <summary>
        /// The newer layout lists the short exception names XML, INIMAGE and BLANK, while older
        /// versions list the matching application/vnd.ogc MIME types. Both sets go into one
        /// Exception element inside Capability.
        /// </summary>
        private void WriteExceptions(System.Version version)
        {
            _writer.WriteStartElement("Exception");
            if (version >= SupportedVersions.Version130)
            {
                _writer.WriteElementString("Format", "XML"); // mandatory elements
                _writer.WriteElementString("Format", "INIMAGE");
                _writer.WriteElementString("Format", "BLANK");
            }
            else
            {
                _writer.WriteElementString("Format", "application/vnd.ogc.se_xml"); // mandatory elements
                _writer.WriteElementString("Format", "application/vnd.ogc.se_inimage");
                _writer.WriteElementString("Format", "application/vnd.ogc.se_blank");
            }
            _writer.WriteEndElement();
        }
    }
}
