using System;
using System.Runtime.InteropServices ;


namespace TeltaTro.UtilityWrapper
{
    #region mmiDATE structure

#if DUPLICATE_COPY // repeat, under other field names, of the struct built from 048_TeltaTro/src/TeltaTro/UtilityWrapper/mmiDATE.cs (025 reads y, m, d)
    /// <summary>
    /// Date structure
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]    
    public struct mmiDATE  
    {
            public Int16 Year;
            public SByte Month;
            public SByte Day;
    };
#endif

    #endregion

      #region mDouble
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/UtilityWrapper/mDouble.cs
    /// <summary>
    /// Type safe double
    /// </summary>
    sealed class mDouble  
    {
        #region Types

        /// <summary>
        /// Precision values
        /// </summary>
        public enum Precision 
        {
            /// <summary>
    		/// 15 significant digits
            /// </summary>
            SD15 = 14,
            /// <summary>
            /// 14 significant digits
            /// </summary>
            SD14 = 13,
            /// <summary>
            /// 13 significant digits
            /// </summary>
            SD13 = 12,
            /// <summary>
            /// 12 significant digits
            /// </summary>
            SD12 = 11,
            /// <summary>
            /// 11 significant digits
            /// </summary>
            SD11 = 10,
            /// <summary>
            /// 10 significant digits
            /// </summary>
            SD10 = 9,
            /// <summary>
            /// 9 significant digits
            /// </summary>
            SD9 = 8,
            /// <summary>
            /// 8 significant digits
            /// </summary>
            SD8 = 7,
            /// <summary>
            /// 7 significant digits
            /// </summary>
            SD7 = 6,
            /// <summary>
            /// 6 significant digits
            /// </summary>
            SD6 = 5,
            /// <summary>
            /// 5 significant digits
            /// </summary>
            SD5 = 4,
            /// <summary>
            /// 4 significant digits
            /// </summary>
            SD4 = 3,
            /// <summary>
            /// 3 significant digits
            /// </summary>
            SD3 = 2,
            /// <summary>
            /// 2 significant digits
            /// </summary>
            SD2 = 1,
            /// <summary>
            /// 1 significant digit
            /// </summary>
            SD1 = 0
        };
        #endregion

        #region Public Methods
        /// <summary>
        /// Compares the precision values according to the specified Precision.       
        /// </summary>
        /// <param name="d1">The value of double one</param>
        /// <param name="d2">The value of double two</param>
        /// <param name="p">The precision</param>
        /// <returns>1 if d1 is greater than d2, -1 if d1 is less than d2, 0 if equal</returns>
        public static Int32 Compare(double d1, double d2, Precision p) 
        { 
		    Int32 nRet ;
		    // Equality within the given precision is decided by the native call first, so values
		    // that differ only beyond the precision return 0. For example, 1.2341 and 1.2342 at
		    // SD4 compare equal. Only values that are unequal there are ordered with > and <.
		    if (TeltaTroNativeSdkNativeMethods.iop(d1, d2, (Int32) p)) 
			    nRet = 0 ;
		    else if (d1 > d2) 
			    nRet = 1 ;
		    else 
			    nRet = - 1 ;
		    return nRet ;
	    }
        #endregion

        #region Private Methods
        /// <summary>
        /// hidden constructor
        /// </summary>
        private mDouble() 
        {
            //do nothing here
	    }
        #endregion

        
    }
#endif
    #endregion

#if DUPLICATE_COPY // built from the fuller copy in 025_TeltaTro (UtilityWrapper/Utility.cs)
    public class Utility
    {
        /// <summary>
        /// constructor
        /// </summary>
        public Utility()
        {
        }
    }
#endif
}
