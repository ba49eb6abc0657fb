using System;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Represents a speed update applicable for road types
	/// </summary>
	public class RoadTypeSpeedUpdate : SpeedUpdate
	{
		private RoadType m_roadType = null;
		private AreaType m_areaType = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public RoadTypeSpeedUpdate()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="roadType"></param>
		/// <param name="areaType"></param>
		/// <param name="speed"></param>
		public RoadTypeSpeedUpdate(RoadType roadType, AreaType areaType, Speed speed)
		{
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
		public RoadTypeSpeedUpdate(RoadType roadType, Speed speed) : this(roadType, null, speed)
		{
		}
		
		/// <summary>
		/// Transformation constructor
		/// </summary>
		/// <param name="rtsu"></param>
		public RoadTypeSpeedUpdate(stub.RoadTypeSpeedUpdateType rtsu)
		{
			if (rtsu != null)
			{				
				m_roadType = new RoadType(rtsu.roadType);
				m_areaType = new AreaType(rtsu.areaType);
				// Speed is required when reading from the service; a missing value throws rather
				// than leaving Speed unset.
				if (rtsu.Speed != null)
					Speed = new Speed(rtsu.Speed);
				else
					throw new Exception("Speed can not be null!");
			}
			else
				throw new Exception("RoadTypeSpeedUpdateType can not be null!");
		}

		/// <summary>
		/// Transformation service
		/// </summary> 
		/// <returns></returns>
		public override stub.AbstractUpdateType toXLS()
		{
			stub.RoadTypeSpeedUpdateType rtsu = new stub.RoadTypeSpeedUpdateType();
            // The base fills the shared update fields and returns the same instance, so the cast
            // holds.
            rtsu = (stub.RoadTypeSpeedUpdateType)toXLS(rtsu);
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
