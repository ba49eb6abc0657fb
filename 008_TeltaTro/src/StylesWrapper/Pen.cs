using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using TeltaTro.CoreTypes;
using TeltaTro.Geometry;

namespace TeltaTro.StylesWrapper
{
	/// <summary>
	/// This wraps the native pen class
	/// </summary>		
	public class Pen
	{
		//Unmanaged pointers
		private unsafe NativePen* m_pInternal;

		/// <summary>
		/// Creates an instance of the Pen class from a pointer to
		/// a native pen
		/// </summary>
		/// <param name="pPen"></param>
		/// <returns>new Pen</returns>
		public unsafe Pen(NativePen* pPen)
		{
			// Stores the pointer returned by do_cPen and not pPen itself.
			m_pInternal = Module.do_cPen(pPen);
		}

		public unsafe void* GetUnManagedcPenInternal()
		{
			return m_pInternal;
		}

		/// <summary>
		/// Operator overloads == to return whether two Pens are equal
		/// </summary>
		/// <param name="lhs"></param>
		/// <param name="rhs"></param>
		/// <returns>true/false</returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static unsafe bool operator ==(Pen lhs, Pen rhs)
		{
			// Two null pens are equal; a null pen compared with a non-null pen is not.
			if ((object)lhs == null)			
			{													
				if ((object)rhs == null)
					return true;							
			}														
			else if ((object)rhs != null)								
			{													
				// Equality is decided natively by the pen values, not by reference.
				bool returnVal = (Module.EqualPen(((NativePen*)(lhs.GetUnManagedcPenInternal())), ((NativePen*)(rhs.GetUnManagedcPenInternal()))));
				System.GC.KeepAlive(lhs);
				System.GC.KeepAlive(rhs);								
				return returnVal;
			}
			return false;
		}
		/// <summary>
		/// Operator overloads != to return whether two Pens are NOT equal
		/// </summary>
		/// <param name="lhs"></param>
		/// <param name="rhs"></param>
		/// <returns></returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool operator !=(Pen lhs, Pen rhs)
		{
			return (!(lhs == rhs));
		}

		/// <summary>
		/// static function that takes a double value of points
		/// returns a short to be used for the width of the pen.
		/// </summary>
		/// <param name="dPoints"></param>
		/// <returns>short number used as width in the native pen class</returns>
		public static short PointToWidth(double dPoints)
		{
			return Module.PointToWidth(dPoints);
		}

		/// <summary>
		/// return packed pattern or interleaved pattern
		/// </summary>
		/// <param name="sPattern"></param>
		/// <param name="bInterleaved"></param>
		/// <returns></returns>
		public static short MakePenPattern(short sPattern, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bInterleaved)
		{
			int Pattern;
			if (bInterleaved)
				Pattern = sPattern | 0x80;
			else
				Pattern = sPattern & 0x7F;
			return (short)(Pattern);
		}

		/// <summary>
		/// returns plain pattern
		/// </summary>
		/// <param name="sPattern"></param>
		/// <returns></returns>
		public static short GetPenIndexFromPattern(int sPattern)
		{
			// Removes the 0x80 interleave bit. For example, 133 gives index 5.
			return (short)(sPattern & 0x7F);
		}

		/// <summary>
		/// Returns whether the pen referred to by m_pInternal is valid
		/// </summary>
		/// <returns></returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsValid()
		{
			bool returnVal = Module.IsValidPen(m_pInternal);
			System.GC.KeepAlive(this);
			return returnVal;
		}

		public void __dtor()
		{
			System.GC.SuppressFinalize(this);
		}
	}
}
