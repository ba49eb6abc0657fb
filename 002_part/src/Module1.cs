/*
 * Lets pointer-addressed structures hold managed ADO.NET objects, and provides helpers for their
 * string, list and vector fields. Each handle type keeps a GCHandle as a 32-bit value in its first
 * four bytes. Alloc creates the handle with no target, Set and Get store and read the object, and
 * Free releases the handle and zeroes the slot, so each Alloc needs exactly one Free. The Init and
 * Release wrappers apply this to the typed structures. The table methods read character pointers
 * out of a DSAccessTable: the int at offset 20 of a string decides whether its characters are
 * inline or behind a pointer at offset 0, and the int at offset 16 is its length.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

internal partial class Module1
{
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool UnSupportedField(MIAdoDotNetSystemType* coltype)
    {
        // Plain negation of SupportedField, so any column type that SupportedField rejects counts
        // as unsupported here.
        return !SupportedField(coltype);
    }

    internal unsafe static void ReleaseOleDbCommand(MIAdoDotNetOleDbCommand* b)
    {
        // Frees the GCHandle kept in the command's first word; the command must have gone through
        // InitOleDbCommand first.
        FreeOleDbCommandHandle((it*)b);
    }

    internal unsafe static void ReleaseOleDbParameter(MIAdoDotNetOleDbParameter* b)
    {
        FreeOleDbParameterHandle((iw*)b);
    }

    internal unsafe static void ReleaseDataTable(MIAdoDotNetDataTable* b)
    {
        FreeDataTableHandle((im*)b);
    }

    internal unsafe static void ReleaseDataReader(MIAdoDotNetIDataReader* b)
    {
        FreeDataReaderHandle((ip*)b);
    }

    internal unsafe static void ReleaseOleDbConnection(MIAdoDotNetOleDbConnection* b)
    {
        FreeOleDbConnectionHandle((ir*)b);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CreateTable(DSAccessTable* b, AccessUtility.ACCESS_DB_VERSION eCreateDBFlag, mtl.@string* pszTable, uint nColumnCount, MIColumnInfo* pCI, [MarshalAs(UnmanagedType.U1)] bool bTemp)
    {
        // The table holds a pointer to this string at offset 180, so the value is read once to
        // reach the string itself. The strings at 136 and 184 below are embedded directly in the
        // table.
        std.ci* temp = (std.ci*)(*(int*)((byte*)b + 180));
        // A capacity of 8 or more means the first word is a pointer to heap characters; below 8
        // the characters sit inline from offset 0. For example, InitPackInfo's capacity of 7
        // selects the inline branch.
        bool onHeap = 8u <= *(uint*)((byte*)temp + 20);
        char* pchar;
        if (onHeap)
        {
            pchar = (char*)(*(int*)temp);
        }
        else
        {
            pchar = (char*)temp;
        }
        mtl.@string* temp2 = (mtl.@string*)((byte*)b + 136);
        onHeap = 8u <= *(uint*)((byte*)temp2 + 20);
        char* pchar2;
        if (onHeap)
        {
            pchar2 = (char*)(*(int*)temp2);
        }
        else
        {
            pchar2 = (char*)temp2;
        }
        // The caller's table name goes through the same inline-or-heap test before its characters
        // are passed on.
        onHeap = 8u <= *(uint*)((byte*)pszTable + 20);
        char* pcharTable;
        if (onHeap)
        {
            pcharTable = (char*)(*(int*)pszTable);
        }
        else
        {
            pcharTable = (char*)pszTable;
        }
        std.ci* temp3 = (std.ci*)((byte*)b + 184);
        onHeap = 8u <= *(uint*)((byte*)temp3 + 20);
        char* pchar3;
        if (onHeap)
        {
            pchar3 = (char*)(*(int*)temp3);
        }
        else
        {
            pchar3 = (char*)temp3;
        }
        // Passes the int at offset 452, the version flag, the three resolved table strings and the
        // column array to bgw. The short at offset 134 is sign-extended before the cast to uint,
        // so -1 arrives as 4294967295.
        return bgw(*(int*)((byte*)b + 452), eCreateDBFlag, pchar3, pcharTable, nColumnCount, pCI, (uint)(*(short*)((byte*)b + 134)), pchar2, pchar, false);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ProcessCurrentTable(DSAccessTable* b)
    {
        // Offset 60 is the table string that WritePackedRow temporarily replaces. Whatever it
        // holds at call time is what anr receives.
        var temp = (byte*)b + 60;
        bool onHeap = 8u <= *(uint*)(temp + 20);
        char* pchar;
        if (onHeap)
        {
            pchar = (char*)(*(int*)temp);
        }
        else
        {
            pchar = (char*)temp;
        }
        return anr(b, pchar);
    }

    internal unsafe static MIAdoDotNetDataRow* InitDataRow(MIAdoDotNetDataRow* b)
    {
        // Init wrappers allocate an empty handle in place and return the same pointer, so they can
        // initialise a structure inside an expression.
        AllocDataRowHandle((iv*)b);
        return b;
    }

    internal unsafe static void ReleaseDataRow(MIAdoDotNetDataRow* b)
    {
        FreeDataRowHandle((iv*)b);
    }

    internal unsafe static MIAdoDotNetString* InitString(MIAdoDotNetString* b)
    {
        AllocStringHandle((ix*)b);
        return b;
    }

    internal unsafe static void ReleaseString(MIAdoDotNetString* b)
    {
        FreeStringHandle((ix*)b);
    }

    internal unsafe static MIAdoDotNetIDbCommand* InitDbCommand(MIAdoDotNetIDbCommand* b)
    {
        AllocDbCommandHandle((io*)b);
        return b;
    }

    internal unsafe static void ReleaseDbCommand(MIAdoDotNetIDbCommand* b)
    {
        FreeDbCommandHandle((io*)b);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CheckPackType(DSAccessTable* b, ETablePackType ePackType)
    {
        // Returns true for any table and pack type.
        return true;
    }

    internal unsafe static ACCESSTABLE_PACKINFO* InitPackInfo(ACCESSTABLE_PACKINFO* b)
    {
        // Builds an empty inline string at offset 4: capacity 7 (below the heap threshold of 8),
        // length 0, and a zero first character as terminator.
        var temp = (byte*)b + 4;
        *(int*)(temp + 20) = 7;
        *(int*)(temp + 16) = 0;
        *(short*)temp = 0;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool WritePackedRow(DSAccessTable* b, void* pvoidPackInfo, hz* Values, uint* pRowID)
    {
        bool result;
        // With no pack info the method returns false at once, and the string at offset 60 is left
        // unchanged.
        if (pvoidPackInfo == null)
        {
            result = false;
        }
        else
        {
            // Copies the string at offset 240 into the field at 60 for the duration of aoj, then
            // copies the one at 212 back in. The restore runs after aoj returns whatever its
            // result, but it does not run if aoj throws.
            AssignString((std.ci*)((byte*)b + 60), (std.ci*)((byte*)b + 240));
            result = aoj(b, pvoidPackInfo, Values, pRowID);
            AssignString((std.ci*)((byte*)b + 60), (std.ci*)((byte*)b + 212));
        }
        return result;
    }

    internal unsafe static MIAdoDotNetException* InitException(MIAdoDotNetException* b)
    {
        AllocExceptionHandle((iz*)b);
        return b;
    }

    internal unsafe static void ReleaseException(MIAdoDotNetException* b)
    {
        FreeExceptionHandle((iz*)b);
    }

    internal unsafe static MIAdoDotNetOleDbCommand* InitOleDbCommand(MIAdoDotNetOleDbCommand* b)
    {
        AllocOleDbCommandHandle((it*)b);
        return b;
    }

    internal unsafe static MIAdoDotNetIDataReader* InitDataReader(MIAdoDotNetIDataReader* b)
    {
        AllocDataReaderHandle((ip*)b);
        return b;
    }

    internal unsafe static MIAdoDotNetDataColumn* InitDataColumn(MIAdoDotNetDataColumn* b)
    {
        AllocDataColumnHandle((iu*)b);
        return b;
    }

    internal unsafe static void ReleaseDataColumn(MIAdoDotNetDataColumn* b)
    {
        FreeDataColumnHandle((iu*)b);
    }

    internal unsafe static MIAdoDotNetOleDbConnection* InitOleDbConnection(MIAdoDotNetOleDbConnection* b)
    {
        AllocOleDbConnectionHandle((ir*)b);
        return b;
    }

    internal unsafe static MIAdoDotNetSystemType* InitSystemType(MIAdoDotNetSystemType* b)
    {
        AllocTypeHandle((di*)b);
        return b;
    }

    internal unsafe static void ReleaseSystemType(MIAdoDotNetSystemType* b)
    {
        FreeTypeHandle((di*)b);
    }

    internal unsafe static mtl.cl* CopyList(mtl.cl* b, mtl.cl* _Right)
    {
        asl((std.dl*)b, (std.dl*)_Right);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ResetState(DSAccessTable* b)
    {
        *(sbyte*)((byte*)b + 166) = 0;
        return true;
    }

    internal unsafe static MIAdoDotNetOleDbParameter* InitOleDbParameter(MIAdoDotNetOleDbParameter* b)
    {
        AllocOleDbParameterHandle((iw*)b);
        return b;
    }

    internal unsafe static MIAdoDotNetDataTable* InitDataTable(MIAdoDotNetDataTable* b)
    {
        AllocDataTableHandle((im*)b);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool BuildUpdateCommand(DSAccessTable* b, MIAdoDotNetOleDbCommand* cmd, char* pszTblName, char* pszParamName, uint val)
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Remove(0, stringBuilder.Length);
        // The command text starts with zt followed by the table name. A null table pointer adds
        // nothing, because new string on a null char* gives an empty string.
        stringBuilder.Append(new string(zt));
        stringBuilder.Append(new string(pszTblName));
        // new string on a null char* yields String.Empty, so paramName can be built before the null
        // check. The parameter part is appended only when a name is given.
        string paramName = new string(pszParamName);
        if (pszParamName != null)
        {
            // The name is wrapped in zi before and zs then yy after, and this segment is included
            // only when a parameter name exists.
            stringBuilder.Append(new string(zi));
            stringBuilder.Append(paramName);
            stringBuilder.Append(new string(zs));
            stringBuilder.Append(new string(yy));
        }
        // The command's GCHandle is resolved again on each line; every call reaches the same
        // OleDbCommand object.
        PeekOleDbCommand((it*)cmd).CommandText = stringBuilder.ToString();
        // Parameters are cleared even when no new one is added, so parameters left over from an
        // earlier build never remain attached.
        PeekOleDbCommand((it*)cmd).Parameters.Clear();
        if (pszParamName != null)
        {
            // Declared as OleDbType.Integer, and the name must match the one placed in the text so
            // the indexer finds the parameter just added.
            PeekOleDbCommand((it*)cmd).Parameters.Add(paramName, OleDbType.Integer);
            PeekOleDbCommand((it*)cmd).Parameters[paramName].Value = val;
        }
        return true;
    }

    internal unsafe static std.ci* AssignString(std.ci* b, std.ci* _Right)
    {
        // Passes offset 0 and uint.MaxValue as the count to ajp. AssignAll makes exactly the same
        // call.
        return ajp(b, _Right, 0u, 4294967295u);
    }

    internal unsafe static std.ci* AssignString(std.ci* b, char* _Ptr)
    {
        // Counts UTF-16 units up to the zero terminator. For "ab\0" the pointer stops on the
        // terminator, giving length 2; an empty string gives 0 without reading past its first
        // unit. _Ptr must not be null, since its first unit is read.
        char* end = _Ptr;
        bool notEmpty = *(short*)_Ptr != 0;
        if (notEmpty)
        {
            do
            {
                // 2 / 2 is 1, so the pointer moves one char at a time.
                end += 2 / 2;
            } while (*(short*)end != 0);
        }
        uint length = (uint)(end - _Ptr);
        return ajp(b, _Ptr, length);
    }

    internal unsafe static std.ci* AppendAssign(std.ci* b, std.ci* _Right)
    {
        // Same call as AppendString: aqc receives offset 0 and uint.MaxValue as the count.
        return aqc(b, _Right, 0u, 4294967295u);
    }

    internal unsafe static std.ci* AppendAssign(std.ci* b, char* _Ptr)
    {
        char* end = _Ptr;
        bool notEmpty = *(short*)_Ptr != 0;
        if (notEmpty)
        {
            do
            {
                end += 2 / 2;
            } while (*(short*)end != 0);
        }
        uint length = (uint)(end - _Ptr);
        // Hands the measured length to aqc, so the terminator itself is not included.
        return aqc(b, _Ptr, length);
    }

    internal unsafe static std.ci* AppendString(std.ci* b, std.ci* _Right)
    {
        return aqc(b, _Right, 0u, 4294967295u);
    }

    internal unsafe static std.ci* AppendString(std.ci* b, char* _Ptr)
    {
        char* end = _Ptr;
        bool notEmpty = *(short*)_Ptr != 0;
        if (notEmpty)
        {
            do
            {
                end += 2 / 2;
            } while (*(short*)end != 0);
        }
        uint length = (uint)(end - _Ptr);
        return aqc(b, _Ptr, length);
    }

    internal unsafe static std.ci* AssignAll(std.ci* b, std.ci* _Right)
    {
        return ajp(b, _Right, 0u, 4294967295u);
    }

    internal unsafe static uint StringLength(std.ci* b)
    {
        // Reads the length word at offset 16, the same layout whose offset 20 the table methods
        // test. For an InitPackInfo string this returns 0.
        return (uint)(*(int*)((byte*)b + 16));
    }

    internal unsafe static uint FindString(std.ci* b, char* _Ptr, uint _Off)
    {
        char* end = _Ptr;
        bool notEmpty = *(short*)_Ptr != 0;
        if (notEmpty)
        {
            do
            {
                end += 2 / 2;
            } while (*(short*)end != 0);
        }
        uint length = (uint)(end - _Ptr);
        // The search text is measured the same way as in AssignString, and the start offset is
        // forwarded unchanged to aqe.
        return aqe(b, _Ptr, _Off, length);
    }

    internal unsafe static uint FindStringReverse(std.ci* b, char* _Ptr, uint _Off)
    {
        char* end = _Ptr;
        bool notEmpty = *(short*)_Ptr != 0;
        if (notEmpty)
        {
            do
            {
                end += 2 / 2;
            } while (*(short*)end != 0);
        }
        uint length = (uint)(end - _Ptr);
        // Same measurement as FindString; the pointer, start offset and length go to aju instead.
        return aju(b, _Ptr, _Off, length);
    }

    /// <summary>
    /// The handle is created with a null target, so Get returns null until SetDataTable stores a
    /// table.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static im* AllocDataTableHandle(im* b)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return b;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeDataTableHandle(im* b)
    {
        // Rebuilds the GCHandle from the stored 32-bit value and frees it. The slot is then zeroed
        // so that it no longer refers to the freed handle.
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Free();
        *(int*)b = 0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static im* SetDataTable(im* b, DataTable t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        // Replacing the Target keeps the same handle value, so copies of the slot see the new
        // table.
        gchandle.Target = t;
        return b;
    }

    [SecuritySafeCritical]
    internal unsafe static DataTable GetDataTable(im* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        // Null if nothing has been set; any non-DataTable target makes the cast throw
        // InvalidCastException.
        return (DataTable)gchandle.Target;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static io* AllocDbCommandHandle(io* b)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return b;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeDbCommandHandle(io* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Free();
        *(int*)b = 0;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static io* SetDbCommand(io* b, IDbCommand t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Target = t;
        return b;
    }

    [SecuritySafeCritical]
    internal unsafe static IDbCommand GetDbCommand(io* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        return (IDbCommand)gchandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static IDbCommand PeekDbCommand(io* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        // Same read and cast as GetDbCommand.
        return (IDbCommand)gchandle.Target;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static ip* AllocDataReaderHandle(ip* b)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return b;
    }

    /// <summary>
    /// This overload allocates the handle with the reader already set as its target, so no
    /// SetDataReader call is needed.
    /// </summary>
    internal unsafe static ip* AllocDataReaderHandle(ip* b, IDataReader t)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt32();
        return b;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeDataReaderHandle(ip* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Free();
        *(int*)b = 0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ip* SetDataReader(ip* b, IDataReader t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Target = t;
        return b;
    }

    internal unsafe static ip* SetDataReader(ip* b, ip* r)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        // After this, both handles refer to the same reader object, but each handle still has to
        // be freed on its own.
        gchandle.Target = GetDataReader(r);
        return b;
    }

    [SecuritySafeCritical]
    internal unsafe static IDataReader GetDataReader(ip* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        return (IDataReader)gchandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static IDataReader PeekDataReader(ip* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        // Identical to GetDataReader.
        return (IDataReader)gchandle.Target;
    }

    /// <summary>
    /// Holds any object, so GetObject returns the target uncast.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static iq* AllocObjectHandle(iq* b)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return b;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeObjectHandle(iq* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Free();
        *(int*)b = 0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static iq* SetObject(iq* b, object t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Target = t;
        return b;
    }

    [SecuritySafeCritical]
    internal unsafe static object GetObject(iq* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        return gchandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static object PeekObject(iq* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        return gchandle.Target;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static ir* AllocOleDbConnectionHandle(ir* b)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return b;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeOleDbConnectionHandle(ir* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Free();
        *(int*)b = 0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ir* SetOleDbConnection(ir* b, OleDbConnection t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Target = t;
        return b;
    }

    [SecuritySafeCritical]
    internal unsafe static OleDbConnection GetOleDbConnection(ir* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        return (OleDbConnection)gchandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static OleDbConnection PeekOleDbConnection(ir* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        return (OleDbConnection)gchandle.Target;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static it* AllocOleDbCommandHandle(it* b)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return b;
    }

    /// <summary>
    /// Allocates with the command as target in one step, like the reader overload above.
    /// </summary>
    internal unsafe static it* AllocOleDbCommandHandle(it* b, OleDbCommand t)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt32();
        return b;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeOleDbCommandHandle(it* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Free();
        *(int*)b = 0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static it* SetOleDbCommand(it* b, OleDbCommand t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Target = t;
        return b;
    }

    internal unsafe static it* SetOleDbCommand(it* b, it* r)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        // Shares r's command with b. Freeing r's handle later does not clear b's target.
        gchandle.Target = GetOleDbCommand(r);
        return b;
    }

    [SecuritySafeCritical]
    internal unsafe static OleDbCommand GetOleDbCommand(it* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        return (OleDbCommand)gchandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static OleDbCommand PeekOleDbCommand(it* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        // Used by BuildUpdateCommand; same read and cast as GetOleDbCommand.
        return (OleDbCommand)gchandle.Target;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static iu* AllocDataColumnHandle(iu* b)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return b;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeDataColumnHandle(iu* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Free();
        *(int*)b = 0;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static iu* SetDataColumn(iu* b, DataColumn t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Target = t;
        return b;
    }

    [SecuritySafeCritical]
    internal unsafe static DataColumn GetDataColumn(iu* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        return (DataColumn)gchandle.Target;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static iv* AllocDataRowHandle(iv* b)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return b;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeDataRowHandle(iv* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Free();
        *(int*)b = 0;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static iv* SetDataRow(iv* b, DataRow t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Target = t;
        return b;
    }

    [SecuritySafeCritical]
    internal unsafe static DataRow GetDataRow(iv* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        return (DataRow)gchandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static DataRow PeekDataRow(iv* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        return (DataRow)gchandle.Target;
    }

    /// <summary>
    /// Type handles have Alloc, Free and Set here, but no getter.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static di* AllocTypeHandle(di* b)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return b;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeTypeHandle(di* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Free();
        *(int*)b = 0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static di* SetType(di* b, Type t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Target = t;
        return b;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static iw* AllocOleDbParameterHandle(iw* b)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return b;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeOleDbParameterHandle(iw* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Free();
        *(int*)b = 0;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static iw* SetOleDbParameter(iw* b, OleDbParameter t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Target = t;
        return b;
    }

    [SecuritySafeCritical]
    internal unsafe static OleDbParameter GetOleDbParameter(iw* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        return (OleDbParameter)gchandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static OleDbParameter PeekOleDbParameter(iw* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        return (OleDbParameter)gchandle.Target;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static ix* AllocStringHandle(ix* b)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return b;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeStringHandle(ix* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Free();
        *(int*)b = 0;
    }

    /// <summary>
    /// The managed string is stored by reference, so GetString returns that same object.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static ix* SetString(ix* b, string t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Target = t;
        return b;
    }

    [SecuritySafeCritical]
    internal unsafe static string GetString(ix* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        return (string)gchandle.Target;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static iy* AllocStringBuilderHandle(iy* b)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return b;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeStringBuilderHandle(iy* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Free();
        *(int*)b = 0;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static iy* SetStringBuilder(iy* b, StringBuilder t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Target = t;
        return b;
    }

    [SecuritySafeCritical]
    internal unsafe static StringBuilder GetStringBuilder(iy* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        return (StringBuilder)gchandle.Target;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static iz* AllocExceptionHandle(iz* b)
    {
        *(int*)b = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return b;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeExceptionHandle(iz* b)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Free();
        *(int*)b = 0;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static iz* SetException(iz* b, Exception t)
    {
        GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Target = t;
        return b;
    }

    internal unsafe static std.dq* ListBegin(std.dl* b, std.dq* i)
    {
        *(int*)i = *(int*)b;
        return i;
    }

    internal unsafe static std.dq* ListEnd(std.dl* b, std.dq* i)
    {
        *(int*)i = *(int*)((byte*)b + 4);
        return i;
    }

    internal unsafe static mtl.il* InitVector(mtl.il* b, mtl.ja* _a)
    {
        *(int*)b = (*(int*)((byte*)b + 4)) = (*(int*)((byte*)b + 8)) = 0;
        return b;
    }

    internal unsafe static std.jd* VectorBegin(std.jc* b, std.jd* i)
    {
        *(int*)i = *(int*)b;
        return i;
    }

    internal unsafe static std.jd* VectorEnd(std.jc* b, std.jd* i)
    {
        *(int*)i = *(int*)((byte*)b + 4);
        return i;
    }

    internal unsafe static uint VectorSize(std.jc* b)
    {
        // Subtraction binds tighter than the shift, so this is (end - begin) / 4. For example,
        // begin 1000 and end 1016 give 16 bytes, which is 4 four-byte elements.
        return (uint)(*(int*)((byte*)b + 4) - *(int*)b >> 2);
    }
}
