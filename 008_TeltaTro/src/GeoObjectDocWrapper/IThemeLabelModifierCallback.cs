using System.Runtime.InteropServices;

using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mLabelManagerWrapper.cs
	/// <summary>
	/// Summary description for IThemeLabelModifierCallback.
	/// </summary>
	internal		interface 		IThemeLabelModifierCallback
	{
		#region Accessors

        /// <summary>
        /// U1 marshals the bool as a single byte. Removing the attribute changes the native
        /// signature.
        /// </summary>
        bool							Enabled
		{
			/* AUTO */ [ return: MarshalAs( UnmanagedType.U1 ) ]
			get;
		}

		#endregion Accessors
	}
#endif
}
