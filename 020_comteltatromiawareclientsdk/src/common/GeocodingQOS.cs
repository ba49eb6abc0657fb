/*
 * Holds geocoding quality figures (an accuracy, a match type and six integer scores) copied from a
 * stub GeocodingQOSType and convertible back into a fresh one. A score only takes the stub's value
 * when its matching Specified flag is set, so -1 in a score means the stub did not supply it.
 * toXLS goes through a private write-only property that copies every field onto the new stub.
 */
namespace com.teltatro.miaware.clientsdk.common
{
	
	using GeocodingQOSType = com.teltatro.miaware.clientsdk.stub.GeocodingQOSType;

	public class GeocodingQOS
	{
		virtual public float Accuracy
		{
			get
			{
				return accuracy;
			}
			
			set
			{
				accuracy = value;
			}
		}
		virtual public System.String MatchType
		{
			get
			{
				return matchType;
			}
			
			set
			{
				matchType = value;
			}
		}
		virtual public int CountrySubDivisionScore
		{
			get
			{
				return countrySubDivisionScore;
			}
			
			set
			{
				countrySubDivisionScore = value;
			}
		}
		virtual public int CountrySecSubDivisionScore
		{
			get
			{
				return countrySecSubDivisionScore;
			}
			
			set
			{
				countrySecSubDivisionScore = value;
			}
		}
		virtual public int MunicipalityScore
		{
			get
			{
				return municipalityScore;
			}
			
			set
			{
				municipalityScore = value;
			}
		}
		virtual public int MunicipalitySubDivisionScore
		{
			get
			{
				return municipalitySubDivisionScore;
			}
			
			set
			{
				municipalitySubDivisionScore = value;
			}
		}
		virtual public int PostalCodeScore
		{
			get
			{
				return postalCodeScore;
			}
			
			set
			{
				postalCodeScore = value;
			}
		}
		virtual public int DictionaryIndex
		{
			get
			{
				return dictionaryIndex;
			}
			
			set
			{
				dictionaryIndex = value;
			}
		}
		
		private float accuracy = 0;
		private System.String matchType = null;
		/// <summary>
		/// -1 marks a score the source did not specify; accuracy starts at 0 and match type at
		/// null, and those two have no such marker.
		/// </summary>
		private int countrySubDivisionScore = - 1;
		private int countrySecSubDivisionScore = - 1;
		private int municipalityScore = - 1;
		private int municipalitySubDivisionScore = - 1;
		private int postalCodeScore = - 1;
		private int dictionaryIndex = - 1;

		public GeocodingQOS(GeocodingQOSType geocodingQOSType)
		{
			// Properties on this class is initialized only to properties
			// returned in GeocodingQOSType. If GeocodingQOSType is null,
			// get.. methods will just returned initialized values
			if (geocodingQOSType != null)
			{
				// Accuracy and match type are copied unconditionally, so a stub that left them
				// unset overwrites the defaults with its own values.
				Accuracy = geocodingQOSType.accuracy;
				MatchType = geocodingQOSType.matchType;

				// For example, with municipalityScoreSpecified false and municipalityScore 80,
				// MunicipalityScore stays -1.
				if (geocodingQOSType.countrySubDivisionScoreSpecified)
				{
					CountrySubDivisionScore = geocodingQOSType.countrySubDivisionScore;
				}
				
				if (geocodingQOSType.countrySecSubDivisionScoreSpecified)
				{
					CountrySecSubDivisionScore = geocodingQOSType.countrySecSubDivisionScore;
				}
				
				if (geocodingQOSType.municipalityScoreSpecified)
				{
					MunicipalityScore = geocodingQOSType.municipalityScore;
				}
				
				if (geocodingQOSType.municipalitySubDivisionScoreSpecified)
				{
					MunicipalitySubDivisionScore = geocodingQOSType.municipalitySubDivisionScore;
				}
				
				if (geocodingQOSType.postalScoreSpecified)
				{
					PostalCodeScore = geocodingQOSType.postalScore;
				}
				
				if (geocodingQOSType.dictionaryIndexSpecified)
				{
					DictionaryIndex = geocodingQOSType.dictionaryIndex;
				}
				
			}
		}

		/// <summary>
		/// Builds a new stub rather than updating the one passed to the constructor, so repeated
		/// calls return independent objects.
		/// </summary>
		public virtual GeocodingQOSType toXLS()
		{
			GeocodingQOSType XLSGeocodingQOSType = new GeocodingQOSType();
			XLSValues = XLSGeocodingQOSType;
			return XLSGeocodingQOSType;
		}
		
		/// <summary>
		/// Has only a setter: assigning a stub copies every property onto it, and assigning null
		/// does nothing.
		/// </summary>
		private GeocodingQOSType XLSValues
		{
			set
			{
				
				{
					if (value != null)
					{
						value.accuracy = Accuracy;
						value.matchType = MatchType;
						
						// All scores are written as held, so a score that was never received goes
						// out as -1.
						value.postalScore = PostalCodeScore;
						value.municipalityScore = MunicipalityScore;
						value.municipalitySubDivisionScore = MunicipalitySubDivisionScore;
						value.countrySubDivisionScore = CountrySubDivisionScore;
						value.countrySecSubDivisionScore = CountrySecSubDivisionScore;
						value.dictionaryIndex = DictionaryIndex;
					}
				}
			}
		}
	}
}
