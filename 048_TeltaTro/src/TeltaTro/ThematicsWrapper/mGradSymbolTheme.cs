namespace TeltaTro.ThematicsWrapper
{
	/// <summary>
	/// Holds a typed pointer next to the base modifier theme pointer; cleanup is left to the base
	/// class.
	/// </summary>
	internal class mGradSymbolTheme : mObjectTheme
	{
		private unsafe GradSymbolTheme* m_pTheme;

		internal unsafe GradSymbolTheme* GetGradSymbolTheme()
		{
			return m_pTheme;
		}

		protected override void Dispose(bool bDisposing)
		{
			base.Dispose(bDisposing);
		}
	}	
}
