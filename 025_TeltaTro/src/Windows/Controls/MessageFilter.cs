using System;
using System.Security.Permissions;
using System.EnterpriseServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Field order and widths must match the native notification header, because with sequential
	/// layout the marshaler copies the fields in declaration order.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential)]
	internal struct NMHDR
	{
		public IntPtr hwndFrom;
		/// <summary>
		/// Declared as IntPtr so idFrom stays pointer-sized and code lands at the native offset on
		/// both 32-bit and 64-bit processes.
		/// </summary>
		public IntPtr  idFrom;
		public uint code;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct REQRESIZE
	{
		/// <summary>
		/// The header must stay the first field so a pointer to the whole notification can also be
		/// read as a bare NMHDR.
		/// </summary>
		public NMHDR nmhdr;
		public RECT rc;
	}

	/// <summary>
	/// Four 32-bit edges in left, top, right, bottom order; reordering them swaps coordinates when
	/// marshaled.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct MSGFILTER
	{ 
		/// <summary>
		/// Header first, then the message, so the filter data starts right after the NMHDR.
		/// </summary>
		public NMHDR nmhdr;
		public uint msg;
		/// <summary>
		/// IntPtr keeps wParam and lParam pointer-sized on both 32-bit and 64-bit processes.
		/// </summary>
		public IntPtr wParam;
		public IntPtr lParam;
	}
}
