/*
 * Parses geocoding XML responses into the engine's objects using one forward-only XmlTextReader
 * that every method advances in turn. A constructor either wraps a stream directly or first copies
 * the stream to a named file and reads that file. ReadVersionInfo and ReadConstraints each expect
 * a fixed envelope layout and return -1 or null when the leading elements do not match. Build
 * walks the results and turns each Candidate into a CandidateAddress through
 * ReadCandidateMatchInfo, ReadAddress, readPoint and ReadRange. Each helper expects the reader on
 * its element's start and leaves it just past that element's end, so calls must follow document
 * order.
 */
namespace TeltaTro.Geocoding.XML 
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Text;
    using System.Xml;
    using TeltaTro.Geometry;
    using TeltaTro.Geocoding;
    using TeltaTro.Engine;

	internal class GeocodeXMLReader
	{
		/// <summary>
		/// The one cursor over the document, shared by every method; each method relies on where
		/// the previous call left it, and it cannot be rewound.
		/// </summary>
		private XmlTextReader _reader;

		/// <summary>
		/// Wraps the stream without copying it; the chained constructor drops whitespace nodes and
		/// moves to the root element.
		/// </summary>
		internal GeocodeXMLReader(Stream inputStream) : this(new XmlTextReader(inputStream))
		{}

        /// <summary>
        /// Fixed culture for every numeric parse, so text such as 12.5 reads with '.' as the
        /// decimal separator whatever the thread's culture is.
        /// </summary>
        private System.Globalization.CultureInfo _defaultCulture = new System.Globalization.CultureInfo("en-US");

		/// <summary>
		/// Copies the whole stream into the named file before parsing, so the XML is read from
		/// disk; File.Create replaces any existing file of that name.
		/// </summary>
		internal GeocodeXMLReader(Stream inputStream, string filename)
		{
			// first store the inputStream in a file, flush it and then reload it in the reader
			FileStream fs = File.Create(filename, 1024);
			byte[] bytebuffer = new Byte[1024];
			// Read returns the number of bytes it filled, up to 1024, and 0 at end of stream,
			// which ends the loop; only that count is written, so a last chunk of 300 bytes writes
			// 300.
			int i = inputStream.Read(bytebuffer, 0, 1024);
			while(i > 0)
			{
				fs.Write(bytebuffer, 0, i);
				i = inputStream.Read(bytebuffer, 0, 1024);
			}			
			fs.Close();

			// The caller's stream is closed here and cannot be used after this constructor
			// returns.
			inputStream.Close();
			
			// now create the reader
			_reader = new XmlTextReader(filename);
            // Without whitespace nodes, Name after each step is the next element or end tag, which
            // every Name check below depends on.
            _reader.WhitespaceHandling = WhitespaceHandling.None;
            // Skips the XML declaration and any comments so Name is the root element when a read
            // method starts.
            _reader.MoveToContent();
		}

        internal GeocodeXMLReader(XmlTextReader reader)
		{
			_reader = reader;
            _reader.WhitespaceHandling = WhitespaceHandling.None;
            _reader.MoveToContent();
		}

		/// <summary>
		/// Releases the underlying stream or file; no read method can be used afterwards.
		/// </summary>
		internal void Close() { _reader.Close(); }

		/// <summary>
		/// Expects ResponseEnvelope, then VersionsResponse, then CoreVersion, and returns the major
		/// core version, or -1 when the first two elements differ or CoreVersion is absent.
		/// </summary>
		internal int ReadVersionInfo()
		{
			int versionNumber = -1;

			// ensure we're on the correct node
			if (!(_reader.Name.Equals("ResponseEnvelope")))
			{
				return -1;
			}

			// move into this node
			_reader.ReadStartElement();
			
			// ensure we're on the correct node
			if (!(_reader.Name.Equals("VersionsResponse")))
			{
				return -1;
			}

			// move into this node
			_reader.ReadStartElement();

			if (_reader.Name.Equals("CoreVersion"))
			{
				string tmp = _reader.ReadString();
                // Takes the text before the first '.': '4.2.1' gives '4' and so 4. Text with no
                // '.' makes IndexOf return -1, and Substring then throws.
                versionNumber = Convert.ToInt32(tmp.Substring(0, tmp.IndexOf('.')), _defaultCulture);
			}

			return versionNumber;
		}

		/// <summary>
		/// Reads GeocodeConstraints nested in ResponseEnvelope and ConstraintsRequest. It returns
		/// null as soon as one of those three elements is missing, after the start tags already
		/// passed have been consumed.
		/// </summary>
		internal GeocodeConstraints ReadConstraints()
		{
            GeocodeConstraints constraints = new GeocodeConstraints();

			// ensure we're on the correct node
			if (!(_reader.Name.Equals("ResponseEnvelope")))
			{
				return null;
			}

			// move into this node
			_reader.ReadStartElement();

			// ensure we're on the correct node
			if (!(_reader.Name.Equals("ConstraintsRequest")))
			{
				return null;
			}

			// move into this node
			_reader.ReadStartElement();

			// ensure we're on the correct node
			if (!(_reader.Name.Equals("GeocodeConstraints")))
			{
				return null;
			}

			// move into this node
			_reader.ReadStartElement();

			// read the base constraints element
			if (_reader.Name.Equals("BaseConstraints"))
			{
				
				// Attributes are read while the reader is still on the BaseConstraints start tag;
				// an absent attribute, or any value other than the exact text 'true', gives false.
				constraints.CloseMatchesOnly = this.ReadMatchAttribute("closeMatchesOnly");

				// An unrecognised dictionaryUsage value leaves whatever default GeocodeConstraints
				// was built with.
				if (_reader.MoveToAttribute("dictionaryUsage"))
				{
					string du = _reader.Value;

					if (du.Equals("AD_AND_UD"))
						constraints.DictionaryUsage = DictionaryUsage.AD_AND_UD;
					else if (du.Equals("AD_ONLY"))
						constraints.DictionaryUsage = DictionaryUsage.AD_ONLY;
					else if (du.Equals("UD_ONLY"))
						constraints.DictionaryUsage = DictionaryUsage.UD_ONLY;
					else if (du.Equals("PREFER_AD"))
						constraints.DictionaryUsage = DictionaryUsage.PREFER_AD;
					else if (du.Equals("PREFER_UD"))
						constraints.DictionaryUsage = DictionaryUsage.PREFER_UD;	
				}

                constraints.FallbackToGeographic = this.ReadMatchAttribute("fallbackToGeographicCentroid");

				if (_reader.MoveToAttribute("requestType"))
				{
                    // requestType holds the enum's integer value and is cast directly; non-numeric
                    // text throws FormatException.
                    constraints.GeocodeType = (GeocodeType)Convert.ToInt32(_reader.Value, _defaultCulture);
				}

                constraints.FallbackToPostal = this.ReadMatchAttribute("fallbackToPostalCentroid");

				// start inner stream
				bool innerdone = false;
				// The default is 25 feet; an offset element without unitsOfMeasure keeps whatever
				// unit offset already holds.
				Distance offset = new Distance(25, DistanceUnit.Foot); // init to default

				// Read from an attribute node moves past the owning start tag to its first child,
				// which is where the loop starts.
				_reader.Read(); // start of child element
				// Loops over child elements until the BaseConstraints end tag; each handled child
				// is consumed whole, so the next pass sees the following sibling.
				while (!innerdone)
				{
					XmlNodeType nType = _reader.NodeType;
					switch (nType)
					{
						case XmlNodeType.Element: // The node is an element
						{
							if (_reader.Name.Equals("maxCandidates"))
							{								
								// ReadString on an element returns its text and stops on its end
								// tag, which ReadEndElement then consumes.
								constraints.MaxCandidates = Convert.ToInt32(_reader.ReadString(), _defaultCulture);
								_reader.ReadEndElement();
							}
							else if (_reader.Name.Equals("maxRanges"))
							{
								constraints.MaxRanges = Convert.ToInt32(_reader.ReadString(), _defaultCulture);
								_reader.ReadEndElement();
							}
							else if (_reader.Name.Equals("maxRangeUnits"))
							{
								constraints.MaxRangeUnits = Convert.ToInt32(_reader.ReadString(), _defaultCulture);
								_reader.ReadEndElement();
							}
							else if (_reader.Name.Equals("offsetFromCorner"))
							{
								if (_reader.MoveToAttribute("unitsOfMeasure"))
									offset.Unit = CoordSys.DistanceUnitFromKeyword(_reader.Value);
							
								// Text such as 30 becomes a Value of 30 in the unit set above.
								offset.Value = Convert.ToDouble(_reader.ReadString(), _defaultCulture);
								constraints.OffsetFromCorner = offset;							
								_reader.ReadEndElement();
							}
							else if (_reader.Name.Equals("offsetFromStreet"))
							{
								if (_reader.MoveToAttribute("unitsOfMeasure"))
									offset.Unit = CoordSys.DistanceUnitFromKeyword(_reader.Value);
							
								offset.Value = Convert.ToDouble(_reader.ReadString(), _defaultCulture);
								constraints.OffsetFromStreet = offset;
								_reader.ReadEndElement();
							}
							else
								_reader.Skip();
						
							break;
						}
						// The first end tag met here is BaseConstraints' own, because every child
						// was consumed completely.
						case XmlNodeType.EndElement:
						{
							innerdone = true;
							break;
						}
					}
				}
			
				// Consumes the BaseConstraints end tag so Name becomes the next sibling, possibly
				// AdditionalConstraints.
				_reader.ReadEndElement();
	
			}

			// read the additional constraints element
			if (_reader.Name.Equals("AdditionalConstraints"))
			{
				_reader.ReadStartElement();
				// Keys are matched by exact name below; a key that is absent leaves its property
				// at its default.
				Hashtable addConstraints = this.ReadKeyValuePairs();
				_reader.ReadEndElement();

				string tmp= (string)addConstraints["MustMatchAddrNum"];
				if (tmp != null)
				{
					// Only the exact lowercase text 'true' sets true; any other value, 'True'
					// included, sets false.
					if (tmp.Equals("true"))
						constraints.MustMatchAddressNumber = true;
					else
						constraints.MustMatchAddressNumber = false;
				}
				tmp= (string)addConstraints["MustMatchMainAddr"];
				if (tmp != null)
				{
					if (tmp.Equals("true"))
						constraints.MustMatchMainAddress = true;
					else
						constraints.MustMatchMainAddress = false;
				}
				// Area1 to Area4 map in turn to country subdivision, secondary subdivision,
				// municipality and municipality subdivision, the same order ReadAddress uses for
				// AreaName1 to AreaName4.
				tmp= (string)addConstraints["MustMatchArea1"];
				if (tmp != null)
				{
					if (tmp.Equals("true"))
						constraints.MustMatchCountrySubdivision = true;
					else
						constraints.MustMatchCountrySubdivision = false;
				}
				tmp= (string)addConstraints["MustMatchArea2"];
				if (tmp != null)
				{
					if (tmp.Equals("true"))
						constraints.MustMatchCountrySecondarySubdivision = true;
					else
						constraints.MustMatchCountrySecondarySubdivision = false;
				}
				tmp= (string)addConstraints["MustMatchArea3"];
				if (tmp != null)
				{
					if (tmp.Equals("true"))
						constraints.MustMatchMunicipality = true;
					else
						constraints.MustMatchMunicipality = false;
				}
				tmp= (string)addConstraints["MustMatchArea4"];
				if (tmp != null)
				{
					if (tmp.Equals("true"))
						constraints.MustMatchMunicipalitySubdivision = true;
					else
						constraints.MustMatchMunicipalitySubdivision = false;
				}
				tmp= (string)addConstraints["MustMatchPostalCode"];
				if (tmp != null)
				{
					if (tmp.Equals("true"))
						constraints.MustMatchPostalCode = true;
					else
						constraints.MustMatchPostalCode = false;
				}
				tmp= (string)addConstraints["MustMatchCountry"];
				if (tmp != null)
				{
					if (tmp.Equals("true"))
						constraints.MustMatchCountry = true;
					else
						constraints.MustMatchCountry = false;
				}
				tmp= (string)addConstraints["MustMatchInput"];
				if (tmp != null)
				{
					if (tmp.Equals("true"))
						constraints.MustMatchInput = true;
					else
						constraints.MustMatchInput = false;
				}
			}

			// Closes GeocodeConstraints, ConstraintsRequest and ResponseEnvelope, in that order.
			_reader.ReadEndElement();
			_reader.ReadEndElement();
			_reader.ReadEndElement();

			return constraints;
		}

		/// <summary>
		/// Produces one AddressCandidates per RequestResult, in document order, each holding that
		/// result's Candidate elements. Reading stops at the first sibling that is not a
		/// RequestResult, and the enclosing end tags are left unread.
		/// </summary>
		internal GeocodeResponse Build()
		{
			ArrayList searchResults = new ArrayList();
			ArrayList currCandidates = new ArrayList();
			Point point = null;
			// Declared outside the candidate loop and reset for each Candidate, so a Candidate with
			// no fmtdAddr attribute or no Point element gets no formatted address or point.
			string fmtdAddr = null;

			// Consumes the envelope start tag and then the next start tag, leaving the reader on
			// the element whose text is the status code.
			_reader.ReadStartElement();

			// kick into the first RequestResult node
			_reader.ReadStartElement();
			// The status must be an integer. A value of 0 or below lets reading continue, while a
			// value such as 3 makes the check below throw with the Message text, or with an empty
			// message when there is none.
			int statusCode = Convert.ToInt32(_reader.ReadString(), _defaultCulture);
			_reader.ReadEndElement();
			string message = "";
			// do we have an error?
			if (_reader.Name.Equals("Message"))
			{
				// grab the error string and close the element
				_reader.ReadStartElement();
				message = _reader.ReadString();
				_reader.ReadEndElement();
			}	
			
			// A positive status, here or in any later RequestResult, ends the read with an
			// exception.
			if (statusCode > 0) 
			{
				throw new GeocodingException(statusCode, message);
			}
			// Each RequestResult holds a status element, an optional Message, an optional
			// GeocodeSummary that is skipped, and then its Candidate elements.
			while (_reader.Name.Equals("RequestResult"))
			{
				_reader.ReadStartElement();

				_reader.ReadStartElement();
				statusCode = Convert.ToInt32(_reader.ReadString(), _defaultCulture);
				_reader.ReadEndElement();
				message = "";

				// do we have an error?
				if (_reader.Name.Equals("Message"))
				{
					// grab the error string and close the element
					_reader.ReadStartElement();
					message = _reader.ReadString();
					_reader.ReadEndElement();
				}	
				if (statusCode > 0)
					throw new GeocodingException(statusCode, message);

				if (_reader.Name.Equals("GeocodeSummary"))
					_reader.Skip();
	
				// The list is reused for every RequestResult; clearing it keeps one result's
				// candidates out of the next, and ToArray copies them out before the next clear.
				currCandidates.Clear();
				while(_reader.Name.Equals("Candidate"))
				{
					ArrayList ranges = new ArrayList();
					point = null;
					fmtdAddr = null;

					// Match attributes must be read before ReadStartElement moves past the
					// Candidate start tag, since attributes exist only there.
					GeocodeMatchCode mc = this.ReadCandidateMatchInfo();
				
					if (_reader.MoveToAttribute("fmtdAddr"))
						fmtdAddr = _reader.Value;

					// ReadStartElement returns from the attribute node to the Candidate element
					// and then enters it, leaving the reader on its Address child.
					_reader.ReadStartElement();

					// ReadAddress may set mc's result code from a RESULT_CODE additional field.
					Address address = this.ReadAddress(ref mc);

					if (fmtdAddr != null && !fmtdAddr.Equals(string.Empty))
					{
						address.StreetAddress.FormattedAddress = fmtdAddr;
					}

					// When the address supplied no result code, one is derived by BuildResultCode
					// from the match flags and precision.
					if (mc.ResultCode == null || mc.ResultCode.Equals(string.Empty))
						mc.InternalResultCode = BuildResultCode(mc);

					if (_reader.Name.Equals("Point"))					
						point = readPoint();

					if (_reader.Name.Equals("TotalRangesFound"))
					{
						// This element is consumed so the reader reaches the Range elements.
						Convert.ToInt32(_reader.ReadString(), _defaultCulture);
						_reader.ReadEndElement();
					}
   
					while(_reader.Name.Equals("Range"))
					{
						ranges.Add(this.ReadRange());
					}

					// A candidate with no Range elements gets an empty array, not null.
					AddressRange[] tmpRanges = (AddressRange[])ranges.ToArray(typeof(AddressRange));

					address.StreetAddress.AddressRanges = tmpRanges;

					CandidateAddress thisCandidate = new CandidateAddress(point, address, mc);

					// Closes the Candidate element so the loop test sees the next sibling.
					_reader.ReadEndElement();
					
					currCandidates.Add(thisCandidate);
				}
				
				_reader.ReadEndElement();
				
				searchResults.Add(new AddressCandidates((CandidateAddress[])currCandidates.ToArray(typeof(CandidateAddress))));
			}
			
			return new GeocodeResponse((AddressCandidates[])searchResults.ToArray(typeof(AddressCandidates)));
		}

		/// <summary>
		/// Reads one Range element. Its children are all optional but must come in the order
		/// checked here.
		/// </summary>
		private AddressRange ReadRange()
		{
			_reader.ReadStartElement();

			ArrayList rangeUnits = new ArrayList();
			// Absent bounds stay empty strings, and an absent side or parity stays UNKNOWN.
			string highAdd = "";
			string lowAdd = "";
			AddressRangeParity parity = AddressRangeParity.UNKNOWN;
			AddressStreetSide streetSide = AddressStreetSide.UNKNOWN;
			Address searchAdd = null;

			if (_reader.Name.Equals("lowAddressNumber"))
			{
				lowAdd = _reader.ReadString();
				_reader.ReadEndElement();
			}

			if (_reader.Name.Equals("highAddressNumber"))
			{
				highAdd = _reader.ReadString();
				_reader.ReadEndElement();
			}

			if (_reader.Name.Equals("streetSide"))
			{
				// streetSide and rangeType carry integer enum values that are cast directly.
				streetSide = (AddressStreetSide) 
					Convert.ToInt32(_reader.ReadString(), _defaultCulture);
				_reader.ReadEndElement();
			}

			if (_reader.Name.Equals("rangeType"))
			{
				parity = (AddressRangeParity) 
					Convert.ToInt32(_reader.ReadString(), _defaultCulture);
				_reader.ReadEndElement();
			}

			if (_reader.Name.Equals("Address"))
			{
				// ReadAddress needs a match code to record a RESULT_CODE into, so a throwaway one
				// is passed; whatever it records is not kept for ranges.
				GeocodeMatchCode mc = new GeocodeMatchCode("",false,false,false,false,false,false,false,false,false,false,false,PrecisionMatchCode.MATCH_PRECISION_NO_COORDINATES_AVAILABLE);
				searchAdd = this.ReadAddress(ref mc);
			}

			if (_reader.Name.Equals("AdditionalFields"))
				_reader.Skip();

			if (_reader.Name.Equals("TotalRangeUnitsFound"))
			{
				Convert.ToInt32(_reader.ReadString(), _defaultCulture);
				_reader.ReadEndElement();
			}
   
			// Each ReadRangeUnit call consumes one RangeUnit element, so the loop ends at the
			// first other node.
			while(_reader.Name.Equals("RangeUnit"))
			{
				rangeUnits.Add(this.ReadRangeUnit());
			}
			AddressRangeUnit[] tmpRangeUnits = (AddressRangeUnit[])rangeUnits.ToArray(typeof(AddressRangeUnit));

			AddressRange tmpRange = new AddressRange(streetSide, parity, lowAdd, highAdd, tmpRangeUnits, searchAdd);

			// Closes the Range element so Build's loop sees the next sibling.
			_reader.ReadEndElement();

			return tmpRange;
		}

		/// <summary>
		/// Reads one RangeUnit: optional lowUnit, highUnit, Address and AdditionalFields in that
		/// order, with empty strings or null for the parts that are absent.
		/// </summary>
		private AddressRangeUnit ReadRangeUnit()
		{
			_reader.ReadStartElement();

			string lowUnit = "";
			string highUnit = "";
			Address searchAdd = null;
			if (_reader.Name.Equals("lowUnit"))
			{
				lowUnit = _reader.ReadString();
				_reader.ReadEndElement();
			}

			if (_reader.Name.Equals("highUnit"))
			{
				highUnit = _reader.ReadString();
				_reader.ReadEndElement();
			}
			
			if (_reader.Name.Equals("Address"))
			{
				GeocodeMatchCode mc = new GeocodeMatchCode("",false,false,false,false,false,false,false,false,false,false,false,PrecisionMatchCode.MATCH_PRECISION_NO_COORDINATES_AVAILABLE);
				searchAdd = this.ReadAddress(ref mc);
			}

			if (_reader.Name.Equals("AdditionalFields"))
				_reader.Skip();

			_reader.ReadEndElement();

			return new AddressRangeUnit(lowUnit, highUnit, searchAdd);
		}

		/// <summary>
		/// Reads the eleven match flags and the precision from the current Candidate start tag
		/// without moving past it; the result code starts empty.
		/// </summary>
		private GeocodeMatchCode ReadCandidateMatchInfo()
		{
			bool bldAdd = this.ReadMatchAttribute("addressNumberMatched");
			bool closeMatch = this.ReadMatchAttribute("closeMatch");
			bool country = this.ReadMatchAttribute("countryMatched");
			bool area2 = this.ReadMatchAttribute("areaName2Matched");
			bool area1 = this.ReadMatchAttribute("areaName1Matched");
			bool area3 = this.ReadMatchAttribute("areaName3Matched");
			bool area4 = this.ReadMatchAttribute("areaName4Matched");
			bool pc1 = this.ReadMatchAttribute("postCode1Matched");
			bool pc2 = this.ReadMatchAttribute("postCode2Matched");
			bool strtName = this.ReadMatchAttribute("streetNameFieldsMatched");
			bool intrsct = this.ReadMatchAttribute("intersection");

			PrecisionMatchCode prcMatch = PrecisionMatchCode.MATCH_PRECISION_NO_COORDINATES_AVAILABLE;
			// matchPrecision is an integer cast to PrecisionMatchCode; when it is absent the
			// precision stays at no coordinates available.
			if (_reader.MoveToAttribute("matchPrecision"))
				prcMatch = (PrecisionMatchCode) Convert.ToInt32(_reader.Value, _defaultCulture);

			return new GeocodeMatchCode("", bldAdd, closeMatch, country, area2, area1, area3, area4, pc1, pc2, strtName, intrsct, prcMatch);
		}

		/// <summary>
		/// Returns true only for the exact value 'true'. When the attribute exists, the reader is
		/// left on it; the next MoveToAttribute or ReadStartElement copes with that.
		/// </summary>
		private bool ReadMatchAttribute(string attributeName)
		{
			if (_reader.MoveToAttribute(attributeName))
			{
				if (_reader.Value.Equals("true"))
					return true;
				else
					return false;
			}
			return false;
		}

		/// <summary>
		/// Intersection, postal and geographic precisions return a two-letter code at once, such as
		/// SX, Z1 or G3. Interpolated and shape-path precisions start with S5 or S4 and then get
		/// flag letters; any other precision gets the flag letters with no prefix, for example
		/// '-P-TS--A'.
		/// </summary>
		private string BuildResultCode(GeocodeMatchCode matchCode)
		{
			StringBuilder result = new StringBuilder();

			// nationwide Interpolation
			if (matchCode.Precision == PrecisionMatchCode.MATCH_PRECISION_STREET_LEVEL_INTERPOLATED)
				result.Append("S5");
					// nationwide StreetRange
			else if (matchCode.Precision == PrecisionMatchCode.MATCH_PRECISION_STREET_LEVEL_SHAPE_PATH)
				result.Append("S4");
					// nationwide StreetIntersection
			else if (matchCode.Precision == PrecisionMatchCode.MATCH_PRECISION_STREET_LEVEL_INTERSECTION)
				return("SX");
					// nationwide postal code 1
			else if (matchCode.Precision == PrecisionMatchCode.MATCH_PRECISION_POSTAL_LEVEL_POSTAL_CODE_1)
				return("Z1");
					// nationwide postal code 2 partial
			else if (matchCode.Precision == PrecisionMatchCode.MATCH_PRECISION_POSTAL_LEVEL_POSTAL_CODE_2_PARTIAL)
				return("Z2");
					// nationwide postal code 2 
			else if (matchCode.Precision == PrecisionMatchCode.MATCH_PRECISION_POSTAL_LEVEL_POSTAL_CODE_2)
				return("Z3");
					// nationwide area name 1
			else if (matchCode.Precision == PrecisionMatchCode.MATCH_PRECISION_GEOGRAPHIC_AREANAME1)
				return("G1");
					// nationwide area name 2
			else if (matchCode.Precision == PrecisionMatchCode.MATCH_PRECISION_GEOGRAPHIC_AREANAME2)
				return("G2");
					// nationwide area name 3
			else if (matchCode.Precision == PrecisionMatchCode.MATCH_PRECISION_GEOGRAPHIC_AREANAME3)
				return("G3");
					// nationwide area name 4
			else if (matchCode.Precision == PrecisionMatchCode.MATCH_PRECISION_GEOGRAPHIC_AREANAME4)
				return("G4");

			// H is given only for an interpolated match with a building number match. Example:
			// interpolated, with building, street name and postal code matched but not
			// municipality, gives 'S5HPNTS-ZA'.
			if (matchCode.BuildingNumberMatch &&
				matchCode.Precision == PrecisionMatchCode.MATCH_PRECISION_STREET_LEVEL_INTERPOLATED)
				result.Append("H");
			else
				result.Append("-");

			result.Append("P");
			if(matchCode.StreetNameMatch)
				result.Append("N");
			else
				result.Append("-");

			result.Append("TS");

			if(matchCode.MunicipalityMatch)
				result.Append("C");
			else
				result.Append("-");

			if(matchCode.PrimaryPostalCodeMatch)
				result.Append("Z");
			else
				result.Append("-");

			result.Append("A");

			return(result.ToString());
		}

		/// <summary>
		/// Reads one Address element's children in any order up to its end tag, then assembles them
		/// into an Address. matchCode changes only when AdditionalFields has a RESULT_CODE key.
		/// </summary>
		private Address ReadAddress(ref GeocodeMatchCode matchCode)
		{
			Street street = new Street();
			StreetAddress streetAdd = null;
			ArrayList tmpPlaces = new ArrayList();
			string postalCode1 = null; 
			string postalCode2 = null;
			string csb = null;
			Building bld = null;
			AddressUnit unit = null;
			Hashtable addFields = null;
			string country = null;

			_reader.ReadStartElement();

			// the AdditionalFields node contains fields possibly of interest to
			// the user. it may contain a result-code indicating the type of match
			// which our code uses to recreate the metadata match code.
			while(!_reader.Name.Equals("Address"))
			{
				switch(_reader.Name)
				{
					case "AdditionalFields":
						_reader.ReadStartElement();
						addFields = ReadKeyValuePairs();
						_reader.ReadEndElement();

                        string resultCode = (string)addFields["RESULT_CODE"];
						if(resultCode != null)
							matchCode.InternalResultCode = resultCode;
	
						string placeName = (string)addFields["PLACE_NAME"];
						if(placeName != null)
						{
							// A PLACE_NAME key makes a new Building, replacing any Building that
							// an earlier AddressNumber or placeName element built in this Address.
							bld = new Building();
							bld.BuildingName = placeName;
						}

						// The Hashtable indexer returns null for a missing key, and whichever of
						// CENSUS_BLOCK or GenericField2 comes later decides csb.
						csb = (string)addFields["CENSUS_BLOCK"];
						break;
					case "AddressNumber":
						// AddressNumber and placeName share one Building, created by whichever of
						// them comes first.
						if(bld == null)
							bld = new Building();
						
						_reader.ReadStartElement();
						bld.Number = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					case "AreaName1":
						_reader.ReadStartElement();
						// Places keep document order, one per AreaName element, each tagged with
						// its classification.
						tmpPlaces.Add(new Place(_reader.ReadString(), NamedPlaceClassification.CountrySubdivision));
						_reader.ReadEndElement();
						break;
					case "AreaName2":
						_reader.ReadStartElement();
						tmpPlaces.Add(new Place(_reader.ReadString(), NamedPlaceClassification.CountrySecondarySubdivision));
						_reader.ReadEndElement();
						break;
					case "AreaName3":
						_reader.ReadStartElement();
						tmpPlaces.Add(new Place(_reader.ReadString(), NamedPlaceClassification.Municipality));
						_reader.ReadEndElement();
						break;
					case "AreaName4":
						_reader.ReadStartElement();
						tmpPlaces.Add(new Place(_reader.ReadString(), NamedPlaceClassification.MunicipalitySubdivision));
						_reader.ReadEndElement();
						break;
					case "Country":
						_reader.ReadStartElement();
						country = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					case "MainAddress":
						_reader.ReadStartElement();
						street.OfficialName = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					case "postCode1":
						_reader.ReadStartElement();
						postalCode1 = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					case "postCode2":
						_reader.ReadStartElement();
						postalCode2 = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					case "postDirectional":
						_reader.ReadStartElement();
						street.DirectionalSuffix = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					case "postThoroughfareType":
						_reader.ReadStartElement();
						street.TypeSuffix = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					case "preDirectional":
						_reader.ReadStartElement();
						street.DirectionalPrefix = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					case "preThoroughfareType":
						_reader.ReadStartElement();
						street.TypePrefix = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					case "preAddress":
						_reader.ReadStartElement();
						street.PreAddress = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					case "postAddress":
						_reader.ReadStartElement();
						street.PostAddress = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					case "placeName":
						if (bld == null)
							bld = new Building();
						
						_reader.ReadStartElement();
						bld.BuildingName = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					case "unitType":
						if (unit == null)
							unit = new AddressUnit();

						_reader.ReadStartElement();
						unit.Type = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					case "unitValue":
						if (unit == null)
							unit = new AddressUnit();

						_reader.ReadStartElement();
						unit.Value = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					case "GenericField2":
						_reader.ReadStartElement();
						csb = _reader.ReadString();
						_reader.ReadEndElement();
						break;
					default:
						_reader.Skip();
						break;
				}
			}
			
			// Consumes the Address end tag so the caller sees the element after Address.
			_reader.ReadEndElement();

			// build the StreetAddress first
			streetAdd = new StreetAddress(street);

			// Building and Unit are set only when some element created them.
			if (bld != null)
				streetAdd.Building = bld;

			if (unit != null)            
                streetAdd.Unit = unit;

			// build the Address now
			Address searchAddress = new Address(streetAdd, country);

			// add to it the places list from above
			if(tmpPlaces.Count != 0)			
				searchAddress.PlaceList = (Place[])tmpPlaces.ToArray(typeof(Place));

			if (postalCode1 != null)
			{
				searchAddress.PrimaryPostalCode = postalCode1;
			}
			if (postalCode2 != null)
			{
				searchAddress.SecondaryPostalCode = postalCode2;
			}

			// The census block is kept only when Country is exactly 'USA'; with Country 'CAN' the
			// value is dropped.
			if (csb != null && "USA".Equals(country))
				searchAddress.CensusBlock = csb;
			if(addFields != null)
				searchAddress.AdditionalFields = addFields;

			return searchAddress;
		}

		/// <summary>
		/// Reads a Point element holding one wrapper element with an x child and then a y child,
		/// and resolves srsName through the session's coordinate system factory.
		/// </summary>
		private Point readPoint()
		{
			string cs = null;

			// move onto the attribute first, else point where needed
			_reader.MoveToAttribute ("srsName");
			// Value is read while on the attribute; ReadStartElement then returns to the Point
			// element before entering it.
			cs = _reader.Value;

			// Enters Point and then its single child, so the reader is on the x element.
			_reader.ReadStartElement();
			_reader.ReadStartElement();

			string xStr = _reader.ReadString();
			_reader.ReadEndElement();
			
			_reader.ReadStartElement();
			string yStr = _reader.ReadString();
			_reader.ReadEndElement();
			
			// These two end tags close the wrapper and then Point.
			_reader.ReadEndElement();

            _reader.ReadEndElement();

			// Coordinates parse with the en-US number format, so '-1.5' reads as minus one and a
			// half.
			return new Point(Session.Current.CoordSysFactory.CreateCoordSys(cs), Convert.ToDouble(xStr, _defaultCulture.NumberFormat), Convert.ToDouble(yStr, _defaultCulture.NumberFormat));
		}

		/// <summary>
		/// Reads consecutive KeyValuePair elements, each a key element followed by a value element,
		/// and stops at the first sibling with another name, leaving the reader there.
		/// </summary>
		private Hashtable ReadKeyValuePairs()
		{
			Hashtable hash = new Hashtable();
			string key = null;
			string val = null;

			while(_reader.Name.Equals("KeyValuePair"))
			{
				_reader.ReadStartElement();
				_reader.ReadStartElement();
				key = _reader.ReadString();
				_reader.ReadEndElement();

				// empty elements aren't valid! //
				if (!_reader.IsEmptyElement)
				{
					_reader.ReadStartElement();
					val = _reader.ReadString();
					_reader.ReadEndElement();

					// Hashtable.Add throws ArgumentException when the same key appears twice in
					// one list.
					hash.Add(key, val);
				}
				else
					_reader.Skip();

				_reader.ReadEndElement();
			}
			return hash;
		}

	}
}
