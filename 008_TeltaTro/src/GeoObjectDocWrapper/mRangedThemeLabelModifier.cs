/*
 * Builds this label modifier's native passthrough when Initialize runs. A raw block is allocated,
 * initialized in place with the managed callback and its theme, and stored in m_pPassthrough. A
 * null result throws OutOfMemoryException.
 */
using System;
using TeltaTro.ApplicationWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.AllTypeWrapper;
using TeltaTro.ThematicsWrapper;
using TeltaTro.Engine;

namespace TeltaTro.GeoObjectDocWrapper
{
	internal sealed partial class mRangedThemeLabelModifier : mThemeLabelModifier
	{
		#region method: Initialize
		public override unsafe void Initialize
		(
			mMIApp pmApp,
			mMITable pmTable
		)
		{
			ThemeLabelModifierPassthrough* pPassthroughModifier =
                (ThemeLabelModifierPassthrough*)Module.@new(20u);
			ThemeLabelModifierPassthrough* pPassthrough = null;
			// The finally block frees the raw block only when Init throws before this flag is set.
			bool bConstructed = false;
			try
			{
				if (pPassthroughModifier != null)
				{
					pPassthrough =
						pPassthroughModifier->Init
						(
						m_pManagedModifier, 
						m_pManagedModifier.Theme
						);
				}
				bConstructed = true;
			}
			finally
			{
				if (!bConstructed)
				{
					Module.delete(pPassthroughModifier);
				}
			}

			m_pPassthrough = pPassthrough;

			if (m_pPassthrough == null)
			{
				throw new System.OutOfMemoryException(CoreEngineException.GetIxbemexResource("IxbemexExceptions", "ERRSTR_OUT_OF_MEMORY"));
			}

			GC.KeepAlive(pmApp);
			GC.KeepAlive(pmTable);
		}
		#endregion // method: Initialize

	#region Private data members
		/// <summary>
		/// Supplies both Init arguments, so it must be non-null before Initialize whenever the
		/// allocation succeeds.
		/// </summary>
		private IRangedThemeLabelModifierCallback m_pManagedModifier;
	#endregion Private data members

	}

}//mRangedThemeLabelModifier
