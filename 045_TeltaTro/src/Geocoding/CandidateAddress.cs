using System;
using System.Text;
using TeltaTro.Geometry;

namespace TeltaTro.Geocoding
{    
	/// <summary>
	/// Defines a candidate address that can be specified with GeocodeResponse.
	/// The address is the parsed structured input data.
	/// The address may be a standardized version of the output address.
	/// Provides a geometry object containing the resulting Point for the 
	/// candidate address.
	/// Notes the precision of the resulting match by
	/// <see cref="IGeocodeMatchCode"/>
	/// </summary>   
	public class CandidateAddress
	{
		private Point _point;
		private Address _address;
		private IGeocodeMatchCode _matchCode;

		/// <summary>
		/// Represents the selected point
		/// </summary>
		public Point Point
		{
			get
			{
				return _point;
			}
		}

		/// <summary> 
		/// Represents the address that has been offset or geographically 
		/// precise.
		/// </summary> 
		public Address Address
		{
			get
			{
				return _address;
			}
		}

		/// <summary> 
		/// Represents the matchcode of the address geocode. This value 
		/// denotes the precision of the match, as well as the match quality       
		/// flag settings. 
		/// </summary>
		public IGeocodeMatchCode GeocodeMatchCode
		{
			get
			{
				return _matchCode;
			}
		}

		/// <summary>
		/// All three parts are stored unchecked and may be null; ToString skips any null part.
		/// </summary>
		internal CandidateAddress(Point point, Address address, IGeocodeMatchCode matchCode)
		{
			_point = point;
			_address = address;
			_matchCode = matchCode;
		}

		/// <summary> 
		/// Overrides Object.ToString(). 
		/// </summary> 
		/// <returns>One string containing all data</returns> 
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			if (this.Address != null)
			{
				sb.Append("Address=");
				sb.Append(this.Address.ToString());
			}

			if (this.GeocodeMatchCode != null)
			{
				sb.Append(",GeocodeMatchCode=");
				sb.Append(this.GeocodeMatchCode.ToString());
			}

			if (this.Point != null)
			{
				sb.Append(",Point=");
				sb.Append(this.Point.ToString());
			}

			return sb.ToString();
		}

	}
}
