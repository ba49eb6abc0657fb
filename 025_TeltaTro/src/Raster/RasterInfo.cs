using TeltaTro.Engine;
using TeltaTro.Geometry;
using System;

namespace TeltaTro.Raster
{
	/// <summary>
	/// Information about a raster image.
	/// </summary>
	public class RasterInfo : IRasterTransform
	{
		int _nWidth;
		int _nHeight;
		ImageClass _imageclass;
		CoordSys _csys;
		DRect _mbr;
		LRect _lrectMBR;
		DPoint[] _aRasterControlPoints;
		DPoint[] _aRealWorldControlPoints;

		/// <summary>
		/// Raster image classes.
		/// </summary>
		public enum ImageClass
		{
			/// <summary>
			/// Not a valid image class.
			/// </summary>
			Invalid,
			/// <summary>
			/// Palette
			/// </summary>
			Palette,
			/// <summary>
			/// Grayscale.
			/// </summary>
			Grayscale,
			/// <summary>
			/// RGB (24 bit).
			/// </summary>
			RGB,
			/// <summary>
			/// Binary bitmap (Black and White, only).
			/// </summary>
			Bilevel,
			/// <summary>
			/// ARGB (32 bit).
			/// </summary>
			ARGB
		}
		/// <summary>
		/// Creates an instance of the <see cref="RasterInfo"/> class.
		/// </summary>
		public RasterInfo(  int nWidth, int nHeight, ImageClass imageclass, CoordSys csys, DRect bounds,
		                    DPoint[] aRasterControlPoints, DPoint[] aRealWorldControlPoints)
		{
			_nWidth = nWidth;
			_nHeight = nHeight;
			_imageclass = imageclass;
			_csys = csys;
			_mbr = bounds;
			// The pixel bounds always start at the origin and span the full width and height.
			_lrectMBR = new LRect(0, 0, nWidth, nHeight);
			_aRasterControlPoints = aRasterControlPoints;
			_aRealWorldControlPoints = aRealWorldControlPoints;
		}

		/// <summary>
		/// Creates an instance of the <see cref="RasterInfo"/> class.
		/// </summary>
		public RasterInfo(  int nWidth, int nHeight, ImageClass imageclass ) :
			this(nWidth, nHeight, imageclass, null, new DRect( 0.0, 0.0, 0.0, 0.0 ), null, null)
		{
		}

		/// <summary>
		/// Builds on the three-argument constructor, then overwrites the coordinate system, bounds
		/// and control points from the wrapper.
		/// </summary>
		internal RasterInfo( TeltaTro.RasterWrapper.mRasterImageInfo mRasterInfo ) :
			this(mRasterInfo.ImageWidth(), mRasterInfo.ImageHeight(), (ImageClass)mRasterInfo.ImageType())
		{
			CoordSysWrapper.mCoordSys msys = mRasterInfo.GetCSys();
			if (msys != null)
				_csys = new CoordSys(msys);
			else
				_csys = null;

			// The wrapper's pixel rectangle replaces the 0,0,width,height default set by the
			// chained constructor.
			_lrectMBR = mRasterInfo.MBR();
			
			TeltaTro.RasterWrapper.mImageRegistrationInfo mRegInfo = mRasterInfo.GetImageRegistrationInfo();

			// With no coordinate system the real-world bounds stay all zero, because there is
			// nothing to convert the pixel rectangle with.
			_mbr = new DRect(0.0, 0.0, 0.0, 0.0);
			if (msys != null)
				msys.SysToUserRect(ref _lrectMBR, ref _mbr);

			Int32 cCtlPoints = mRegInfo.GetNumControlPoints();

			// With zero or fewer points both arrays are null rather than empty, so callers must
			// check for null.
			if (cCtlPoints > 0)
			{
				_aRasterControlPoints = new DPoint[cCtlPoints];
				_aRealWorldControlPoints = new DPoint[cCtlPoints];
				for (int i = 0; i < cCtlPoints; i++)
				{
					// The raster and real-world arrays are filled at the same index, so point i in
					// one pairs with point i in the other.
					_aRasterControlPoints[i] = mRegInfo.GetRasterControlPoint(i);
					_aRealWorldControlPoints[i] = mRegInfo.GetRealWorldControlPoint(i);
				}
			}
			else
			{
				_aRasterControlPoints = null;
				_aRealWorldControlPoints = null;
			}
		}

		///<summary>
		///Returns the width of the raster (in pixels).
		///</summary>
		public virtual int Width 
		{ 
			get { return _nWidth; } 
			set { _nWidth = value; }
		}

		///<summary>
		///Returns the height of the raster (in pixels).
		///</summary>
		public virtual int Height 
		{ 
			get { return _nHeight; }
			set { _nHeight = value; }
		}

		///<summary>
		///Returns the class (or format) of the raster image.
		///</summary>
		public virtual ImageClass Class { get { return _imageclass; } set { _imageclass = value; } }

		///<summary>
		///Returns the <see cref="CoordSys"/> of the raster.
		///</summary>
		public CoordSys CSys { get { return _csys; } set { _csys = value; } }

		///<summary>
		///Returns the real-world (NOT in display (screen) coordinates) bounds of the raster image
		///</summary>
		public DRect MBR { get { return _mbr; } set { _mbr = value; } }

		/// <summary>
		/// Pixel-space bounds, kept separately from the real-world MBR.
		/// </summary>
		internal LRect LMBR { get { return _lrectMBR; } set { _lrectMBR = value; } }

		///<summary>
		///Returns the raster control points of the raster image (if any).
		///</summary>
		public DPoint[] RasterControlPoints { get { return _aRasterControlPoints; } set { _aRasterControlPoints = value; } }

		///<summary>
		///Returns the real world control points of the raster image (if any).
		///</summary>
		public DPoint[] RealWorldControlPoints {  get { return _aRealWorldControlPoints; } set { _aRealWorldControlPoints = value; } }

		/// <summary>
		/// Returns a <see cref="String"/> that represents the current <see cref="TeltaTro.Raster.RasterInfo"/> object.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents the current <see cref="TeltaTro.Raster.RasterInfo"/>.
		/// </returns>
		public override string ToString()
		{
			return "Width: " + _nWidth + " Height: " + _nHeight + " ImageClass: " + _imageclass;
		}

		/// <summary>
		/// Checks for equality between this and <paramref name="obj"/>.
		/// </summary>
		/// <param name="obj">Object to check equality.</param>
		/// <returns>True iff the two objects are equal.</returns>
		public override bool Equals(object obj)
		{
			RasterInfo rasterInfo = obj as RasterInfo;
			if(rasterInfo == null)
			{
				return false;
			}
			return
				((this.Width == rasterInfo.Width) &&
				(this.Height == rasterInfo.Height) &&
				(this.Class == rasterInfo.Class) &&
				(this.CSys == rasterInfo.CSys) &&
				(this.MBR == rasterInfo.MBR) &&
				(Arrays.Equals(this.RasterControlPoints, rasterInfo.RasterControlPoints)) &&
				(Arrays.Equals(this.RealWorldControlPoints, rasterInfo.RealWorldControlPoints)));
		}

		/// <summary>
		/// Generates a hash code for this <see cref="RasterInfo"/>.
		/// </summary>
		/// <returns>
		/// A hashcode.
		/// </returns>
		public override int GetHashCode()
		{
			int hashcode = 0;
			// A null coordinate system adds 0 to the hash, which stays consistent with Equals
			// treating two null systems as equal.
			if(this.CSys != null)
			{
				hashcode = this.CSys.GetHashCode();
			}
			return hashcode ^ _nWidth ^ _nHeight ^ _imageclass.GetHashCode() ^ this.MBR.GetHashCode() ^ Arrays.GetHashCode(this.RasterControlPoints) ^ Arrays.GetHashCode(this.RealWorldControlPoints);
		}
		
		/// <summary>
		/// Checks for equality between <paramref name="lhs"/> and <paramref name="rhs"/>.
		/// </summary>
		/// <param name="lhs">Object on the left-hand side of the operator.</param>
		/// <param name="rhs">Object on the right-hand side of the operator.</param>
		/// <returns>True if the two objects are equal.</returns>
		public static bool operator == (RasterInfo lhs, RasterInfo rhs)
		{
			// Casts to object so the null checks do not call this operator again and recurse.
			if((object)lhs == null && (object)rhs == null)
			{
				// Both are null.
				return true;
			}
			else if((object)lhs == null || (object)rhs == null)
			{
				// One is null, the other isn't.
				return false;
			}
			return lhs.Equals(rhs);
		}
		
		/// <summary>
		/// Checks inequality between <paramref name="lhs"/> and <paramref name="rhs"/>.
		/// </summary>
		/// <param name="lhs">Object on the left-hand side of the operator.</param>
		/// <param name="rhs">Object on the right-hand side of the operator.</param>
		/// <returns>True if the two objects are not equal.</returns>
		public static bool operator != (RasterInfo lhs, RasterInfo rhs)
		{
			return (!(lhs == rhs));
		}

		/// <summary>
		/// Converts a DPoint to a LPoint in Raster Coordinate Space;
		/// </summary>
		/// <param name="earthCoordinate">DPoint</param>
		/// <returns>LPoint in Raster Coordinate Space</returns>
		public LPoint ToRaster(DPoint earthCoordinate)
		{
			// Requires a coordinate system; with _csys null this throws.
			return _csys.GetInternal().UserToSys(earthCoordinate);
		}
		/// <summary>
		/// Converts a LPoint in Raster Coordinate Space to a DPoint
		/// </summary>
		/// <param name="rasterCoordinate">LPoint on the Raster</param>
		/// <returns>DPoint in earth (projected) coordinates</returns>
		public DPoint FromRaster(LPoint rasterCoordinate)
		{
			return _csys.GetInternal().SysToUser(rasterCoordinate);
		}
	}
}
