/*
 * Wraps a native Ixbemex.AllType pointer in the managed AllType class, next to small descriptor
 * classes (dtarray, dtstruct, dtparm) whose fields hold sizes, counts and an index as short
 * values. AllType either adopts a pointer it is handed or gets a new one from Module1.jqa. The
 * m_bOwnsInternal flag records whether the wrapper is in charge of that pointer. Most public
 * conversion and reset methods here only fix default arguments and forward to wider overloads of
 * the same partial class. Equality goes through Compare, while op_Assign makes the left wrapper
 * share the right one's pointer without owning it.
 */
namespace TeltaTro.AllTypeWrapper
{
    using System;
    using System.Runtime.CompilerServices;
    using Ixbemex;
    using System.Runtime.ExceptionServices;

    internal partial class dtarray
    {
        /// <summary>
        /// Held as a short, so a size above 32767 cannot be stored here.
        /// </summary>
        public short array_size;
        public ALLTYPE_TYPE array_type;
    }

    public partial class dtstruct
    {
        /// <summary>
        /// Held as the managed AllType wrapper, so its pointer and ownership follow the rules of
        /// that class.
        /// </summary>
        public AllType pBranch;
        public short struct_num;
        public short field_cnt;
    }

    internal partial class dtparm
    {
        public short index;
    }

    public partial class AllType : IDisposable
    {
        /// <summary>
        /// Native value this wrapper works on; GetUnManagedInternal hands it out unchanged and
        /// op_Assign may replace it.
        /// </summary>
        private unsafe Ixbemex.AllType* m_pAllType;
        /// <summary>
        /// True when this wrapper is in charge of m_pAllType; op_Assign checks it before calling
        /// Destroy and clears it once the pointer is shared.
        /// </summary>
        private bool m_bOwnsInternal;

        /// <summary>
        /// Adopts an existing native pointer; pass bOwns true only when this wrapper is to be in
        /// charge of it, since op_Assign relies on that flag.
        /// </summary>
        public unsafe AllType(void* pAlt, bool bOwns)
        {
            this.m_bOwnsInternal = bOwns;
            this.m_pAllType = (Ixbemex.AllType*) pAlt;
        }

        /// <summary>
        /// Gets a fresh native value from Module1.jqa and marks it as owned.
        /// </summary>
        public unsafe AllType()
        {
            this.m_bOwnsInternal = true;
            this.m_pAllType = Module1.jqa();
        }

        private void Destroy()
        {
            this.kdp();
        }

        public unsafe void* GetUnManagedInternal()
        {
            return this.m_pAllType;
        }

        /// <summary>
        /// Always adopts the pointer as not owned, through the two-argument overload with false.
        /// </summary>
        public unsafe void SetUnManagedInternal(void* pAlt)
        {
            this.SetUnManagedInternal(pAlt, false);
        }

        private void ResetAllType(ALLTYPE_TYPE type)
        {
        }

        public bool ResetAllType(string pChar)
        {
            return this.ResetAllType(pChar, false);
        }

        /// <summary>
        /// The if/else maps b to an equal bool and passes it to the ResetAllType overload taking a
        /// bool, so true stays true and false stays false.
        /// </summary>
        public bool ResetAllTypeBoolean(bool b)
        {
            bool a;
            if (b == false)
            {
                a = false;
            }
            else
            {
                a = true;
            }
            return this.ResetAllType(a);
        }

        /// <summary>
        /// Formats with PREC_DEFAULT (-1) and true as the second argument.
        /// </summary>
        public string AllTypeToStringUIFormat()
        {
            return this.AllTypeToString(AllType.ALLTYPE_PRECISION.PREC_DEFAULT, true);
        }

        public bool AllTypeToBoolean(ref bool b)
        {
            return this.AllTypeToBool(ref b);
        }

        /// <summary>
        /// Both flags are false here; the FmtCtl variant below passes true for the first one.
        /// </summary>
        public bool AllTypeToDouble(ref double pDouble)
        {
            return this.AllTypeToDouble(ref pDouble, false, false);
        }

        public bool AllTypeToDouble(ref double pDouble, bool formatFromUI)
        {
            return this.AllTypeToDouble(ref pDouble, formatFromUI, false);
        }

        public bool AllTypeToGeoObject(ref TeltaTro.GeoObjectWrapper.mGeoObject ppObj)
        {
            return this.AllTypeToGeoObject(ppObj, null);
        }

        /// <summary>
        /// The FmtCtl methods differ from their plain counterparts only by passing true as the
        /// second argument.
        /// </summary>
        public bool AllTypeToInt32FmtCtl(ref int pLong)
        {
            return this.AllTypeToInt32(ref pLong, true);
        }

        public bool AllTypeToInt64FmtCtl(ref long pInt64)
        {
            return this.AllTypeToInt64(ref pInt64, true);
        }

        public bool AllTypeToInt16FmtCtl(ref short pShort)
        {
            return this.AllTypeToInt16(ref pShort, true);
        }

        public bool AllTypeToDoubleFmtCtl(ref double pDouble)
        {
            return this.AllTypeToDouble(ref pDouble, true, false);
        }

        /// <summary>
        /// Two nulls compare equal and a single null compares unequal; only when both exist is
        /// Compare consulted, with ALLTYPE_CMP_EQUAL meaning equal.
        /// </summary>
        public static bool operator ==(AllType lhs, AllType rhs)
        {
            if (object.Equals(lhs, null) && object.Equals(rhs, null))
            {
                return true;
            }
            if (!object.Equals(lhs, null) && !object.Equals(rhs, null))
            {
                ALLTYPE_CMP a_cmp = lhs.Compare(rhs);
                bool a = a_cmp == ALLTYPE_CMP.ALLTYPE_CMP_EQUAL;
                // Keeps lhs reachable until after Compare has returned.
                GC.KeepAlive(lhs);
                return a;
            }
            return false;
        }

        /// <summary>
        /// Mirrors ==: two nulls give false, one null gives true, and otherwise any Compare result
        /// other than ALLTYPE_CMP_EQUAL sets a to 1 and returns true.
        /// </summary>
        public static bool operator !=(AllType lhs, AllType rhs)
        {
            if (object.Equals(lhs, null) && object.Equals(rhs, null))
            {
                return false;
            }
            if (!object.Equals(lhs, null) && !object.Equals(rhs, null))
            {
                int a;
                ALLTYPE_CMP a_cmp = lhs.Compare(rhs);
                if (a_cmp == ALLTYPE_CMP.ALLTYPE_CMP_EQUAL)
                {
                    a = 0;
                }
                else
                {
                    a = 1;
                }
                GC.KeepAlive(lhs);
                return (a > 0);
            }
            return true;
        }

        [SpecialName]
        public static unsafe void op_Assign(AllType lhs, AllType rhs)
        {
            // Destroy runs only when lhs owns its pointer and is about to lose it; if both already
            // hold the same pointer it is skipped, because lhs keeps pointing at it.
            if (lhs.m_bOwnsInternal && lhs.m_pAllType != rhs.m_pAllType)
            {
                lhs.Destroy();
            }
            lhs.m_pAllType = rhs.m_pAllType;
            // After assignment lhs never owns the shared pointer, so ownership stays with rhs if
            // rhs had it.
            lhs.m_bOwnsInternal = false;
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches call kdp, the same method Destroy uses, so the same cleanup runs
            // whatever disposing is.
            if (disposing)
            {
                this.kdp();
            }
            else
            {
                this.kdp();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// PREC_0 to PREC_16 equal their own number, while PREC_DEFAULT is -1 and
        /// PREC_STORED_DECIMAL is -2.
        /// </summary>
        public enum ALLTYPE_PRECISION
        {
            PREC_DEFAULT = -1,
            PREC_STORED_DECIMAL = -2,
            PREC_0 = 0,
            PREC_1 = 1,
            PREC_2 = 2,
            PREC_3 = 3,
            PREC_4 = 4,
            PREC_5 = 5,
            PREC_6 = 6,
            PREC_7 = 7,
            PREC_8 = 8,
            PREC_9 = 9,
            PREC_10 = 10,
            PREC_11 = 11,
            PREC_12 = 12,
            PREC_13 = 13,
            PREC_14 = 14,
            PREC_15 = 15,
            PREC_16 = 16,
            // Names by which the engine API and other parts call these values (aliases).
            CSMAP_MI_PREC_DOUBLE = PREC_16,
            /// <summary>
            /// These aliases share a value with PREC_DEFAULT, so a switch cannot list more than one
            /// of those names as a case, and ToString on -1 may return any of the three.
            /// </summary>
            ALLTYPE_NEWDEFAULT = PREC_DEFAULT,
            MI_PRECISION_UNSPECIFIED = PREC_DEFAULT,
        }
    }
}
