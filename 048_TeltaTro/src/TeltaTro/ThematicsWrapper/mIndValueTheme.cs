namespace TeltaTro.ThematicsWrapper
{
	internal partial class mIndValueTheme : mModifierTheme
	{
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1317
		protected unsafe IndValueTheme* m_pTheme;
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1319
		/// <summary>
		/// Leaves initialisation to the derived class, which must call Init itself.
		/// </summary>
		protected mIndValueTheme(TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable) :
			base(pmApp, pmTable)
		{
		}
#endif
   
		public mIndValueTheme(
			TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable, string pmstrExpr, bool bCalculateCategoryCounts) :
			base(pmApp, pmTable)
		{
			// If Init throws, the finally block releases what the base constructor set up, since a
			// caller never gets the object to dispose.
			bool bInitComplete = false;

			try
			{
				Init(pmApp, pmTable, pmstrExpr, bCalculateCategoryCounts, 0);
				bInitComplete = true;
			}
			finally
			{
				if (!bInitComplete)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Same as the other constructor but passes an explicit category count where that one
		/// passes 0.
		/// </summary>
		public mIndValueTheme(
			TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable, string pmstrExpr, bool bCalculateCategoryCounts, int nCategories) :
			base(pmApp, pmTable)
		{
			bool bInitComplete = false;

			try
			{
				Init(pmApp, pmTable, pmstrExpr, bCalculateCategoryCounts, nCategories);
				bInitComplete = true;
			}
			finally
			{
				if (!bInitComplete)
				{
					base.Dispose(true);
				}
			}
		}

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1332
		internal unsafe IndValueTheme* GetIndValueTheme()
		{
			return m_pTheme;
		}
#endif

		protected override void Dispose(bool bDisposing)
		{
			base.Dispose(bDisposing);
		}
	}	
}
