using System;
using System.Text;

namespace TeltaTro.Geocoding
{

	/// <summary>
	/// Address geocode match code
	/// </summary>
	public class GeocodeMatchCode : BaseGeocodeMatchCode
	{
		private bool _closeMatch;
		private bool _intersectionMatch;
		private bool _buildingNumberMatch;
		private bool _municipalityMatch;
		private bool _municipalitySubdivisionMatch;
		private bool _countrySubdivisionMatch;
		private bool _countrySecondarySubdivisionMatch;
		private bool _countryMatch;
		private bool _primaryPostalCodeMatch;
		private bool _secondaryPostalCodeMatch;
		private bool _streetNameMatch;
		/// <summary>
		/// Precision is internal and is left out of ToString.
		/// </summary>
		private PrecisionMatchCode _precision;

		#region Properties

		#region Match Codes

		/// <summary> 
		/// If true then the result returned is a close match to one or more candidates
		/// </summary>
		public bool CloseMatch
		{
			get
			{
				return _closeMatch;
			}
		}

		/// <summary>
		/// If true the result returned is a close match for one or more candidates that
		/// is an intersection of streets.
		/// </summary>
		public bool IntersectionMatch
		{
			get
			{
				return _intersectionMatch;
			}
		}

		/// <summary>
		/// If true then the result returned has a match for a building number
		/// </summary>
		public bool BuildingNumberMatch
		{
			get
			{
				return _buildingNumberMatch;
			}
		}

		/// <summary> 
		/// If true then the result returned has a close match to a municipality.
		/// </summary>
		public bool MunicipalityMatch
		{
			get
			{
				return _municipalityMatch;
			}
		}

		/// <summary>
		/// If true then the result returned has a close match to a municipality subdivision.
		/// </summary>
		public bool MunicipalitySubdivisionMatch
		{
			get
			{
				return _municipalitySubdivisionMatch;
			}
		}

		/// <summary>
		/// If true then the result returned has a close match to a country subdivision.
		/// </summary>
		public bool CountrySubdivisionMatch
		{
			get
			{
				return _countrySubdivisionMatch;
			}
		}

		/// <summary>
		/// If true then the result returned has a close match to a secondary country
		/// subdivision.
		/// </summary>
		public bool CountrySecondarySubdivisionMatch
		{
			get
			{
				return _countrySecondarySubdivisionMatch;
			}
		}

		/// <summary>
		///  If true then the result returned has a close match to a country.
		/// </summary>
		public bool CountryMatch
		{
			get
			{
				return _countryMatch;
			}
		}

		/// <summary> 
		/// If true then the result returned has a close match to the primary postal code.
		/// </summary>
		public bool PrimaryPostalCodeMatch
		{
			get
			{
				return _primaryPostalCodeMatch;
			}
		}

		/// <summary>
		/// If true then the result returned has a close match to the secondary 
		/// postal code.
		/// </summary>
		public bool SecondaryPostalCodeMatch
		{
			get
			{
				return _secondaryPostalCodeMatch;
			}
		}

		/// <summary>
		///  If true then the result returned has a close match to a street name.
		/// </summary>
		public bool StreetNameMatch
		{
			get
			{
				return _streetNameMatch;
			}
		}
		#endregion

		/// <summary> 
		/// Contains the precision of the match. 
		/// </summary> 
		internal PrecisionMatchCode Precision
		{
			get
			{
				return _precision;
			}
		}
		#endregion

		/// <summary>
		/// The parameter order is alphabetical after resultCode, with intersectionMatch last. It
		/// does not follow the field order, so positional callers must match this signature
		/// exactly.
		/// </summary>
		internal GeocodeMatchCode(string resultCode,
			bool buildingNumberMatch,
			bool closeMatch,
			bool countryMatch,
			bool countrySecondarySubdivisionMatch,
			bool countrySubdivisionMatch,
			bool municipalityMatch,
			bool municipalitySubdivisionMatch,
			bool primaryPostalCodeMatch,
			bool secondaryPostalCodeMatch,
			bool streetNameMatch,
			bool intersectionMatch,
			PrecisionMatchCode precision)
			: base(resultCode)
		{
			_buildingNumberMatch = buildingNumberMatch;
			_closeMatch = closeMatch;
			_countryMatch = countryMatch;
			_countrySecondarySubdivisionMatch = countrySecondarySubdivisionMatch;
			_countrySubdivisionMatch = countrySubdivisionMatch;
			_municipalityMatch = municipalityMatch;
			_municipalitySubdivisionMatch = municipalitySubdivisionMatch;
			_primaryPostalCodeMatch = primaryPostalCodeMatch;
			_secondaryPostalCodeMatch = secondaryPostalCodeMatch;
			_streetNameMatch = streetNameMatch;
			_intersectionMatch = intersectionMatch;
			_precision = precision;
		}

		/// <summary> 
		///  Overrides <c>Object.ToString()</c> 
		/// </summary> 
		/// <returns>One string of values for the <c>GeocodeMatchCode</c></returns> 
		public override string ToString()
		{
			// The flags are written in alphabetical order with ResultCode between them. Precision
			// is never written.
			StringBuilder sb = new StringBuilder("BuildingNumberMatch=");

			sb.Append(this.BuildingNumberMatch);
			sb.Append(",CloseMatch=");
			sb.Append(this.CloseMatch);
			sb.Append(",CountryMatch=");
			sb.Append(this.CountryMatch);
			sb.Append(",CountrySecondarySubdivisionMatch=");
			sb.Append(this.CountrySecondarySubdivisionMatch);
			sb.Append(",CountrySubdivisionMatch=");
			sb.Append(this.CountrySubdivisionMatch);
			sb.Append(",IntersectionMatch=");
			sb.Append(this.IntersectionMatch);
			sb.Append(",MunicipalityMatch=");
			sb.Append(this.MunicipalityMatch);
			sb.Append(",MunicipalitySubdivisionMatch=");
			sb.Append(this.MunicipalitySubdivisionMatch);
			sb.Append(",PrimaryPostalCodeMatch=");
			sb.Append(this.PrimaryPostalCodeMatch);
			sb.Append(",ResultCode=");
			sb.Append(this.ResultCode);
			sb.Append(",SecondaryPostalCodeMatch=");
			sb.Append(this.SecondaryPostalCodeMatch);
			sb.Append(",StreetNameMatch=");
			sb.Append(this.StreetNameMatch);

			return sb.ToString();
		}
	}
}
