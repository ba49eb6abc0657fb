/*
 * Adds three things to the object theme: a native multi-variable theme pointer, a list of native
 * expression-packet pointers, and a pixel-dimension recalculation flag that callers can set but
 * not read back.
 */
using System;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#pragma warning disable 0108
#pragma warning disable 1591

namespace TeltaTro.ThematicsWrapper 
{
	internal abstract partial class mMultiVariableTheme : mObjectTheme
	{
		unsafe private protected MultiVariableTheme* multiVariableThemePtr;
		private protected bool m_bRecalcPixelDimensions;
		unsafe private protected ExprPacket** m_ppExprPacketList;

		/// <summary>
		/// Write-only; setting it only stores the flag in m_bRecalcPixelDimensions.
		/// </summary>
		public bool AutoRecalcPixelDimensions
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_bRecalcPixelDimensions = value;
			}
		}

		public void __dtor()
		{
			GC.SuppressFinalize(this);
		}

	}
}
