using System;
using System.ServiceModel;

namespace TeltaTro.RasterEngine.Common
{
	/// <summary>
	/// Container for specifying clip extents.
	/// </summary>
	public class RasterClipExtent
	{
		/// <summary>
		/// This flag tells the native side whether any extent was given; it is false only until a
		/// coordinate is set.
		/// </summary>
		private Boolean isValid;

        private Double xMin;
		/// <summary>
		/// Gets or sets XMin of the clip extent.
		/// </summary>
		public Double XMin
		{
			get { return this.xMin; }
			// Setting even one coordinate marks the whole extent valid, and the other three keep
			// their value of 0.
			set
			{
				this.xMin = value;
				this.isValid = true;
			}
		}

		private Double yMin;
		/// <summary>
		/// Gets or sets YMin of the clip extent.
		/// </summary>
		public Double YMin
		{
			get { return this.yMin; }
			set
			{
				this.yMin = value;
				this.isValid = true;
			}
		}

		private Double xMax;
		/// <summary>
		/// Gets or sets XMax of the clip extent.
		/// </summary>
		public Double XMax
		{
			get { return this.xMax; }
			set
			{
				this.xMax = value;
				this.isValid = true;
			}
		}

		private Double yMax;
		/// <summary>
		/// Gets or sets YMax of the clip extent.
		/// </summary>
		public Double YMax
		{
			get { return this.yMax; }
			set
			{
				this.yMax = value;
				this.isValid = true;
			}
		}

		/// <summary>
		/// Constructor - Initializes an invalid state.
		/// </summary>
		public RasterClipExtent()
		{
			// With no coordinates set, all four are 0 and the extent is marked invalid, so the
			// native side can ignore it.
			this.isValid = false;
		}
		/// <summary>
		/// Constructor - Initializes all values
		/// </summary> 
		/// <param name="xMin">Minimum X.</param>
		/// <param name="yMin">Minimum Y.</param>
		/// <param name="xMax">Maximum X.</param>
		/// <param name="yMax">Maximum Y.</param>
		public RasterClipExtent(double xMin, double yMin, double xMax, double yMax)
		{
			// Each setter below also sets the flag to true, so this line changes nothing in the
			// result.
			this.isValid = true;
			XMin = xMin;
			YMin = yMin;
			XMax = xMax;
			YMax = yMax;
		}

		/// <summary>
		/// Deinternization.
		/// </summary>
		internal ClipExtentInternal GetMarshalData()
		{
			ClipExtentInternal polyClipExt = new ClipExtentInternal();
			polyClipExt.dXMin = this.xMin;
			polyClipExt.dXMax = this.xMax;
			polyClipExt.dYMin = this.yMin;
			polyClipExt.dYMax = this.yMax;
			// No ordering is checked, so XMin greater than XMax is passed on as is.
			polyClipExt.bIsValid = this.isValid;

            return polyClipExt;
		}
	}
}
