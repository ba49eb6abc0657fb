using System;
using System.Text;
using System.IO;
using System.Security;
using System.Security.Permissions;

using TeltaTro.Raster;
using TeltaTro.Geometry;
using TeltaTro.Styles;

using TeltaTro.RasterWrapper;


namespace TeltaTro.Raster
{
	/// <summary>
	/// This class provides abilities to Write the hillshade for a grid
	/// </summary>
	public class HillshadeWrite
	{

		private TeltaTro.RasterWrapper.mHillshadeWrite _mHillshadeWrite;

		/// <summary>
		/// Constructor opens the grid to add hillshade to
		/// </summary>
		/// <param name="strGridFilename"> GridFilename</param>
		/// <param name="strOptionalHillshadeFilename"> Name of special hillshade file </param>
		public HillshadeWrite(string strGridFilename, string strOptionalHillshadeFilename)
		{
			// Both arguments must be non-null, since ToString is called on each. A null hillshade
			// name throws here instead of meaning "none".
			this._mHillshadeWrite = mHillshadeWrite.Create(strGridFilename.ToString(), strOptionalHillshadeFilename.ToString());
		}

		/// <summary>
		/// Add Hillshade to the grid
		/// </summary>
		/// <param name="hillshade"> Hillshade to add to the grid </param>
		/// <returns> bool success/failure </returns>
		public bool AddHillshade(Hillshade hillshade)
		{
			bool retVal = false;
			if(this._mHillshadeWrite != null)
				retVal = this._mHillshadeWrite.AddHillshade(hillshade.HorizontalAngle, hillshade.VerticalAngle, hillshade.VerticalScaleFactor);
			// Failure throws instead of returning false, so callers see true or an exception.
			if(!retVal)
				throw new RasterException(Engine.Session.Current.Resources.GetString("TeltaTro.Raster.ErrAddHillShade"));
			return retVal;
		}

		/// <summary>
		/// GridFilename
		/// </summary>
		public string GridFilename
		{
			get
			{
				string retVal = "";
				if(this._mHillshadeWrite != null)
					retVal = this._mHillshadeWrite.GetGridFilename();
				return retVal;
			}
		}

		/// <summary>
		/// Name of optional hillshade file - returns an empty strings in file has no optional hillshade
		/// file - such as for a normal grid
		/// </summary>
		public string OptionalHillshadeFilename
		{
			get
			{
				string retVal = "";
				if(this._mHillshadeWrite != null)
					retVal = this._mHillshadeWrite.GetOptionalHillshadeFilename();
				return retVal;
			}
		}

		public override string ToString()
		{
			return "GridFilename: " + GridFilename + "\nOptionalHillshadeFilename: " + OptionalHillshadeFilename;
		}

		/// <summary>
		/// Only 2 HillshadeWrites are equal if they have the same GridFilename &
		/// the same OptionalHillshadeFilename 
		/// </summary>
		/// <param name="obj">HillshadeWrite</param>
		/// <returns>booleat</returns>
		public override bool Equals(object obj)
		{	
			HillshadeWrite objRight = obj as HillshadeWrite;
			if(objRight == (HillshadeWrite)null)
				return false;

			if(this.GridFilename != objRight.GridFilename)
				return false;
	
			if(this.OptionalHillshadeFilename != objRight.OptionalHillshadeFilename)
				return false;
			
			return true;
		}

		/// <summary>
		/// Implements Object.GetHashCode
		/// </summary>
		/// <returns> int </returns>
		public override int GetHashCode()
		{
			// Relies on both getters returning non-null. They return "" when nothing is open.
			return (this.GridFilename.GetHashCode() ^ this.OptionalHillshadeFilename.GetHashCode());
		}

		/// <summary>
		/// Overloops the == operator so that we will make a deep comparison
		/// of our fields rather than a reference comparison.
		/// </summary>
		/// <param name="lhs"></param>
		/// <param name="rhs"></param>
		/// <returns></returns>
		public static bool operator ==(HillshadeWrite lhs, HillshadeWrite rhs)
		{   
			if ((object)lhs == null && (object)rhs == null)
				return true; // both null therefore "equal"
    
			if ((object)lhs == null || (object)rhs == null)
				return false; // one is right, so -"not equal"
   
			return lhs.Equals(rhs);
		}

		/// <summary>
		/// Overloops the != operator so that we will make a deep comparison
		/// of our fields rather than a refferecce comparison.
		/// </summary>
		/// <param name="lhs"></param>
		/// <param name="rhs"></param>
		/// <returns></returns>
		public static bool operator !=(HillshadeWrite lhs, HillshadeWrite rhs)
		{
			return !(lhs == rhs);
		}
	}
}
