using System;
using System.Text;

namespace TeltaTro.Geocoding
{
	/// <summary>
	/// Represents a street within an address
	/// </summary>
	public class Street
	{
		private string _directionalPrefix;
		private string _typePrefix;
		private string _officialName;
		private string _typeSuffix;
		private string _directionalSuffix;
		private string _preAddress;
		private string _postAddress;

		#region Properties

		/// <summary>
		/// Represents the directional prefix.
		/// </summary>
		public string DirectionalPrefix 
		{
			get
			{
				return _directionalPrefix;
			}
			set
			{
				_directionalPrefix = value;
			}
		}


		/// <summary>
		/// Represents the street type prefix. 
		/// </summary> 
		public string TypePrefix
		{
			get
			{
				return _typePrefix;
			}
			set
			{
				_typePrefix = value;
			}
		}


		/// <summary>
		/// Represents the official name of the street.
		/// </summary>
		public string OfficialName
		{
			get
			{
				return _officialName;
			}
			set
			{
				_officialName = value;
			}
		}

		/// <summary> 
		/// Represents the street type suffix.
		/// </summary>
		public string TypeSuffix
		{
			get
			{
				return _typeSuffix;
			}
			set
			{
				_typeSuffix = value;
			}
		}

		/// <summary>
		/// Represents the directional suffix.
		/// </summary> 
		public string DirectionalSuffix
		{
			get
			{
				return _directionalSuffix;
			}
			set
			{
				_directionalSuffix = value;
			}
		}

		/// <summary>
		/// Represents the value located before the street. (Ex. Route 1 or Hwy 30)
		/// </summary>
		/// <example> Rte 1 would be noted as PreAddress="Rte" , OfficialName="1". 
		/// </example>
		public string PreAddress
		{
			get
			{
				return _preAddress;
			}
			set
			{
				_preAddress = value;
			}
		}

		/// <summary> 
		/// Represents a value located after the street. (Ex. Street 122 or Route 60) 
		/// </summary> 
		public string PostAddress
		{
			get
			{
				return _postAddress;
			}
			set
			{
				_postAddress = value;
			}
		}

		#endregion

		/// <summary>
		/// Construct a Street with specified values. 
		/// Values passed into the constructor will override the default settings. 
		/// </summary> 
		public Street(string directionalPrefix, string typePrefix, string officialName, string typeSuffix, string directionalSuffix) 
		{
			// Every part is optional and stored as given, nulls included.
			this._directionalPrefix = directionalPrefix;
			this._typePrefix = typePrefix;
			this._officialName = officialName;
			this._typeSuffix = typeSuffix;
			this._directionalSuffix = directionalSuffix;
		}

		/// <summary> 
		/// Construct a Street with specified values 
		/// Values passed into the constructor will override the default settings. 
		/// </summary>
		public Street()
		{
		}

		/// <summary>
		/// Construct a Street with specified values.
		/// Values passed into the constructor will override the default settings. 
		/// </summary> 
		/// <param name="officialName">
		/// String value representing the name of the street.
		/// </param> 
		public Street(string officialName)
		{
			this._officialName = officialName;
		}

		/// <summary> 
		/// Overrides Object.ToString(). 
		/// </summary> 
		/// <returns>One string containing all data</returns> 
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			// Parts are written in a fixed order that differs from the property order, and null
			// parts are skipped.
			if (this.DirectionalPrefix != null)
			{
				sb.Append("DirectionalPrefix=");
				sb.Append(this.DirectionalPrefix);
			}

			if (this.DirectionalSuffix != null)
			{
				sb.Append(",DirectionalSuffix=");
				sb.Append(this.DirectionalSuffix);
			}

			if (this.OfficialName != null)
			{
				sb.Append(",OfficialName=");
				sb.Append(this.OfficialName);
			}

			if (this.TypePrefix != null)
			{
				sb.Append(",TypePrefix=");
				sb.Append(this.TypePrefix);
			}

			if (this.TypeSuffix != null)
			{
				sb.Append(",TypeSuffix=");
				sb.Append(this.TypeSuffix);
			}

			if (this.PreAddress != null)
			{
				sb.Append(",PreAddress=");
				sb.Append(this.PreAddress);
			}

			if (this.PostAddress != null)
			{
				sb.Append(",PostAddress=");
				sb.Append(this.PostAddress);
			}

			return sb.ToString();
		}
	}
}
