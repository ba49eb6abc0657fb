using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Geometry;
using System.Security.Permissions;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// The CoordinateTransform class transforms points from one TeltaTro.Geometry.CoordSys to another. 
	/// </summary>
	/// <example>
	/// <code>
	/// 
	///		CoordSys cs1 = new TeltaTro.Geometry.CoordSys(someTab);
	///		CoordSys cs2 = new TeltaTro.Geometry.CoordSys(differentCSTab);
	///		CoordinateTransform ct = new TeltaTro.Geometry.CoordinateTransform(cs1, cs2);
	///	
	///		DPoint p1 = new DPoint(70,30);
	///		DPoint p2 = ct.CoordSys1ToCoordSys2(p1);	// p1 is in cs1, p2 is in cs2
	///  
	/// </code>
	/// </example>
	public sealed class CoordinateTransform
	{
		/// <summary>
		/// Every conversion in this class goes through this one transform object, which holds both
		/// coordinate systems.
		/// </summary>
		private TeltaTro.CoordSysWrapper.mCoordSysXForm _mCoordSysXForm ;
		/// <summary>
		/// Wraps an existing transform as is, without building a new one from coordinate systems.
		/// </summary>
		internal CoordinateTransform(TeltaTro.CoordSysWrapper.mCoordSysXForm cXForm)
		{
			_mCoordSysXForm=cXForm;
		}
		
		/// <summary>
		/// Constructor for Coordinate Transform
		/// </summary>
		/// <param name="coordSys1">Origin CoordSys</param>
		/// <param name="coordSys2">Target CoordSys</param>
		public CoordinateTransform (CoordSys coordSys1, CoordSys coordSys2)
		{
			// The order of the arguments fixes the direction: coordSys1 is the source for the
			// 1-to-2 methods and the target for the 2-to-1 methods.
			_mCoordSysXForm = TeltaTro.CoordSysWrapper.mCoordSysXForm.InitCXFORM(coordSys1.GetInternal() , coordSys2.GetInternal()) ;
		}
		/// <summary>
		/// Transform coordinates from one System to another
		/// </summary>
		/// <param name="pntSrc">Original coordinate array</param>
		/// <param name="pntDest">Transformed coordinate array</param>
		public void CoordSys1ToCoordSys2(DPoint[] pntSrc, out DPoint[] pntDest)
		{
			// The output array is sized from the input, so an empty input gives an empty output; a
			// null input throws before any conversion.
			pntDest = new DPoint[pntSrc.GetLength(0)];
			_mCoordSysXForm.User1ToUser2(pntSrc, pntDest, pntSrc.GetLength(0));
		}
		/// <summary>
		/// Transform coordinates from one System to another, the transformation is done in place i.e. pnt1 array gets modified
		/// </summary>
		/// <param name="pntSrc">Original coordinate array</param>
		public void CoordSys1ToCoordSys2(DPoint[] pntSrc)
		{
			// Source and destination are the same array, so the caller's points are overwritten
			// and the original values are lost.
			_mCoordSysXForm.User1ToUser2(pntSrc, pntSrc, pntSrc.GetLength(0));
		}
		/// <summary>
		/// Transform a single coordinate from one System to another
		/// </summary>
		/// <param name="pntSrc">Original coordinate</param>
		public DPoint CoordSys1ToCoordSys2(DPoint pntSrc)
		{
			return _mCoordSysXForm.User1ToUser2(pntSrc);
		}

		/// <summary>
		/// Transform rectangle from one System to another
		/// </summary>
		/// <param name="rectSrc">Original rectangle</param>
		/// <param name="rectDest">Transformed rectangle</param>
		public void CoordSys1ToCoordSys2(DRect rectSrc, out DRect rectDest)
		{
			// The source is passed by ref only to match the wrapper's signature; the caller's copy
			// stays as it was because the parameter is a copy of the value.
			rectDest = new DRect();
			_mCoordSysXForm.User1ToUser2Rect(ref rectSrc, ref rectDest);
		}
		/// <summary>
		/// Transform rectangle from one System to another
		/// </summary>
		/// <param name="rectDest">Original rectangle, gets modified to the new rectangle once the transformation is completed</param>
		public void CoordSys1ToCoordSys2(ref DRect rectDest)
		{
            // The same rectangle is passed as both input and output, so the result replaces the
            // caller's value.
            _mCoordSysXForm.User1ToUser2Rect(ref rectDest, ref rectDest);
		}

		/// <summary>
		/// Transform coordinates from one System to another
		/// </summary>
		/// <param name="pntSrc">Original coordinate array</param>
		/// <param name="pntDest">Transformed coordinate array</param>
		public void CoordSys2ToCoordSys1(DPoint[] pntSrc, out DPoint[] pntDest)
		{
			// This has the same length rules as the 1-to-2 array overload, applied in the opposite
			// direction.
			pntDest = new DPoint[pntSrc.GetLength(0)];
			_mCoordSysXForm.User2ToUser1(pntSrc, pntDest, pntSrc.GetLength(0));

		}
		/// <summary>
		/// Transform coordinates from one System to another, the transformation is done in place i.e. pnt1 array gets modified
		/// </summary>
		/// <param name="pntSrc">Original coordinate array</param>
		public void CoordSys2ToCoordSys1(DPoint[] pntSrc)
		{
			// Works in place, the same as the 1-to-2 in-place overload.
			_mCoordSysXForm.User2ToUser1(pntSrc, pntSrc, pntSrc.GetLength(0));
		}
		/// <summary>
		/// Transform a single coordinate from one System to another
		/// </summary>
		/// <param name="pntSrc">Original coordinate</param>
		public DPoint CoordSys2ToCoordSys1(DPoint pntSrc)
		{
			return _mCoordSysXForm.User2ToUser1(pntSrc);
		}

		/// <summary>
		/// Transform rectangle from one System to another
		/// </summary>
		/// <param name="rectSrc">Original rectangle</param>
		/// <param name="rectDest">Transformed rectangle</param>
		public void CoordSys2ToCoordSys1(DRect rectSrc, out DRect rectDest)
		{
			rectDest = new DRect();
			_mCoordSysXForm.User2ToUser1Rect(ref rectSrc,ref rectDest);
		}
		/// <summary>
		/// Transform rectangle from one System to another
		/// </summary>
		/// <param name="rectDest">Original rectangle, gets modified to the new rectangle once the transformation is completed</param>
		public void CoordSys2ToCoordSys1(ref DRect rectDest)
		{
			_mCoordSysXForm.User2ToUser1Rect(ref rectDest, ref rectDest);
		}

		/// <summary>
		/// Returns the origin coordinate system.
		/// </summary>
		/// <returns>Origin coordinate system</returns>
		public CoordSys GetCoordSys1()
		{
			// Returns null when the transform reports no source system, instead of wrapping a
			// null.
			TeltaTro.CoordSysWrapper.mCoordSys c = _mCoordSysXForm.GetSys1();
			return c != null ? new CoordSys(c) : null;
		}

		/// <summary>
		/// Returns the target coordinate system.
		/// </summary>
		/// <returns>Target coordinate system</returns>
		public CoordSys GetCoordSys2()
		{
			TeltaTro.CoordSysWrapper.mCoordSys c = _mCoordSysXForm.GetSys2();
			return c != null ? new CoordSys(c) : null;
		}

	}
}
