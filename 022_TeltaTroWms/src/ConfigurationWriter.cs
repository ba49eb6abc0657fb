/*
 * Serializes a ServerConfiguration into a configuration XML document on a stream supplied by the
 * caller. The static Write creates an instance over the stream, runs the private Write and then
 * closes the writer. The private Write emits, in order, the root element, the Service block, the
 * excluded raster formats, the layer manager's stored connection and data-source XML, and then the
 * layer tree. WriteLayer recurses through child layers and skips spatial reference names and
 * styles that the parent layer already lists. The single XmlTextWriter field is the only shared
 * state, so each instance produces one document.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using TeltaTro.Mapping;

namespace TeltaTro.Wms
{
	/// <summary>
	/// Writes a server configuration as configuration XML.
	/// </summary>
	internal class ConfigurationWriter
	{
        /// <summary>
        /// The one writer for the whole document; every element is written through it in document
        /// order, so each start call must be matched by an end call.
        /// </summary>
        private readonly XmlTextWriter _writer;

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationWriter"/> class
		/// </summary>
		/// <param name="outputStream">The stream where the configuration will be written</param>
        private ConfigurationWriter(Stream outputStream)
		{
			// UTF8Encoding(false) keeps a byte-order mark from being written at the start of the
			// stream.
			_writer = new XmlTextWriter(outputStream, new System.Text.UTF8Encoding(false));
		}

		/// <summary>
		/// Closes the stream
		///</summary>
		private void Close()
		{
			// Flush runs before Close so buffered output reaches the stream; closing an
			// XmlTextWriter also closes the stream under it, so the caller's stream cannot be
			// written to afterwards.
			_writer.Flush();
			_writer.Close();
		}

		/// <summary>
		/// Writes a configuration
		/// </summary>
		/// <param name="outputStream">The stream which will describe the configuration file</param>
		/// <param name="config">The configuration object</param>
        public static void Write(Stream outputStream, ServerConfiguration config)
		{
			// Create, write and close must happen in this order, because the instance exists only
			// to hold the writer for this one document.
			ConfigurationWriter wr = new ConfigurationWriter(outputStream);
            wr.Write(config);
			wr.Close();
		}

		/// <summary>
		/// Writes the appropriate xml elements to create a configuration document.
		/// </summary>
		/// <param name="config">The configuration object</param>
		private void Write(ServerConfiguration config)
		{
            // This version token goes into both the schemaLocation and version attributes; it
            // becomes "1_1" only when ContactInformation is non-null and stays "1_0" otherwise.
            string ver = "1_0";

            // Check if Contact Information has been set.  If not assume ver 1_0
            if (config.ContactInformation != null)
                ver = "1_1";

			_writer.WriteStartDocument();

			// The root element stays open until the WriteEndElement near the end of this method,
			// so everything written below is nested inside it.
			_writer.WriteStartElement ("WmsConfig", "http://www.teltatro.com/mxp/wms");

		    // Each namespace declaration is written as an attribute in the xmlns namespace, which
		    // binds the prefix on the root element so that descendants and the raw fragments
		    // written later can use it.
		    _writer.WriteAttributeString("xmlns", "gml", "http://www.w3.org/2000/xmlns/", "http://www.opengis.net/gml");
		    _writer.WriteAttributeString("xmlns", "xlink", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/1999/xlink");
		    _writer.WriteAttributeString("xmlns", "mxp", "http://www.w3.org/2000/xmlns/", "http://www.teltatro.com/mxp");
		    _writer.WriteAttributeString("xmlns", "mxp-wms", "http://www.w3.org/2000/xmlns/", "http://www.teltatro.com/mxp/wms");
		    _writer.WriteAttributeString("xmlns", "xsi", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/2001/XMLSchema-instance");
			// With contact information present, for example, the schema file name ends in
			// MXP_WMS_Configuration_1_1.xsd.
			_writer.WriteAttributeString("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", 
				String.Format("http://www.teltatro.com/mxp/wms MXP_WMS_Configuration_{0}.xsd", ver));
			_writer.WriteAttributeString("version", String.Format("MXP_WMS_Configuration_{0}", ver));
            // XmlConvert.ToString writes booleans as lowercase "true" or "false".
            _writer.WriteAttributeString("disableFeatureInfo", XmlConvert.ToString(config.DisableFeatureInfo));

			_writer.WriteStartElement ("Service", "http://www.teltatro.com/mxp/wms");
            _writer.WriteElementString("Name", "http://www.teltatro.com/mxp/wms", config.Name);
            _writer.WriteElementString("Title", "http://www.teltatro.com/mxp/wms", config.Title);
			if (config.Abstract != null) _writer.WriteElementString("Abstract", "http://www.teltatro.com/mxp/wms", config.Abstract);
            // KeywordList is written only when Keywords is non-null; an empty collection still
            // produces an empty KeywordList element.
            if (config.Keywords != null)
            {
                _writer.WriteStartElement ("KeywordList", "http://www.teltatro.com/mxp/wms");
                foreach (string keyword in config.Keywords)
                    _writer.WriteElementString("Keyword", "http://www.teltatro.com/mxp/wms", keyword);
			    _writer.WriteEndElement();
            }
			// OnlineResource carries the base URL and is always written, unlike the optional
			// Abstract and Keywords.
			_writer.WriteElementString ("OnlineResource", "http://www.teltatro.com/mxp/wms", config.BaseUrl);	
            
			// Write optional ContactInformation section
			if (config.ContactInformation != null)
			{
				// Each child of ContactInformation is optional and is written in a fixed order.
				// The two grouped parts, ContactPersonPrimary and ContactAddress, write all of
				// their sub-fields once the group itself is non-null.
				_writer.WriteStartElement ("ContactInformation", "http://www.teltatro.com/mxp/wms");
				
				// Write optional ContactPersonPrimary Section
				if (config.ContactInformation.ContactPersonPrimary != null)
				{
					_writer.WriteStartElement ("ContactPersonPrimary", "http://www.teltatro.com/mxp/wms");
					_writer.WriteElementString ("ContactPerson", "http://www.teltatro.com/mxp/wms", config.ContactInformation.ContactPersonPrimary.ContactPerson);
					_writer.WriteElementString ("ContactOrganization", "http://www.teltatro.com/mxp/wms", config.ContactInformation.ContactPersonPrimary.ContactOrganization);
					_writer.WriteEndElement();
				}

				// Write optional ContactPosition
				if (config.ContactInformation.ContactPosition != null)
					_writer.WriteElementString ("ContactPosition", "http://www.teltatro.com/mxp/wms", config.ContactInformation.ContactPosition);	
				
				// Write optional ContactAddress
				if (config.ContactInformation.ContactAddress != null)
				{
					_writer.WriteStartElement ("ContactAddress", "http://www.teltatro.com/mxp/wms");
					_writer.WriteElementString ("AddressType", "http://www.teltatro.com/mxp/wms", config.ContactInformation.ContactAddress.AddressType);
					_writer.WriteElementString ("Address", "http://www.teltatro.com/mxp/wms", config.ContactInformation.ContactAddress.Address);
					_writer.WriteElementString ("City", "http://www.teltatro.com/mxp/wms", config.ContactInformation.ContactAddress.City);
					_writer.WriteElementString ("StateOrProvince", "http://www.teltatro.com/mxp/wms", config.ContactInformation.ContactAddress.StateOrProvince);
					_writer.WriteElementString ("PostCode", "http://www.teltatro.com/mxp/wms", config.ContactInformation.ContactAddress.PostCode);
					_writer.WriteElementString ("Country", "http://www.teltatro.com/mxp/wms", config.ContactInformation.ContactAddress.Country);
					_writer.WriteEndElement();
				}

				// Write optional ContactVoiceTelephone
				if (config.ContactInformation.ContactVoiceTelephone != null)
					_writer.WriteElementString ("ContactVoiceTelephone", "http://www.teltatro.com/mxp/wms", config.ContactInformation.ContactVoiceTelephone);

				// Write optional ContactFacsimileTelephone
				if (config.ContactInformation.ContactFacsimileTelephone != null)
					_writer.WriteElementString ("ContactFacsimileTelephone", "http://www.teltatro.com/mxp/wms", config.ContactInformation.ContactFacsimileTelephone);

				// Write optional ElectronicMailAddress
				if (config.ContactInformation.ContactElectronicMailAddress != null)
					_writer.WriteElementString ("ContactElectronicMailAddress", "http://www.teltatro.com/mxp/wms", config.ContactInformation.ContactElectronicMailAddress);
			
				_writer.WriteEndElement();
			}
            // Fees and AccessConstraints follow the contact section and are still inside Service.
            if (config.Fees != null) _writer.WriteElementString("Fees", "http://www.teltatro.com/mxp/wms", config.Fees);
            if (config.AccessConstraints != null) _writer.WriteElementString("AccessConstraints", "http://www.teltatro.com/mxp/wms", config.AccessConstraints);

			// Closes Service, which was opened before Name.
			_writer.WriteEndElement();

			// The exclude set is always written; if ExcludedMimeTypes is empty it is an empty
			// element, and otherwise it holds one Format element per entry.
			_writer.WriteStartElement ("WmsRasterFormatExcludeSet", "http://www.teltatro.com/mxp/wms");
			
			foreach (string type in config.ExcludedMimeTypes)
				_writer.WriteElementString("Format", "http://www.teltatro.com/mxp/wms", type);
            _writer.WriteEndElement();

            // WriteRaw copies the stored XML text into the output unchanged except for trimmed
            // surrounding whitespace, with no escaping, so the fragments must already be
            // well-formed for the document to be valid.
            _writer.WriteRaw(config.LayerManager.ConnectionSet.Trim());
            _writer.WriteRaw(config.LayerManager.DataSourceDefinitionSet.Trim());
            // The root layer has no parent, so all of its SRS names and styles are written; its
            // descendants are filtered against their parents.
            WriteLayer(config.LayerManager.RootLayer);

            // Closes WmsConfig; WriteEndDocument then closes any elements that are still open.
            _writer.WriteEndElement();
			_writer.WriteEndDocument();
			_writer.Flush();
		}

        /// <summary>
        /// Writes one WmsLayer element; for a layer with child layers it calls itself on each child
        /// inside WmsLayerList.
        /// </summary>
        private void WriteLayer(LayerDefinition layer)
        {
            _writer.WriteStartElement ("WmsLayer", "http://www.teltatro.com/mxp/wms");
            // The queryable attribute is written only when it is false, so an absent attribute
            // means the layer is queryable.
            if (!layer.IsQueryable)
                _writer.WriteAttributeString("queryable", XmlConvert.ToString(layer.IsQueryable));
            // Name and Abstract are left out when they are null or empty, while Title is always
            // written.
            if (layer.Name != null && layer.Name.Length != 0)
			    _writer.WriteElementString("Name", "http://www.teltatro.com/mxp/wms", layer.Name);
            _writer.WriteElementString("Title", "http://www.teltatro.com/mxp/wms", layer.Title);
            if (layer.Abstract != null && layer.Abstract.Length != 0)
			    _writer.WriteElementString("Abstract", "http://www.teltatro.com/mxp/wms", layer.Abstract);
            // SRSNameSet is always written, and only names not already on the parent are listed.
            // For example, if the parent lists A and B and the child lists B and C, the child
            // writes only C. SRSName elements use the mxp namespace rather than the wms one.
            _writer.WriteStartElement("SRSNameSet", "http://www.teltatro.com/mxp/wms");
			if (layer.SrsList != null && layer.SrsList.Length != 0)
			{
                foreach (string srsName in layer.SrsList)
                    if (layer.Parent == null || layer.Parent.SrsList == null || Array.IndexOf(layer.Parent.SrsList, srsName) == -1)
                        _writer.WriteElementString("SRSName", "http://www.teltatro.com/mxp", srsName);
			}
			_writer.WriteEndElement();

		    _writer.WriteStartElement("WmsStyleSet", "http://www.teltatro.com/mxp/wms");
		    if (layer.StyleSet != null && layer.StyleSet.Length != 0)
		    {
                // Styles are filtered against the parent's StyleSet the same way; Array.IndexOf
                // compares elements using their Equals.
                foreach (StyleDefinition style in layer.StyleSet)
                    if (layer.Parent == null || layer.Parent.StyleSet == null || Array.IndexOf(layer.Parent.StyleSet, style) == -1)
                    {
                        _writer.WriteStartElement("WmsStyle", "http://www.teltatro.com/mxp/wms");
                        _writer.WriteElementString("Name", "http://www.teltatro.com/mxp/wms", style.Name);
                        _writer.WriteElementString("Title", "http://www.teltatro.com/mxp/wms", style.Title);
                        if (style.Abstract != null && style.Abstract.Length != 0)
                            _writer.WriteElementString("Abstract", "http://www.teltatro.com/mxp/wms", style.Abstract);
                        // The style's stored XML is appended raw after its name, title and
                        // abstract.
                        _writer.WriteRaw(style.StyleString.Trim());
                        _writer.WriteEndElement();
                    }
            }
			_writer.WriteEndElement();

            // A layer with a LayerString writes that XML raw and never writes its LayerList.
            // Otherwise its children are nested under WmsLayerList through recursion.
            if (layer.LayerString != null)
            _writer.WriteRaw(layer.LayerString.Trim());
            else
            {
                _writer.WriteStartElement("WmsLayerList", "http://www.teltatro.com/mxp/wms");
                foreach (LayerDefinition childLayer in layer.LayerList)
                    WriteLayer(childLayer);
                _writer.WriteEndElement();
            }

            _writer.WriteEndElement();
        }
	}
}
