/*
 * Converts an ambient speed override between this form (road type, optional area type, speed) and
 * the stub AmbientSpeedOverrideType, in both directions. The public and stub constructors both
 * pass through init, which requires a speed and a road type. toXLS copies back only the parts that
 * are set. The two static getAmbientSpeedOverrides overloads apply these conversions to whole
 * arrays.
 */
using System;

using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Summary description for AmbientSpeedOverride.
	/// </summary>
	public class AmbientSpeedOverride
	{
		private Speed m_speed = null;

		public AmbientSpeedOverride()
		{
		}
		public AmbientSpeedOverride(RoadType roadType, AreaType areaType, Speed speed)
		{
			init(roadType, areaType, speed);
		}

		/// <summary>
		/// Speed is checked before roadType, so when both are null the speed message is the one
		/// thrown. areaType may be null, as the two-argument constructor passes.
		/// </summary>
		private void init(RoadType roadType, AreaType areaType, Speed speed)
		{
			if (speed == null)
				throw new System.Exception("Speed can not be null!");
			if (roadType == null)
				throw new System.Exception("RoadType can not be null!");
			this.m_speed = speed;
			this.m_roadType = roadType;
			this.m_areaType = areaType;
		}

		public AmbientSpeedOverride(RoadType roadType, Speed speed): this(roadType, null, speed)
		{
		}

		/// <summary>
		/// Road and area types are always wrapped from the stub values, but Speed is guarded. A
		/// stub with no Speed therefore reaches init with null and throws.
		/// </summary>
		internal AmbientSpeedOverride(stub.AmbientSpeedOverrideType aso)
		{
			if (aso != null)
			{
				RoadType roadType = null;
				roadType = new RoadType(aso.roadType);

				AreaType areaType = null;
				areaType = new AreaType(aso.areaType);

				Speed speed = null;
				if (aso.Speed != null)
				{
					speed = new Speed(aso.Speed);
				}
				init(roadType, areaType, speed);
			}
			else
			{
				throw new System.Exception("AmbientSpeedOverrideType can not be null!");
			}
		}

		/// <summary>
		/// Null parts are skipped, since the setters can null them after construction without any
		/// check; the stub keeps whatever those fields hold by default.
		/// </summary>
		internal stub.AmbientSpeedOverrideType toXLS()
		{
			stub.AmbientSpeedOverrideType aso = new stub.AmbientSpeedOverrideType();
			if (roadType != null)
				aso.roadType = roadType.toXLS();
			if (areaType != null)
				aso.areaType = areaType.toXLS();
			if (Speed != null)
				aso.Speed = Speed.toXLS();
			return aso;
		}

		private RoadType m_roadType=null;

		/// <summary>
		/// Gets or sets the type of the road.
		/// </summary>
		/// <value>The type of the road.</value>
		public RoadType roadType
		{
			get
			{
				return m_roadType;
			}
			set
			{
				m_roadType = value;
			}
		}
		private AreaType m_areaType = null;

		/// <summary>
		/// Gets or sets the type of the area.
		/// </summary>
		/// <value>The type of the area.</value>
		public AreaType areaType
		{
			get
			{
				return m_areaType;
			}
			set
			{
				m_areaType = value;
			}
		}
		/// <summary>
		/// Gets or sets the speed.
		/// </summary>
		/// <value>The speed.</value>
		public Speed Speed
		{
			get
			{
				return m_speed;
			}
			set
			{
				m_speed = value;
			}
		}

		/// <summary>
		/// Null or empty input returns null, not an empty array. A null entry stays null at the
		/// same index, so the result keeps the input's length and order.
		/// </summary>
		public static AmbientSpeedOverride[] getAmbientSpeedOverrides(com.teltatro.miaware.clientsdk.stub.AmbientSpeedOverrideType[] asos)
		{
			AmbientSpeedOverride[] overrides = null;
			if (asos != null &&asos.Length > 0)
			{
				overrides = new AmbientSpeedOverride[asos.Length];
				for (int i = 0; i < asos.Length; i++)
				{
					if (asos[i]!=null)
					overrides[i]=new AmbientSpeedOverride(asos[i]);
				}
			}
			return overrides;
		}

		public static com.teltatro.miaware.clientsdk.stub.AmbientSpeedOverrideType[] getAmbientSpeedOverrides(AmbientSpeedOverride[] asos)
		{
			com.teltatro.miaware.clientsdk.stub.AmbientSpeedOverrideType[] overrides = null;
			if (asos != null && asos.Length > 0)
			{
				overrides = new com.teltatro.miaware.clientsdk.stub.AmbientSpeedOverrideType[asos.Length];
				for (int i = 0; i < asos.Length; i++)
				{
					if (asos[i] != null)
						overrides[i] = asos[i].toXLS();
				}
			}
			return overrides;
		}
	}

}
