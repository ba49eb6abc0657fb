using System;
using System.Text;

namespace TeltaTro.Geocoding
{
	/// <summary>
	/// Address unit for an address
	/// </summary>
	public class AddressUnit
	{
		private string _type;
		private string _value;

		#region Properties

		/// <summary>
		/// The type of address unit specified. 
		/// </summary>
		public string Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		/// <summary>
		/// Represents the value of this AddressUnit.
		/// </summary>
		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
	   
		}
		#endregion

		/// <summary>
		/// Constructor to create an AddressUnit instance using type and value.
		/// </summary>
		/// <param name="type">A unit type that must be present for the value.
		/// </param>
		/// <param name="value">A string representing the value of the unit.</param>
		public AddressUnit(string type, string value)
		{
			// The type and the value are stored without checks, so either may be null.
			this._type = type;
			this._value = value;
		}

		/// <summary> 
		/// Constructor to create an AddressUnit using default values.
		/// </summary> 
		public AddressUnit()
		{
		}

		/// <summary> Overrides Object.ToString().
		/// </summary> 
		/// <returns>One string containing all Address Unit object data.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			if (this.Type != null)
			{
				sb.Append("UnitType=");
				sb.Append(this.Type);
			} 
			// When Type is null the output starts with ",Value=".
			if(this.Value != null)
			{
				sb.Append(",Value=");
				sb.Append(this.Value);
			}

			return sb.ToString();
		}
	}
}
