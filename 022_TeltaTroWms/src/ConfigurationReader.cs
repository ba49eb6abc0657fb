/*
 * Turns a WMS server configuration document into a ServerConfiguration object by walking it with
 * one forward-only XmlTextReader. The input stream is first copied into memory, so it can
 * optionally be validated against three embedded schemas and then parsed again from the start. The
 * private Build reads the root attributes, the Service block, the raster format exclusions, and
 * the connection and data source sets. It then reads the top WmsLayer, which ReadWmsLayer descends
 * recursively with the Attribution, Metadata, FeatureList and LegendURL readers. Every step
 * expects elements in a fixed order and shares the same _reader cursor, and most missing required
 * elements raise ConfigurationException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Text;
using TeltaTro.Xml;

namespace TeltaTro.Wms
{
  /// <summary>
  /// Summary description for ConfigurationReader.
  /// </summary>
  internal class ConfigurationReader
  {
    /// <summary>
    /// The single cursor shared by every read method. Each method leaves it on the node the next
    /// step expects, so the call order in Build and ReadWmsLayer must match the document order.
    /// </summary>
    private readonly XmlTextReader _reader;

    /// <summary>
    /// Buffers the whole input in memory because, with validation on, the document is read twice:
    /// once through the validating reader and again for parsing.
    /// </summary>
    private ConfigurationReader(System.IO.Stream inputStream, bool validate)
    {
      MemoryStream memStream = new MemoryStream();
      byte[] buffer = new byte[2048];
      int count = 0;

      // Reads 2048-byte chunks until Read returns 0. Only the first count bytes of each chunk are
      // written, so a short final chunk adds no stale bytes from the previous one.
      while((count = inputStream.Read(buffer, 0, 2048)) > 0)
      {
        memStream.Write(buffer, 0 , count);
      }
      memStream.Flush();

      if(validate)
      {
        // Rewinding is needed because the copy loop left the position at the end of the buffer.
        memStream.Position = 0;
        XmlReader xmlReader = new XmlTextReader(memStream);
        XmlValidatingReader xvr = new XmlValidatingReader(xmlReader);
        xvr.ValidationType = ValidationType.Schema;
        // All three schema versions are added to the same schema collection, each with an
        // XmlEmbeddedResourceResolver instance. Each resource stream is closed as soon as its
        // schema has been read.
        System.IO.Stream outputStreamSchema = GetType().Assembly.GetManifestResourceStream("TeltaTro.Wms.Server.Resources.MXP_WMS_Configuration_1_0.xsd");
        xvr.Schemas.Add(XmlSchema.Read(outputStreamSchema, null), new XmlEmbeddedResourceResolver());
        outputStreamSchema.Close();

        outputStreamSchema = GetType().Assembly.GetManifestResourceStream("TeltaTro.Wms.Server.Resources.MXP_WMS_Configuration_1_1.xsd");
        xvr.Schemas.Add(XmlSchema.Read(outputStreamSchema, null), new XmlEmbeddedResourceResolver());
        outputStreamSchema.Close();

        outputStreamSchema = GetType().Assembly.GetManifestResourceStream("TeltaTro.Wms.Server.Resources.MXP_WMS_Configuration_1_2.xsd");
        xvr.Schemas.Add(XmlSchema.Read(outputStreamSchema, null), new XmlEmbeddedResourceResolver());
        outputStreamSchema.Close();

        // Reading to the end is what performs validation. No ValidationEventHandler is attached,
        // so the first schema error escapes the constructor as an exception and no reader is
        // built.
        while (xvr.Read()) { }
      }
      // Parsing starts from the first byte of the buffered copy whether or not validation ran.
      memStream.Position = 0;
      _reader = new XmlTextReader(memStream);
      // With a null resolver the reader fetches no external entity or DTD the document refers to.
      _reader.XmlResolver = null;
      // Dropping whitespace nodes lets the parsing code test IsStartElement or LocalName right
      // after a ReadElementString, without indentation between elements getting in the way.
      _reader.WhitespaceHandling = WhitespaceHandling.None;
      // Leaves the cursor on the root element, which Build relies on to read the root's attributes
      // before its start tag is consumed.
      _reader.MoveToContent();
    }

    /// <summary>
    /// Releases the reader over the buffered copy; the static Build calls it from a finally block.
    /// </summary>
    private void Close()
    {
      _reader.Close();
    }

    /// <summary>
    /// Build and return a ServerConfiguration object with info from the config stream
    /// </summary>
    /// <param name="inputStream"></param>
    /// <returns></returns>
    public static ServerConfiguration Build(Stream inputStream)
    {
      // Validation is off on this path, so the document is checked only by the structural tests in
      // the private Build. The finally block closes the reader whether building succeeds or throws
      // ConfigurationException, XmlException or a conversion error.
      ConfigurationReader configReader = new ConfigurationReader(inputStream, false);
      try
      {
        return configReader.Build();
      }
      finally
      {
        configReader.Close();
      }
    }

    /// <summary>
    /// Build and return a ServerConfiguration object with info from the config stream
    /// </summary>
    /// <returns></returns>
    private ServerConfiguration Build()
    {
      // Values are gathered into locals in document order and combined into a ServerConfiguration
      // only at the end, so a document that fails part way through yields no partial object.
      // Optional items start as null and stay null when their element is absent.
      string name;
      string title;
      string serviceAbstract = null;
      string onlineResource;
      string disableFeatureInfo;
      string enableOGCBoundsBehavior;
      string useWindowsFormat;
      List<WMSKeyWord> keyWordsWithVocab = new List<WMSKeyWord>();
      string fees = null;
      string accessConstraints = null;
      string wmsRasterFormatExcludeSet;

      string configConnections = null;
      string[] rasterFormats;
      string layerDefinitionSet;


      LayerDefinition wmsLayer;
      ContactInformationType cit = null;

      //Check the config file for the feature info settings
      disableFeatureInfo = _reader.GetAttribute("disableFeatureInfo");
      // The three root attributes must be read while the cursor is still on the WmsConfig start
      // tag, because they are out of reach once ReadStartElement runs. An absent attribute
      // defaults to the text false. A present value other than true, false, 1 or 0 makes
      // XmlConvert.ToBoolean throw a FormatException later, when the configuration is assembled.
      if(disableFeatureInfo == null)
        disableFeatureInfo = "false"; //Not specified, so feature info enabled

      enableOGCBoundsBehavior = _reader.GetAttribute("enableOGCBoundsBehavior");
      if(enableOGCBoundsBehavior == null)
        enableOGCBoundsBehavior="false"; //Not specified, so default behaviour.

      useWindowsFormat = _reader.GetAttribute("useWindowsFormat");
      if(useWindowsFormat == null)
        useWindowsFormat="false"; //Not specified, so default behaviour

      // Throws an XmlException unless the root element is WmsConfig in the wms namespace.
      _reader.ReadStartElement("WmsConfig", "http://www.teltatro.com/mxp/wms");

      _reader.MoveToContent();
      // Service children are read in a fixed order: Name and Title are required, Abstract and
      // KeywordList are optional, OnlineResource is required, then come optional
      // ContactInformation, Fees and AccessConstraints.
      _reader.ReadStartElement("Service", "http://www.teltatro.com/mxp/wms");

      _reader.MoveToContent();
      if(_reader.IsStartElement("Name", "http://www.teltatro.com/mxp/wms"))
        name = _reader.ReadElementString("Name", "http://www.teltatro.com/mxp/wms");
      else
      {
        throw new ConfigurationException(WmsResourceManager.GetString("CapabilitiesMissingName"));
      }

      _reader.MoveToContent();
      if(_reader.IsStartElement("Title", "http://www.teltatro.com/mxp/wms"))
        title = _reader.ReadElementString("Title", "http://www.teltatro.com/mxp/wms");
      else
      {
        throw new ConfigurationException(WmsResourceManager.GetString("CapabilitiesMissingTitle"));
      }

      _reader.MoveToContent();
      if(_reader.IsStartElement("Abstract", "http://www.teltatro.com/mxp/wms"))
        serviceAbstract = _reader.ReadElementString("Abstract", "http://www.teltatro.com/mxp/wms");

      // Each Keyword keeps its optional vocabulary attribute, read before ReadElementString moves
      // past the start tag. For example, a Keyword with vocabulary v1 and text roads becomes
      // WMSKeyWord("roads", "v1"), and one without the attribute gets a null vocabulary. The loop
      // matches on local name only and stops at the KeywordList end tag. That tag is consumed only
      // when the list was not written as a self-closing element, which has no end tag.
      if(_reader.IsStartElement("KeywordList", "http://www.teltatro.com/mxp/wms"))
      {
        string vocab;
        string keyWord;
        _reader.ReadStartElement("KeywordList", "http://www.teltatro.com/mxp/wms");
        while (_reader.LocalName.Equals("Keyword"))
        {
          vocab = _reader.GetAttribute("vocabulary");
          keyWord = _reader.ReadElementString("Keyword", "http://www.teltatro.com/mxp/wms");
          keyWordsWithVocab.Add(new WMSKeyWord(keyWord, vocab));
          _reader.MoveToContent();
        }
        if(_reader.NodeType==XmlNodeType.EndElement)
          _reader.ReadEndElement();
      }

      _reader.MoveToContent();
      // This OnlineResource carries the service URL as element text, unlike the layer-level
      // OnlineResource elements, whose link sits in xlink attributes.
      if(_reader.IsStartElement("OnlineResource", "http://www.teltatro.com/mxp/wms"))
        onlineResource = _reader.ReadElementString("OnlineResource", "http://www.teltatro.com/mxp/wms");
      else
      {
        throw new ConfigurationException(WmsResourceManager.GetString("ConfigurationMissingBaseURL"));
      }

      _reader.MoveToContent();
      // ContactInformation is optional, but its sub-blocks keep a fixed order.
      // ContactPersonPrimary and ContactAddress are themselves optional, yet every child inside
      // them is required, so an address lacking City, for instance, fails with the
      // ConfigurationMissingOrIncorrectOrder message.
      if(_reader.IsStartElement("ContactInformation", "http://www.teltatro.com/mxp/wms"))
      {
        _reader.ReadStartElement("ContactInformation", "http://www.teltatro.com/mxp/wms");
        
        // cit stays null when ContactInformation is absent, and the configuration then carries no
        // contact details.
        cit = new ContactInformationType();
        
        if(_reader.IsStartElement("ContactPersonPrimary", "http://www.teltatro.com/mxp/wms"))
        {
          _reader.ReadStartElement("ContactPersonPrimary", "http://www.teltatro.com/mxp/wms");
          cit.ContactPersonPrimary = new ContactPersonPrimaryType();
          _reader.MoveToContent();
          if(_reader.IsStartElement("ContactPerson", "http://www.teltatro.com/mxp/wms"))
            cit.ContactPersonPrimary.ContactPerson = _reader.ReadElementString("ContactPerson", "http://www.teltatro.com/mxp/wms");
          else
          {
            throw new ConfigurationException(string.Format(CultureInfo.CurrentCulture, WmsResourceManager.GetString("ConfigurationMissingOrIncorrectOrder"), "ContactPerson" ));
          }
          _reader.MoveToContent();
          if(_reader.IsStartElement("ContactOrganization", "http://www.teltatro.com/mxp/wms"))
            cit.ContactPersonPrimary.ContactOrganization = _reader.ReadElementString("ContactOrganization", "http://www.teltatro.com/mxp/wms");
          else
          {
            throw new ConfigurationException(string.Format(CultureInfo.CurrentCulture, WmsResourceManager.GetString("ConfigurationMissingOrIncorrectOrder"), "ContactPerson" ));
          }
          if(_reader.NodeType==XmlNodeType.EndElement)
            _reader.ReadEndElement();
        }

        _reader.MoveToContent();
        if(_reader.IsStartElement("ContactPosition", "http://www.teltatro.com/mxp/wms"))
          cit.ContactPosition = _reader.ReadElementString("ContactPosition", "http://www.teltatro.com/mxp/wms");

        if(_reader.IsStartElement("ContactAddress", "http://www.teltatro.com/mxp/wms"))
        {
          _reader.ReadStartElement("ContactAddress", "http://www.teltatro.com/mxp/wms");
          cit.ContactAddress = new ContactAddressType();
          _reader.MoveToContent();
          if(_reader.IsStartElement("AddressType", "http://www.teltatro.com/mxp/wms"))
            cit.ContactAddress.AddressType = _reader.ReadElementString("AddressType", "http://www.teltatro.com/mxp/wms");
          else
          {
            throw new ConfigurationException(string.Format(CultureInfo.CurrentCulture, WmsResourceManager.GetString("ConfigurationMissingOrIncorrectOrder"), "AddressType"));
          }
          _reader.MoveToContent();
          if(_reader.IsStartElement("Address", "http://www.teltatro.com/mxp/wms"))
            cit.ContactAddress.Address = _reader.ReadElementString("Address", "http://www.teltatro.com/mxp/wms");
          else
          {
            throw new ConfigurationException(string.Format(CultureInfo.CurrentCulture, WmsResourceManager.GetString("ConfigurationMissingOrIncorrectOrder"), "Address"));
          }
          _reader.MoveToContent();
          if(_reader.IsStartElement("City", "http://www.teltatro.com/mxp/wms"))
            cit.ContactAddress.City = _reader.ReadElementString("City", "http://www.teltatro.com/mxp/wms");
          else
          {
            throw new ConfigurationException(string.Format(CultureInfo.CurrentCulture, WmsResourceManager.GetString("ConfigurationMissingOrIncorrectOrder"), "City"));
          }
          _reader.MoveToContent();
          if(_reader.IsStartElement("StateOrProvince", "http://www.teltatro.com/mxp/wms"))
            cit.ContactAddress.StateOrProvince = _reader.ReadElementString("StateOrProvince", "http://www.teltatro.com/mxp/wms");
          else
          {
            throw new ConfigurationException(string.Format(CultureInfo.CurrentCulture, WmsResourceManager.GetString("ConfigurationMissingOrIncorrectOrder"), "StateOrProvince"));
          }
          _reader.MoveToContent();
          if(_reader.IsStartElement("PostCode", "http://www.teltatro.com/mxp/wms"))
            cit.ContactAddress.PostCode = _reader.ReadElementString("PostCode", "http://www.teltatro.com/mxp/wms");
          else
          {
            throw new ConfigurationException(string.Format(CultureInfo.CurrentCulture, WmsResourceManager.GetString("ConfigurationMissingOrIncorrectOrder"), "PostCode"));
          }
          _reader.MoveToContent();
          if(_reader.IsStartElement("Country", "http://www.teltatro.com/mxp/wms"))
            cit.ContactAddress.Country = _reader.ReadElementString("Country", "http://www.teltatro.com/mxp/wms");
          else
          {
            throw new ConfigurationException(string.Format(CultureInfo.CurrentCulture, WmsResourceManager.GetString("ConfigurationMissingOrIncorrectOrder"), "Country"));
          }
          if(_reader.NodeType==XmlNodeType.EndElement)
            _reader.ReadEndElement();
        }

        _reader.MoveToContent();
        if(_reader.IsStartElement("ContactVoiceTelephone", "http://www.teltatro.com/mxp/wms"))
          cit.ContactVoiceTelephone = _reader.ReadElementString("ContactVoiceTelephone", "http://www.teltatro.com/mxp/wms");

        _reader.MoveToContent();
        if(_reader.IsStartElement("ContactFacsimileTelephone", "http://www.teltatro.com/mxp/wms"))
          cit.ContactFacsimileTelephone = _reader.ReadElementString("ContactFacsimileTelephone", "http://www.teltatro.com/mxp/wms");

        _reader.MoveToContent();
        if(_reader.IsStartElement("ContactElectronicMailAddress", "http://www.teltatro.com/mxp/wms"))
          cit.ContactElectronicMailAddress = _reader.ReadElementString("ContactElectronicMailAddress", "http://www.teltatro.com/mxp/wms");

        if(_reader.NodeType==XmlNodeType.EndElement)
          _reader.ReadEndElement();
      }


      _reader.MoveToContent();
      if(_reader.IsStartElement("Fees", "http://www.teltatro.com/mxp/wms"))
        fees = _reader.ReadElementString("Fees", "http://www.teltatro.com/mxp/wms");

      _reader.MoveToContent();
      if(_reader.IsStartElement("AccessConstraints", "http://www.teltatro.com/mxp/wms"))
        accessConstraints = _reader.ReadElementString("AccessConstraints", "http://www.teltatro.com/mxp/wms");

      // Closes Service. ReadEndElement only checks that the cursor is on some end tag, not which
      // one, so this relies on every Service child above having been consumed.
      _reader.ReadEndElement();


      _reader.MoveToContent();
      // The exclusion set is required. Its Format children become rasterFormats in document order:
      // for example, two Format elements give a two-element array, and a set with no Format
      // children gives an empty array.
      if(_reader.IsStartElement("WmsRasterFormatExcludeSet", "http://www.teltatro.com/mxp/wms"))
      {
        wmsRasterFormatExcludeSet = _reader.GetAttribute("type");

        ArrayList array = new ArrayList();

        _reader.MoveToContent();
        _reader.ReadStartElement("WmsRasterFormatExcludeSet", "http://www.teltatro.com/mxp/wms");

        _reader.MoveToContent();
        while ("Format".Equals(_reader.LocalName))
        {

          string format = _reader.ReadElementString("Format", "http://www.teltatro.com/mxp/wms");
          
          array.Add(format);

          _reader.MoveToContent();
        }
 
        if(_reader.NodeType==XmlNodeType.EndElement)
          _reader.ReadEndElement();

        // The cast holds because only strings were added to the list.
        rasterFormats = (string[])array.ToArray(typeof(string));
      
      }
      else
       throw new ConfigurationException(WmsResourceManager.GetString("ConfigurationMissingMapFormats"));

      _reader.MoveToContent();
      // ConnectionSet is matched in the base mxp namespace, not the wms one. ReadOuterXml returns
      // the element's full markup, including its own tags, as an unparsed string and moves the
      // cursor past it.
      if(_reader.IsStartElement("ConnectionSet", "http://www.teltatro.com/mxp"))
          configConnections = _reader.ReadOuterXml();
      else
        throw new ConfigurationException(WmsResourceManager.GetString("ConfigurationMissingConnections"));

      _reader.MoveToContent();

      // The data source definitions are likewise kept as unparsed outer markup.
      if(_reader.IsStartElement("DataSourceDefinitionSet", "http://www.teltatro.com/mxp/wms"))
        layerDefinitionSet = _reader.ReadOuterXml();
      else
        throw new ConfigurationException(WmsResourceManager.GetString("ConfigurationMissingDataSourceDefinitions"));

      _reader.MoveToContent();
      // The top layer has no parent, so its style names are checked for duplicates only against
      // each other.
      wmsLayer = ReadWmsLayer(null);

      // The boolean conversions run here, so a malformed root attribute is reported only after the
      // whole document has been read.
      ServerConfiguration config = new ServerConfiguration(name, title, serviceAbstract, onlineResource,
                                                           XmlConvert.ToBoolean(disableFeatureInfo),
                                                           XmlConvert.ToBoolean(enableOGCBoundsBehavior),
                                                           XmlConvert.ToBoolean(useWindowsFormat), rasterFormats,
                                                           configConnections, layerDefinitionSet, wmsLayer ) ;

      // These are set after construction. Keywords become an empty array when the Service had no
      // KeywordList.
      config.KeywordListWithVocab = keyWordsWithVocab.ToArray();
      config.Fees = fees;
      config.AccessConstraints = accessConstraints;
      config.ContactInformation = cit;
 
      return config;
    }

    /// <summary>
    /// Read the contents of the WmsLayer element. This is used for the
    /// 'top' layer and all the nested layers (layers inside a WmsLayerList).
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    private LayerDefinition ReadWmsLayer(LayerDefinition parent)
    {
      //list
      List<WMSKeyWord> keyWordsWithVocab = new List<WMSKeyWord>();


      // Each call reads exactly one WmsLayer element, from start tag to end tag. The parent is
      // handed to the new definition and is also what the style duplicate check compares against.
      // Nested layers are read by recursion through WmsLayerList, one call per layer.
      LayerDefinition wl = new LayerDefinition(parent);

      _reader.MoveToContent();
      // queryable must be read before the start tag is consumed. When it is absent, IsQueryable
      // keeps the value LayerDefinition starts with.
      String queryable = _reader.GetAttribute("queryable");
      if(queryable != null)
        wl.IsQueryable = XmlConvert.ToBoolean(queryable);

      _reader.ReadStartElement("WmsLayer", "http://www.teltatro.com/mxp/wms");

      // Unlike the service Name, a layer Name is optional.
      if(_reader.IsStartElement("Name", "http://www.teltatro.com/mxp/wms"))
        wl.Name = _reader.ReadElementString("Name", "http://www.teltatro.com/mxp/wms");

      // Title is mandatory, Name and Abstract are optional
      if(_reader.IsStartElement("Title", "http://www.teltatro.com/mxp/wms"))
        wl.Title = _reader.ReadElementString("Title", "http://www.teltatro.com/mxp/wms");
      else
        throw new ConfigurationException(WmsResourceManager.GetString("LayerMissingTitle"));

      if(_reader.IsStartElement("Abstract", "http://www.teltatro.com/mxp/wms"))
        wl.Abstract = _reader.ReadElementString("Abstract", "http://www.teltatro.com/mxp/wms");

      
      if(_reader.IsStartElement("KeywordList", "http://www.teltatro.com/mxp/wms"))
      {
        String vocab;
        String keyWord;
        _reader.ReadStartElement("KeywordList", "http://www.teltatro.com/mxp/wms");
        while (_reader.LocalName.Equals("Keyword"))
        {
          vocab = _reader.GetAttribute("vocabulary");
          keyWord = _reader.ReadElementString("Keyword", "http://www.teltatro.com/mxp/wms");
          keyWordsWithVocab.Add(new WMSKeyWord(keyWord, vocab));
          _reader.MoveToContent();
        }
 
        if(_reader.NodeType==XmlNodeType.EndElement)
          _reader.ReadEndElement();
      }
      // A layer without a KeywordList still gets an empty keyword array rather than null.
      wl.KeywordListWithVocab = keyWordsWithVocab.ToArray();

      _reader.MoveToContent();
      // SRSName children are expected in the base mxp namespace, while SRSNameSet itself is in the
      // wms namespace, and ReadElementString throws an XmlException on a mismatch. SrsList is not
      // assigned when the set is absent.
      if(_reader.IsStartElement("SRSNameSet", "http://www.teltatro.com/mxp/wms"))
      {
        _reader.ReadStartElement("SRSNameSet", "http://www.teltatro.com/mxp/wms");
        _reader.MoveToContent();
        ArrayList array = new ArrayList();
        while ("SRSName".Equals(_reader.LocalName))
        {
          array.Add(_reader.ReadElementString("SRSName", "http://www.teltatro.com/mxp"));
          _reader.MoveToContent();
        } 
        if(_reader.NodeType==XmlNodeType.EndElement)
          _reader.ReadEndElement();
        wl.SrsList =  (string[])array.ToArray(typeof(string));
      } 

      _reader.MoveToContent();
      // Attribution, MetadataURL and FeatureListURL are read in that order. Each helper loops only
      // while the cursor sits on its own element name, so any of them may be absent.
      ReadAttribution(wl);

      ReadMetadata(wl);

      _reader.MoveToContent();
      ReadFeatureList(wl);      


      _reader.MoveToContent();
      // Styles are read before WmsLayerList on purpose: child layers compare their style names
      // with this layer's StyleSet, which is assigned at the end of this block.
      if(_reader.IsStartElement("WmsStyleSet", "http://www.teltatro.com/mxp/wms"))
      {
        _reader.ReadStartElement("WmsStyleSet", "http://www.teltatro.com/mxp/wms");
        _reader.MoveToContent();

        
        //Declare a temp array
        ArrayList array = new ArrayList();
        while ("WmsStyle".Equals(_reader.LocalName))
        {
          //Create new style
          StyleDefinition s = new StyleDefinition();

          _reader.ReadStartElement("WmsStyle", "http://www.teltatro.com/mxp/wms");

          //Get name
          if(_reader.IsStartElement("Name", "http://www.teltatro.com/mxp/wms"))
          {
            s.Name = _reader.ReadElementString("Name", "http://www.teltatro.com/mxp/wms");

            //Check for duplicate
            //Check against parent
            if(parent != null && parent.StyleSet != null)
            {
              // A name that repeats either a style of the parent layer or an earlier style in this
              // set throws. For example, if the parent defines a style named default, a child
              // style named default fails with DuplicateStyleName. The comparison is
              // case-sensitive.
              foreach(StyleDefinition compareS in parent.StyleSet)
              {
                if(compareS.Name.Equals(s.Name))
                  throw new ConfigurationException(string.Format(CultureInfo.CurrentCulture, WmsResourceManager.GetString("DuplicateStyleName"), compareS.Name));
              }
            }
            //Check against this style set
            foreach(StyleDefinition compareS in array )
            {
              if(compareS.Name.Equals(s.Name))
                throw new ConfigurationException(string.Format(CultureInfo.CurrentCulture, WmsResourceManager.GetString("DuplicateStyleName"), compareS.Name));
            }
          }
          else
          {
            throw new ConfigurationException(WmsResourceManager.GetString("StyleMissingName"));
          }


          _reader.MoveToContent();
          //Get title
          if(_reader.IsStartElement("Title", "http://www.teltatro.com/mxp/wms"))
            s.Title = _reader.ReadElementString("Title", "http://www.teltatro.com/mxp/wms");
          else
          {
            throw new ConfigurationException(WmsResourceManager.GetString("StyleMissingTitle"));
          }

          //Get Abstract
          _reader.MoveToContent();
          if(_reader.IsStartElement("Abstract", "http://www.teltatro.com/mxp/wms"))
             s.Abstract = _reader.ReadElementString("Abstract", "http://www.teltatro.com/mxp/wms");

          //Get LegendURLs
          _reader.MoveToContent();
          // Zero or more LegendURL elements may sit between the Abstract and the style element.
          ReadLegendURLs(s);

          //Get the actual style element
          s.StyleString = _reader.ReadOuterXml();
       
        
          // The element after the legends was captured whole as StyleString by ReadOuterXml, which
          // leaves the cursor after it. The style is added before its closing tag is read.
          array.Add(s);

          _reader.MoveToContent();

          // Closes WmsStyle, so nothing may follow the captured style element inside it.
          _reader.ReadEndElement();

          _reader.MoveToContent();
        }
 
        // Closes WmsStyleSet when it had content; a self-closing set leaves the cursor on the next
        // sibling instead.
        if(_reader.NodeType==XmlNodeType.EndElement)
        {
          _reader.ReadEndElement();
          _reader.MoveToContent();
        }
        // StyleSet is assigned whenever the set element exists, even when it holds no styles.
        wl.StyleSet = (StyleDefinition[])array.ToArray(typeof(StyleDefinition));
      } 




      _reader.MoveToContent();
      // Scale denominators are parsed with the invariant culture, so 2500.5 reads as two thousand
      // five hundred and a half whatever the server's locale. Any exception, such as a failed
      // parse, is swallowed and the property keeps its prior value.
      if(_reader.IsStartElement("MinScaleDenominator", "http://www.teltatro.com/mxp/wms"))
      {
        try
        {
          wl.MinScaleDenominator = Convert.ToDouble(_reader.ReadElementString("MinScaleDenominator", "http://www.teltatro.com/mxp/wms"), CultureInfo.InvariantCulture);
        }
        catch{}
      }

      _reader.MoveToContent();
      if(_reader.IsStartElement("MaxScaleDenominator", "http://www.teltatro.com/mxp/wms"))
      {
        try
        {
          wl.MaxScaleDenominator = Convert.ToDouble(_reader.ReadElementString("MaxScaleDenominator", "http://www.teltatro.com/mxp/wms"), CultureInfo.InvariantCulture);
        }
        catch{}
      }
      
      _reader.MoveToContent();
      // Layer content is either a WmsLayerList of nested layers, each read by a recursive call
      // with this layer as parent, or a single element kept unparsed as LayerString.
      if(_reader.IsStartElement("WmsLayerList", "http://www.teltatro.com/mxp/wms"))
      {
        _reader.ReadStartElement("WmsLayerList", "http://www.teltatro.com/mxp/wms");
        _reader.MoveToContent();
        ArrayList array = new ArrayList();
        while ("WmsLayer".Equals(_reader.LocalName))
        {
          // The recursive call returns with the cursor after the nested layer's end tag, on the
          // next sibling layer or the list's end tag.
          array.Add(ReadWmsLayer(wl));
          _reader.MoveToContent();
        }
 
        if(_reader.NodeType==XmlNodeType.EndElement)
          _reader.ReadEndElement();
        wl.LayerList = (LayerDefinition[])array.ToArray(typeof(LayerDefinition));
      } 
      else
        wl.LayerString = _reader.ReadOuterXml();

      // Closes this WmsLayer, leaving the cursor for the caller's loop.
      _reader.ReadEndElement();
      // A layer must end with exactly one kind of content. Having both LayerString and a non-empty
      // LayerList is rejected, and so is having neither; an empty WmsLayerList, for instance,
      // leaves LayerString null and LayerList empty and fails with InvalidLayerDefinition.
      if(wl.LayerString!=null && wl.LayerList!=null && wl.LayerList.Length!=0)
      {
        throw new ConfigurationException( WmsResourceManager.GetString("InvalidLayerDefinition") );
      }
      if(wl.LayerString==null && (wl.LayerList==null || wl.LayerList.Length==0))
        throw new ConfigurationException( WmsResourceManager.GetString("InvalidLayerDefinition") );

      return wl;
    }

    /// <summary>
    /// Reads consecutive LegendURL elements into the style's Legends array, which is assigned even
    /// when there are none. Width and height are optional, but when present they must parse as
    /// unsigned 32-bit integers or XmlConvert throws, and both are read before the start tag is
    /// consumed. Format and OnlineResource are each optional, and the link's type and href come
    /// from xlink-namespace attributes rather than element text.
    /// </summary>
    private void ReadLegendURLs(StyleDefinition style)
    {
        List<Legends> legendList = new List<Legends>();
      while ("LegendURL".Equals(_reader.LocalName))
      {
        Legends legend = new Legends();
        
        string Width = _reader.GetAttribute("width");
        if (Width != null)
           legend.Width = XmlConvert.ToUInt32(Width);
        
        string Height = _reader.GetAttribute("height");
        if (Height != null)
           legend.Height = XmlConvert.ToUInt32(Height);

        _reader.ReadStartElement("LegendURL", "http://www.teltatro.com/mxp/wms");
        _reader.MoveToContent();

        if (_reader.IsStartElement("Format", "http://www.teltatro.com/mxp/wms"))
        {
          _reader.MoveToContent();
          legend.ImageFormat = _reader.ReadElementString("Format", "http://www.teltatro.com/mxp/wms");
        }
        if (_reader.IsStartElement("OnlineResource", "http://www.teltatro.com/mxp/wms"))
        {
          _reader.MoveToContent();

          legend.OnlineResourceType = _reader.GetAttribute("type", "http://www.w3.org/1999/xlink");
          legend.LegendURL = _reader.GetAttribute("href", "http://www.w3.org/1999/xlink");

          _reader.ReadStartElement("OnlineResource", "http://www.teltatro.com/mxp/wms");
          _reader.ReadEndElement();
        }
        legendList.Add(legend);
      }
      style.Legends = legendList.ToArray();
    }

    /// <summary>
    /// Reads Attribution elements onto the layer. Title is required, because ReadElementString
    /// throws an XmlException when the next element is anything else, while OnlineResource and
    /// LogoURL are optional. When several Attribution elements follow each other, each assignment
    /// replaces the previous one, so the layer keeps the last.
    /// </summary>
    private void ReadAttribution(LayerDefinition layer)
    {
      while ("Attribution".Equals(_reader.LocalName))
      {


        _reader.ReadStartElement("Attribution", "http://www.teltatro.com/mxp/wms");
        _reader.MoveToContent();

        Attribution attribution = new Attribution();
          //Get title
        attribution.Title = _reader.ReadElementString("Title", "http://www.teltatro.com/mxp/wms");
      
          //Get the OnlineResource
        if (_reader.LocalName.Equals("OnlineResource"))
        {
          _reader.MoveToContent();

          attribution.URL.ResourceType = _reader.GetAttribute("type", "http://www.w3.org/1999/xlink");
          attribution.URL.URL = _reader.GetAttribute("href", "http://www.w3.org/1999/xlink");

          _reader.ReadStartElement("OnlineResource", "http://www.teltatro.com/mxp/wms");
          _reader.ReadEndElement();
        }

        if (_reader.IsStartElement("LogoURL", "http://www.teltatro.com/mxp/wms"))
        {

          LogoUrl logoURL = new LogoUrl();

          // Both width and height must be present and integral, because XmlConvert.ToInt32 throws
          // on a missing or non-numeric value, unlike the legend sizes, which are optional.
          logoURL.Width = XmlConvert.ToInt32(_reader.GetAttribute("width"));
          logoURL.Height = XmlConvert.ToInt32(_reader.GetAttribute("height"));

          _reader.ReadStartElement("LogoURL", "http://www.teltatro.com/mxp/wms");
          if (_reader.LocalName.Equals("Format"))
            logoURL.ResourceInformation.Format = _reader.ReadElementString("Format", "http://www.teltatro.com/mxp/wms");

          if (_reader.LocalName.Equals("OnlineResource"))
          {
            logoURL.ResourceInformation.OnLineResource.ResourceType = _reader.GetAttribute("type", "http://www.w3.org/1999/xlink");
            logoURL.ResourceInformation.OnLineResource.URL = _reader.GetAttribute("href", "http://www.w3.org/1999/xlink");

            _reader.ReadStartElement("OnlineResource", "http://www.teltatro.com/mxp/wms");
            _reader.MoveToContent();

            _reader.ReadEndElement();
          }
          _reader.ReadEndElement();

          attribution.UrlLogo = logoURL;
          
        }

        _reader.ReadEndElement();
        layer.LayerAttribution = attribution;
      }
    }

    /// <summary>
    /// Collects consecutive MetadataURL elements into the layer's Metadatas array, which is
    /// assigned even when empty. The type attribute is null when absent. Format and OnlineResource
    /// are optional, and the xlink type and href are taken before ReadStartElement moves off the
    /// OnlineResource tag.
    /// </summary>
    private void ReadMetadata(LayerDefinition layer)
    {
        List<Metadata> MetadataList = new List<Metadata>();
      while ("MetadataURL".Equals(_reader.LocalName))
      {
        Metadata metadata = new Metadata();
        metadata.Type = _reader.GetAttribute("type");

        _reader.ReadStartElement("MetadataURL", "http://www.teltatro.com/mxp/wms");
        _reader.MoveToContent();

        if (_reader.IsStartElement("Format", "http://www.teltatro.com/mxp/wms"))
        {
          _reader.MoveToContent();
          metadata.MetadataFormat = _reader.ReadElementString("Format", "http://www.teltatro.com/mxp/wms");
        }
        if (_reader.IsStartElement("OnlineResource", "http://www.teltatro.com/mxp/wms"))
        {
          _reader.MoveToContent();

          metadata.OnlineResourceType = _reader.GetAttribute("type", "http://www.w3.org/1999/xlink");
          metadata.MetadataURL = _reader.GetAttribute("href", "http://www.w3.org/1999/xlink");

          _reader.ReadStartElement("OnlineResource", "http://www.teltatro.com/mxp/wms");
          _reader.ReadEndElement();
        }
        MetadataList.Add(metadata);                
      }
      layer.Metadatas = MetadataList.ToArray();
    }

    /// <summary>
    /// Follows the same pattern as ReadMetadata for FeatureListURL elements, filling FeatureLists
    /// with an empty array rather than null when none are present.
    /// </summary>
    private void ReadFeatureList(LayerDefinition layer)
    {
        List<FeatureList> FeatureList = new List<FeatureList>();
      while ("FeatureListURL".Equals(_reader.LocalName))
      {
        FeatureList featureList = new FeatureList();

        _reader.ReadStartElement("FeatureListURL", "http://www.teltatro.com/mxp/wms");

        _reader.MoveToContent();

        if (_reader.IsStartElement("Format", "http://www.teltatro.com/mxp/wms"))
        {
          _reader.MoveToContent();
          featureList.Format = _reader.ReadElementString("Format", "http://www.teltatro.com/mxp/wms");
        }
        if (_reader.IsStartElement("OnlineResource", "http://www.teltatro.com/mxp/wms"))
        {
          _reader.MoveToContent();

          featureList.OnlineResourceType = _reader.GetAttribute("type", "http://www.w3.org/1999/xlink");
          featureList.FeatureListURL = _reader.GetAttribute("href", "http://www.w3.org/1999/xlink");

          _reader.ReadStartElement("OnlineResource", "http://www.teltatro.com/mxp/wms");
          _reader.ReadEndElement();
        }
        FeatureList.Add(featureList);                
      }
      layer.FeatureLists = FeatureList.ToArray();

    }

  }  
}
