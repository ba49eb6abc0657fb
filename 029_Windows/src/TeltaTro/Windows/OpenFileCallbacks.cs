/*
 * Declares the delegates the open-file dialog uses for help, OK, results, table-type and dbms
 * listing events, and a holder with one field per event. Connection, owner and table lookups come
 * in pairs: the Internal form fills native lists from native strings, the other fills an ArrayList
 * from managed strings.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;

namespace TeltaTro.Windows
{
    /// <summary>
    /// This delegate alone sits in TeltaTro.Windows, so the global OpenFileCallbacks class must
    /// name it fully.
    /// </summary>
    public unsafe delegate bool NewConnectionProc();
}

//
// Delegate definitions
//

unsafe
internal delegate bool
FileOkProc();

unsafe
public delegate bool
TableTypeChangedProc();

unsafe
internal delegate bool
FilterTableTypeProc();

unsafe
internal delegate bool
GetConnectionsProcInternal(NativeConnList*  connectionList);

unsafe
internal delegate bool
GetConnectionsProc(ArrayList connectionList);

unsafe
internal delegate bool
GetOwnersProcInternal(NativeOwnerList* ownerList, NativeString* connection);

unsafe
internal delegate bool
GetOwnersProc(ArrayList ownerList, string connection);

unsafe
internal delegate bool
GetTablesProcInternal(NativeTableList*  tableList, NativeString* connection, NativeString* owner);

unsafe
internal delegate bool
GetTablesProc(ArrayList tableList, string connection, string owner);

unsafe
internal delegate void
HelpProc();

/// <summary>
/// Its signature matches OpenFileDlgInternal.SetResultsCallback, which stores either file or dbms
/// results from the tagOFR.
/// </summary>
unsafe
internal delegate bool
SetResultsProc(tagOFR* results);

unsafe
internal class OpenFileCallbacks
{
    /// <summary>
    /// Each assignment repeats the runtime default, so any callback left unset stays null.
    /// </summary>
    public OpenFileCallbacks()
    {
        helpProc          = null;
        fileOkProc        = null;
        getConnectionsProc= null;
        getOwnersProc     = null;
        getTablesProc     = null;
        setResultsProc    = null;
        newConnectionProc = null;
        filterTableTypeProc = null;
        tableTypeChangedProc = null;
    }

    public HelpProc                   helpProc;
    public FileOkProc                 fileOkProc;
    public GetConnectionsProcInternal getConnectionsProc;
    public GetOwnersProcInternal      getOwnersProc;
    public GetTablesProcInternal      getTablesProc;
    public SetResultsProc             setResultsProc;
    public FilterTableTypeProc filterTableTypeProc;
    public TableTypeChangedProc tableTypeChangedProc;
    public TeltaTro.Windows.NewConnectionProc newConnectionProc;
}
