using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// The host's open tables and windows.
    /// </summary>
    public class MiUtility
    {
        private static readonly MiUtility _instance = new MiUtility();

        private MiUtility()
        {
        }

        public static MiUtility Instance
        {
            get { return _instance; }
        }

        /// <summary>Raised when the host opens or closes a table.</summary>
        public event EventHandler<TableActionEventAgrs> TableAddRemoveEvent;

        /// <summary>The tables open in the host, in the host's order.</summary>
        public IList<IMiTable> TableList
        {
            get
            {
                int count = int.Parse(MiMapBasicUtility.EvalMapBasicCommand("NumTables()"), CultureInfo.InvariantCulture);
                var tables = new List<IMiTable>();
                for (int i = 1; i <= count; i++)
                {
                    tables.Add(new MiTable(MiMapBasicUtility.EvalMapBasicCommand(string.Format("TableInfo({0}, 1)", i))));
                }

                return tables;
            }
        }

        /// <summary>The host's windows.</summary>
        public IEnumerable<IWindowInfo> WindowList
        {
            get { return MiApplication.MiApp.Windows; }
        }

        /// <summary>The front window of the host, or null when there is none.</summary>
        public object CurrentActiveWindow
        {
            get
            {
                int windowId = int.Parse(MiMapBasicUtility.EvalMapBasicCommand("FrontWindow()"), CultureInfo.InvariantCulture);
                return windowId == 0 ? null : new MiWindow(windowId);
            }
        }
    }

    /// <summary>A host window and the document (raster file) it shows.</summary>
    public class MiWindow
    {
        public MiWindow(int windowId)
        {
            WindowId = windowId;
        }

        public int WindowId { get; private set; }

        /// <summary>The raster file of the window's table, or the table's file for other tables.</summary>
        public string WindowDocumentName
        {
            get
            {
                string alias = MiMapBasicUtility.EvalMapBasicCommand(string.Format("WindowInfo({0}, WIN_INFO_TABLE)", WindowId));
                var table = new MiTable(alias);
                return table.IsRasterImage ? table.ImageFileName : table.TableFileName;
            }
        }
    }

    /// <summary>Whether a table was opened or closed.</summary>
    public enum TableActionType
    {
        Added,
        Removed
    }

    public class TableActionEventAgrs : EventArgs
    {
        public TableActionType ActionType { get; set; }

        public IMiTable Table { get; set; }
    }

    /// <summary>
    /// The host's current selection: whether there is one, the rectangle it covers, and a copy of
    /// it saved as a table for the engine to read.
    /// </summary>
    public class MiSelectionUtility
    {
        /// <summary>Whether something is selected.</summary>
        public bool CheckSelection()
        {
            return SelectedRows() > 0;
        }

        /// <summary>Whether exactly one object, a rectangle, is selected.</summary>
        public bool CheckRectangleSelected()
        {
            return SelectedRows() == 1
                   && MiMapBasicUtility.EvalMapBasicCommand("ObjectInfo(Selection.Obj, OBJ_INFO_TYPE)") == "OBJ_TYPE_RECT";
        }

        /// <summary>
        /// Origin X, origin Y, extent X and extent Y of the selected rectangle in
        /// <paramref name="coordSys"/>, formatted with <paramref name="decimalFormat"/>.
        /// </summary>
        public string[] GetSelectedRectangleCoordinates(int windowId, string coordSys, string decimalFormat)
        {
            if (!string.IsNullOrEmpty(coordSys))
            {
                MiMapBasicUtility.ExecuteMapBasicCommand("Set " + coordSys);
            }

            Func<string, string> eval = expression => MiMapBasicUtility.EvalMapBasicCommand(
                string.Format("Format$({0}, {1})", expression, decimalFormat));
            return new[]
            {
                eval("ObjectGeography(Selection.Obj, OBJ_GEO_MINX)"),
                eval("ObjectGeography(Selection.Obj, OBJ_GEO_MINY)"),
                eval("ObjectGeography(Selection.Obj, OBJ_GEO_MAXX) - ObjectGeography(Selection.Obj, OBJ_GEO_MINX)"),
                eval("ObjectGeography(Selection.Obj, OBJ_GEO_MAXY) - ObjectGeography(Selection.Obj, OBJ_GEO_MINY)")
            };
        }

        /// <summary>
        /// Saves the selection as a new table in <paramref name="directory"/> and returns its path.
        /// </summary>
        public string CreateTempTableFromSelection(int firstRow, int lastRow, string directory)
        {
            string path = System.IO.Path.Combine(directory, Guid.NewGuid().ToString("N") + ".tab");
            MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Commit Table Selection As \"{0}\" TYPE NATIVE", path.Replace("\"", "\"\"")));
            return path;
        }

        private static int SelectedRows()
        {
            return int.Parse(MiMapBasicUtility.EvalMapBasicCommand("SelectionInfo(SEL_INFO_NROWS)"), CultureInfo.InvariantCulture);
        }
    }
}
