// Stand-in for the desktop host program's dialogs and preference windows (TeltaTro.Controls.Dialogs,
// TeltaTro.Controls.Windows): the screens its application object opens. The host's screens are not
// rebuilt: each stand-in takes what it is given and, shown, answers as a dialog the user cancelled
// (ShowDialog and ShowModalDialog give false; nothing is drawn).
using System;
using System.Collections.Generic;
using System.Windows;
using TeltaTro.Controls.Models;
using TeltaTro.Data;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.Controls.Dialogs
{
    /// <summary>
    /// A host dialog: owned by a window, shown modally (or modeless), cancelled here.
    /// </summary>
    public class HostDialog : IDisposable
    {
        public Window Owner { get; set; }

        public Visibility Visibility { get; set; }

        public bool? ShowDialog() { return false; }

        public bool? ShowModalDialog(IntPtr owner, bool noSystemMenu = false) { return false; }

        public void Show() { }

        public bool Focus() { return false; }

        public void Dispose() { }
    }

    public class InputDialog : HostDialog
    {
        public InputDialog(IWindowList windows, ICatalog catalog, IMaps maps, InputDialogModel model) { }
    }

    public class ProjectionDialog : HostDialog
    {
        public ProjectionDialog(string title, IDictionary<string, object> settings, int row, IMap map)
        {
            Row = row;
        }

        public int Row { get; }
    }

    public class LayoutPreferences : HostDialog
    {
    }

    public class SelectByLocationDialog : HostDialog
    {
        public SelectByLocationDialog(ITeltaTroApplication application, ICatalog catalog, string distanceUnits, bool initWithSelection) { }

        public ITeltaTroScript Script { get { return null; } }
    }

    public class SelectByAttributeDialog : HostDialog
    {
        public SelectByAttributeDialog(ITeltaTroApplication application, ICatalog catalog, bool initWithSelection, ITeltaTroScript script) { }

        /// <summary>
        /// The one modeless instance.
        /// </summary>
        public static SelectByAttributeDialog INSTANCE { get; set; }

        public void UpdateDialog(ITeltaTroApplication application, ICatalog catalog, bool initWithSelection, ITeltaTroScript script) { }
    }

    public class LayerTimeDialog : HostDialog
    {
        public LayerTimeDialog(ITeltaTroApplication application, ICatalog catalog, int mapWindowId, int layerId, bool returnStatementOnly, bool lookupLayer) { }

        /// <summary>
        /// The statement that applies the chosen time settings.
        /// </summary>
        public string ExecutingMB { get { return null; } }
    }

    public class SymbolsDialog : HostDialog
    {
        public SymbolsDialog(SymbolProperties symbol, uint mixedProperties)
        {
            SymbolPropery = symbol;
        }

        public SymbolProperties SymbolPropery { get; }

        public uint ChangedMixedProperties { get { return 0; } }
    }

    public class ExportTimeSeriesDialog : HostDialog
    {
        public ExportTimeSeriesDialog(IntPtr mapWindow) { }
    }

    /// <summary>
    /// The dialog that opens several tables of a database connection.
    /// </summary>
    public class DBMSOpenMultipleTablesDialog
    {
        public class DBMSTableDef
        {
        }

        public class DBMSColumn
        {
        }
    }

    public interface IDBMSOpenMultipleTablesController
    {
    }

    public class BuildAggregationQueryDialog : HostDialog
    {
        public BuildAggregationQueryDialog(ITeltaTroApplication application, Connection connection, DBMSOpenMultipleTablesDialog.DBMSTableDef table, IEnumerable<DBMSOpenMultipleTablesDialog.DBMSColumn> columns, IDBMSOpenMultipleTablesController controller, bool aggregation) { }
    }
}

namespace TeltaTro.Controls.Windows
{
    public class WindowStatePreferences : Dialogs.HostDialog
    {
    }

    public class ExplorerPreferences : Dialogs.HostDialog
    {
    }

    public class WorkspacePreferences : Dialogs.HostDialog
    {
    }

    public class MapBasicWindowPreferences : Dialogs.HostDialog
    {
    }

    public class TaskManagerPreferences : Dialogs.HostDialog
    {
    }

    public class WindowListPreferences : Dialogs.HostDialog
    {
    }
}

namespace TeltaTro.Controls
{
    /// <summary>
    /// The dialog that asks which view the application starts with.
    /// </summary>
    public class PreferredView : Dialogs.HostDialog
    {
        public PreferredView(Window owner, string title) { }

        public short SelectedView { get { return 0; } }
    }

    /// <summary>
    /// The symbol style a symbol dialog edits.
    /// </summary>
    public class SymbolProperties
    {
    }
}

namespace TeltaTro.Data
{
    /// <summary>
    /// A connection to a database.
    /// </summary>
    public class Connection
    {
    }
}
