/*
 * Keeps a native bar-theme pointer on top of the inherited theme state and returns it unchanged
 * from GetBarTheme.
 */
using System;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
#pragma warning disable 0108
#pragma warning disable 1591

namespace TeltaTro.ThematicsWrapper 
{
	internal partial class mBarTheme : mMultiVariableTheme
	{
		unsafe private BarTheme* m_pTheme;

		unsafe internal BarTheme* GetBarTheme()
		{
			return m_pTheme;
		}

		/// <summary>
		/// Hides the base __dtor, so mObjectTheme.Dispose still calls the base version.
		/// </summary>
		public void __dtor()
		{
			GC.SuppressFinalize(this);
		}

	}
}
