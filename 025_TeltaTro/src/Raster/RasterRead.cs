using System;
using System.IO;

using TeltaTro.CoordSysWrapper;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.RasterWrapper;
using TeltaTro.Styles;

namespace TeltaTro.Raster
{
    /// <summary>
    /// Represents a raster image file that can be read.
    /// </summary>
    public class RasterRead
    {
        #region Private Variables for Raster Read

        private TeltaTro.RasterWrapper.mRasterImageInfo _mRasterImageInfo;
        private String _strFilename;
        private RasterInfo _RasterInfo;
        private RasterStyle _RasterStyle;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates an instance of the <c>RasterRead</c> class.
        /// </summary>
        /// <exception cref="RasterException">Failed to open the raster.</exception>
        /// <param name="strFilename">Filename or URL of image</param>
        public RasterRead(String strFilename)
        {
            // Calls ToString on the filename, so a null filename throws before any open is tried.
            _mRasterImageInfo = TeltaTro.RasterWrapper.mRasterImageInfo.Create(
                strFilename.ToString()
                );
            _strFilename = strFilename;
            if (_mRasterImageInfo != null)
                _RasterInfo = new RasterInfo(_mRasterImageInfo);

            // Open fails when either the wrapper or the info is missing; both cases throw the same
            // localised RasterException.
            if (_mRasterImageInfo == null || _RasterInfo == null)
                throw new RasterException(string.Format(Session.Current.Resources.GetString("TeltaTro.Raster.ErrRasterOpenFailed"), _strFilename));

            _RasterStyle = new RasterStyle();
        }
        #endregion

        #region Public Properties

        /// <summary>
        ///  Returns the Name of the Image
        /// </summary>
        public String Name
        {
            get { return _strFilename; }
        }

        /// <summary>
        ///  Returns the RasterInfo object which contains the RasterFile's Information
        /// </summary>
        public RasterInfo RasterInfo
        {
            get { return _RasterInfo; }
        }

        /// <summary>
        ///  Retrieves or update RasterStyle that specifies contrast and brightness settings
        /// </summary>
        public RasterStyle RasterStyle
        {
            get { return _RasterStyle; }
            set { _RasterStyle = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="TeltaTro.Raster.RasterRead"/> object.
        /// </summary>
        /// <returns>
        ///     A <see cref="System.String"/> that represents the current <see cref="TeltaTro.Raster.RasterRead"/>.
        /// </returns>
        public override string ToString()
        {
            return this.Name + "\n" + _RasterInfo.ToString() + _RasterStyle.ToString();
        }

        /// <summary>
        /// Checks for equality between this and <paramref name="obj"/>.
        /// </summary>
        /// <param name="obj">Object to test equality.</param>
        /// <returns>True iff the two objects are equal.</returns>
        public override bool Equals(object obj)
        {
            RasterRead rasterRead = obj as RasterRead;
            if(rasterRead == null)
            {
                return false;
            }
            return
                (
                (this.Name == rasterRead.Name) &&
                (this.RasterInfo == rasterRead.RasterInfo) &&
                (this.RasterStyle == rasterRead.RasterStyle)
                );
            
        }
        /// <summary>
        /// Generates a hash code for this <see cref="RasterRead"/>.
        /// </summary>
        /// <returns>
        /// A hashcode.
        /// </returns>
        public override int GetHashCode()
        {
            // Name, RasterStyle and RasterInfo are all dereferenced, so none of them may be null
            // when hashing.
            return (this.Name.GetHashCode()) ^ this.RasterStyle.GetHashCode() ^ this.RasterInfo.GetHashCode();
        }
        /// <summary>
        /// Checks for equality between <paramref name="lhs"/> and <paramref name="rhs"/>.
        /// </summary>
        /// <param name="lhs">Object on the left-hand side of the operator.</param>
        /// <param name="rhs">Object on the right-hand side of the operator.</param>
        /// <returns>True if the two objects are equal.</returns>
        public static bool operator ==(RasterRead lhs, RasterRead rhs)
        {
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
        /// Checks for inequality between <paramref name="lhs"/> and <paramref name="rhs"/>.
        /// </summary>
        /// <param name="lhs">Object on the left-hand side of the operator.</param>
        /// <param name="rhs">Object on the right-hand side of the operator.</param>
        /// <returns>True if the two objects are not equal.</returns>
        public static bool operator !=(RasterRead lhs, RasterRead rhs)
        {
			return (!(lhs == rhs));
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Fits a 6-parameter affine transform from the paired control points by least squares on
		/// the offsets (raster minus real world) about the real-world means. Returns false when the
		/// fit cannot be made.
		/// </summary>
		private static bool CalcAffineInfo(DPoint[] aRealWorldControlPoints, DPoint[] aRasterControlPoints, out CoordSysWrapper.AffineInfo affineInfo)
		{
			affineInfo = new AffineInfo();
			
			if (aRealWorldControlPoints.Length != aRasterControlPoints.Length)
				return false;	// big trouble, you silly programmer!
            
			int len = aRealWorldControlPoints.Length;

			// Three points are the fewest that fix all six affine coefficients.
			if (len < 3)			// must have 3 points for affine scaling to be done
				return false; 
			
			//Calc means of real world coordinates 
            
			double mux        = 0.0;
			double muy        = 0.0;
            
			for (int i =0; i < len; ++i)
			{
				// Clips each real-world point in the caller's array before the mean is taken, so
				// the caller's points change.
				mCoordSys.ClipUserPoint(ref aRealWorldControlPoints[i]);
				mux += aRealWorldControlPoints[i].x;
				muy += aRealWorldControlPoints[i].y;
			}
            
			// Mean of the real-world points. For example, x values 0, 10 and 20 give mux = 10.
			mux /= len;
			muy /= len;

			// Index 0 is never used; sums are kept in m[1..9].
			double[] m = new Double[10];
			// different sums which will be needed for calculate the alphas
			for (int i=0; i<m.Length; i++)
				m[i] = 0.0;

			for (int i=0; i<len; ++i)
			{
				DPoint tRealWorldControlPoint = aRealWorldControlPoints[i];
				DPoint tRasterControlPoint = aRasterControlPoints[i];
				m[1] += (tRealWorldControlPoint.x - mux) * (tRealWorldControlPoint.y - muy);
				m[2] += (tRealWorldControlPoint.y - muy) * (tRealWorldControlPoint.y - muy);
				m[3] += (tRealWorldControlPoint.x - mux) * (tRealWorldControlPoint.x - mux);
				m[4] += (tRealWorldControlPoint.y - muy) * (tRasterControlPoint.y - tRealWorldControlPoint.y);
				m[5] += (tRealWorldControlPoint.x - mux) * (tRasterControlPoint.x - tRealWorldControlPoint.x);
				m[6] += (tRealWorldControlPoint.x - mux) * (tRasterControlPoint.y - tRealWorldControlPoint.y);
				m[7] += (tRealWorldControlPoint.y - muy) * (tRasterControlPoint.x - tRealWorldControlPoint.x);
				m[8] += (tRasterControlPoint.x - tRealWorldControlPoint.x);
				m[9] += (tRasterControlPoint.y - tRealWorldControlPoint.y);
			}
      
			// A zero spread in x or y means the points all share one x or one y, so the fit cannot
			// be made.
			if ((m[2] == 0.0) || (m[3] == 0.0))
				return false; 
			
			double te, tf, td;

			te = m[1] / m[2];
			tf = m[1] / m[3];
			// td is the denominator of the 2x2 normal equations for the y output. It is zero when
			// x and y are perfectly correlated, for example when all points lie on one line.
			td = m[3] - te * m[1];	// counting the denominator should be better to understand somehow

			if (td == 0.0)
				return false;

			affineInfo._Beta3 = (m[6] - te * m[4])/td;

			td = m[2] - tf * m[1];
			if (td == 0.0)
				return false;

			affineInfo._Beta1 = (m[7] - tf * m[5])/td;


			// The offsets were fitted, so the identity term 1.0 is added back to get the full
			// scale coefficient.
			affineInfo._Beta4 = 1.0 - te * affineInfo._Beta3 + m[4] / m[2];
			affineInfo._Beta0 = 1.0 - tf * affineInfo._Beta1 + m[5] / m[3];
      
			// The translation comes from the mean offset plus the mean point, minus the linear
			// part applied at the mean.
			affineInfo._Beta2 = m[8] / len + mux - affineInfo._Beta0 * mux - affineInfo._Beta1 * muy;
			affineInfo._Beta5 = m[9] / len + muy - affineInfo._Beta4 * muy - affineInfo._Beta3 * mux;

			// the CalcAffineAlpha only needs 4 alphas 'cause the other two are always 1.0
			bool success = mCoordSys.CalcAffineAlphas(ref affineInfo);

			if (success == false)
				return false;

			return true;
		}

		/// <summary>
		/// The coordinate system is modified only when the affine fit succeeds. The bounds are
		/// computed either way, using the system as it then stands.
		/// </summary>
		internal static void SetupRasterCoordSys(int nWidth, int nHeight, DPoint[] aRealWorldControlPoints, DPoint[] aRasterControlPoints, mCoordSys mcsys, out DRect mbr)
		{
			AffineInfo affineInfo;

			if (CalcAffineInfo(aRealWorldControlPoints, aRasterControlPoints, out affineInfo))
				mcsys.ModifyCSYSWithAffineInfo(ref affineInfo, false );

			mbr = new DRect(0.0, 0.0, 0.0, 0.0);
			// Maps the full pixel extent from (0,0) to (width,height) into real-world bounds.
			LRect lrect = new LRect(0, 0, nWidth, nHeight);
			mcsys.SysToUserRect(ref lrect,ref mbr);
		}
		#endregion
	}
}
