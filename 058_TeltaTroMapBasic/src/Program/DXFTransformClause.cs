/*
 * Keeps four coordinate clauses, two on the TeltaTro side and two on the DXF side, given together
 * at construction and replaceable later through the properties. Gen passes the clause to the
 * target's overload for this type, which reads the bounds back.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Two points on each side, TeltaTro and DXF, paired to define the coordinate transform.
	/// </summary>
	public class DXFTransformClause
	{
		private CoordinateClause    _miBound1;
		private CoordinateClause    _miBound2;
		private CoordinateClause    _dxfBound1;
		private CoordinateClause    _dxfBound2;

		public CoordinateClause MIBound1
		{
			get {return _miBound1;}
			set {_miBound1 = value;}
		}

		public CoordinateClause MIBound2
		{
			get {return _miBound2;}
			set {_miBound2 = value;}
		}

		public CoordinateClause DXFBound1
		{
			get {return _dxfBound1;}
			set {_dxfBound1 = value;}
		}

		public CoordinateClause DXFBound2
		{
			get {return _dxfBound2;}
			set {_dxfBound2 = value;}
		}

		/// <summary>
		/// Arguments are stored as given, with no null check, so MIBound1 lines up with DXFBound1
		/// only by position.
		/// </summary>
		public DXFTransformClause(
			CoordinateClause miBound1,
			CoordinateClause miBound2,
			CoordinateClause dxfBound1,
			CoordinateClause dxfBound2)
		{
			_miBound1 = miBound1;
			_miBound2 = miBound2;
			_dxfBound1 = dxfBound1;
			_dxfBound2 = dxfBound2;
		}
		public void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
