using System;
using System.Text;
using System.Drawing;
using System.IO;
using System.Security;
using System.Security.Permissions;

using TeltaTro.RasterWrapper;
using TeltaTro.Styles;
using TeltaTro.Geometry;

namespace TeltaTro.Raster
{
	/// <summary>
	/// Summary description for GridRead.
	/// </summary>
	public class GridRead
	{
		/// <summary>
		/// Null only if the native open failed, and in that case the constructor throws before
		/// finishing.
		/// </summary>
		private TeltaTro.RasterWrapper.mGridImageInfo _mGridImageInfo;
		private TeltaTro.Raster.GridInfo _GridInfo;
		private TeltaTro.Styles.GridStyle _GridStyle;
		private string _strFilename;
		private string _strOptionalHillshadeFilename;

		/// <summary>
		/// Constructor used to open a grid
		/// </summary>
		/// <param name="strFilename">Name of the grid file</param>
		/// <param name="strOptionalHillshadeFilename">Name of the Hillshade File also</param>
		public GridRead(System.String strFilename, System.String strOptionalHillshadeFilename)
		{
			this._strFilename = strFilename;
			this._strOptionalHillshadeFilename = strOptionalHillshadeFilename;

			//  Open the input file and read the info
			this._mGridImageInfo = mGridImageInfo.Create(strFilename.ToString());

			if (this._mGridImageInfo != null)
			{
				// if there is an optional hillshade file, pass its name on
				if (!System.String.IsNullOrEmpty(_strOptionalHillshadeFilename))
					this._mGridImageInfo.SetNameOfOptionalHillshadeFile(_strOptionalHillshadeFilename);

				this._GridInfo = new GridInfo(this._mGridImageInfo);
			}

			// Reports the open failure through a localized message that includes the file name.
			if (this._mGridImageInfo == null || _GridInfo == (GridInfo)null)
				throw new RasterException(System.String.Format(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Raster.ErrGridOpenFailed"), _strFilename));

			// get the inflections
			TeltaTro.Styles.Inflection[] inflections = new TeltaTro.Styles.Inflection[this._mGridImageInfo.GetNumInflections()];
			for (int i = 0; i < inflections.Length; i++)
			{
				double dVal = this._mGridImageInfo.GetInflectionValue(i);
				Color inflColor = this._mGridImageInfo.GetInflectionColor(i);
				inflections[i] = new Inflection(dVal, inflColor);
			}

			//  get the null color
			bool isNullTransparent = this._mGridImageInfo.GetNullIsTransparent();
			Color nullColor = this._mGridImageInfo.GetNullColor();
			
			//  get whether the grid contains hillshade
			bool hasHillshade = this._mGridImageInfo.ContainHillshade();

			//  Create the grid style
			this._GridStyle = new TeltaTro.Styles.GridStyle(inflections, isNullTransparent, nullColor, hasHillshade);
		}

		/// <summary>
		/// Name of the grid from which this GridRead was created
		/// </summary>
		public string Name
		{
			get {return this._strFilename;}
		}

		/// <summary>
		/// Name of the hillshade file if any
		/// </summary>
		public string HillshadeName
		{
			get {return this._strOptionalHillshadeFilename;}
		}	

		/// <summary>
		/// GridInfo structure that contains grid data
		/// </summary>
		public GridInfo GridInfo
		{
			get { return this._GridInfo; }
		}

		/// <summary>
		/// GridStyle structure corresponding to the grid
		/// </summary>
		public GridStyle GridStyle
		{
			get { return this._GridStyle; }
			set { this._GridStyle = value; }
		}

		/// <summary>
		/// Start reading the file.  Must be called before any value access methods
		/// </summary>
		/// <returns></returns>
		public bool StartRead()
		{	
			bool retVal = false;
			if(this._mGridImageInfo != null)
				retVal = this._mGridImageInfo.StartRead();
			return retVal;
		}

		/// <summary>
		/// Call when finished reading the file.
		/// </summary>
		/// <returns></returns>
		public bool EndRead()
		{
			bool retVal = false;
			if(this._mGridImageInfo != null)
				retVal = this._mGridImageInfo.EndRead();
			return retVal;
		}

		/// <summary>
		/// Returns a dValue & bIsVal bool for a particular column / row
		/// </summary>
		/// <param name="nCol"> column </param>
		/// <param name="nRow"> row </param>
		/// <param name="bIsNull"> filled-in with whether value at this column / row pair is null </param>
		/// <param name="dValue"> filled-in with double value at this column / row pair must be used with a bIsNull value of true </param>
		/// <returns>Error code</returns>
		public bool GetValue(int nCol, int nRow, out bool bIsNull, out double dValue)
		{
			bool retVal = false;
			bIsNull = false;
			// Both outputs get defaults first, so they are defined even when nothing is open.
			// Callers must check the return value before using them.
			dValue = 0;

			if(this._mGridImageInfo != null)
				retVal = this._mGridImageInfo.GetValue(nCol, nRow, ref bIsNull, ref dValue);
			return retVal;
		}

		/// <summary>
		/// Builds a multi-line summary. The info and style parts are appended only when present.
		/// </summary>
		public override string ToString()
		{
			string retStr = "Grid: " + this.Name + "\nHillshade: " + this.HillshadeName + "\n";
			if(this._GridInfo != (GridInfo)null) retStr += this._GridInfo.ToString();
			if(this._GridStyle != (GridStyle)null) retStr += this._GridStyle.ToString();
			return retStr;
		}

		/// <summary>
		/// Only 2 GridReads are equal if they have the same _strFilename and
		/// the same underlying data as handled by the file, MinValue MaxValue, ContainsData 
		/// </summary>
		/// <param name="obj">GridRead to compare to</param>
		/// <returns>bool</returns>
		public override bool Equals(object obj)
		{	
			GridRead objRight = obj as GridRead;
			if(objRight == (GridRead)null)
				return false;

			if(this.Name != objRight.Name)
				return false;

			if(this.HillshadeName != objRight.HillshadeName)
				return false;
	
			// Compares these with the overloaded operators, so the comparison is by value, not by
			// reference.
			if(this.GridInfo != objRight.GridInfo)
				return false;

			if(this.GridStyle != objRight.GridStyle)
				return false;
			
			return true;
		}

		/// <summary>
		/// Implements Object.GetHashCode()
		/// </summary>
		/// <returns>Int - what we made it</returns>
		public override int GetHashCode()
		{
			// Name must be non-null here, while a missing hillshade name hashes as 0.
			return (this.Name.GetHashCode() ^ (this.HillshadeName == null ? 0 : this.HillshadeName.GetHashCode()) ^ this.GridInfo.GetHashCode() ^ this.GridStyle.GetHashCode());
		}

		/// <summary>
		/// Overloops the == operator so that we will make a deep comparison
		/// of our fields rather than a refferecce comparison.
		/// </summary>
		/// <param name="lhs"></param>
		/// <param name="rhs"></param>
		/// <returns></returns>
		public static bool operator ==(GridRead lhs, GridRead rhs)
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
		public static bool operator !=(GridRead lhs, GridRead rhs)
		{
			return !(lhs == rhs);
		}
	
		/// <summary>
		/// Create a string based on the name of the grid and the default hillshade extension
		/// Does not check for the validity of a file by this name, or the type of the file
		/// </summary>
		/// <param name="strGridFilename"> GridFilename </param>
		/// <returns></returns>
		public static string DefaultHillshadeFilename(string strGridFilename)
		{
			// Only the extension is swapped, so the file sits beside the grid. For example,
			// "dem.grd" becomes "dem.mih". A name with no extension just gets ".mih" appended.
			return Path.ChangeExtension(strGridFilename, ".mih");
		}

	}
}
