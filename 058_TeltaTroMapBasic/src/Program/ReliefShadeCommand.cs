/*
 * Statement node holding four expressions: the table name, the xy plane angle, the incident angle
 * and the scale factor. Each is set once by the constructor and is read-only afterwards, and Gen
 * passes the node to a Target.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ReliefShadeCommand.
	/// </summary>
	public class ReliefShadeCommand : Statement
	{
		private Expression _tableName;
		public Expression TableName { get {return _tableName;} }

		private Expression _xyPlaneAngle;
		public Expression XyPlaneAngle { get {return _xyPlaneAngle;} }

		private Expression _incidentAngle;
		public Expression IncidentAngle { get {return _incidentAngle;} }

		private Expression _scaleFactor;
		public Expression ScaleFactor { get {return _scaleFactor;} }

		/// <summary>
		/// The arguments are stored without any checks, in the order the constructor receives them.
		/// </summary>
		public ReliefShadeCommand(
			Expression tableName, 
			Expression xyPlaneAngle,
			Expression incidentAngle,
			Expression scaleFactor
			)
		{
				_tableName		= tableName;
				_xyPlaneAngle	= xyPlaneAngle;
				_incidentAngle	= incidentAngle;
				_scaleFactor	= scaleFactor;
		}


		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
