/*
 * Defines client-side GML geometries that mirror the generated stub circle and arc types and
 * convert to and from them. Geometry is the shared base holding id and gid. CircleByCenterPoint
 * and CircularArc each read a stub in their constructor and write a fresh stub in toXLS, wrapping
 * angles, radii and the centre position in their own uom and DirectPosition types. Parts that are
 * null in the stub stay null here and are left unset on the way back.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common.geometry
{
	/// <summary>
	/// OpenLS/GML Geometry class
	/// </summary>
	public abstract class Geometry
	{
		private string m_id;
		private string m_gid;

		public string id
		{
			get{ return m_id; }
			set{ m_id = value; }
		}
		public string gid
		{
			get{ return m_gid; }
			set{ m_gid = value; }
		}

		/// <summary>
		/// Copies id only and leaves gid null; both subclasses below use the parameterless
		/// constructor instead, so they do not take this path.
		/// </summary>
		public Geometry(AbstractGMLType agT)
		{
			id = agT.id;
		}

		public Geometry()
		{
		}
	}
	public class CircleByCenterPoint: Geometry
	{
		private uom.Length m_Radius;
		private DirectPosition m_DirectPosition;
		private string m_numArc = null;
		/// <summary>
		/// Default for the parameterless constructor; the stub constructor overwrites it with the
		/// stub's interpolation whatever its interpolationSpecified flag says.
		/// </summary>
		private stub.CurveInterpolationType m_CurveInterpolationType = stub.CurveInterpolationType.circularArcCenterPointWithRadius;
		private uom.Angle m_endAngle = null;
		private uom.Angle m_startAngle = null;

		public CircleByCenterPoint()
		{
			
		}

		/// <summary>
		/// Reads centre, radius, angles and arc count from the stub; id and gid are not copied, and
		/// toXLS does not write them either.
		/// </summary>
		public CircleByCenterPoint(CircleByCenterPointType type)
		{	
			if (type.endAngle != null) EndAngle = new uom.Angle(type.endAngle);			
			CurveInterpolation = type.interpolation;
			if (type.numArc != null) NumArc = type.numArc;			
			if (type.pos != null) DirectPosition = new DirectPosition(type.pos);
			if (type.radius != null) Radius =  new uom.Length(type.radius);
			if (type.startAngle != null) StartAngle = new uom.Angle(type.startAngle);

			
		}

		public uom.Length Radius
		{
			get{ return m_Radius; }
			set{ m_Radius = value; }
		}
		public DirectPosition DirectPosition
		{
			get{ return m_DirectPosition; }
			set{ m_DirectPosition = value; }
		}
		public string NumArc
		{
			get{ return m_numArc; }
			set{ m_numArc = value; }
		}
		public CurveInterpolationType CurveInterpolation
		{
			get { return m_CurveInterpolationType; }
			set { m_CurveInterpolationType = value; }
		}
		public uom.Angle EndAngle
		{
			get{ return m_endAngle; }
			set{ m_endAngle = value; }
		}
		public uom.Angle StartAngle
		{
			get{ return m_startAngle; }
			set{ m_startAngle = value; }
		}

		public CircleByCenterPointType toXLS()
		{
			CircleByCenterPointType circleByCenterPointType = new CircleByCenterPointType();
			if (EndAngle != null) circleByCenterPointType.endAngle = EndAngle.toXLS1();
			if (StartAngle != null) circleByCenterPointType.startAngle = StartAngle.toXLS1();
			circleByCenterPointType.interpolation = CurveInterpolation;
			// The flag is always set, so the interpolation, the default included, is always
			// serialized.
			circleByCenterPointType.interpolationSpecified = true;
			if (NumArc != null) circleByCenterPointType.numArc = NumArc;
			if (this.DirectPosition != null) circleByCenterPointType.pos = this.DirectPosition.toXLS();
			if (Radius != null) circleByCenterPointType.radius = Radius.toXLS();
			return circleByCenterPointType;
		}
	}


	/// <summary>
	/// Like CircleByCenterPoint, but with inner and outer radii and its own SrsName, and it carries
	/// id and gid in both directions.
	/// </summary>
	public class CircularArc : Geometry
	{
		private string m_SrsName;
		private uom.Length m_OuterRadius;
		private uom.Length m_InnerRadius;
		private DirectPosition m_DirectPosition;
		private string m_numArc = null;
		private stub.CurveInterpolationType m_CurveInterpolationType = stub.CurveInterpolationType.circularArcCenterPointWithRadius;
		private uom.Angle m_endAngle = null;
		private uom.Angle m_startAngle = null;

		public CircularArc()
		{
			
		}

		/// <summary>
		/// Optional stub parts are copied only when non-null, so a stub with no srsName leaves
		/// SrsName null and toXLS then omits it.
		/// </summary>
		public CircularArc(CircularArcType type)
		{	
			if (type.endAngle != null) EndAngle = new uom.Angle(type.endAngle);
			CurveInterpolation = type.interpolation;
			if (type.numArc != null) NumArc = type.numArc;
			if (type.pos != null) DirectPosition = new DirectPosition(type.pos);
			if (type.startAngle != null) StartAngle = new uom.Angle(type.startAngle);
			if (type.innerRadius != null) InnerRadius =  new uom.Length(type.innerRadius);
			if (type.outerRadius != null) OuterRadius =  new uom.Length(type.outerRadius);
			if (type.srsName != null) SrsName = type.srsName;
			if (type.id != null) id = type.id;
			if (type.gid != null) gid = type.gid;
		}

		public string SrsName
		{
			get{ return m_SrsName; }
			set{ m_SrsName = value; }
		}
		public uom.Length OuterRadius
		{
			get{ return m_OuterRadius; }
			set{ m_OuterRadius = value; }
		}
		public uom.Length InnerRadius
		{
			get{ return m_InnerRadius; }
			set{ m_InnerRadius = value; }
		}
		public DirectPosition DirectPosition
		{
			get{ return m_DirectPosition; }
			set{ m_DirectPosition = value; }
		}
		public string NumArc
		{
			get{ return m_numArc; }
			set{ m_numArc = value; }
		}
		public CurveInterpolationType CurveInterpolation
		{
			get { return m_CurveInterpolationType; }
			set { m_CurveInterpolationType = value; }
		}
		public uom.Angle EndAngle
		{
			get{ return m_endAngle; }
			set{ m_endAngle = value; }
		}
		public uom.Angle StartAngle
		{
			get { return m_startAngle; }
			set{ m_startAngle = value; }
		}

		/// <summary>
		/// Mirrors the stub constructor field by field and skips null values; interpolation is
		/// always written with interpolationSpecified set.
		/// </summary>
		public CircularArcType toXLS()
		{
			CircularArcType circularArcType = new CircularArcType();
			if (EndAngle != null) 
			{
				circularArcType.endAngle = EndAngle.toXLS1();
			}
			if (StartAngle != null) 
			{
				circularArcType.startAngle = StartAngle.toXLS1();
			}
			circularArcType.interpolation = CurveInterpolation;
			circularArcType.interpolationSpecified = true;
			if (NumArc != null) circularArcType.numArc = NumArc;
			if (this.DirectPosition != null) circularArcType.pos = this.DirectPosition.toXLS();
			if (InnerRadius!= null) circularArcType.innerRadius = InnerRadius.toXLS();
			if (OuterRadius != null) circularArcType.outerRadius = OuterRadius.toXLS();
			if (SrsName != null) circularArcType.srsName = SrsName;
			if (id != null) circularArcType.id = id;
			if (gid != null) 
			{
				circularArcType.gid = gid;
			}
			return circularArcType;
		}

	}
}
