using System.Runtime.InteropServices;

using TeltaTro.AllTypeWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mLabelManagerWrapper_Automatic_layout_only.cs
	/// <summary>
	/// Summary description for IManagedLabelModifierCallback.
	/// </summary>
	internal		interface 		IManagedLabelModifierCallback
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

		/// <summary>
		/// Expression texts whose evaluated values reach Modify as the values array.
		/// </summary>
		string[]							Expressions
        {
            get;
        }

        /* AUTO */ [return: MarshalAs(UnmanagedType.U1)]
		bool Modify(mLabelProperties properties, AllType[] values);
		#endregion Accessors
	}
#endif
}
