using System;
using System.Collections;
using System.Text;

namespace TeltaTro.Geocoding
{
	/// <summary>
	/// Street address for an address
	/// </summary>
	public class StreetAddress
	{
		private Street _street;
		private string _formattedAddress;
		private AddressUnit _unit;
		private Building _building;
		private AddressRange[] _addressRanges;

		#region Properties

		/// <summary>
		///  The street name part of an address
		/// </summary>
		public Street Street
		{
			get
			{
				return _street;
			}
		}

		/// <summary>
		/// The formatted address (depending on the country.) This overrides
		/// all other items in the address
		/// </summary>
		public string Value
		{
			get
			{
				// This returns only what the internal FormattedAddress setter stored. It is null
				// until that setter runs.
				return _formattedAddress;
			}
		}

		/// <summary> 
		/// set the formatted address value
		/// </summary>
		internal string FormattedAddress
		{
			set { _formattedAddress = value; }
		}

		/// <summary> 
		/// Any sub house or post house levels of unit information
		/// e.g. "Flat 5, 3.3 North Tower 40 Grafton Street", the unit
		/// would be "Flat 5, 3.3 North Tower"
		/// </summary>
		public AddressUnit Unit
		{
			get
			{
				return _unit;
			}
			set
			{
				_unit = value;
			}
		}

		/// <summary>
		/// The building name or number (or both)
		/// </summary>
		public Building Building
		{
			get
			{
				return _building;
			}
			set
			{
				_building = value;
			}
		}

		/// <summary>
		/// Determines if the address range units is set
		/// </summary>
		public bool AddressRangeUnitsSpecified
		{
			get
			{
				// This is true for a non-null array even when it has no elements.
				return _addressRanges != null;
			}
		}

		/// <summary> 
		/// Represents the address ranges represented by this street address.
		/// </summary>
		public AddressRange[] AddressRanges
		{
			get
			{
				return _addressRanges;
			}
			set
			{
				_addressRanges = value;
			}
		}
		#endregion

		/// <summary> 
		/// Returns an enumerator for address ranges. 
		/// </summary> 
		/// <returns>A <c>IEnumerator</c> instance for the address ranges.</returns>
		public IEnumerator GetRangeEnumerator()
		{
			// This throws NullReferenceException when no ranges are set; check
			// AddressRangeUnitsSpecified first.
			return _addressRanges.GetEnumerator();
		}

		/// <summary>
		/// Constructor to create an Address instance using Street and Building values.
		/// </summary>
		/// <param name="street"> A Street value for identifying the street.
		/// </param>
		/// <exception cref="ArgumentNullException"> Thrown if the street parameter is null.
		/// </exception> 
		public StreetAddress(Street street)
			: this(street, null)
		{
		}

		/// <summary>
		/// Constructor to create an Address instance using  Street and Building values.
		/// </summary>
		/// <param name="street"> A Street value for identifying the street.
		/// </param> 
		/// <param name="building"> A Building value for specifying a location on the street.
		/// </param>
		/// <exception cref="ArgumentNullException"> Thrown if the street parameter is null.
		/// </exception> 
		public StreetAddress(Street street, Building building) 
		{
			// A building may be null, but the street is required.
			if (street == null)
				throw new ArgumentNullException("street");

			this._street = street;
			this._building = building;
		}

		/// <summary> 
		/// Overrides Object.ToString().
		/// </summary>
		/// <returns>One string containing all Address object data.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			if (this.Building != null)
			{
				sb.Append("Building=");
				sb.Append(this.Building.ToString());
			}

			if (this.Street != null)
			{
				sb.Append(",Street=");
				sb.Append(this.Street.ToString());
			}

			if (_unit != null) 
			{
				sb.Append(",Unit=");
				sb.Append(this.Unit.ToString());
			}

			// Ranges are written only when the array has at least one element.
			if(_addressRanges != null && _addressRanges.Length != 0)
			{
				sb.Append(",Ranges=");
				for(int i=0; i < _addressRanges.Length; i++)
				{
					sb.Append(_addressRanges[i].ToString());
				}
			}
            
			return sb.ToString();
		}
	}
}
