namespace TeltaTro.GeoObjectDocWrapper
{
	using System;
	
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mLabelManagerWrapper.cs
	/// <summary>
	/// Summary description for mILabelModifier.
	/// </summary>

	internal interface mILabelModifier
	{
		/// <summary>
		/// The pointer refers to unmanaged memory, so it must not be kept past Deinitialize.
		/// </summary>
		IntPtr GetUnmanagedLabelModifierInternal (); // returns : IntPtr

		/// <summary>
		/// Binds the modifier to an application and table; call before OnExpressionsChanged.
		/// </summary>
		void Initialize (	TeltaTro.ApplicationWrapper.mMIApp pmApp, 
							TeltaTro.DataAccessWrapper.mMITable pmTable				
						);

		void OnExpressionsChanged (	TeltaTro.ApplicationWrapper.mMIApp pmApp, 
									TeltaTro.DataAccessWrapper.mMITable pmTable				
								);

		void Deinitialize ();
	}
#endif
}
