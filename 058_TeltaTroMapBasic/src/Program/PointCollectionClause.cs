/*
 * Collects coordinate clauses in the order they are added, with an optional point count whose
 * presence is tracked apart from its value; Gen passes the clause to a Target.
 */
using System.Collections;

namespace TeltaTro.MapBasic.Program
{
	public class PointCollectionClause
	{
		private ArrayList  _points = new ArrayList();
		private bool _numPointsSpecified = false;
		private IntegerConst  _numPoints;
		

		public PointCollectionClause()
		{
		}

		public ArrayList Points
		{
			get { return _points;}
		}
		public bool NumPointsSpecified
		{
			get { return _numPointsSpecified;}
		}
		public IntegerConst NumPoints
		{
			get { return _numPoints;}
			set 
			{ 
				_numPoints = value;
				// Any assignment, including null, sets the flag for good.
				_numPointsSpecified = true;
			}
		}

		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

		public void AddPoint(CoordinateClause point)
		{
			_points.Add(point);
		}
	}
}
