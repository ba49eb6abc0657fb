/*
 * Holds a raw pointer to a native Legend as a sealed subclass of mLegend. The only method here
 * turns off finalization.
 */
using System;


using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.LegendWrapper
{
	/// <summary>
	/// summary for mInvisibleThemeLegend
	/// </summary>
	internal	sealed
unsafe
	partial class mInvisibleThemeLegend :
		mLegend
	{
		#region Constructors

		#region External Constructors

		#endregion External Constructors

		#region Internal Constructors

		#endregion Internal Constructors

		#endregion Constructors

		#region Destructors

		public void __dtor()
		{
			// Tells the runtime not to finalize this object. This method does no other cleanup.
			System.GC.SuppressFinalize(this);
		}

		#endregion Destructors

		#region External Functions

		#endregion External Functions

		#region Internal Functions

		#endregion Internal Functions

		#region Accessors

		#endregion Accessors

		#region Data Members

		#region External Data Members

		#endregion External Data Members

		#region Internal Data Members

		/// <summary>
		/// The garbage collector neither tracks nor frees the native memory this points to.
		/// </summary>
		private Legend* m_pLegend;

		#endregion Internal Data Members

		#endregion Data Members

	};
}
