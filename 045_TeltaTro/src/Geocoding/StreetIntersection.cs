using System;
using System.Text;

namespace TeltaTro.Geocoding
{
	/// <summary>
	/// Street intersection for an address
	/// </summary>
	/// <remarks>
	/// Stores a street value and the street that it intersects.  
	/// </remarks>
	public class StreetIntersection
	{
		private Street _street;
		private Street _intersectingStreet;

		#region Properties

		/// <summary>
		/// Represents the street of this intersection
		/// </summary>
		public Street Street
		{
			get
			{
				return _street;
			}
		}

		/// <summary>
		/// Represents the street that intersects the other
		/// </summary>
		public Street IntersectingStreet
		{
			get
			{
				return _intersectingStreet;
			}
		}
		#endregion

		/// <summary> Constructor that creates a StreetIntersection using two street values.
		/// </summary>
		/// <param name="street">A non-null reference of type Street.</param>
		/// <param name="intersectingStreet">A non-null reference of type Street.
		/// </param>
		/// <exception cref="ArgumentNullException">If the street is a null reference</exception>
		/// <exception cref="ArgumentNullException">If the intersecting street is a null reference
		/// </exception>
		public StreetIntersection(Street street, Street intersectingStreet)
		{
			// Both streets are required, so an intersection always holds two non-null streets.
			if (street == null)
				throw new ArgumentNullException("street");
			if (intersectingStreet == null)
				throw new ArgumentNullException("intersectingStreet");

			_street = street;
			_intersectingStreet = intersectingStreet;
		}

		/// <summary> Overrides Object.ToString().
		/// </summary> 
		/// <returns>One string containing all Shape data</returns> 
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			// The intersecting street is written before the main street.
			if (this.IntersectingStreet != null)
			{
				sb.Append("IntersectingStreet=");
				sb.Append(this.IntersectingStreet.ToString());
			}

			if (this.Street != null)
			{
				sb.Append(",Street=");
				sb.Append(this.Street.ToString());
			}

			return sb.ToString();
		}
	}
}
