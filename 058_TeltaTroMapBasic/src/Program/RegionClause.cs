/*
 * Holds a region's polygon-count expression together with an ordered list of point collections and
 * optional pen, brush and center parts; Gen hands the clause to a Target.
 */
using System.Collections;

namespace TeltaTro.MapBasic.Program
{
	public class RegionClause
	{
		private Expression _numPolygons;
		private ArrayList _pointCollections = new ArrayList();
		private Expression _pen;
		private Expression _brush;
		private CenterClause _center;

		/// <summary>
		/// The count is stored exactly as given and is not compared with the number of collections
		/// added later.
		/// </summary>
		public RegionClause(Expression numPolygons)
		{
			_numPolygons = numPolygons;
		}

		public Expression NumPolygons
		{
			get { return _numPolygons;}
			set { _numPolygons = value;}
		}
		public ArrayList PointCollections
		{
			get { return _pointCollections; }
			set { _pointCollections = value; }
		}
        
		public Expression Pen
		{
			get { return _pen;}
			set { _pen = value;}
		}

		public Expression Brush
		{
			get { return _brush;}
			set { _brush = value;}
		}

		public CenterClause Center
		{
			get { return _center;}
			set { _center = value;}
		}

		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

		public void AddPointCollection(PointCollectionClause points)
		{
			// Appends to whichever list PointCollections refers to at the time of the call.
			_pointCollections.Add(points);
		}
	}
}
