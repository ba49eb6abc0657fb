using System;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Represents a Speed Percentage Update applicable for road types
	/// </summary>
	public class RoadTypeSpeedPercentageUpdate : SpeedPercentageUpdate
	{
		private RoadType m_roadType = null;
		private AreaType m_areaType = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public RoadTypeSpeedPercentageUpdate() 
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="roadType"></param>
		/// <param name="areaType"></param>
		/// <param name="percentage"></param>
		public RoadTypeSpeedPercentageUpdate(RoadType roadType, AreaType areaType, int percentage)
		{
			// Road type is required, but a null area type is accepted and simply left out of the
			// request by toXLS.
			if (roadType != null)
			{
				m_roadType = roadType;
				m_areaType = areaType;
				Percentage = percentage;
			}
			else
				throw new Exception("RoadType can not be null!");
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="roadType"></param>
		/// <param name="percentage"></param>
		public RoadTypeSpeedPercentageUpdate(RoadType roadType, int percentage) : this(roadType, null, percentage)
		{
		}
		
		/// <summary>
		/// Tranform constructor
		/// </summary>
		/// <param name="rtsu"></param>
		public RoadTypeSpeedPercentageUpdate(stub.RoadTypeSpeedPercentageUpdateType rtsu)
		{
			if (rtsu != null)
			{				
				// The stub's road and area types are enums, so both are always converted; RoadType
				// throws on an unmapped enum value.
				m_roadType = new RoadType(rtsu.roadType);
				m_areaType = new AreaType(rtsu.areaType);
				// Percentage arrives as a string; Int32.Parse throws on non-numeric or
				// out-of-range text such as "12.5".
				if (rtsu.Percentage != null)
					Percentage = Int32.Parse(rtsu.Percentage);
				else
					throw new Exception("Percentage can not be null!");
			}
			else
				throw new Exception("RoadTypeSpeedPercentageUpdateType can not be null");
		}

		/// <summary>
		/// Transformation method
		/// </summary> 
		/// <returns></returns>
		public override stub.AbstractUpdateType toXLS()
		{
			stub.RoadTypeSpeedPercentageUpdateType rtsu = new stub.RoadTypeSpeedPercentageUpdateType();
            // The base class fills the shared update fields first and returns the same object, so
            // the cast back to the concrete stub type holds.
            rtsu = (stub.RoadTypeSpeedPercentageUpdateType)toXLS(rtsu);
			if (roadType != null)
				rtsu.roadType = roadType.toXLS();
			if (areaType != null)
				rtsu.areaType = areaType.toXLS();
			return rtsu;
		}
		
		/// <summary>
		/// road type
		/// </summary>
		public virtual RoadType roadType
		{
			get { return m_roadType; }
			set { m_roadType = value; }
		}
		
		/// <summary>
		/// area type
		/// </summary>
		public virtual AreaType areaType
		{
			get { return m_areaType; }
			set { m_areaType = value; }
		}
	}
}
