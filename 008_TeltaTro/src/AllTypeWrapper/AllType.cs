using System;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#pragma warning disable 0108
#pragma warning disable 1591

namespace TeltaTro.AllTypeWrapper 
{
	[MiscellaneousBits(1)]
	internal partial class dtarray
	{
#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:13
		public short array_size;
#endif
#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:14
		public ALLTYPE_TYPE array_type;
#endif

		public dtarray()
		{
		}
	}

	[MiscellaneousBits(1)]
	public partial class dtstruct
	{
#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:22
		public AllType pBranch;
#endif
#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:23
		public short struct_num;
#endif
#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:24
		public short field_cnt;
#endif

		public dtstruct()
		{
		}
	}

	[MiscellaneousBits(1)]
	internal partial class dtparm
	{
#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:29
		public short index;
#endif

		public dtparm()
		{
		}
	}

	public partial class AllType : IDisposable
	{
#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:37
		 /// <summary>
		 /// Points at the native value; freed by this wrapper only when m_bOwnsInternal is true.
		 /// </summary>
		 unsafe private global::AllType* m_pAllType;
#endif
#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:38
		 bool m_bOwnsInternal;
#endif

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:233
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
#endif

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:50
		unsafe public AllType()
		{
			m_bOwnsInternal = true;
			m_pAllType = Module.CreateAllType();
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:44
		/// <summary>
		/// Wraps an existing native value; bOwns decides whether this wrapper takes over its
		/// lifetime.
		/// </summary>
		unsafe public AllType(void* pAlt, [MarshalAs(UnmanagedType.U1)] bool bOwns)
		{
			m_bOwnsInternal = bOwns;
			m_pAllType = (global::AllType*)pAlt;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:61
		unsafe public void* GetUnManagedInternal()
		{
			return (void *)m_pAllType;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:66
		/// <summary>
		/// The single-argument form always borrows the pointer, so the wrapper never frees it.
		/// </summary>
		unsafe public void SetUnManagedInternal(void* pAlt)
		{
			SetUnManagedInternal(pAlt, false);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:74
		void ResetAllType(ALLTYPE_TYPE type)
		{
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:86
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
#endif

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:100
		public string AllTypeToStringUIFormat()
		{
			return AllTypeToString(ALLTYPE_PRECISION.PREC_DEFAULT, true);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:106
		[return: MarshalAs(UnmanagedType.U1)]
		public bool AllTypeToBoolean(ref bool b)
		{
			return AllTypeToBool(ref b);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:111
		[return: MarshalAs(UnmanagedType.U1)]
		public bool AllTypeToDouble(ref double pDouble)
		{
			return AllTypeToDouble(ref pDouble, false, false);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:116
		[return: MarshalAs(UnmanagedType.U1)]
		public bool AllTypeToDouble(ref double pDouble, [MarshalAs(UnmanagedType.U1)] bool formatFromUI)
		{
			return AllTypeToDouble(ref pDouble, formatFromUI, false);
		}
#endif

		[return: MarshalAs(UnmanagedType.U1)]
		public bool AllTypeToLongFmtCtl(ref int pLong)
		{
			return AllTypeToInt32(ref pLong, true);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool AllTypeToShortFmtCtl(ref short pShort)
		{
			return AllTypeToInt16(ref pShort, true);
		}

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:144
		[return: MarshalAs(UnmanagedType.U1)]
		public bool AllTypeToDoubleFmtCtl(ref double pDouble)
		{
			return AllTypeToDouble(ref pDouble, true, false);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:153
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
#endif

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:173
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
#endif

#if DUPLICATE_COPY // repeat of the member kept in AllTypeWrapper.cs:201
		/// <summary>
		/// Shares rhs's native value rather than copying it; lhs becomes a borrower, so rhs must
		/// outlive lhs.
		/// </summary>
		[SpecialName]
		unsafe public static void op_Assign(AllType lhs, AllType rhs)
		{
			if (lhs.m_bOwnsInternal && lhs.m_pAllType != rhs.m_pAllType)
			{
				lhs.__dtor();
			}
			lhs.m_pAllType = rhs.m_pAllType;
			lhs.m_bOwnsInternal = false;
			GC.KeepAlive(lhs);
			GC.KeepAlive(rhs);
		}
#endif

		/// <summary>
		/// Suppresses the finalizer before running it directly, so the finalizer runs once here and
		/// not again from the GC.
		/// </summary>
		public void __dtor()
		{
			GC.SuppressFinalize(this);
		}

	}
}
