using System;

namespace TeltaTro.ThematicsWrapper
{
	internal partial class mModifierTheme : IDisposable
	{
		protected TeltaTro.ApplicationWrapper.mMIApp m_pmApp;
		protected TeltaTro.DataAccessWrapper.mMITable m_pmTable;
		protected unsafe ModifierTheme* m_pModTheme;

		public mModifierTheme()
		{
		}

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

		internal unsafe ModifierTheme* GetModifierTheme()
		{
			return m_pModTheme;
		}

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
