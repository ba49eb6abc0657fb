/*
 * Represents a route update that gives one segment, identified by a string id, a road type and an
 * optional area type. It converts in both directions with the SegmentRoadTypeUpdateType stub:
 * client code builds it, and toXLS produces the stub form.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	public class SegmentRoadTypeUpdate : Update
	{
		private RoadType m_roadType = null;
		private AreaType m_areaType = null;
		private string m_segment = null;

		public SegmentRoadTypeUpdate()
		{
		}

		/// <summary>
		/// The segment is checked before the road type, so a null segment throws before the road
		/// type is looked at. A null area type is stored as is.
		/// </summary>
		public SegmentRoadTypeUpdate(string segment, RoadType roadType, AreaType areaType)
		{
			if (segment != null)
			{
				m_segment = segment;
			}
			else
			{
				throw new System.Exception("segment parameter is null");
			}

			if(roadType != null)
			{
				m_roadType = roadType;
			}
			else
			{
				throw new System.Exception("RoadType paramaeter is null");
			}

			m_areaType = areaType;
		}

		public SegmentRoadTypeUpdate(string segment, RoadType roadType) : this(segment, roadType, null)
		{
		}

		public SegmentRoadTypeUpdate(SegmentRoadTypeUpdateType srtu)
		{
			if ( srtu != null )
			{
				m_segment = srtu.id;
				m_roadType = new RoadType(srtu.roadType);
				m_areaType = new AreaType(srtu.areaType);
			}
			else
			{
				throw new System.Exception("SegmentRoad is null");
			}
		}

		/// <summary>
		/// Any road type or area type left null is not copied onto the stub.
		/// </summary>
		public override com.teltatro.miaware.clientsdk.stub.AbstractUpdateType toXLS()
		{
			SegmentRoadTypeUpdateType srtu = new SegmentRoadTypeUpdateType();
			srtu.id = this.ID;
			
			if ( roadType != null )
				srtu.roadType = roadType.toXLS();
			
			if ( areaType != null )
				srtu.areaType = areaType.toXLS();

			return srtu;
		}

		public string ID
		{
			get { return m_segment; }
			set { m_segment = value; }
		}

		public RoadType roadType
		{
			get { return m_roadType; }
			set { m_roadType = value; }
		}

		public AreaType areaType
		{
			get { return m_areaType; }
			set { m_areaType = value; }
		}
	}
}
