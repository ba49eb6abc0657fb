using System;
using System.Collections;
using System.Text;

namespace TeltaTro.Geocoding
{
	/// <summary>
	/// Stores an address value which can be a street address, an intersecting address, or 
	/// a postal address
	/// </summary>
	/// <remarks>
	/// This object represents an address that is input for geocoding. It may be a 
	/// <see cref="StreetAddress"/>,
	/// <see cref="PostalAddress"/> or <see cref="IntersectionAddress"/> object. 
	/// </remarks>
	/// <example>
	/// <code>
	/// <![CDATA[
	///   // Street address values
	///   TeltaTro.Geocoding.Street street = new TeltaTro.Geocoding.Street("Main");
	///   TeltaTro.Geocoding.StreetAddress streetAddress = new TeltaTro.Geocoding.StreetAddress(street, new TeltaTro.Geocoding.Building("100", null));
	///   
	///   // New Address with address values
	///   TeltaTro.Geocoding.Address address = new TeltaTro.Geocoding.Address(streetAddress, "US");
	///   address.PrimaryPostalCode = "00000";
	/// ]]>
	/// </code>
	/// </example>
	/// 
	public class Address
	{
		private string _countryCode;
		private Place[] _placeList;
		private string _primaryPostalCode;
		private string _secondaryPostalCode;
		private string _censusBlock;
		private Hashtable _additionalFields;

		/// <summary>
		/// At most one of StreetAddress and StreetIntersection is set, because each setter clears
		/// the other.
		/// </summary>
		private StreetAddress _streetAddress;
		private StreetIntersection _streetIntersection;

		/// <summary> 
		/// Country code for this address could be set by user should also
		/// be set through extraFields param to geocode
		/// </summary>
		public string CountryCode
		{
			get 
			{ 
				return _countryCode;
			}
		}

		/// <summary>
		/// An array of place objects representing a city or town
		/// </summary>
		public Place[] PlaceList
		{
			get
			{
				return _placeList;
			}
			set
			{
				_placeList = value;
			}
		}

		/// <summary>
		/// The primary postal code of this location
		/// </summary>
		public string PrimaryPostalCode
		{
			get
			{
				return _primaryPostalCode;
			}
			set
			{
				_primaryPostalCode = value;
			}
		}

		/// <summary>
		/// The secondary postal code for this address
		/// </summary>
		public string SecondaryPostalCode
		{
			get
			{
				return _secondaryPostalCode;
			}
			set
			{
				_secondaryPostalCode = value;
			}
		}

		/// <summary> 
		/// Represents the census block value for the location.
		/// </summary>
		public string CensusBlock
		{
			get
			{
				return _censusBlock;
			}
			set
			{
				_censusBlock = value;
			}
		}


		/// <summary> 
		/// Represents additional address fields.
		/// </summary>
		public Hashtable AdditionalFields
		{
			get
			{
				return _additionalFields;
			}
			set
			{
				_additionalFields = value;
			}
		}

		/// <summary> 
		/// Represents the specific street address to be geocoded.
		/// </summary>
		public StreetAddress StreetAddress
		{
			get
			{
				return _streetAddress;
			}
			set
			{
				// Assigning a street address clears any intersection, so the address never holds
				// both; assigning null leaves neither set.
				_streetAddress = value;
				_streetIntersection = null;
			}
		}

		/// <summary>
		/// Represents the specific intersection of two streets to be geocoded. 
		///</summary>
		public StreetIntersection StreetIntersection
		{
			get
			{
				return _streetIntersection;
			}
			set
			{
				// Assigning an intersection clears any street address, keeping the two forms
				// exclusive.
				_streetIntersection = value;
				_streetAddress = null;
			}
		}

		/// <summary>
		/// Creates a new instance of <c>Address</c> for the specified country only.
		/// </summary>
		/// <param name="countryCode">
		/// The name of the country or state (if geocoding the US) containing the     
		/// address.
		/// </param>
		public Address(string countryCode)
		{
			// This constructor accepts a null country code, unlike the others.
			this._countryCode = countryCode;
		}

		/// <summary>
		/// Creates a new instance of <c>Address</c> for a given street address
		/// </summary>
		/// <param name="streetAddress">
		/// A <see cref="StreetAddress"/> instance
		/// </param>
		/// <param name="countryCode">
		/// The name of the country or state (if geocoding the US) containing the                 
		/// specified street address.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// Thrown if the <c>streetAddress</c> parameter is <c>null</c>.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// Thrown if the <c>countryCode</c> parameter is <c>null</c>.
		/// </exception>
		public Address(StreetAddress streetAddress, string countryCode)
		{
			if (streetAddress == null)
				throw new ArgumentNullException("streetAddress");

			if (countryCode == null)
				throw new ArgumentNullException("countryCode");

			this._streetAddress = streetAddress;
			this._countryCode = countryCode;
		}

		/// <summary> 
		/// Creates a new instance of <c>Address</c> for a given street intersecton address=
		/// </summary>
		/// <param name="streetIntersection">
		/// A <see cref="StreetIntersection"/> instance by its values.
		/// </param>
		/// <param name="countryCode">
		/// The name of the country or state (if geocoding the US) containing the
		/// specified street intersection.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// Thrown if the <c>streetIntersection</c> parameter is <c>null</c>.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// Thrown if the <c>countryCode</c> parameter is <c>null</c>.
		/// </exception>
		public Address(StreetIntersection streetIntersection, string countryCode)
		{
			if (streetIntersection == null)
				throw new ArgumentNullException("streetIntersection");

			if (countryCode == null)
				throw new ArgumentNullException("countryCode");

			this._streetIntersection = streetIntersection;
			this._countryCode = countryCode;
		}

		/// <summary>
		/// Creates a new instance of <c>Address</c> for a given primary and secondary
		/// postal code geocode
		/// </summary> 
		/// <param name="primaryPostalCode">
		/// The primary postal code (such as a five-digit U.S. Postal Code) containing the specified location.
		/// </param>
		/// <param name="secondaryPostalCode">
		/// The secondary postal code (such as a four-digit U.S. codes) containing the specified 
		/// location,
		/// </param>
		/// <param name="countryCode">
		/// The name of the country or state (if geocoding the U.S) where the location is
		/// found.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// Thrown if the <c>primaryPostalCode</c> parameter is <c>null</c>.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// Thrown if the <c>countryCode</c> parameter is <c>null</c>.
		/// </exception>
		public Address(string primaryPostalCode, string secondaryPostalCode, string countryCode)
		{
			if (primaryPostalCode == null)
				throw new ArgumentNullException("primaryPostalCode");

			// The exception names "countryCodeParam" even though the parameter is called
			// countryCode.
			if (countryCode == null)
				throw new ArgumentNullException("countryCodeParam");

			this._primaryPostalCode = primaryPostalCode;
			// The secondary postal code may be null; only the primary code and the country code
			// are required.
			this._secondaryPostalCode = secondaryPostalCode;
			this._countryCode = countryCode;
		}

		/// <summary> Overrides Object.ToString()
		/// </summary> 
		/// <returns>One string containing all Geocode Request object data.</returns> 
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			// Only non-null parts are written. When CountryCode is null the output can start with
			// a comma.
			if (CountryCode != null)
			{
				sb.Append("CountryCode=");
				sb.Append(CountryCode);
			}

			if (PlaceList != null)
			{
				sb.Append(",PlaceList=");

				for (int i = 0; i < PlaceList.Length; i++)
				{
					// An element that is null in PlaceList throws NullReferenceException here.
					sb.Append(PlaceList[i].ToString());
				}
			}

			if (PrimaryPostalCode != null)
			{
				sb.Append(",PrimaryPostalCode=");
				sb.Append(PrimaryPostalCode);
			}

			if (SecondaryPostalCode != null)
			{
				sb.Append(",SecondaryPostalCode=");
				sb.Append(SecondaryPostalCode);
			}

			if (this.StreetAddress != null)
			{
				sb.Append(",StreetAddress=");
				sb.Append(this.StreetAddress.ToString());
			}

			if (this.StreetIntersection != null)
			{
				sb.Append(",StreetIntersection=");
				sb.Append(this.StreetIntersection.ToString());
			}

			return sb.ToString();
		}
	}
}
