using System;
using System.Text;
using TeltaTro.Geometry;

namespace TeltaTro.Geocoding
{

	/// <summary>
	/// Defines the constraints used in geocoding
	/// </summary>
	/// <remarks>
	/// The geocode constraints describe any particular preferences to use for geocoding a request.
	/// </remarks>
	/// <example>
	/// <code>
	/// <![CDATA[
	///   TeltaTro.Geocoding.GeocodeConstraints constraints = new TeltaTro.Geocoding.GeocodeConstraints();
	///   constraints.CloseMatchesOnly = false;
	///   constraints.MustMatchAddressNumber = false;
	///   constraints.MustMatchMainAddress = false;
	///   constraints.MustMatchCountrySubdivision = true;
	///   constraints.MustMatchCountrySecondarySubdivision = false;
	///	  constraints.MustMatchMunicipality = true;
	///   constraints.MustMatchMunicipalitySubdivision = false;
	///   constraints.MustMatchCountry = false;
	///   constraints.MustMatchPostalCode = false;
	///   constraints.MustMatchInput = false;
	///   constraints.FallbackToPostal = false;
	///   constraints.FallbackToGeographic = true;
	///   constraints.DictionaryUsage = TeltaTro.Geocoding.DictionaryUsage.Normal;
	///  ]]>
	///  </code>
	///  </example>  
	public class GeocodeConstraints
	{
		private bool _closeMatchesOnly;
		private bool _mustMatchAddrNum;
		private bool _mustMatchMainAddr;
		private bool _mustMatchCountrySubdivision;
		private bool _mustMatchCountrySecondarySubdivision;
		private bool _mustMatchMunicipality;
		private bool _mustMatchMunicipalitySubdivision;
		private bool _mustMatchCountry;
		private bool _mustMatchPostalCode;
		private bool _mustMatchInput;
		private bool _fallbackToPostal;
		private bool _fallbackToGeographic;
		/// <summary>
		/// MaxCandidates starts at 3, while every other count starts at 0.
		/// </summary>
		private int _maxCandidates = 3;
		private int _maxRanges;
		private int _maxRangeUnits;
		/// <summary>
		/// Both offsets start at 25 feet, as a new Distance in each instance.
		/// </summary>
		private TeltaTro.Geometry.Distance _offsetFromCorner = new TeltaTro.Geometry.Distance(25, DistanceUnit.Foot);
		private TeltaTro.Geometry.Distance _offsetFromStreet = new TeltaTro.Geometry.Distance(25, DistanceUnit.Foot);
		private DictionaryUsage _dictionaryUsage;
		private GeocodeType _geocodeType;
		private bool _useCASSRules;
		private System.Collections.Hashtable _localConstraints;

		/// <summary>
		/// Creates a new instance of GeocodeConstraints
		/// </summary>
		public GeocodeConstraints()
		{		
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="constraints">
		/// The <see cref="GeocodeConstraints"/> instance to copy
		/// </param>
		public GeocodeConstraints(GeocodeConstraints constraints)
		{
			// The copy constructor throws NullReferenceException when the argument is null,
			// because it reads a property before checking anything.
			_closeMatchesOnly = constraints.CloseMatchesOnly;
			_mustMatchAddrNum = constraints.MustMatchAddressNumber;
			_mustMatchMainAddr = constraints.MustMatchMainAddress;
			_mustMatchCountrySubdivision = constraints.MustMatchCountrySubdivision;
			_mustMatchCountrySecondarySubdivision = constraints.MustMatchCountrySecondarySubdivision;
			_mustMatchMunicipality = constraints.MustMatchMunicipality;
			_mustMatchMunicipalitySubdivision = constraints.MustMatchMunicipalitySubdivision;
			_mustMatchCountry = constraints.MustMatchCountry;
			_mustMatchPostalCode = constraints.MustMatchPostalCode;
			_mustMatchInput = constraints.MustMatchInput;
			_fallbackToPostal = constraints.FallbackToPostal;
			_fallbackToGeographic = constraints.FallbackToGeographic;
			_maxCandidates = constraints.MaxCandidates;
			_maxRanges = constraints.MaxRanges;
			_maxRangeUnits = constraints.MaxRangeUnits;
			// The offsets are rebuilt from their value and unit, so the copy does not share a
			// Distance with the source.
			_offsetFromCorner = new TeltaTro.Geometry.Distance(constraints.OffsetFromCorner.Value, constraints.OffsetFromCorner.Unit);
			_offsetFromStreet = new TeltaTro.Geometry.Distance(constraints.OffsetFromStreet.Value, constraints.OffsetFromStreet.Unit);
			// UseCASSRules and LocalGeocodeConstraints are copied; the table is shared by reference.
			_useCASSRules = constraints.UseCASSRules;
			_localConstraints = constraints.LocalGeocodeConstraints;
			_dictionaryUsage = constraints.DictionaryUsage;
			_geocodeType = constraints.GeocodeType;
		}

		/// <summary> 
		/// Gets or sets whether to only accept matches with match codes
		/// that are in the "close match" family. 
		/// </summary> 
		/// <value> 
		///  If true then only strict matches will be returned. If false then 
		///  closely related matches will also be returned. </value> 
		public bool CloseMatchesOnly
		{
			get 
			{ 
				return _closeMatchesOnly; 
			}
			set 
			{ 
				_closeMatchesOnly = value; 
			}
		}

		/// <summary>
		/// Represents a flag to indicate if the address number in the street address matches to a house number of the street result 
		/// </summary>
		/// <value> 
		/// Flag to indicate if the address number in the address in the street address
		///  is matched to a house number of the street result</value>
		public bool MustMatchAddressNumber
		{
			get
			{
				return _mustMatchAddrNum;
			}
			set
			{
				_mustMatchAddrNum = value;
			}
		}

		/// <summary> 
		/// Gets or sets whether to exclude address candidates whose main address does not match the value in the main address 
		/// property 
		/// </summary> 
		/// <value> 
		/// <b>true</b> exclude candidates that do not have a specific matching main address. 
		/// <b>false</b> include any candidates closely matched. 
		/// </value> 
		public bool MustMatchMainAddress
		{
			get
			{
				return _mustMatchMainAddr;
			}
			set
			{
				_mustMatchMainAddr = value;
			}
		}

		/// <summary> 
		/// Gets or sets whether to exclude candidates whose country subdivision does not match the value 
		/// in the country subdivision property
		/// </summary> 
		/// <value> 
		/// <b>true</b> exclude candidates that do not have a specific country subdivision match 
		/// <b>false</b> include any candidates closely matched.
		/// </value>
		public bool MustMatchCountrySubdivision
		{
			get
			{
				return _mustMatchCountrySubdivision;
			}
			set
			{
				_mustMatchCountrySubdivision = value;
			}
		}

		/// <summary> 
		/// Gets or sets whether to exclude candidates whose country secondary subdivision
		/// does not match the its country secondary subdivision property value
		/// </summary>
		/// <value> 
		/// <b>true</b> exclude candidates that do not have a 
		/// specific country secondary subdivision match 
		/// <b>false</b> include any candidates closely matched
		/// </value>
		public bool MustMatchCountrySecondarySubdivision
		{
			get
			{
				return _mustMatchCountrySecondarySubdivision;
			}
			set
			{
				_mustMatchCountrySecondarySubdivision = value;
			}
		}

		/// <summary>
		/// Represents if the address geocoded has a closely matched municipality
		/// </summary>
		/// <value> 
		/// <b>true</b>  closely matched municipality</b> 
		/// <b>false</b> do not exlcude closely matched municipality
		/// </value>
		public bool MustMatchMunicipality
		{
			get
			{
				return _mustMatchMunicipality;
			}
			set
			{
				_mustMatchMunicipality = value;
			}
		}

		/// <summary>
		/// Represents if the address to be geocoded has a closely matched
		/// municipality subdivision
		/// </summary>
		/// <value>
		/// <b>true</b> closely match municipality subdivision</b>
		/// <b>false</b> does not closely match municipality subdivision
		/// </value>
		public bool MustMatchMunicipalitySubdivision
		{
			get
			{
				return _mustMatchMunicipalitySubdivision;
			}
			set
			{
				_mustMatchMunicipalitySubdivision = value;
			}
		}

		/// <summary> 
		/// Gets or sets whether to exclude candidates whose country does not match the its country 
		/// property value 
		/// </summary>
		/// <value> 
		///<b>true</b> exclude candidates that do not have a specific country match 
		///<b>false</b> include any candidates closely matched
		/// </value> 
		public bool MustMatchCountry
		{
			get
			{
				return _mustMatchCountry;
			}
			set
			{
				_mustMatchCountry = value;
			}
		}

		/// <summary> 
		/// Gets or sets whether to exclude candidates whose postal code does not match the 
		/// postal code property
		/// </summary>
		/// <value> 
		/// <b>true</b> exclude candidates that do not have a specific 
		/// postal code match</b>
		///<b>false</b> include any candidates closely matched</b>
		/// </value>
		public bool MustMatchPostalCode
		{
			get
			{
				return _mustMatchPostalCode;
			}
			set
			{
				_mustMatchPostalCode = value;
			}
		}

		/// <summary> 
		/// Gets or sets whether to exclude candidates whose address does not 
		/// match any part of the input request
		/// </summary>
		/// <value> 
		/// If true then all locations being geocoded must have a closely matching
		///  text with the input address (that is contain the content of the input).
		///  If false then any candidate will be accepted. 
		/// </value>
		public bool MustMatchInput
		{
			get
			{
				return _mustMatchInput;
			}
			set
			{
				_mustMatchInput = value;
			}
		}

		/// <summary> 
		/// Gets or sets whether to geocode geographically to a primary postal 
		/// code if a street match cannot be found
		/// </summary>
		/// <value>
		/// If true then a street level geocode will be degraded to postal code
		/// level matching until a match is found or the whole country is not able
		/// to match
		/// </value>
		public bool FallbackToPostal
		{
			get
			{
				return _fallbackToPostal;
			}
			set
			{
				_fallbackToPostal = value;
			}
		}

		/// <summary> 
		/// Gets or sets whether to Geocode geographically to the lowest 
		///available level in the case where an address is not able to match
		///</summary>
		///<value>
		///if true then a street level geocode will be degraded to the  
		///lowest level matching geographic location in the country dataset 
		///set in use.  This may be a bounding box of a locality but it 
		///should always result in something geocoding. 
		///</value>
		public bool FallbackToGeographic
		{
			get
			{
				return _fallbackToGeographic;
			}
			set
			{
				_fallbackToGeographic = value;
			}
		}

		/// <summary> 
		/// Gets or sets the maximum number of candidates to provide for 
		///each location
		/// </summary> 
		/// <value> 
		/// This property can be set to a value between 0 and 100, 
		/// <br></br>
		/// 0 indicates just score without returning candidates, and 
		/// -1 indicates return all candidates
		/// <br></br>
		/// If unset then the engine requests 3 candidates.
		/// </value> 
		public int MaxCandidates
		{
			get
			{
				return _maxCandidates;
			}
			set
			{
				// Any negative value is stored as -1, so -5 reads back as -1; values above 100 are
				// stored as given.
				if (value < 0)
				{
					_maxCandidates = -1;
				}
				else
				{
					_maxCandidates = value;
				}
			}
		}

		/// <summary>
		/// Represents the maximum number of ranges for each candidate to be returned.
		/// </summary>
		/// <value>
		/// This property can be set to a value between 0 and 99, or the special values                                                  /// <br></br>
		/// 0 indicates no ranges are to be returned. 
		/// <br></br>
		/// -1 indicates all addres ranges are to be returned
		/// </value>
		public int MaxRanges
		{
			get
			{
				return _maxRanges;
			}
			set
			{
				// Any negative value is stored as -1, the marker for "all ranges"; values above 99
				// are not clamped.
				if (value < 0)
				{
					_maxRanges = -1;    
				}
				else
				{
					_maxRanges = value;
				}
			}
		}

		/// <summary>
		///  Represents the maximum number of secondary units within an address range to be 
		///returned.
		///</summary> 
		/// <value> 
		///This property can be set to a value between 0 and 99, or the     
		/// special values:<br></br>
		/// 0 indicates no units are to be returned.<br></br>
		/// -1 incidtes the geocode engine will select a default value.
		/// </value> 
		public int MaxRangeUnits
		{
			get
			{
				return _maxRangeUnits;
			}
			set
			{
				// Any negative value is stored as -1, so -1 is the only negative value this
				// property ever holds.
				if (value < 0)
				{
					_maxRangeUnits = -1;    
				}
				else
				{
					_maxRangeUnits = value;
				}
			}
		}

		/// <summary>
		/// Determines if street-to-corner offsetting should be performed. The offset never goes pastthe houses 
		/// endpoint.White space has no impact on this method. Setting OffsetFromCorner to zero (0)disables corner 
		/// offsetting and simply places each point on the street in the middle of its range and street-side/parity. 
		/// 25 feet is the default OffsetFromCorner amount.
		/// </summary>
		public Distance OffsetFromCorner
		{
			get
			{
				return _offsetFromCorner;
			}
			set
			{
				// The setter accepts null, and the copy constructor then throws when it reads
				// Value from it.
				_offsetFromCorner = value;
			}
		}

		/// <summary>
		/// Determines if perpendicular street offsetting should be performed. The offset never goes past the house's 
		/// endpoint. Setting OffsetFromStreet to zero (0) disables cross-street offsetting and simply places each point 
		/// on the street in the middle of its range and street-side/parity. 25 feet is the default OffsetFromStreet amount.
		/// </summary>
		public Distance OffsetFromStreet
		{
			get
			{
				return _offsetFromStreet;
			}
			set
			{
				_offsetFromStreet = value;
			}
		}        

		/// <summary>
		/// Represents the type of dictionary compilation to use. This allows a choice of
		/// how much dictionary data is used.
		/// </summary>
		public DictionaryUsage DictionaryUsage
		{
			get
			{ 
				return _dictionaryUsage;
			}
			set
			{
				_dictionaryUsage = value;
			}
		}

		/// <summary>
		/// Represents how to augment the geocode process by geographic level specification.
		/// </summary>
		public GeocodeType GeocodeType
		{
			get
			{ 
				return _geocodeType;
			}
			set
			{
				_geocodeType = value;
			}
		}

		/// <summary>
		/// Represents if CASS Rules should be used during the geocoding process. If 
		/// this is true then the function of geocoding will operate in a CASS compliant
		/// manner. 
		/// </summary>
		public bool UseCASSRules
		{
			get
			{ 
				return _useCASSRules;
			}
			set
			{
				_useCASSRules = value;
			}
		}
        
		/// <summary>
		/// Represents a table of local geocode constraints
		/// </summary>
		public System.Collections.Hashtable LocalGeocodeConstraints
		{
			get
			{
				return _localConstraints;
			}
			set
			{
				// The table is stored by reference, not copied.
				_localConstraints = value;
			}
		}

		/// <summary> Overrides <c>Object.ToString()</c> 
		/// </summary> 
		/// <returns>One string containing all data</returns> 
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			// The output leaves out the offsets, DictionaryUsage, GeocodeType, UseCASSRules and
			// the local constraints.
			sb.Append("CloseMatchesOnly=");
			sb.Append(this.CloseMatchesOnly);
			sb.Append(",FallbackToGeographic=");
			sb.Append(this.FallbackToGeographic);
			sb.Append(",FallbackToPostal=");
			sb.Append(this.FallbackToPostal);
			sb.Append(",MustMatchAddressNumber=");
			sb.Append(this.MustMatchAddressNumber);
			sb.Append(",MustMatchCountry=");
			sb.Append(this.MustMatchCountry);
			sb.Append(",MustMatchCountrySecondarySubdivison=");
			sb.Append(this.MustMatchCountrySecondarySubdivision);
			sb.Append(",MustMatchCountrySubdivision=");
			sb.Append(this.MustMatchCountrySubdivision);
			sb.Append(",MustMatchInput=");
			sb.Append(this.MustMatchInput);
			sb.Append(",MustMatchMainAddress=");
			sb.Append(this.MustMatchMainAddress);
			sb.Append(",MustMatchMunicipality=");
			sb.Append(this.MustMatchMunicipality);
			sb.Append(",MustMatchMunicipalitySubdivision=");
			sb.Append(this.MustMatchMunicipalitySubdivision);
			sb.Append(",MustMatchPostalCode=");
			sb.Append(this.MustMatchPostalCode);
			// The three counts are written with a space after the comma, unlike the boolean flags
			// before them.
			sb.Append(", MaxCandidates=");
			sb.Append(this.MaxCandidates);
			sb.Append(", MaxRanges=");
			sb.Append(this.MaxRanges);
			sb.Append(", MaxRangeUnits=");
			sb.Append(this.MaxRangeUnits);

			return sb.ToString();
		}
	}
}
