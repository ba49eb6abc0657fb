/*
 * Translates road-type codes between the SDK's short constants and the web service enum
 * stub.RoadTypeEx. A RoadType holds one code, set once by either constructor and read through
 * Type. The enum constructor and the static toXLS are mirror-image switches over the same pairs,
 * and the instance toXLS delegates to the static one. The two directions treat unlisted input
 * differently: building from an enum value outside the mapped members throws, while converting an
 * unlisted short yields unknown. The constants are plain codes rather than separate bits, so
 * BACK_ROAD | FOOT_PATH gives 3 | 4 = 7, the value of SECONDARY_HIGHWAY.
 */
using System;

namespace com.teltatro.miaware.clientsdk.services.route
{

	/// <summary>
	/// Use RoadTypes to restrict routing to or avoid certain road types.
	/// Any one of these types may be ored together.
	/// </summary>
	public class RoadType
	{
		/// <summary> 
		///  RoadType.BACK_ROAD
		/// </summary>
		public const short BACK_ROAD = 3;

		/// <summary> 
		///  RoadType.FOOT_PATH
		/// </summary>
		public const short FOOT_PATH = 4;

		/// <summary> 
		///  RoadType.LOCAL_ROAD
		/// </summary>
		public const short LOCAL_ROAD = 5;

		/// <summary> 
		///  RoadType.PRIMARY_HIGHWAY
		/// </summary>
		public const short PRIMARY_HIGHWAY = 6;

		/// <summary> 
		///  RoadType.SECONDARY_HIGHWAY
		/// </summary>
		public const short SECONDARY_HIGHWAY = 7;

		/// <summary> 
		///  RoadType.RAMP
		/// </summary>
		public const short RAMP = 8;

		/// <summary> 
		///  RoadType.LIMIT_ACCESS
		/// </summary>
		public const short LIMIT_ACCESS = 9;

		/// <summary> 
		///  RoadType.NORMAL_ROAD
		/// </summary>
		public const short NORMAL_ROAD = 20;

		/// <summary> 
		///  RoadType.MINOR_LOCAL_ROAD
		/// </summary>
		public const short MINOR_LOCAL_ROAD = 21;

		/// <summary> 
		///  RoadType.MAJOR_LOCAL_ROAD
		/// </summary>
		public const short MAJOR_LOCAL_ROAD = 22;

		/// <summary> 
		///  RoadType.MAJOR_ROAD
		/// </summary>
		public const short MAJOR_ROAD = 23;

		/// <summary> 
		///  RoadType.ALL
		/// </summary>
		public const short ALL = 99;

		/// <summary> 
		///  RoadType.ACCESS_WAY
		/// </summary>
		public const short ACCESS_WAY = 24;

		/// <summary> 
		///  RoadType.CONNECTOR
		/// </summary>
		public const short CONNECTOR = 25;

		/// <summary> 
		///  RoadType.FERRY
		/// </summary>
		public const short FERRY = 26;

		/// <summary> 
		///  RoadType.RAMP_LIMITED_ACCESS
		/// </summary>
		public const short RAMP_LIMITED_ACCESS = 27;

		/// <summary> 
		///  RoadType.RAMP_MAJOR_ROAD
		/// </summary>
		public const short RAMP_MAJOR_ROAD = 28;

		/// <summary> 
		///  RoadType.RAMP_PRIMARY_HIGHWAY
		/// </summary>
		public const short RAMP_PRIMARY_HIGHWAY = 29;

		/// <summary> 
		///  RoadType.RAMP_SECONDARY_HIGHWAY
		/// </summary>
		public const short RAMP_SECONDARY_HIGHWAY = 30;

		/// <summary> 
		///  RoadType.UNKNOWN
		/// </summary>
		public const short UNKNOWN = 0;

		/// <summary>
		/// Holds the code; both constructors assign it and there is no setter, so it cannot change
		/// after construction.
		/// </summary>
		private short m_type = RoadType.UNKNOWN;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="type"></param>
		public RoadType(short type)
		{
			 // The value is stored without checking it against the constants, so new RoadType(42)
			 // succeeds and later converts to unknown.
			 m_type = type;
		}

        /// <summary>
        /// Type of road
        /// </summary>
        public short Type
        {
            // Returns the raw code, which may be one the constants do not define.
            get { return m_type; }
        }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="rte"></param>
		public RoadType(stub.RoadTypeEx rte)
		{
			// Each enum member maps to the constant of the same name; adding a member here needs
			// the matching case in toXLS(short) so that a round trip keeps the value.
			switch (rte)
			{
				case stub.RoadTypeEx.back_road:
					m_type = RoadType.BACK_ROAD;
					break;
				case stub.RoadTypeEx.foot_path:
					m_type = RoadType.FOOT_PATH;
					break;
				case stub.RoadTypeEx.local_road:
					m_type = RoadType.LOCAL_ROAD;
					break;
				case stub.RoadTypeEx.primary_highway:
					m_type = RoadType.PRIMARY_HIGHWAY;
					break;
				case stub.RoadTypeEx.secondary_highway:
					m_type = RoadType.SECONDARY_HIGHWAY;
					break;
				case stub.RoadTypeEx.ramp:
					m_type = RoadType.RAMP;
					break;
				case stub.RoadTypeEx.limit_access:
					m_type = RoadType.LIMIT_ACCESS;
					break;
				case stub.RoadTypeEx.normal_road:
					m_type = RoadType.NORMAL_ROAD;
					break;
				case stub.RoadTypeEx.minor_local_road:
					m_type = RoadType.MINOR_LOCAL_ROAD;
					break;
				case stub.RoadTypeEx.major_local_road:
					m_type = RoadType.MAJOR_LOCAL_ROAD;
					break;
				case stub.RoadTypeEx.major_road:
					m_type = RoadType.MAJOR_ROAD;
					break;
				case stub.RoadTypeEx.all:
					m_type = RoadType.ALL;
					break;
				case stub.RoadTypeEx.access_way:
					m_type = RoadType.ACCESS_WAY;
					break;
				case stub.RoadTypeEx.connector:
					m_type = RoadType.CONNECTOR;
					break;
				case stub.RoadTypeEx.ferry:
					m_type = RoadType.FERRY;
					break;
				case stub.RoadTypeEx.ramp_limited_access:
					m_type = RoadType.RAMP_LIMITED_ACCESS;
					break;
				case stub.RoadTypeEx.ramp_major_road:
					m_type = RoadType.RAMP_MAJOR_ROAD;
					break;
				case stub.RoadTypeEx.ramp_primary_highway:
					m_type = RoadType.RAMP_PRIMARY_HIGHWAY;
					break;
				case stub.RoadTypeEx.ramp_secondary_highway:
					m_type = RoadType.RAMP_SECONDARY_HIGHWAY;
					break;
				case stub.RoadTypeEx.unknown:
					m_type = RoadType.UNKNOWN;
					break;
				// Reached only by an enum value outside the named members, such as an integer cast
				// to RoadTypeEx; it throws a plain Exception with that message instead of falling
				// back to UNKNOWN.
				default:
					throw new Exception("common.NoneXLSObject");
			}
		}

		/// <summary>
		/// converts to web service type
		/// </summary>
		/// <returns></returns>
		public stub.RoadTypeEx toXLS()
		{
			// Delegating keeps instance and static conversion identical for the same code.
			return RoadType.toXLS(m_type);
		}

		/// <summary>
		/// converts to web service type
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public static stub.RoadTypeEx toXLS(short type)
		{
			// Every branch, default included, assigns result, which satisfies definite assignment
			// before the return.
			stub.RoadTypeEx result;
			// Case labels must be compile-time constants, which the const fields are; two
			// constants sharing a value would not compile here, so new codes must be distinct.
			switch (type)
			{
				case RoadType.BACK_ROAD:
					result = stub.RoadTypeEx.back_road;
					break;
				case RoadType.FOOT_PATH:
					result = stub.RoadTypeEx.foot_path;
					break;
				case RoadType.LOCAL_ROAD:
					result = stub.RoadTypeEx.local_road;
					break;
				case RoadType.PRIMARY_HIGHWAY:
					result = stub.RoadTypeEx.primary_highway;
					break;
				case RoadType.SECONDARY_HIGHWAY:
					result = stub.RoadTypeEx.secondary_highway;
					break;				
				case RoadType.RAMP:
					result = stub.RoadTypeEx.ramp;
					break;
				case RoadType.LIMIT_ACCESS:
					result = stub.RoadTypeEx.limit_access;
					break;
				case RoadType.NORMAL_ROAD:
					result = stub.RoadTypeEx.normal_road;
					break;
				case RoadType.MINOR_LOCAL_ROAD:
					result = stub.RoadTypeEx.minor_local_road;
					break;
				case RoadType.MAJOR_LOCAL_ROAD:
					result = stub.RoadTypeEx.major_local_road;
					break;
				case RoadType.MAJOR_ROAD:
					result = stub.RoadTypeEx.major_road;
					break;
				case RoadType.ALL:
					result = stub.RoadTypeEx.all;
					break;
				case RoadType.ACCESS_WAY:
					result = stub.RoadTypeEx.access_way;
					break;
				case RoadType.CONNECTOR:
					result = stub.RoadTypeEx.connector;
					break;
				case RoadType.FERRY:
					result = stub.RoadTypeEx.ferry;
					break;
				case RoadType.RAMP_LIMITED_ACCESS:
					result = stub.RoadTypeEx.ramp_limited_access;
					break;
				case RoadType.RAMP_MAJOR_ROAD:
					result = stub.RoadTypeEx.ramp_major_road;
					break;
				case RoadType.RAMP_PRIMARY_HIGHWAY:
					result = stub.RoadTypeEx.ramp_primary_highway;
					break;
				case RoadType.RAMP_SECONDARY_HIGHWAY:
					result = stub.RoadTypeEx.ramp_secondary_highway;
					break;
				// UNKNOWN and every unlisted code share this branch, so 42 or 10 becomes unknown
				// without an error; reading it back through the enum constructor then gives 0, not
				// the original code.
				case RoadType.UNKNOWN:
				default:
					result = stub.RoadTypeEx.unknown;
					break;
			}
			return result;
		}

	}
}
