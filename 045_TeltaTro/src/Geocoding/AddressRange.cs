using System;
using System.Text;
using System.Collections;


namespace  TeltaTro.Geocoding
{
	/// <summary> 
	/// Paired values that delineate a range of units that share a common part of a street address 
	/// </summary>
	public class AddressRange
	{	
		private AddressRangeParity _parity;
		private AddressStreetSide _streetSide;
		private string _lowAddressNumber;
		private string _highAddressNumber;
		private Address _address;
		private AddressRangeUnit[] _rangeUnits;
		
		/// <summary>
		/// Initialize a new AddressRange object with the specified address information
		/// </summary>  
		/// <param name="streetSide">An Address Range Street Side enumeration representing a type    
		/// of address range on a street in relation to the house numbers.    
		/// </param>
		/// <param name="parity"> An Address Range Parity enumeration representing a type    
		/// of parity used to identify address ranges.    
		/// </param>
		/// <param name="lowAddressNumber"> A string value representing the low part of an address 
		/// range.    
		/// </param>
		/// <param name="highAddressNumber">A string value representing the high part of an address 
		/// range.    
		/// </param>
		/// <param name="address">An address that represents one side of a street and its possible 
		/// value range.    
		/// </param>
		internal AddressRange(AddressStreetSide streetSide,
			AddressRangeParity parity, string lowAddressNumber,
			string highAddressNumber, AddressRangeUnit[] rangeUnits, Address address)
		{
			// Nothing is checked here, yet ToString reads the Length of both address numbers, so a
			// null number makes ToString throw.
			this._streetSide = streetSide;
			this._parity = parity;
			this._lowAddressNumber = lowAddressNumber;
			this._highAddressNumber = highAddressNumber;
			this._rangeUnits = rangeUnits;
			this._address = address;
		}

		/// <summary>
		/// Represents the parity for this AddressRange
		/// </summary>
		public AddressRangeParity Parity
		{
			get
			{
				return _parity;
			}
		}

		/// <summary> 
		/// Represents the street side for this AddressRange
		/// </summary>
		public AddressStreetSide StreetSide
		{
			get
			{
				return _streetSide;
			}
		}

		/// <summary>
		/// The low address number for this range
		/// </summary>
		public string LowAddressNumber
		{
			get
			{
				return _lowAddressNumber;
			}
		}

		/// <summary>
		/// The high address number for this range.
		/// </summary>
		public string HighAddressNumber
		{
			get
			{
				return _highAddressNumber;
			}
		}

		/// <summary>
		/// Determines if the address range is set
		/// </summary>
		public bool AddressSpecified
		{ 
			get
			{
				return _address != null;
			}
		}

		/// <summary> 
		/// This is the address that represents this address range
		/// </summary>
		public Address Address
		{
			get
			{
				return _address;
			}
		}

		/// <summary> 
		/// Determines if address range units are specified
		/// </summary>
		public bool AddressRangeUnitsSpecified
		{
			get
			{
				// This is true for a non-null array even when it has no elements.
				return _rangeUnits != null;
			}
		}

		/// <summary> 
		/// Represents the address range units.
		/// </summary>
		public AddressRangeUnit[] RangeUnits
		{
			get { return _rangeUnits;}
			set { _rangeUnits = value; }
		}

		/// <summary> 
		/// Returns an enumerator for address range units. 
		/// </summary>
		/// <returns>A <c>IEnumerator</c> instance for the address range units.</returns>
		public IEnumerator GetRangeUnitEnumerator()
		{
			// This throws NullReferenceException when no range units are set.
			return _rangeUnits.GetEnumerator();
		}
		
		/// <summary>
		/// Overrides Object.ToString().
		/// </summary>
		/// <returns>One string containing all address range object values.</returns>
		public override string ToString()
		{
			//Build a string containing the values for this address range
			StringBuilder sb = new StringBuilder();

			sb.Append("Street Side=");
			sb.Append(this.StreetSide.ToString());
			sb.Append(",Parity=");
			sb.Append(this.Parity.ToString());
			/* optionality for low address for range */
			if( this.LowAddressNumber.Length > 0)
			{
				sb.Append(",Low Address Number=");
				sb.Append(this.LowAddressNumber);
			}

			/* optionality for high address for range */
			if(this.HighAddressNumber.Length > 0)
			{
				sb.Append(",High Address Number=");
				sb.Append(this.HighAddressNumber);
			}

			if(_rangeUnits != null && _rangeUnits.Length != 0)
			{
				// "RangeUnits=" has no leading comma, so it runs straight into the field before
				// it.
				sb.Append("RangeUnits=");
				for(int i=0; i < _rangeUnits.Length; i++)
				{
					sb.Append(_rangeUnits[i].ToString());
				}
			}

			/* optionality for address for range  */
			if(AddressSpecified)
				sb.Append(_address.ToString());

			return sb.ToString();
		}
	}
}
