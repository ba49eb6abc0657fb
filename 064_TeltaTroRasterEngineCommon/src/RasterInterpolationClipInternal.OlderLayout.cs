using System;

namespace TeltaTro.RasterEngine.Common
{
	/// <summary>
	/// Clipping method.
	/// </summary>
	public enum RasterInterpolationClipType
	{
		/// <summary>
		/// None.
		/// </summary>
		None = 0,

		/// <summary>
		/// All data.
		/// </summary>
		AllData = 1,

		/// <summary>
		/// Between max distance from data and max distance from output.
		/// </summary>
		MaxFromDataMaxFromOutput = 2,

		/// <summary>
		/// Between max distance from data and min distance from output.
		/// </summary>
		MaxFromDataMinFromOutput = 3,

		/// <summary>
		/// Between min distance from data and max distance from output.
		/// </summary>
		MinFromDataMaxFromOutput = 4,

		/// <summary>
		/// Between min distance from data and min distance from output.
		/// </summary>
		MinFromDataMinFromOutput = 5
	};

	/// <summary>
	/// Clipping method.
	/// </summary>
	public enum RasterInterpolationClipMethodType
	{
		/// <summary>
		/// Set to Null.
		/// </summary>
		SetNull = 0,

		/// <summary>
		/// Set to estimated value.
		/// </summary>
		SetEstimatedValue = 1,
        }

	/// <summary>
	/// Clipping definition structure.
	/// </summary>
	internal struct RasterInterpolationClipInternal
	{
		/// <summary>
		/// Clipping type.
		/// </summary>
		public UInt32 nType;

		/// <summary>
		/// Max distance from data.
		/// </summary>
		public UInt32 nMaxFromData;

		/// <summary>
		/// Min distance from data.
		/// </summary>
		public UInt32 nMinFromData;

		/// <summary>
		/// Max distance from output.
		/// </summary>
		public UInt32 nMaxFromOutput;

		/// <summary>
		/// Min distance from output.
		/// </summary>
		public UInt32 nMinFromOutput;

		/// <summary>
		/// Distance units.
		/// </summary>
		public TeltaTroUnitCode nClipUnitCode;

		/// <summary>
		/// Method.
		/// </summary>
		public UInt32 nMethodType;
    }
}
