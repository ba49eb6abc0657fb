using System;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Represents a Relative update applicable for road types
	/// </summary>
	public class RoadTypeSpeedRelativeUpdate : SpeedRelativeUpdate
	{
		private RoadType m_roadType = null;
		private AreaType m_areaType = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public RoadTypeSpeedRelativeUpdate()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="roadType"></param>
		/// <param name="areaType"></param>
		/// <param name="speed"></param>
		public RoadTypeSpeedRelativeUpdate(RoadType roadType, AreaType areaType, Speed speed)
		{
			// Road type is required; area type and speed may be null here.
			if (roadType != null)
			{
				m_roadType = roadType;
				m_areaType = areaType;
				Speed = speed;
			}
			else
				throw new Exception("RoadType can not be null!");
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="speed"></param>
		/// <param name="roadType"></param>
		public RoadTypeSpeedRelativeUpdate(RoadType roadType, Speed speed) : this(roadType, null, speed)
		{
		}
		
		/// <summary>
		/// Transformation constructor
		/// </summary>
		/// <param name="rtsu"></param>
		public RoadTypeSpeedRelativeUpdate(stub.RoadTypeSpeedUpdateRelativeType rtsu)
		{
			if (rtsu != null)
			{				
				m_roadType = new RoadType(rtsu.roadType);
				m_areaType = new AreaType(rtsu.areaType);
				// Unlike the other two update types, a null Speed is not rejected here and is
				// passed straight to the Speed constructor.
				Speed = new Speed(rtsu.Speed);
			}
			else
				throw new Exception("RoadTypeSpeedUpdateRelativeType is null!");
		}

		/// <summary>
		/// xls type conversion service
		/// </summary> 
		/// <returns></returns>
		public override stub.AbstractUpdateType toXLS()
		{
			stub.RoadTypeSpeedUpdateRelativeType rtsu = new stub.RoadTypeSpeedUpdateRelativeType();
            // The base fills its fields into this instance and returns it, so the cast is to the
            // type just created.
            rtsu = (stub.RoadTypeSpeedUpdateRelativeType)toXLS(rtsu);
			if (roadType != null)
				rtsu.roadType = roadType.toXLS();
			if (areaType != null)
				rtsu.areaType = areaType.toXLS();
			return rtsu;           
		}

		/// <summary>
		/// Road type
		/// </summary>
		public virtual RoadType roadType
		{
			get { return m_roadType; }
			set { m_roadType = value; }
		}
		
		/// <summary>
		/// Area type
		/// </summary>
		public virtual AreaType areaType
		{
			get { return m_areaType; }
			set { m_areaType = value; }
		}
	}
}
