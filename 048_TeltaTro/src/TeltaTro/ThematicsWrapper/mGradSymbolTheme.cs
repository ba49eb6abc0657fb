namespace TeltaTro.ThematicsWrapper
{
	/// <summary>
	/// Holds a typed pointer next to the base modifier theme pointer; cleanup is left to the base
	/// class.
	/// </summary>
	internal partial class mGradSymbolTheme : mObjectTheme
	{
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1091
		private unsafe GradSymbolTheme* m_pTheme;
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:1106
		internal unsafe GradSymbolTheme* GetGradSymbolTheme()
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
