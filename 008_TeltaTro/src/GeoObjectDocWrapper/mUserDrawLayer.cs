using System;


using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.GeoObjectDocWrapper
{
	/// <summary>
	/// summary for mUserDrawLayer
	/// </summary>
	internal
        unsafe
	partial class mUserDrawLayer :
		mViewLayer
	{
		#region Constructors

		#region External Constructors

		#endregion External Constructors

		#region Internal Constructors

		#endregion Internal Constructors

		#endregion Constructors

		#region Destructors

		/// <summary>
		/// Suppressing finalization first and then calling Finalize directly runs the cleanup once,
		/// now, and stops the collector from running it a second time.
		/// </summary>
		public void __dtor()
		{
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

#if DUPLICATE_COPY // repeat of the member kept in mUserDrawLayer.cs:8
		private mOBJWINCLASSREC m_pmObjWin;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mUserDrawLayer.cs:10
		/// <summary>
		/// Native object reached through a raw pointer. m_bOwnInternal is kept next to it as a
		/// separate flag.
		/// </summary>
		private UserDrawLayerPassThrough* m_pInternal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mUserDrawLayer.cs:15
		private bool				m_bOwnInternal;
#endif

		#endregion Internal Data Members

		#endregion Data Members

	};
}
