using System;

namespace TeltaTro.ThematicsWrapper
{
	internal partial class mModifierTheme : IDisposable
	{
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1284
		protected TeltaTro.ApplicationWrapper.mMIApp m_pmApp;
#endif
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1285
		protected TeltaTro.DataAccessWrapper.mMITable m_pmTable;
#endif
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1286
		protected unsafe ModifierTheme* m_pModTheme;
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1288
		public mModifierTheme()
		{
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1292
		/// <summary>
		/// The native theme pointer starts null; derived initialisation fills it in.
		/// </summary>
		unsafe public mModifierTheme(TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable)
		{
			m_pmApp = pmApp;
			m_pmTable = pmTable;
			m_pModTheme = null;
			// Keeps this object reachable until construction ends, so a finaliser cannot run
			// mid-construction.
			GC.KeepAlive(this);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1305
		internal unsafe ModifierTheme* GetModifierTheme()
		{
			return m_pModTheme;
		}
#endif

		protected virtual void Dispose(bool bDisposing)
		{
			ReleaseInternal();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}	
}
