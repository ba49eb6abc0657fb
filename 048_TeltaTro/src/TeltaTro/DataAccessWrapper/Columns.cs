namespace TeltaTro.DataAccessWrapper
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Members carry no explicit values, so they number 0 to 3 in declaration order; inserting one
    /// shifts every later value.
    /// </summary>
    public enum EmMIColumnType
    {
        eColTypePHYSICAL,
        eColTypeTEMPORARY_PHYSICAL,
        eColTypeEXPRESSION,
        eColTypePSEUDO,
        // Names by which the engine API and other parts call these values (aliases).
        eMIColumnTypeNormal = eColTypePHYSICAL,
        eMIColumnTypeTempTable = eColTypeTEMPORARY_PHYSICAL,
        eMIColumnTypeResult = eColTypeEXPRESSION,
        eMIColumnTypeTempTableID = eColTypePSEUDO,
    }

    [ComVisible(false)]
    public enum EMIPROCESSBINARY_TYPE
    {
        /// <summary>
        /// Values are listed out of numeric order; SUPPORTED is 0, so a default value of this type
        /// means SUPPORTED.
        /// </summary>
        MIPROCESSBINARY_RESTORE = 2,
        MIPROCESSBINARY_SAVE = 1,
        MIPROCESSBINARY_SUPPORTED = 0,
        // Names by which the engine API and other parts call these values (aliases).
        miprocessbinaryAllTypeDescribe = MIPROCESSBINARY_SUPPORTED,
        COMMENT_INSERT = MIPROCESSBINARY_SAVE,
    }
}
