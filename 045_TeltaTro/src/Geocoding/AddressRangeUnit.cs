using System;
using System.Text;

namespace TeltaTro.Geocoding
{
	/// <summary>
	/// Paired values that delineate a range of units that share a common part of a street address
	/// </summary>
	public class AddressRangeUnit
	{
		private string _lowUnit;
		private string _highUnit;
		private Address _address;

		/// <summary> 
		/// Represents the low unit value of an address range. 
		/// </summary>
		public string LowUnit
		{
			get
			{
				return _lowUnit;
			}
		}

		/// <summary>
		/// Represents the high unit value of an address range.
		/// </summary>
		public string HighUnit
		{
			get
			{
				return _highUnit;
			}
		}

		/// <summary> 
		/// Determines if an address is specified for this address range unit
		/// </summary> 
		public bool AddressSpecified
		{
			get
			{
				return _address != null;
			}
		}

		/// <summary>
		/// Represents the individual address value if the AddressSpecified value is true.
		/// </summary>
		public Address Address
		{
			get
			{
				return _address;
			}
		}

		/// <summary> 
		/// Creates a new instance of AddressRangeUnit
		/// </summary> 
		/// <exception cref="ArgumentNullException">
		/// The <c>lowUnit</c> is a null reference
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// The <c>highUnit</c> is a null reference
		/// </exception> 
		internal AddressRangeUnit(string lowUnit, string highUnit, Address address)
		{
			// Both bounds must be non-null, because ToString reads their Length without a null
			// check; an empty string is allowed and is left out of the output.
			if (lowUnit == null)
				throw new ArgumentNullException("lowUnit");
			if (highUnit == null)
				throw new ArgumentNullException("highUnit");

			this._lowUnit = lowUnit;
			this._highUnit = highUnit;
			// The address is optional; AddressSpecified tells whether it was given.
			this._address = address;
		}

		/// <summary>
		/// Overrides Object.ToString()
		/// </summary>
		/// <returns>One string containing all address range unit object values.</returns>
		public override string ToString()
		{
			//Build a string containing the values for this address range
			StringBuilder sb = new StringBuilder();

			if (this.LowUnit.Length > 0)
			{
				sb.Append("Low Unit=");
				sb.Append(this.LowUnit);
			}

			if (this.HighUnit.Length > 0)
			{
				sb.Append(",High Unit=");
				sb.Append(this.HighUnit);
			}

			/* optionality for address for range units */
			if (AddressSpecified)
				sb.Append(_address.ToString());

			return sb.ToString();
		}
	}
}
