using System;
using System.Text;
using System.Collections;
using TeltaTro.Geocoding;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace TeltaTro.Geocoding
{
	/// <summary>
	/// Holds a list of <c>Address</c> instances to geocode.
	/// </summary>
	/// <remarks>   
	/// Holds a list of addresses to geocode. 
	/// This provides more efficient geocoding in batches than
	/// geocoding each address as it is received.  If you want to reverse
	/// geocode, then populate the <see cref="Address.StreetAddress"/>.<see cref="Street.PreAddress"/> 
	/// property of the <see cref="Address"/> class in the <see cref="GeocodeRequest.AddressList"/> 
	/// to be the <c>Point</c> notation of reverse geocoding.<br>
	/// </br>
	/// Point notation is denoted by prefixing "MI_Point" to a space to multiple spaces 
	/// separated by commas followed by the <c> double </c> <c> latitide</c> value, 
	/// a comma and then the <c> double </c> <c>longitude</c> of the point in 
	/// decimal dotted notation. 
	/// For example to reverse geocode the longitude = 122.23422 and latitude = 41.32344 a pre 
	/// address value set in the Street object can be provided as 
	/// <c>"MI_Point( 41.32344,122.23422 ) "</c> for point matching. It may also agument the 
	/// address ranges with the PreADrValue property also to specify the geographic 
	/// type as geocode address, centroid or site: "MI_Point( 41.32344, 122.23422, Site )" 
	/// where the mathch type is one of the GeocodingPreAddType enum values.
	/// </remarks>
	/// <example>
	///  <code>
	/// <![CDATA[
	///   // Address list
	///   TeltaTro.Geocoding.Street street = new TeltaTro.Geocoding.Street("Main");
	///   TeltaTro.Geocoding.StreetAddress streetAddress = new TeltaTro.Geocoding.StreetAddress(street, new TeltaTro.Geocoding.Building("100", null));
	///   TeltaTro.Geocoding.Address addr1 = new TeltaTro.Geocoding.Address(streetAddress, "US");
	///   addr1.PrimaryPostalCode = "00000";
	///   TeltaTro.Geocoding.Address[] addresslist = {addr1};
	///   
	///   // Constraints
	///   TeltaTro.Geocoding.GeocodeConstraints constraints = new TeltaTro.Geocoding.GeocodeConstraints();
	///   constraints.CloseMatchesOnly = false;
	///   constraints.MustMatchAddressNumber = false;
	///   constraints.MustMatchMainAddress = false;
	///   constraints.MustMatchCountrySubdivision = true;
	///   constraints.MustMatchCountrySecondarySubdivision = false;
	///   constraints.MustMatchMunicipality = true;
	///   constraints.MustMatchMunicipalitySubdivision = false;
	///   constraints.MustMatchCountry = false;
	///   constraints.MustMatchPostalCode = false;
	///   constraints.MustMatchInput = false;
	///   constraints.FallbackToPostal = false;
	///   constraints.FallbackToGeographic = true;
	///   constraints.DictionaryUsage = TeltaTro.Geocoding.DictionaryUsage.Normal;
	///   
	///   // Geocode Request
	///   TeltaTro.Geocoding.GeocodeRequest request = new TeltaTro.Geocoding.GeocodeRequest(addresslist);
	///   request.GeocodeConstraints = constraints;
	///   
	///   // Response
	///   TeltaTro.Geocoding.GeocodeResponse response = GeocodeService.Geocode(request);
	///  ]]>
	///  </code>
	/// </example>
	/// 
	public class GeocodeRequest : IEnumerable
	{
		// Represents the list of addresses
		private Address[] _addressList;
		// Represents the GeocodeConstraints
		private GeocodeConstraints _constraints = null;

		/// <summary>
		/// Represents the list of addresses
		/// </summary>
		public Address[] AddressList
		{
			get
			{
				// The caller's array is returned as is, not a copy, so changes made through it
				// show up in this request.
				return _addressList ;
			}
		}

		/// <summary>
		/// Provides indexed access to the list of addresses
		/// </summary>
		public Address this[int index]
		{
			get
			{
				// The bound is checked against Length, so an index past the end throws
				// IndexOutOfRangeException here rather than from the array access.
				if (index < 0 || index >= Length)
					throw new IndexOutOfRangeException();
				else
					return _addressList[index];
			}
		}

		/// <summary>
		/// The length of the list of addresses
		/// </summary>
		public int Length
		{
			get
			{
				return _addressList.Length;
			}
		}

		/// <summary> 
		/// Initializes a new instance of <c>GeocodeRequest</c> that geocodes
		/// the specified list of addresses.
		/// </summary>
		/// <param name="addressList">
		/// The list of addresses to geocode
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// The <c>addressList</c> is a <c>null</c> reference
		/// </exception>
		/// <exception cref="ArgumentException">
		/// The <c>addressList</c> is empty (contains no addresses)
		/// </exception>
		/// 
		public GeocodeRequest(Address[] addressList)
		{
			// The null check comes before the empty check because reading Length on a null array
			// would throw NullReferenceException instead of ArgumentNullException.
			if (addressList == null)
				throw new ArgumentNullException("addressList");
			if (addressList.Length == 0)
			{
				// The message text comes from the GeocodeStrings resources of the executing
				// assembly, looked up in the current UI culture, so renaming that resource or its
				// "EmptyGeocodeAddressList" key changes what the exception says.
				ResourceManager rm = new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly());
				throw new ArgumentException(rm.GetString("EmptyGeocodeAddressList", CultureInfo.CurrentCulture));
			}

			// The array is stored by reference, so later edits by the caller to its elements also
			// change this request.
			_addressList = addressList;
		}

		/// <summary> 
		/// Represents an instance of geocode constraints that alter the behaviour of the geocode process.
		/// </summary> If this not set the geocode engine's default geocode constraints are used. </value> 
		public GeocodeConstraints GeocodeConstraints
		{
			get
			{
				// Null means no constraints were set for this request.
				return _constraints;
			}
			set
			{
				_constraints = value;
			}
		}

		/// <summary>
		///  Provides an enumerator that supports iterating over the list of
		/// addressees in a <c>GeocodeRequest</c>
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			// Enumeration walks the stored array in index order.
			return _addressList.GetEnumerator();
		}

		/// <summary> Overrides Object.ToString()
		/// </summary> 
		/// <returns>One string containing all Geocode Request object data.</returns> 
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			// Print address list
			if (AddressList != null)
			{
				sb.Append("AddressList=");

				for (int i = 0; i < AddressList.Length; i++)
				{
					// An element that is null in the list throws NullReferenceException here;
					// there is no separator between addresses.
					sb.Append(AddressList[i].ToString());
				}
			}

			// Constraints are written only when set, so a request with none produces just the
			// address list.
			if (GeocodeConstraints != null)
				sb.Append(",GeocodeConstraints=" + GeocodeConstraints.ToString());

			return sb.ToString();
		}
	}
}
