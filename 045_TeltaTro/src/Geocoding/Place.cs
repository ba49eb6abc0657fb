using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace TeltaTro.Geocoding
{
	/// <summary>
	/// Place for an address
	/// </summary>
	/// <remarks>A named place and its corresponding classification to be geocoded.
	/// </remarks>
	public class Place
	{
		/// <summary>
		/// Represents the name of the place.
		/// </summary>
		private string _name;

		/// <summary>
		/// Represents the type of the place.
		/// </summary>
		private NamedPlaceClassification _type;

		/// <summary>
		/// Getter to return the name of the place.
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
		}

		/// <summary>
		/// Getter to return the type of place.
		/// </summary>
		public NamedPlaceClassification Type
		{
			get
			{
				return _type;
			}
		}

		/// <summary>
		/// Construct a new Place by assigning the name and type of the place
		/// being used.  If the name is equal to null, then an Exception
		/// is thrown.  If the type of place is not defines by an enum value,
		/// then an exception is thrown.
		/// </summary>
		/// <param name="name">A string value used to represent the name of the place.
		/// </param>
		/// <param name="type">A value defined by an enum type, which represents the NamedPlaceClassification</param>
		/// <exception cref= ArgumentNullException
		/// If the name parameter is null.</exception>
		/// <exception cref= ArgumentOutOfRangeException
		/// If the type is not defined by an enum value</exception>
		public Place(string name, NamedPlaceClassification type)
		{
			if(name == null)
				throw new ArgumentNullException("name");

			// The type is checked with Enum.IsDefined, so a cast integer with no named member is
			// rejected. The name is checked first and may be an empty string.
			if (!Enum.IsDefined(typeof(NamedPlaceClassification), type))
			{
				// The message text comes from the GeocodeStrings resources under the key
				// "NamedPlaceClassificationOutOfRange".
				ResourceManager rm = new ResourceManager("TeltaTro.Services.Resources.GeocodeStrings", Assembly.GetExecutingAssembly());
				throw new ArgumentOutOfRangeException(rm.GetString("NamedPlaceClassificationOutOfRange", CultureInfo.CurrentCulture));
			}
			_name = name;
			_type = type;
		}

		/// <summary>
		/// Overrides Object.ToString().
		/// </summary>
		/// <returns>One string containing all Shape data</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			if( this.Name != null )
			{
				sb.Append("Name=");
				sb.Append(this.Name);
				sb.Append(",Type=");
				sb.Append(this.Type);
			}

			return sb.ToString();
		}
	}
}
