using System;
using System.Drawing;
using TeltaTro.Geometry;
using TeltaTro.CoordSysWrapper;
using TeltaTro.Engine;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Mapping;
using TeltaTro.Data;
using System.Security.Permissions;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// The DisplayTransform class transforms points from map to display coordinates and vice versa.
	/// </summary>
	/// <example>
	/// <code>
	/// 
	///		TeltaTro.Mapping.Map m = new TeltaTro.Mapping.Map();
	///		TeltaTro.Geometry.DisplayTransform dt = m.DisplayTransform;
	///		
	///		DPoint p1 = new DPoint(70,30);
	///		System.Drawing.Point p2;
	///		dt.ToDisplay(p1, out p2);	// p1 is in map coordinates, p2 is in display coordinates
	///  
	/// </code>
	/// </example>
	public sealed class DisplayTransform
	{
		/// <summary>
		/// This is the map window whose coordinate system sets how user coordinates map to the
		/// display.
		/// </summary>
		private mOBJWINCLASSREC _mObjWin;
		private FeatureLayer _layer;
		private bool _bLayerTransform;

		/// <summary>Construct a DisplayTransform instance using the specified mOBJECTWINCLASSREC pointer </summary>
		internal DisplayTransform(mOBJWINCLASSREC mObjWin, FeatureLayer layer)
		{
			_mObjWin = mObjWin;
			_layer = layer;
			// A layer transform is used only when a layer is given; with a layer, points go
			// through the layer's own coordinate system.
			_bLayerTransform = layer != null;
		}
		internal DisplayTransform(mOBJWINCLASSREC mObjWin) : this(mObjWin, null)
		{
		}


		/// <summary>
		/// This is checked before every conversion, and the conversions throw when it fails.
		/// </summary>
		internal bool IsValid()
		{
			if (_mObjWin == null) return false;
			if (_bLayerTransform && _layer == null) return false;
			return true;
		}

		/// <summary>
		/// Transform a point from user coordinates to display coordinates
		/// </summary>
		/// <param name="pntSrc">The user coordinate</param>
		/// <returns>The display point as a double</returns>
		internal DPoint ToDisplay(DPoint pntSrc)
		{
			if (!IsValid())
				throw new InvalidOperationException( Session.Current.Resources.GetString("TeltaTro.Geometry.DisplayTransform.Invalid"));

			DPoint[] pnt = new DPoint[1];

			pnt[0] = pntSrc;
			// The two-step path through global coordinates is used only when the layer's
			// coordinates differ from the window's user coordinates; otherwise the direct
			// conversion gives the same result.
			if ( _bLayerTransform && !_mObjWin.GetCoordSys().SameCSYSUserCoords( _layer.InternalCoordSys , false ))
			{
				// the data has a projection, therefore we need to translate it first
				DatumInfo dummyInfo = new DatumInfo();
				// The order matters: layer user coordinates become global first, and only then
				// become window display coordinates.
				_layer.InternalCoordSys.UserToGlobal(pnt, pnt, 1, ref dummyInfo);
				_mObjWin.GetCoordSys().GlobalToDoubleSys(pnt, pnt, 1, ref dummyInfo);
			}
			else
				_mObjWin.GetCoordSys().UserToDoubleSys(pnt, pnt, 1);
			return pnt[0];
		}

		/// <summary>
		/// Transform set of points from user coordinates to display coordinates
		/// </summary>
		/// <param name="pntSrc">Array of user coordinates</param>
		/// <param name="pntDest">Transformed array of display coordinates</param>
		internal void ToDisplay(DPoint[] pntSrc, out DPoint[] pntDest)
		{
			int iLen;
			// The length is read before the validity check, so a null array throws
			// NullReferenceException rather than InvalidOperationException.
			iLen = pntSrc.GetLength(0);

			if (!IsValid())
				throw new InvalidOperationException( Session.Current.Resources.GetString("TeltaTro.Geometry.DisplayTransform.Invalid"));

			pntDest = new DPoint[iLen];

			if ( _bLayerTransform && !_mObjWin.GetCoordSys().SameCSYSUserCoords( _layer.InternalCoordSys , false ))
			{
				// the data has a projection, therefore we need to translate it first
				DatumInfo dummyInfo = new DatumInfo();
				// The first step writes into pntDest, so the second step can work in place and
				// pntSrc is left unchanged.
				_layer.InternalCoordSys.UserToGlobal(pntSrc , pntDest , iLen , ref dummyInfo);
				_mObjWin.GetCoordSys().GlobalToDoubleSys(pntDest , pntDest , iLen , ref dummyInfo);
			}
			else
				_mObjWin.GetCoordSys().UserToDoubleSys(pntSrc, pntDest, iLen);
		}

		/// <summary>
		/// Transform a rectangle from user coordinates to display coordinates
		/// </summary>
		/// <param name="srcRect">Original rectangle, gets modified to be in display coordinates upon exit</param>
		internal void ToDisplay(ref DRect srcRect)
		{
			if (!IsValid())
				throw new InvalidOperationException( Session.Current.Resources.GetString("TeltaTro.Geometry.DisplayTransform.Invalid"));

			if ( _bLayerTransform && !_mObjWin.GetCoordSys().SameCSYSUserCoords( _layer.InternalCoordSys , false ))
			{
				// the data has a projection, therefore we need to translate it first
				DatumInfo dummyInfo = new DatumInfo();

				// Both steps overwrite the caller's rectangle in place.
				_layer.InternalCoordSys.UserToGlobalRect(ref srcRect, ref srcRect, ref dummyInfo);
				_mObjWin.GetCoordSys().GlobalToDoubleSysRect(ref srcRect, ref srcRect, ref dummyInfo);
			}
			else
				_mObjWin.GetCoordSys().UserToDoubleSysRect(ref srcRect, ref srcRect);
		}

		/// <summary>
		/// Transform a rectangle from user coordinates to display coordinates
		/// </summary>
		/// <param name="srcRect">Origin rectangle</param>
		/// <param name="destRect">Transformed rectangle</param>
		public void ToDisplay(DRect srcRect, out System.Drawing.Rectangle destRect)
		{
			ToDisplay(ref srcRect);
			// Casting to int truncates toward zero and does not round. For example, x1 = 10.7 and
			// x2 = 20.2 give X = 10 and Width = (int)9.5 = 9.
			destRect = new System.Drawing.Rectangle((int)srcRect.x1, (int)srcRect.y1,
				(int)(srcRect.x2-srcRect.x1), (int)(srcRect.y2-srcRect.y1));
		}
		/// <summary>
		/// Transform a rectangle from user coordinates to display coordinates
		/// </summary>
		/// <param name="srcRect">Origin rectangle</param>
		/// <param name="destRect">Transformed rectangle</param>
		public void ToDisplay(DRect srcRect, out RectangleF destRect)
		{
			ToDisplay(ref srcRect);
			// Width and height come from the corner differences, so a flipped rectangle gives a
			// negative size.
			destRect = new RectangleF((float)srcRect.x1, (float)srcRect.y1,
				(float)(srcRect.x2-srcRect.x1), (float)(srcRect.y2-srcRect.y1));
		}

		/// <summary>
		/// Transform set of points from user coordinates to display coordinates
		/// </summary>
		/// <param name="pntSrc">Original points</param>
		/// <param name="pntDest">Transformed points</param>
		public void ToDisplay(DPoint[] pntSrc, out System.Drawing.Point[] pntDest)
		{
			int iLen;
			iLen = pntSrc.GetLength(0);

			// Each coordinate is truncated to int. For example, (3.9, -2.9) becomes (3, -2).
			pntDest = new System.Drawing.Point[iLen];

			DPoint[] pntDest2 = null;
			ToDisplay(pntSrc, out pntDest2);
			for (int i=0; i < iLen; i++)
			{
				pntDest[i].X = (int)pntDest2[i].x;
				pntDest[i].Y = (int)pntDest2[i].y;
			}

		}
		/// <summary>
		/// Transform set of points from user coordinates to display coordinates
		/// </summary>
		/// <param name="pntSrc">Original points</param>
		/// <param name="pntDest">Transformed points</param>
		public void ToDisplay(DPoint[] pntSrc, out PointF[] pntDest)
		{
			int iLen;
			iLen = pntSrc.GetLength(0);

			pntDest = new PointF[iLen];

			DPoint[] pntDest2 = null;
			this.ToDisplay(pntSrc, out pntDest2);
			for (int i=0; i < iLen; i++)
			{
				pntDest[i].X = (float)pntDest2[i].x;
				pntDest[i].Y = (float)pntDest2[i].y;
			}
		}


		/// <summary>
		/// Transform a point from user coordinates to display coordinates
		/// </summary>
		/// <param name="pntSrc">The Original User Coordinates</param>
		/// <param name="pntDest">The destination Display Coordinate</param>
		public void ToDisplay(DPoint pntSrc, out System.Drawing.Point pntDest)
		{
			// The same truncation to int applies here as in the array overload.
			DPoint pnt = ToDisplay(pntSrc);

			pntDest = new System.Drawing.Point((int)pnt.x, (int)pnt.y);
		}
		/// <summary>
		/// Transform a point from user coordinates to display coordinates
		/// </summary>
		/// <param name="pntSrc">The Original User Coordinates</param>
		/// <param name="pntDest">The destination Display Coordinate</param>
		public void ToDisplay(DPoint pntSrc, out PointF pntDest)
		{
			DPoint pnt = this.ToDisplay(pntSrc);

			pntDest = new PointF((float)pnt.x, (float)pnt.y);
		}

		/// <summary>
		/// Transform a point from display coordinates to user coordinates
		/// </summary>
		/// <param name="pntSrc">The Display Coordinate</param>
		/// <returns>The Map coordinate as a double</returns>
		internal DPoint FromDisplay(DPoint pntSrc)
		{
			if (!IsValid())
				throw new InvalidOperationException( Session.Current.Resources.GetString("TeltaTro.Geometry.DisplayTransform.Invalid"));

			DPoint[] pnt = new DPoint[1];

			pnt[0] = pntSrc;
			if ( _bLayerTransform && !_mObjWin.GetCoordSys().SameCSYSUserCoords( _layer.InternalCoordSys , false ))
			{
				// the data has a projection, therefore we need to translate it first
				DatumInfo dummyInfo = new DatumInfo();

				// This is the reverse of ToDisplay: display coordinates go to global first, then
				// into the layer's user coordinates.
				_mObjWin.GetCoordSys() .DoubleSysToGlobal(pnt, pnt, 1, ref dummyInfo);
				_layer.InternalCoordSys.GlobalToUser(pnt, pnt, 1, ref dummyInfo);
			}
			else
				_mObjWin.GetCoordSys() .DoubleSysToUser(pnt, pnt, 1);

			return pnt[0];
		}

		/// <summary>
		/// Transform set of points from display coordinates to user coordinates
		/// </summary>
		/// <param name="src">Array of display coordinates</param>
		internal void FromDisplay(DPoint[] src)
		{
			if (!IsValid())
				throw new InvalidOperationException( Session.Current.Resources.GetString("TeltaTro.Geometry.DisplayTransform.Invalid"));

			if ( _bLayerTransform && !_mObjWin.GetCoordSys().SameCSYSUserCoords( _layer.InternalCoordSys , false ))
			{
				// the data has a projection, therefore we need to translate it first
				DatumInfo dummyInfo = new DatumInfo();

				// The conversion happens in place, so the caller's display points are replaced by
				// user coordinates.
				_mObjWin.GetCoordSys().DoubleSysToGlobal(src, src, src.GetLength(0), ref dummyInfo);
				_layer.InternalCoordSys.GlobalToUser(src, src, src.GetLength(0), ref dummyInfo);
			}
			else
				_mObjWin.GetCoordSys().DoubleSysToUser(src, src, src.GetLength(0));

		}

		/// <summary>
		/// Transform a rectangle from display coordinates to user coordinates
		/// </summary>
		/// <param name="src">Origin rectangle</param>
		internal void FromDisplay(ref DRect src)
		{
			if (!IsValid())
				throw new InvalidOperationException( Session.Current.Resources.GetString("TeltaTro.Geometry.DisplayTransform.Invalid"));

			if ( _bLayerTransform && !_mObjWin.GetCoordSys().SameCSYSUserCoords( _layer.InternalCoordSys , false ))
			{
				// the data has a projection, therefore we need to translate it first
				DatumInfo dummyInfo = new DatumInfo();

				// The layer's reprojection happens after leaving display space, the reverse order
				// of ToDisplay on a rectangle.
				_mObjWin.GetCoordSys().DoubleSysToGlobalRect(ref src, ref src, ref dummyInfo);
				_layer.InternalCoordSys.GlobalToUserRect(ref src, ref src, ref dummyInfo);
			}
			else
				_mObjWin.GetCoordSys().DoubleSysToUserRect(ref src, ref src);
		}

		/// <summary>
		/// Transform a set of points from display coordinates to user coordinates
		/// </summary>
		/// <param name="pntSrc">Original display coordinates</param>
		/// <param name="pntDest">Transformed user coordinates</param>
		public void FromDisplay(System.Drawing.Point[] pntSrc, out DPoint[] pntDest)
		{
			int iLen;
			iLen = pntSrc.GetLength(0);

			// The integer pixels are widened to double before conversion, so no precision is lost
			// on the way in.
			pntDest = new DPoint[iLen];

			for (int i=0; i < iLen; i++)
			{
				pntDest[i].x = pntSrc[i].X;
				pntDest[i].y = pntSrc[i].Y;
			}

			FromDisplay(pntDest);
		}

		/// <summary>
		/// Transform a set of points from display coordinates to user coordinates
		/// </summary>
		/// <param name="pntSrc">Original display coordinates</param>
		/// <param name="pntDest">Transformed user coordinates</param>
		public void FromDisplay(PointF[] pntSrc, out DPoint[] pntDest)
		{
			int iLen;
			iLen = pntSrc.GetLength(0);

			pntDest = new DPoint[iLen];

			for (int i=0; i < iLen; i++)
			{
				pntDest[i].x = pntSrc[i].X;
				pntDest[i].y = pntSrc[i].Y;
			}

			FromDisplay(pntDest);
		}

		/// <summary>
		/// Transform a point from display coordinates to user coordinates
		/// </summary>
		/// <param name="pntSrc">Original display coordinates</param>
		/// <param name="pntDest">Transformed user coordinates</param>
		public void FromDisplay(System.Drawing.Point pntSrc, out DPoint pntDest)
		{
			pntDest = new DPoint(pntSrc.X, pntSrc.Y);
			// The display value is overwritten by the converted user coordinate.
			pntDest = FromDisplay(pntDest);
		}

		/// <summary>
		/// Transform a point from display coordinates to user coordinates
		/// </summary>
		/// <param name="pntSrc">Original display coordinates</param>
		/// <param name="pntDest">Transformed user coordinates</param>
		public void FromDisplay(PointF pntSrc, out DPoint pntDest)
		{
			pntDest = new DPoint(pntSrc.X, pntSrc.Y);
			pntDest = FromDisplay(pntDest);
		}

		/// <summary>
		/// Transform a rectangle from display coordinates to user coordinates
		/// </summary>
		/// <param name="srcRect">Origin rectangle in display coordinates</param>
		/// <param name="destRect">Transformed rectangle in user coordinates</param>
		public void FromDisplay(System.Drawing.Rectangle srcRect, out DRect destRect)
		{
			// Left, Top, Right and Bottom become the corners. For example, (X=5, Y=8, W=10, H=4)
			// becomes the corners (5,8) to (15,12).
			destRect = new DRect(srcRect.Left, srcRect.Top, srcRect.Right, srcRect.Bottom);
			FromDisplay(ref destRect);
		}

		/// <summary>
		/// Transform a rectangle from display coordinates to user coordinates
		/// </summary>
		/// <param name="srcRect">Origin rectangle in display coordinates</param>
		/// <param name="destRect">Transformed rectangle in user coordinates</param>
		public void FromDisplay(RectangleF srcRect, out DRect destRect)
		{
			destRect = new DRect(srcRect.Left, srcRect.Top, srcRect.Right, srcRect.Bottom);
			FromDisplay(ref destRect);
		}
	}
}
