/*
 * Holds the parts of a polyline clause: an optional section count, an ordered list of point
 * collections, a pen expression and a smooth flag. These are filled through setters and
 * AddPointCollection, and Gen then hands the clause to a Target.
 */
using System.Collections;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	public class PlineClause
	{
		private bool	_numSectionsSpecified = false;
		private IntegerConst   _numSections;
		private ArrayList _pointCollections = new ArrayList();
		private Expression _pen;
		private bool _smooth = false;

		public PlineClause()
		{
		}


		public  IntegerConst NumSections
		{
			get { return _numSections;}
			set 
			{ 
				_numSections = value;
				// Any assignment, even null, marks the count as given, and nothing clears the flag
				// afterwards.
				_numSectionsSpecified = true;
			}
		}

		public bool NumSectionsSpecified
		{
			get { return _numSectionsSpecified; }
		}
		public  ArrayList PointCollections
		{
			get { return _pointCollections;}
			set { _pointCollections = value;}
		}
		public  Expression Pen
		{
			get { return _pen;}
			set { _pen = value;}
		}
		public  bool Smooth
		{
			get { return _smooth;}
			set { _smooth = value;}
		}
		
		
		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

		public void AddPointCollection(PointCollectionClause points)
		{
			// Appends to whichever list PointCollections refers to now, so after that list is
			// replaced, later points go into the new list.
			_pointCollections.Add(points);
		}

	}
}
