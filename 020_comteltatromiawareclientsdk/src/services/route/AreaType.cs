using System;

using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Summary description for AreaType.
	/// </summary>
	public class AreaType
	{

		/// <summary>
		/// The codes must stay distinct and match the switch in toXLS(short); a value not listed
		/// there maps to Unknown.
		/// </summary>
		public const short DENSE_URBAN = 10;
		//
		// Summary:
		//     Code for a rural area type. Typically a road in the country.
		public const short RURAL = 11;
		//
		// Summary:
		//     Code for a suburban area type. Typically a road in a city/town referenced
		//     by house numbers, shops or businesses.
		public const short SUBURBAN = 12;
		//
		// Summary:
		//     Code for a urban area type. Typically a road in a busy city centre.
		public const short URBAN = 13;

		public const short UNKNOWN = 0;
//
// Summary:
//     Generic value for All. Typically used when setting up an ambients speed
//     override.
		public const short ALL = 99;

		private short m_type = UNKNOWN;
		/// <summary>
		/// Any short is accepted without checks; an unlisted code is still sent as Unknown.
		/// </summary>
		public AreaType(short type)
		{
			m_type = type;
		}

		public short Type
		{
			get
			{
				return m_type;
			}
		}

		/// <summary>
		/// Any enum value outside the six known ones throws, so a new service value needs a branch
		/// here.
		/// </summary>
		public AreaType(AreaTypeEx ate)
		{
			// need to convert from enumerated value
			if (AreaTypeEx.all == ate)
			{
				m_type = AreaType.ALL;
			}
			else if (AreaTypeEx.dense_urban == ate)
			{
				m_type = AreaType.DENSE_URBAN;
			}
			else if (AreaTypeEx.rural == ate)
			{
				m_type = AreaType.RURAL;
			}
			else if (AreaTypeEx.suburban == ate)
			{
				m_type = AreaType.SUBURBAN;
			}
			else if (AreaTypeEx.unknown == ate)
			{
				m_type = AreaType.UNKNOWN;
			}
			else if (AreaTypeEx.urban == ate)
			{
				m_type = AreaType.URBAN;
			}
			else
			{
				throw new Exception("Unknow Area");
			}
		}

		public AreaTypeEx toXLS()
		{
			return toXLS(m_type);
		}

		/// <summary>
		/// Codes not listed fall through to Unknown, so 0 and, for example, 42 both give
		/// AreaTypeEx.Unknown.
		/// </summary>
		public static AreaTypeEx toXLS(short type)
		{
			AreaTypeEx ate;
			switch (type)
			{
				case ALL:
					ate = AreaTypeEx.all;
					break;
				case DENSE_URBAN:
					ate = AreaTypeEx.dense_urban;
					break;
				case RURAL:
					ate = AreaTypeEx.rural;
					break;

				case SUBURBAN:
					ate = AreaTypeEx.suburban;
					break;
				case URBAN:
					ate = AreaTypeEx.urban;
					break;
				case UNKNOWN:
				default:
					ate = AreaTypeEx.unknown;
					break;
			}
			return ate;
		}


	}

}
