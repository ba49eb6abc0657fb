using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	///<summary>
	/// This class defines the route segment direction.
	/// </summary>
	public class RouteSegmentDirection
	{
		
		

		/// <summary> Constructor used to create this from the XLS object.</summary>
		public RouteSegmentDirection()
		{
		}

		/// <summary> Utility constructor.</summary>
		public RouteSegmentDirection(RouteSegmentDirectionType rType)
		{
			// The eight shared instances below are built through this constructor. No setter
			// exists, so the direction is fixed once constructed.
			this.xlsRouteDirType = rType;
		}

		///<summary>
		/// Compares the specified object with this RsouteSegmentDirection object for equality.
		/// Returns true if the specified object is a RsouteSegmentDirection 
		/// with the same direction value; otherwise false.
		///</summary> 
		public bool equals(System.Object routeSegmentDirection)
		{
			bool ret = false;
			if (routeSegmentDirection != null && routeSegmentDirection is RouteSegmentDirection)
			{
				// Equality is by the wrapped XLS value, so separate instances for the same
				// direction compare equal here. Null or any other type gives false. This method is
				// separate from Object.Equals, which still compares references.
				ret = ((RouteSegmentDirection) routeSegmentDirection).toXLS().Equals(this.xlsRouteDirType);
			}
			return ret;
		}

		/// <summary> Returns the value of the enumerated type.</summary>
		public virtual string Value
		{
			get
			{
				// Value and toString both return the ToString text of the wrapped XLS value.
				return xlsRouteDirType.ToString();
			}
			
		}

		/// <summary> Return the XLS enumeration value.</summary>
		public string toString()
		{
			return this.xlsRouteDirType.ToString();
		}
		
		/// <summary> Returns the Route Segment Direction as an XLS RouteSegmentDirectionType.</summary>
		/// <returns> RouteSegmentDirectionType XLS object
		/// </returns>
		public RouteSegmentDirectionType toXLS()
		{
			return xlsRouteDirType;
		}

		/// <summary> Direction heading North</summary>
		public static readonly RouteSegmentDirection NORTH = new RouteSegmentDirection(RouteSegmentDirectionType.NORTH);
		/// <summary> Direction heading North East</summary>
		public static readonly RouteSegmentDirection NORTHEAST = new RouteSegmentDirection(RouteSegmentDirectionType.NORTHEAST);
		/// <summary> Direction heading East</summary>
		public static readonly RouteSegmentDirection EAST = new RouteSegmentDirection(RouteSegmentDirectionType.EAST);
		/// <summary> Direction heading South East</summary>
		public static readonly RouteSegmentDirection SOUTHEAST = new RouteSegmentDirection(RouteSegmentDirectionType.SOUTHEAST);
		/// <summary> Direction heading South</summary>
		public static readonly RouteSegmentDirection SOUTH = new RouteSegmentDirection(RouteSegmentDirectionType.SOUTH);
		/// <summary> Direction heading South West</summary>
		public static readonly RouteSegmentDirection SOUTHWEST = new RouteSegmentDirection(RouteSegmentDirectionType.SOUTHWEST);
		/// <summary> Direction heading West</summary>
		public static readonly RouteSegmentDirection WEST = new RouteSegmentDirection(RouteSegmentDirectionType.WEST);
		/// <summary> Direction heading North West</summary>		
		public static readonly RouteSegmentDirection NORTHWEST = new RouteSegmentDirection(RouteSegmentDirectionType.NORTHWEST);

		private RouteSegmentDirectionType xlsRouteDirType;
	} // End of class
} // End of namespace
