using System;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#pragma warning disable 0108
#pragma warning disable 1591

namespace TeltaTro.AllTypeWrapper 
{
	[MiscellaneousBits(1)]
	internal class dtarray
	{
		public short array_size;
		public ALLTYPE_TYPE array_type;

		public dtarray()
		{
		}
	}

	[MiscellaneousBits(1)]
	public class dtstruct
	{
		public AllType pBranch;
		public short struct_num;
		public short field_cnt;

		public dtstruct()
		{
		}
	}

	[MiscellaneousBits(1)]
	internal class dtparm
	{
		public short index;

		public dtparm()
		{
		}
	}

	public partial class AllType : IDisposable
	{
		 /// <summary>
		 /// Points at the native value; freed by this wrapper only when m_bOwnsInternal is true.
		 /// </summary>
		 unsafe private global::AllType* m_pAllType;
		 bool m_bOwnsInternal;

		public enum ALLTYPE_PRECISION : int
		{
			PREC_16 = 16,
			PREC_15 = 15,
			PREC_14 = 14,
			PREC_13 = 13,
			PREC_12 = 12,
			PREC_11 = 11,
			PREC_10 = 10,
			PREC_9 = 9,
			PREC_8 = 8,
			PREC_7 = 7,
			PREC_6 = 6,
			PREC_5 = 5,
			PREC_4 = 4,
			PREC_3 = 3,
			PREC_2 = 2,
			PREC_1 = 1,
			PREC_0 = 0,
			PREC_DEFAULT = -1,
			PREC_STORED_DECIMAL = -2
		} 

		unsafe public AllType()
		{
			m_bOwnsInternal = true;
			m_pAllType = Module.CreateAllType();
		}

		/// <summary>
		/// Wraps an existing native value; bOwns decides whether this wrapper takes over its
		/// lifetime.
		/// </summary>
		unsafe public AllType(void* pAlt, [MarshalAs(UnmanagedType.U1)] bool bOwns)
		{
			m_bOwnsInternal = bOwns;
			m_pAllType = (global::AllType*)pAlt;
		}

		unsafe public void* GetUnManagedInternal()
		{
			return (void *)m_pAllType;
		}

		/// <summary>
		/// The single-argument form always borrows the pointer, so the wrapper never frees it.
		/// </summary>
		unsafe public void SetUnManagedInternal(void* pAlt)
		{
			SetUnManagedInternal(pAlt, false);
		}

		void ResetAllType(ALLTYPE_TYPE type)
		{
		}

		/// <summary>
		/// Converts the flag to 0 or 1 and back before passing it to the bool overload of
		/// ResetAllType.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ResetAllTypeBoolean([MarshalAs(UnmanagedType.U1)] bool b)
		{
			int value;
			AllType allType = this;
			if (!b)
			{
				value = 0;
			}
			else
			{
				value = 1;
			}
			return allType.ResetAllType(value != 0);
		}

		public string AllTypeToStringUIFormat()
		{
			return AllTypeToString(ALLTYPE_PRECISION.PREC_DEFAULT, true);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool AllTypeToBoolean(ref bool b)
		{
			return AllTypeToBool(ref b);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool AllTypeToDouble(ref double pDouble)
		{
			return AllTypeToDouble(ref pDouble, false, false);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool AllTypeToDouble(ref double pDouble, [MarshalAs(UnmanagedType.U1)] bool formatFromUI)
		{
			return AllTypeToDouble(ref pDouble, formatFromUI, false);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool AllTypeToLongFmtCtl(ref int pLong)
		{
			return AllTypeToLong(ref pLong, true);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool AllTypeToShortFmtCtl(ref short pShort)
		{
			return AllTypeToShort(ref pShort, true);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool AllTypeToDoubleFmtCtl(ref double pDouble)
		{
			return AllTypeToDouble(ref pDouble, true, false);
		}

		/// <summary>
		/// Equality is value equality by Compare, not reference equality; lhs must not be null or
		/// Compare throws.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator == (AllType lhs, AllType rhs)
		{
			bool flag = lhs.Compare(rhs) == ALLTYPE_CMP.ALLTYPE_CMP_EQUAL;
			GC.KeepAlive(lhs);
			return flag;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator != (AllType lhs, AllType rhs)
		{
			int notEqual;
			if (lhs.Compare(rhs) != ALLTYPE_CMP.ALLTYPE_CMP_EQUAL)
			{
				notEqual = 1;
			}
			else
			{
				notEqual = 0;
			}
			bool flag = notEqual != 0;
			GC.KeepAlive(lhs);
			return flag;
		}

		/// <summary>
		/// Shares rhs's native value rather than copying it; lhs becomes a borrower, so rhs must
		/// outlive lhs.
		/// </summary>
		[SpecialName]
		unsafe public static void op_Assign(AllType lhs, AllType rhs)
		{
			lhs.m_pAllType = rhs.m_pAllType;
			lhs.m_bOwnsInternal = false;
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
		}

		/// <summary>
		/// Suppresses the finalizer before running it directly, so the finalizer runs once here and
		/// not again from the GC.
		/// </summary>
		public void __dtor()
		{
			GC.SuppressFinalize(this);
			Finalize();
		}

	}
}
