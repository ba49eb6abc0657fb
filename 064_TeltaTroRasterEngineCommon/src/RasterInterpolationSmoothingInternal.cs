using System;

namespace TeltaTro.RasterEngine.Common
{
	/// <summary>
	/// Smoohing method.
	/// </summary>
	public enum RasterInterpolationSmoothingType
	{
		/// <summary>
		/// None.
		/// </summary>
		[System.ComponentModel.Description("None")]
		None = 0,
		/// <summary>
		/// Average.
		/// </summary>
		[System.ComponentModel.Description("Average")]
		Average = 1,
	
		/// <summary>
		/// Gaussian.
		/// </summary>
		[System.ComponentModel.Description("Gaussian")]
		Gaussian = 2,

            // Members the raster dialogs (067) name; numbered after the ones above.
            Normal = 3
        }

	/// <summary>
	/// Smoothing definition structure.
	/// </summary>
	internal struct RasterInterpolationSmoothingInternal
	{
		/// <summary>
		/// Smoothing type.
		/// </summary>
		public UInt32 nType;

		/// <summary>
		/// Filter size.
		/// </summary>
		public Byte nFilterSize;
    }
}
