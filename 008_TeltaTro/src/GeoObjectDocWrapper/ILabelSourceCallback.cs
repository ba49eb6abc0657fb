using System.Runtime.InteropServices;

using TeltaTro.Geometry;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mLabelManagerWrapper_Automatic_layout_only.cs
	/// <summary>
	/// Summary description for ILabelSourceCallback.
	/// </summary>
	internal interface		ILabelSourceCallback
	{
		#region Accessors

        /// <summary>
        /// Each bool getter is marshalled as one byte. Keep the U1 attributes.
        /// </summary>
        bool							Visible
		{
			/* AUTO */ [ return: MarshalAs( UnmanagedType.U1 ) ]
			get;
		}

        bool							HasLabelsToDraw
        {
            /* AUTO */ [ return: MarshalAs( UnmanagedType.U1 ) ]
            get;
        }

		double							MapScale
		{
			get;
		}

		bool							AllowTableClose
		{
			/* AUTO */ [ return: MarshalAs( UnmanagedType.U1 ) ]
			get;
		}

		#endregion Accessors

		#region Functions

		/// <summary>
		/// Per-label updates, identified by the label's key string.
		/// </summary>
		void UpdateLabelAngle( string key, double angle );
		void UpdateLabelAnchor( string key, DPoint anchor );
		void UpdateLabelDisable( string key );

		/// <summary>
		/// Called when the label source is destroyed.
		/// </summary>
		void OnDestroyed();
		#endregion Functions
	}
#endif
}
