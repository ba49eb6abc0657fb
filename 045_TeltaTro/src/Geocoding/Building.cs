using System;
using System.Text;

namespace TeltaTro.Geocoding
{    
	/// <summary>
	/// Building values for a street address
	/// </summary>
	public class Building
	{
		private string _number;
		private string _buildingName;

		#region Properties

		/// <summary>
		/// Represents the number of the building
		/// </summary>
		public string Number 
		{
			get
			{
				return _number;
			}
			set
			{
				_number = value;
			}
		}


		/// <summary> 
		/// Represents the named building
		/// </summary> 
		public string BuildingName
		{
			get
			{
				return _buildingName;
			}
			set
			{
				_buildingName = value;
			}
		}

		#endregion

		/// <summary>
		/// Constructor to create a Building instance.
		/// </summary>  
		/// <param name="number">A string value representing the number for the address building.
		/// </param>
		/// <param name="name">A string value representing the name of the building.
		/// </param>
		public Building(string number, string name)
		{
			// Both values may be null; ToString leaves out whichever is null.
			this._number = number;
			this._buildingName = name;
		}

		/// <summary>
		/// Constructor to create a Building instance.
		/// </summary>
		public Building()
		{
		}

		/// <summary>
		/// Overrides Object.ToString().
		/// </summary>
		/// <returns>One string containing all Building object data.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			// The name comes before the number. When the name is null the output starts with a
			// comma.
			if(  this.BuildingName != null)
			{
				sb.Append("BuildingName=");
				sb.Append(this.BuildingName);
			}
			if( this.Number != null)
			{
				sb.Append(",Number=");
				sb.Append(this.Number);
			}

			return sb.ToString();
		}
	}
}
