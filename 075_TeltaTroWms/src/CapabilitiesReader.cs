using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

using TeltaTro.Geometry;

namespace TeltaTro.Wms
{
	/// <summary>
	/// Reads the XML capabilities response.
	/// </summary>
	internal class CapabilitiesReader
	{
		/// <summary>
		/// One forward-only reader per instance; every Build* method assumes it sits on the start
		/// tag it consumes and leaves it just past that element's end tag.
		/// </summary>
		private readonly XmlTextReader _reader;

		//==================================================================================================
		#region Ctors

		/// <summary>
		/// Initializes a new instance of the <see cref="CapabilitiesReader"/> class.
		/// </summary>
		/// <param name="inputStream">A <see cref="Stream"/> containing XML that can be converted into a <see cref="ICapabilities"/> instance</param>
		private CapabilitiesReader(Stream inputStream)
		{
			// The reader takes the caller's stream; Close also closes that stream, so callers
			// cannot reuse it after Build.
			_reader = new XmlTextReader(inputStream);
			// Dropping whitespace nodes lets LocalName checks see the next element directly
			// instead of stopping on indentation text.
			_reader.WhitespaceHandling = WhitespaceHandling.None;
			// With no resolver, external DTDs and entities in the response are never fetched.
			_reader.XmlResolver = null;
			// Positions on the root element so Build can read its version attribute before
			// consuming the start tag.
			_reader.MoveToContent();
		}

		#endregion

		//==================================================================================================
		#region Private methods


		/// <summary>
		/// Closes this instance.
		/// </summary>
		private void Close()
		{
			_reader.Close();
		}
		#endregion

		//==================================================================================================
		#region Public methods

		/// <summary>
		/// Builds an instance of a <see cref="ICapabilities"/> class from the given input stream
		/// </summary>
		/// <param name="inputStream">The input stream.</param>
		/// <returns></returns>
		public static ICapabilities Build(Stream inputStream)
		{
			// The constructor already reads to the root element, so malformed input can throw
			// here, before the try, and then Close is not reached.
			CapabilitiesReader reader = new CapabilitiesReader(inputStream);
			try
			{
				// Close runs even when parsing throws, so the stream is released on both success
				// and failure.
				return reader.Build();
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Builds an instance of a <see cref="ICapabilities"/> class from the XML response.
		/// </summary>
		/// <returns></returns>
		private ICapabilities Build()
		{
			//============================ Capabilities =============================
			Capabilities result = new Capabilities();
			// Attributes must be read while still on the root start tag; once ReadStartElement
			// runs they are gone.
			result.Version = _reader.GetAttribute("version");
			
			if (result.Version == null)
				throw new XmlException(WmsResourceManager.GetString("CapabilitiesMissingVersion"));
			
			// Read but never stored.
			string updateSequence = _reader.GetAttribute("updateSequence");

			//WMT_MS_Capabilities->1.1, WMS_Capabilities>=1.3.0
			if (_reader.IsStartElement("WMT_MS_Capabilities"))
				_reader.ReadStartElement("WMT_MS_Capabilities");
			else if (_reader.IsStartElement("WMS_Capabilities"))
				_reader.ReadStartElement("WMS_Capabilities");
			else if (_reader.IsStartElement("ServiceExceptionReport"))
				throw ExceptionReader.BuildException(_reader);
			else
				throw new XmlException(string.Format(WmsResourceManager.GetString("InvalidRootElement"),
								   _reader.LocalName));

			// The Service section must come first; a document opening with Capability fails here
			// with an XmlException.
			_reader.MoveToContent();
			_reader.ReadStartElement("Service");
			_reader.MoveToContent();
			//==================
			// Service Section
			//==================
			while (!(_reader.LocalName.Equals("Service")))
			{
				// Every case must move past the current element; a case that leaves the reader in
				// place would loop forever.
				switch (_reader.LocalName)
				{
					case "Name":
						result.Name = _reader.ReadElementString("Name");
						break;
					case "Title":
						result.Title = _reader.ReadElementString("Title");
						break;
					case "Abstract":
						result.Abstract = _reader.ReadElementString("Abstract");
						break;
					case "Keywords":
					case "KeywordList":
						// Keywords is a single comma- or semicolon-separated string, so "a, b;c"
						// yields "a", " b" and "c" with the space kept; KeywordList holds one
						// Keyword child per value.
						if (_reader.IsStartElement("Keywords"))
							result.KeywordList = _reader.ReadElementString().Split(new char[] { ',', ';' });
						else if (_reader.IsStartElement("KeywordList"))
						{
							_reader.ReadStartElement("KeywordList");
							_reader.MoveToContent();

							ArrayList values = new ArrayList();
							// An empty KeywordList ends at once and leaves a zero-length array.
							while (_reader.LocalName.Equals("Keyword"))
							{
								values.Add(_reader.ReadElementString());
								_reader.MoveToContent();
							}
							result.KeywordList = (string[])values.ToArray(typeof(string));
							_reader.ReadEndElement();
						}
						break;
					case "OnlineResource":
						_reader.Skip();
						break;
					case "ContactInformation":
						_reader.Skip();
						break;
					case "Fees":
						// MoveToContent does not move off an element, so this reduces to a Skip
						// like the other cases.
						_reader.MoveToContent();
						_reader.Skip();
						break;
					case "AccessConstraints":
						_reader.MoveToContent();
						_reader.Skip();
						break;
					case "LayerLimit":
						_reader.Skip();
						break;
					case "MaxWidth":
						_reader.Skip();
						break;
					case "MaxHeight":
						_reader.Skip();
						break;
					default:
						_reader.Skip();
						break;
				}
				_reader.MoveToContent();
			}
			_reader.ReadEndElement();
			_reader.MoveToContent();

			//===================
			// Capability Section
			//===================
			_reader.ReadStartElement("Capability");
			_reader.MoveToContent();

			//==================
			// Request Section
			//==================
			_reader.ReadStartElement("Request");
			_reader.MoveToContent();

			string[] formats;
			// The loop ends on the Request end tag, so every recognised operation must be fully
			// consumed by its builder.
			while (!_reader.LocalName.Equals("Request"))
			{
				switch (_reader.LocalName)
				{
					// Map, Capabilities and FeatureInfo are the older operation names and use the
					// layout where formats are child element names.
					case "Map":
						result.MapRequestUrl = BuildRequest100("Map", out formats);
						result.MapFormats = formats;
						break;
					// If both the older and newer names appear, whichever is read last sets the
					// URL and formats.
					case "GetMap":
						result.MapRequestUrl = BuildRequest("GetMap", out formats);
						result.MapFormats = formats;
						break;
					case "Capabilities":
						result.CapabilitiesRequestUrl = BuildRequest100("Capabilities", out formats);
						break;
					case "GetCapabilities":
						// Formats are read to keep the reader in step but are discarded for this
						// operation.
						result.CapabilitiesRequestUrl = BuildRequest("GetCapabilities", out formats);
						break;
					case "FeatureInfo":
						result.FeatureInfoRequestUrl = BuildRequest100("FeatureInfo", out formats);
						result.FeatureInfoFormats = formats;
						break;
					case "GetFeatureInfo":
						result.FeatureInfoRequestUrl = BuildRequest("GetFeatureInfo", out formats);
						result.FeatureInfoFormats = formats;
						break;
					case "DescribeLayer":
						_reader.Skip();
						break;
					case "GetLegendGraphic":
						_reader.Skip();
						break;
					case "GetStyles":
						_reader.Skip();
						break;
					case "GetTileService":
						_reader.Skip();
						break;
					// Unknown operation - skip
					default:
						_reader.Skip();
						break;
				} 	// End switch

				_reader.MoveToContent();
			}
			// Ignore the optional operations (not used at the moment)

			// DescribeLayer 
			_reader.MoveToContent();
			// These checks only act if such elements follow the Request end tag; inside Request
			// they are already skipped by the loop.
			if(_reader.IsStartElement("DescribeLayer"))
				_reader.Skip();

			// GetLegendGraphic
			_reader.MoveToContent();
			if(_reader.IsStartElement("GetLegendGraphic"))
				_reader.Skip();

			// GetStyles
			_reader.MoveToContent();
			if(_reader.IsStartElement("GetStyles"))
				_reader.Skip();

			// PutStyles
			_reader.MoveToContent();
			if(_reader.IsStartElement("PutStyles"))
				_reader.Skip();

			// End tags
			_reader.ReadEndElement();
			_reader.MoveToContent();

			//====================
			// Exceptions Section
			//====================
			result.ExceptionTypes = BuildExceptions();

			_reader.MoveToContent();

			//Optional Vendor Capabilities
			if (_reader.IsStartElement("VendorSpecificCapabilities"))
				_reader.Skip();

			// The namespace argument is the current element's own namespace, so this matches by
			// local name in any namespace.
			_reader.MoveToContent();

			//Optional User Defined Symbolization
			if (_reader.IsStartElement("UserDefinedSymbolization", _reader.NamespaceURI))
				_reader.Skip();

			_reader.MoveToContent();

			//Optional Extended Capabilities

			while (_reader.IsStartElement("ExtendedCapabilities", _reader.NamespaceURI))
				_reader.Skip();

			_reader.MoveToContent();

			//===============
			// Layers Section
			//===============
			// Build the root layer; if none is returned then the capabilities has no
			// external layers and nothing can ever be rendered, so we skip it!
			if (_reader.IsStartElement("Layer"))
				result.RootLayer = BuildLayer(null, result.Version);

			//============
			// End Section
			//============

			_reader.ReadEndElement();
			// Build(Stream) closes the reader again in its finally block; closing twice does no
			// harm.
			_reader.Close();
			return result;
		}

		/// <summary>
		/// Older request layout: formats are empty child elements of Format, e.g.
		/// &lt;Format&gt;&lt;PNG/&gt;&lt;JPEG/&gt;&lt;/Format&gt; gives { "PNG", "JPEG" }.
		/// </summary>
		private string BuildRequest100(string startElement, out string[] formats)
		{
			string onlineResource = null;
			formats = null;
			_reader.ReadStartElement(startElement);
			_reader.MoveToContent();
			// An empty <Format/> has no end tag, so this layout expects at least one child format.
			_reader.ReadStartElement("Format");

			ArrayList values = new ArrayList();
			// Collects element names, not text, until the reader reaches the Format end tag.
			while (!_reader.LocalName.Equals("Format"))
			{
				values.Add(_reader.LocalName);
				_reader.Skip();
				_reader.MoveToContent();
			}

			formats = (string[])values.ToArray(typeof(string));

			_reader.ReadEndElement();
			_reader.MoveToContent();

			// Several DCPType blocks can appear; the URL from the last Get read wins.
			while (_reader.LocalName.Equals("DCPType"))
			{
				_reader.ReadStartElement("DCPType");
				_reader.ReadStartElement("HTTP");
				_reader.MoveToContent();

				while (!_reader.LocalName.Equals("HTTP"))
				{
					switch (_reader.LocalName)
					{
						case "Get":
							// In this layout the URL is an onlineResource attribute on Get itself;
							// the xlink form inside Get is the fallback.
							onlineResource = _reader.GetAttribute("onlineResource");

							if (onlineResource == null)
							{
								_reader.ReadStartElement("Get");
								_reader.MoveToContent();
								onlineResource = _reader.GetAttribute("href", "http://www.w3.org/1999/xlink");
								// Read past any child tags e.g. onlineresource
								_reader.Skip();
								_reader.ReadEndElement();
							}
							else _reader.Skip();
							break;
						// We do not currently use the POST online resource
						case "Post":
							_reader.Skip();
							break;
						default:
							// Any HTTP child other than Get or Post stops the whole parse instead
							// of being skipped.
							throw new XmlException(string.Format(WmsResourceManager.GetString("InvalidHttpChild"), _reader.LocalName));
					}
					_reader.MoveToContent();
				}
				_reader.ReadEndElement();
				_reader.ReadEndElement();
				_reader.MoveToContent();

			}
			// Closes the operation element opened at the start, leaving the reader on its next
			// sibling.
			_reader.ReadEndElement();
			return onlineResource;
		}

		/// <summary>
		/// Newer request layout: each format is the text of its own Format element, and the URL is
		/// the xlink:href of an OnlineResource inside Get.
		/// </summary>
		private string BuildRequest(string startElement, out string[] formats)
		{
			string onlineResource = null;
			formats = null;
			_reader.ReadStartElement(startElement);
			_reader.MoveToContent();

			ArrayList values = new ArrayList();
			string item;
			// ReadElementString moves on to the next sibling, so consecutive Format elements are
			// read with no MoveToContent between them.
			while (_reader.LocalName.Equals("Format"))
			{
				item = _reader.ReadElementString("Format");
				values.Add(item);
			}

			// With no Format elements this is an empty array, not null.
			formats = (string[])values.ToArray(typeof(string));

			_reader.MoveToContent();

			while (_reader.LocalName.Equals("DCPType"))
			{
				_reader.ReadStartElement("DCPType");
				_reader.MoveToContent();
				_reader.ReadStartElement("HTTP");
				_reader.MoveToContent();

				while (!_reader.LocalName.Equals("HTTP"))
				{
					switch (_reader.LocalName)
					{
						case "Get":
							_reader.ReadStartElement("Get");
							_reader.MoveToContent();
							// Read from the first element inside Get; if that element lacks the
							// attribute the URL is null.
							onlineResource = _reader.GetAttribute("href",
							                                      "http://www.w3.org/1999/xlink");
							// Read past any child tags e.g. onlineresource
							_reader.Skip();
							_reader.ReadEndElement();
							break;
						// We do not currently use the POST online resource
						case "Post":
							_reader.Skip();
							break;
						default:
							throw new XmlException(string.Format(WmsResourceManager.GetString("InvalidHttpChild"),
							                                     _reader.LocalName));
					}
					_reader.MoveToContent();
				}

				_reader.ReadEndElement();
				_reader.ReadEndElement();
				_reader.MoveToContent();
			}

			_reader.ReadEndElement();
			return onlineResource;
		}

		/// <summary>
		/// Returns null when no Exception element is present, and an array, possibly empty, when it
		/// is.
		/// </summary>
		private string[] BuildExceptions()
		{
			string[] result = null;
			if (_reader.IsStartElement("Exception"))
			{
				_reader.ReadStartElement("Exception");
				_reader.MoveToContent();

				ArrayList values = new ArrayList();
				while (_reader.LocalName.Equals("Format"))
				{
					// After the start tag the reader is on the first child, so IsEmptyElement
					// looks at that child, not at Format.
					_reader.ReadStartElement("Format");
					// non-1.3.0 has the exception format in an empty tag
					if (_reader.IsEmptyElement)
					{
						//its empty so skip the read of the next tag -->> readstartelement
						while (!_reader.LocalName.Equals("Format"))
						{
							// Older layout: format names are empty child elements, as in
							// <Format><XML/><INIMAGE/></Format>, giving { "XML", "INIMAGE" }.
							values.Add(_reader.LocalName);
							_reader.Skip();
						}
					}
					else
					{
						//its NOT empty, read the tag data
						values.Add(_reader.ReadString());
					}
					_reader.ReadEndElement();
					_reader.MoveToContent();
				}
				result = (string[])values.ToArray(typeof(string));
				_reader.ReadEndElement();
			}
			return result;
		}



		/// <summary>
		/// This recursive method builds the layers contained in the Layers section.
		/// No layers require a title or an abstract (although servers are encouraged to include them).
		/// </summary>
		/// <returns>Returns the root layer (an entirely empty root layer is always returned)</returns>
		private WmsLayer BuildLayer(WmsLayer parentLayer, string version)
		{
			// Depth of this Layer's start tag; child Layers sit deeper, which tells nested layers
			// apart from siblings.
			int startDepth = _reader.Depth;
			_reader.MoveToContent();
			_reader.ReadStartElement("Layer");
			WmsLayer result = new WmsLayer(parentLayer);
			var featureList = new List<FeatureList>();
			Attribution attribInfo = new Attribution();
			ArrayList styles = new ArrayList();
			ArrayList layers = new ArrayList();
			bool foundBound = false;
			bool foundGeographicBounds = false;
			// Which attribute holds a bounding box's reference system; it is "CRS" from 1.3.0 on,
			// also for layers that inherit their CRS list.
			string srs = (Common.GetVersion(version) >= SupportedVersions.Version130) ? "CRS" : "SRS";

			// Runs until the Layer end tag; a Layer start tag counts as content, since nested
			// layers must be recursed into.
			while ((!_reader.LocalName.Equals("Layer")) || (_reader.LocalName.Equals("Layer") && _reader.IsStartElement()))
			{
				switch (_reader.LocalName)
				{
					case "Name":
					case "name":
						// A lower-case "name" element passes the switch, but
						// ReadElementString("Name") then throws because names are case-sensitive.
						result.Name = _reader.ReadElementString("Name");
						break;
					case "Title":
						result.Title = _reader.ReadElementString("Title");
						break;
					case "Abstract":
						result.Abstract = _reader.ReadElementString("Abstract");
						break;
					case "Keywords":
					case "KeywordList":
						_reader.Skip();
						
						break;
					case "LatLonBoundingBox":
					case "EX_GeographicBoundingBox":
						AddLayerBounds(result, version);
						foundGeographicBounds = true;
						break;
					case "SRS":
					case "CRS":
						// Only one of these calls reads anything: the first consumes every
						// consecutive element of its own name and the second finds none. Both must
						// run so whichever list fits the version gets stored.
						AddSrs(result, version, "SRS");
						if (AddSrs(result, version, "CRS"))
							srs = "CRS";
						// Records that the reference systems were handled, so they are not read
						// again after the loop.
						foundBound = true;
						break;
					case "BoundingBox":
						// Read in all bounding boxes
						while (_reader.LocalName.Equals("BoundingBox"))
						{
							WmsResolution res = null;
							// A box with no attribute of the expected name is recorded under the
							// literal "CRS".
							var tmpSrs = (_reader.GetAttribute(srs, null) != null) ? _reader.GetAttribute(srs, null) : "CRS".ToString();
							double minX;
							double minY;
							double maxX;
							double maxY;
							double resx;
							double resy;
							
							// A missing or unparsable coordinate becomes infinite, so the box is
							// open on that side until CheckBounds adjusts it.
							try
							{ minX = XmlConvert.ToDouble(_reader.GetAttribute("minx", null)); }
							catch { minX = System.Double.NegativeInfinity; }
							
							try
							{ minY = XmlConvert.ToDouble(_reader.GetAttribute("miny", null)); }
							catch { minY = System.Double.NegativeInfinity; }
							
							try
							{ maxX = XmlConvert.ToDouble(_reader.GetAttribute("maxx", null)); }
							catch { maxX = System.Double.PositiveInfinity; }

							try
							{ maxY = XmlConvert.ToDouble(_reader.GetAttribute("maxy", null)); }
							catch { maxY = System.Double.PositiveInfinity; }
							
							try
							{ resx = XmlConvert.ToDouble(_reader.GetAttribute("resx", null)); }
							catch { resx = 0.0; }

							try
							{ resy = XmlConvert.ToDouble(_reader.GetAttribute("resy", null)); }
							catch { resy = 0.0; }
							
							// Resolution is optional; a zero or missing value on both axes means
							// no WmsResolution.
							if (resx > 0.0 || resy > 0.0)
								res = new WmsResolution(resx, resy);

							DRect bounds = new DRect(minX, minY, maxX, maxY);
							WmsClientUtilities.CheckBounds(ref bounds, version, tmpSrs);
							result.AddBounds(new WmsBounds(tmpSrs, bounds, res));

							// BoundingBox is expected to be an empty element; ReadStartElement on
							// an empty element also moves past it, so no ReadEndElement follows.
							_reader.ReadStartElement("BoundingBox");
							_reader.MoveToContent();
						}
						break;
					// Unused.
					case "Dimension":
						if (_reader.IsStartElement("Dimension"))
						{
							while (_reader.LocalName.Equals("Dimension"))
							{
								_reader.Skip();
							}
						}

						break;
					// Unused.
					case "Extent":
						if (_reader.IsStartElement("Extent"))
						{
							while (_reader.LocalName.Equals("Extent"))
							{
								_reader.Skip();
							}
						}
						break;
					case "Attribution":
						if (!_reader.IsStartElement("Attribution"))
							break;

						_reader.MoveToContent();
						_reader.ReadStartElement("Attribution");      //start attribution

						//See if there is a title
						if (_reader.LocalName.Equals("Title"))
						{
							// ReadElementString throws if Title has child elements.
							attribInfo.Title = _reader.ReadElementString("Title");   //always just a string
							_reader.MoveToContent();
						}

						//See if there is an online resource
						if (_reader.LocalName.Equals("OnlineResource"))
						{
							_reader.MoveToContent();
							// URL is assumed to be already created by Attribution.
							attribInfo.URL.ResourceType = _reader.GetAttribute("type", "http://www.w3.org/1999/xlink");
							attribInfo.URL.URL = _reader.GetAttribute("href", "http://www.w3.org/1999/xlink");
							_reader.Skip();
						}

						//See if there is an onlinelogo URL
						if (_reader.LocalName.Equals("LogoURL"))
						{
							LogoUrl tempLogo = new LogoUrl();
							//Size the logo by the requested width/height
							tempLogo.Width = XmlConvert.ToInt32(_reader.GetAttribute("width"));
							tempLogo.Height = XmlConvert.ToInt32(_reader.GetAttribute("height"));
							// LogoURL must have content; an empty LogoURL element makes the later
							// ReadEndElement fail.
							_reader.ReadStartElement("LogoURL");
							//What format is the logo in?
							if (_reader.LocalName.Equals("Format"))
								tempLogo.ResourceInformation.Format = _reader.ReadElementString("Format");

							//What is the logo URL?
							if (_reader.LocalName.Equals("OnlineResource"))
							{
								tempLogo.ResourceInformation.OnLineResource.ResourceType = _reader.GetAttribute("type", "http://www.w3.org/1999/xlink");
								tempLogo.ResourceInformation.OnLineResource.URL = _reader.GetAttribute("href", "http://www.w3.org/1999/xlink");
								_reader.Skip();
							}
							//end <logourl>
							_reader.ReadEndElement();
							attribInfo.UrlLogo = tempLogo;
						}
						
						//end <attribution>
						_reader.ReadEndElement();
						break;
					// Unused.
					case "AuthorityURL":
						if (!_reader.IsStartElement("AuthorityURL"))
							break;
						while (_reader.LocalName.Equals("AuthorityURL"))
						{
							_reader.Skip();
							_reader.MoveToContent();
						}
						break;
					// Unused.
					case "Identifier":
						if (!_reader.IsStartElement("Identifier"))
							break;
						while (_reader.LocalName.Equals("Identifier"))
						{
							_reader.Skip();
							_reader.MoveToContent();
						}
						break;
					case "MetadataURL":
						// Each MetadataURL group replaces any earlier one, so only the last group
						// on the layer is kept.
						var tempList = new List<Metadata>();
						if (_reader.IsStartElement("MetadataURL"))
						{
							while (_reader.LocalName.Equals("MetadataURL"))
							{
								Metadata mURL = new Metadata();
								mURL.Type = _reader.GetAttribute("type");
								_reader.ReadStartElement("MetadataURL");
								//Now inside of the element!
								if (_reader.LocalName.Equals("Format"))
									mURL.MetadataFormat = _reader.ReadElementString("Format");
								if (_reader.LocalName.Equals("OnlineResource"))
								{
									mURL.MetadataURL = _reader.GetAttribute("href", "http://www.w3.org/1999/xlink");
									mURL.OnlineResourceType = _reader.GetAttribute("type", "http://www.w3.org/1999/xlink");
									_reader.Skip();
								}
								_reader.ReadEndElement();	//end <MetadataURL>
								_reader.MoveToContent();
								tempList.Add(mURL);
							}
						}
						result.MetadataURLs = tempList.ToArray();
						break;

					case "DataURL":
						if (!_reader.IsStartElement("DataURL"))
							break;
						while (_reader.LocalName.Equals("DataURL"))
						{
							_reader.Skip();
							_reader.MoveToContent();
						}
						break;
					case "FeatureListURL":
						if (!_reader.IsStartElement("FeatureListURL"))
							break;

						// Each FeatureListURL needs at least one child element, or ReadEndElement
						// throws.
						while (_reader.LocalName.Equals("FeatureListURL"))
						{
							FeatureList fl = new FeatureList();
							_reader.ReadStartElement("FeatureListURL");
							//Now inside of the element!
							if (_reader.LocalName.Equals("Format"))
								fl.Format = _reader.ReadElementString("Format");
							if (_reader.LocalName.Equals("OnlineResource"))
							{
								fl.FeatureListURL = _reader.GetAttribute("href", "http://www.w3.org/1999/xlink");
								fl.OnlineResourceType = _reader.GetAttribute("type", "http://www.w3.org/1999/xlink");
								_reader.Skip();
							}
							_reader.ReadEndElement();	//end <FeatureListURL>
							featureList.Add(fl);
						}
						break;
					// We need all the styles for the layer as these are used to draw sublayers
					case "Style":
						while (_reader.LocalName.Equals("Style"))
						{
							// BuildStyle consumes the whole Style element, so the loop always
							// moves on; unnamed styles are read but dropped.
							WmsStyle style = BuildStyle();
							// Make sure we only add styles that have actually get a name 
							//(for example, a broken cadcorp raster style doesn't have a name and shouldn't be 
							//considered as usable or added to the style list)
							if (style.Name != null) styles.Add(style);
						}

						break;
					// Ignore the scalehint
					case "ScaleHint":
						_reader.Skip();
						_reader.MoveToContent();
						break;
					case "MinScaleDenominator":
						_reader.Skip();
						_reader.MoveToContent();
						break;
					case "MaxScaleDenominator":
						_reader.Skip();
						_reader.MoveToContent();
						break;
					// Recurse on child layers
					case "Layer":
						// The depth test stops at this layer's own end tag, which also has the
						// name Layer.
						while (_reader.LocalName.Equals("Layer") && _reader.Depth > startDepth)
						{
							// Add the layer regardless of whether it has a name or not
							layers.Add(BuildLayer(result, version));
							_reader.MoveToContent();
						}
						// Rebuilt after each group of children, so layers split by other elements
						// all end up in one array.
						result.Layers = (WmsLayer[])layers.ToArray(typeof(WmsLayer));
						break;
					default:
						_reader.Skip();
						break;
				}
				_reader.MoveToContent();
			}

			result.FeatureListURLs = featureList.ToArray();
			// Always set, so a layer without Attribution gets an empty Attribution object, not
			// null.
			result.Attribution = attribInfo;
			result.Styles = (WmsStyle[])styles.ToArray(typeof(WmsStyle));

			// Runs if SRS or CRS never came up in the loop; the reader is now on the end tag, so
			// AddSrs finds no elements and, for a matching version, sets Srs to an empty array.
			if (!foundBound)
			{
				// Add any SRS/CRS tags found
				AddSrs(result, version, "SRS");
				if (AddSrs(result, version, "CRS"))
					srs = "CRS";
				foundBound = true;
			}

			// Ensure that all the layers are recorded on leaf nodes
			if (layers.Count == 0)
				result.Layers = (WmsLayer[])layers.ToArray(typeof(WmsLayer));

			// Called on the end tag, so neither box element matches and the whole-world box in the
			// version's geographic system is added, for a layer that has no geographic box of its own.
			if (!foundGeographicBounds)
				AddLayerBounds(result, version);

			// Consumes this layer's end tag; the caller resumes at the next sibling.
			_reader.ReadEndElement();

			// Cater for the unlikely possibility that
			// layers are nested in layers out of sequence.
			while (!_reader.LocalName.Equals("Layer") && _reader.Depth >= startDepth)
			{
				_reader.Skip();
			}

			return result;
		}

		/// <summary>
		/// Reads the SRS or CRS elements and sets them on the layer if they apply to the version
		/// </summary>
		/// <param name="result">The target result layer to which the reference systems are added</param>
		/// <param name="version">The version of the WMS cababilities that are being read</param>
		/// <param name="element">"SRS" or "CRS"</param>
		private bool AddSrs(WmsLayer result, string version, string element)
		{
			bool scrsUsed = false;

			ArrayList scrs = new ArrayList();
			while ((_reader.LocalName.Equals(element)))
			{
				string value = _reader.ReadElementString(element);
				if (value != null && value.Length > 0)
				{
					// Two spaces in a row leave an empty string, which is kept as its own entry.
					string[] v1 = value.Split(' ');
					foreach (string v in v1)
						if (!scrs.Contains(v))
							scrs.Add(v);
				}
				_reader.MoveToContent();
			}

			scrs.Sort();

			// Make sure we aren't adding either an SRS or CRS that was parsed but shouldn't have been
			if ((element.Equals("SRS") && Common.GetVersion(version) < SupportedVersions.Version130)
				|| (element.Equals("CRS") && Common.GetVersion(version) >= SupportedVersions.Version130))
			{
				result.Srs = (string[])scrs.ToArray(typeof(string));
				scrsUsed = true;
			}
			// True only when this call set Srs; BuildLayer uses it to pick which attribute names
			// bounding box systems.
			return scrsUsed;
		}

		/// <summary>
		/// Adds the bounds of a layer to the layers that can be turned on
		/// </summary>
		/// <param name="result">The target result layer to which the layer is added</param>
		/// <param name="version">The version of the WMS cababilities that are being read</param>
		private void AddLayerBounds(WmsLayer result, string version)
		{
			// The geographic system is named CRS:84 from 1.3.0 and epsg:4326 before that.
			string srs = (Common.GetVersion(version) >= SupportedVersions.Version130) ? "CRS:84" : "epsg:4326";
			double minx = -180.0d;
			double miny = -90.0d;
			double maxx = 180.0d;
			double maxy = 90.0d;

			// 1.3.0 geographic box: four child elements in a fixed order. One that is missing or
			// unparsable keeps its whole-world default of ±180 / ±90.
			if (_reader.IsStartElement("EX_GeographicBoundingBox"))
			{
				_reader.ReadStartElement("EX_GeographicBoundingBox");
				_reader.MoveToContent();
				if (_reader.IsStartElement("westBoundLongitude"))
				{
					try
					{
						minx = XmlConvert.ToDouble(_reader.ReadElementString("westBoundLongitude"));
					}
					catch { }
				}

				_reader.MoveToContent();
				if (_reader.IsStartElement("eastBoundLongitude"))
				{
					try
					{
						maxx = XmlConvert.ToDouble(_reader.ReadElementString("eastBoundLongitude"));
					}
					catch { }
				}

				_reader.MoveToContent();
				if (_reader.IsStartElement("southBoundLatitude"))
				{
					try
					{
						miny = XmlConvert.ToDouble(_reader.ReadElementString("southBoundLatitude"));
					}
					catch { }
				}

				_reader.MoveToContent();
				if (_reader.IsStartElement("northBoundLatitude"))
				{
					try
					{
						maxy = XmlConvert.ToDouble(_reader.ReadElementString("northBoundLatitude"));
					}
					catch { }
				}

				result.AddBounds(new WmsBounds(srs, new DRect(minx, miny, maxx, maxy)));

				_reader.ReadEndElement();
				return;
			}
			// As per the spec only bounding boxes in CRS:84 or EPSG:4326 are added at this level
			if (_reader.IsStartElement("LatLonBoundingBox"))
			{
				// A LatLonBoundingBox in a 1.3.0 document is skipped without adding bounds.
				if (Common.GetVersion(version) < SupportedVersions.Version130)
				{
					// In <= 1.1.1 the tag is LatLonBoundingBox
					try
					{
						minx = XmlConvert.ToDouble(_reader.GetAttribute("minx", null));
					}
					catch { }
					try
					{
						miny = XmlConvert.ToDouble(_reader.GetAttribute("miny", null));
					}
					catch { }
					try
					{
						maxx = XmlConvert.ToDouble(_reader.GetAttribute("maxx", null));
					}
					catch { }
					try
					{
						maxy = XmlConvert.ToDouble(_reader.GetAttribute("maxy", null));
					}
					catch { }

					result.AddBounds(new WmsBounds(srs, new DRect(minx, miny, maxx, maxy)));
				}
				_reader.Skip();
				return;
			}

			// If the bound doesn't exist then use maximum bounds
			result.AddBounds(new WmsBounds(srs, new DRect(-180.0d, -90.0d, 180.0d, 90.0d)));
		}

		/// <summary>
		/// Reads the fixed child order Name, Title, Abstract, LegendURLs, StyleSheetURL, StyleURL;
		/// each part is optional but out-of-order elements make the final ReadEndElement throw.
		/// </summary>
		private WmsStyle BuildStyle()
		{
			_reader.MoveToContent();
			_reader.ReadStartElement("Style");
			WmsStyle result = new WmsStyle();
			_reader.MoveToContent();
			if (_reader.IsStartElement("Name"))
				result.Name = _reader.ReadElementString("Name");
			_reader.MoveToContent();
			if (_reader.IsStartElement("Title"))
				result.Title = _reader.ReadElementString("Title");
			_reader.MoveToContent();
			if (_reader.IsStartElement("Abstract"))
				result.Abstract = _reader.ReadElementString("Abstract");
			_reader.MoveToContent();
			List<Legends> legendList = new List<Legends>();
			while (_reader.LocalName.Equals("LegendURL"))
			{
				Legends tmpLegendItem = new Legends();
				// convert the legend size attributes
				try { tmpLegendItem.Width = Convert.ToUInt32(_reader.GetAttribute("width")); }
				catch { }
				try { tmpLegendItem.Height = Convert.ToUInt32(_reader.GetAttribute("height")); }
				catch { }

				_reader.ReadStartElement("LegendURL");
				if (_reader.LocalName.Equals("Format"))
					tmpLegendItem.ImageFormat = _reader.ReadElementString("Format");
				if (_reader.LocalName.Equals("OnlineResource"))
				{
					tmpLegendItem.LegendURL = _reader.GetAttribute("href", "http://www.w3.org/1999/xlink");
					tmpLegendItem.OnlineResourceType = _reader.GetAttribute("type", "http://www.w3.org/1999/xlink");
					_reader.Skip();
				}
				_reader.ReadEndElement();
				_reader.MoveToContent();
				legendList.Add(tmpLegendItem);
			}
			result.LegendURL = legendList.ToArray();

			_reader.MoveToContent();
			if (_reader.IsStartElement("StyleSheetURL"))
				_reader.Skip();
			_reader.MoveToContent();
			if (_reader.IsStartElement("StyleURL"))
				_reader.Skip();
			_reader.ReadEndElement();
			return result;
		}


		#endregion
	}
}
