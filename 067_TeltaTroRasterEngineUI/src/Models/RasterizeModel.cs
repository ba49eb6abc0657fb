/*
 * Holds the state of a rasterize dialog: the open vector tables, the chosen table, column,
 * operator, units, projection and output grid type, plus a derived cell size and grid dimensions.
 * Choosing a table through the constructor, AddTable, OpenHiddenTable or the SelectedVectorTable
 * setter copies its coordinate system name and clause. Setting a non-empty coordinate system then
 * recomputes the cell size from the table's extent, which in turn recomputes Rows and Columns. The
 * cell size is the longer of the table's height and width divided by 500, and rows and columns are
 * each extent divided by that size, truncated. Choosing a column decides whether the output grid
 * is numeric or classified, and only a few setters raise change notifications.
 */
namespace TeltaTro.RasterEngine.UI.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;

    using TeltaTro.RasterEngine.Common;
    using TeltaTro.RasterEngine.Models;
    using TeltaTro.RasterEngine.OM;
    using TeltaTro.Types;
    using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;
    using TeltaTro.RasterEngine.UI.ViewModels;

    public class RasterizeModel : NotifyPropertyBase
    {
        /// <summary>
        /// Zero means not yet computed; the CellSize getter then derives it lazily from the
        /// selected table.
        /// </summary>
        private double _cellSize;
        /// <summary>
        /// Extent of the selected table in the current coordinate system, written only by
        /// CalculateCellSize and read by CalculateRowsAndColumns, so a cell size set before any
        /// calculation yields 0 rows and 0 columns.
        /// </summary>
        private double _height;
        private List<string> _projectionCategories;
        private List<string> _projectionSubCategories;
        private string _selectedProjectionCategory;
        private string _selectedProjectSubCategory;
        public TeltaTro.RasterEngine.Common.RasterizeOperator _selectedRasterizeOperator;
        private IMiTable _selectedVectorTable;
        private double _width;
        private bool isNullBackground = true;
        private ColumnDetail _selectedColumn;
        private uint _rows;
        private uint _columns;
        private RasterizeForegroundValueType _selectOverlayType = RasterizeForegroundValueType.FromColumn;
        private TeltaTroUnitCode unitcode = TeltaTroUnitCode.Meters;
        /// <summary>
        /// Created here so the constructor's AddTable calls have a list to append to.
        /// </summary>
        private IList<IMiTable> _vectorTables = new List<IMiTable>();

        private string _cordinateSystem = string.Empty;
        private string _coordsysClause = string.Empty;

        /// <summary>
        /// Starts as the localized numeric label; the SelectedColumn setter overwrites it, and
        /// SelectedOutputGridType only exposes it once a column is chosen.
        /// </summary>
        private string _selectedOutPutGridType = TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("Rasterize_Numeric");

        /// <summary>
        /// Each table goes through AddTable, so tables whose alias is already listed are skipped
        /// and each one becomes the selection in turn; after construction the last table enumerated
        /// is selected, or none if the sequence is empty.
        /// </summary>
        public RasterizeModel(IEnumerable<IMiTable> vectorTables)
        {
            foreach (var miTable in vectorTables)
            {
                this.AddTable(miTable);
            }
        }

        public IEnumerable<IMiTable> VectorTables
        {
            get
            {
                return this._vectorTables;
            }
            set
            {
                // Copies the sequence into a new list so later AddTable and RemoveTable calls
                // change the model's own list; the current selection is left as it is.
                var tables = value.ToList();
                this._vectorTables = tables;
            }
        }

        /// <summary>
        /// Tables are unique by TableAlias: a table whose alias is already listed is not added
        /// again, yet the passed instance still becomes the selection, which refreshes the
        /// coordinate system and the cell size.
        /// </summary>
        public void AddTable(IMiTable table)
        {
            var miTable =
                _vectorTables.FirstOrDefault(
                    x => x.TableAlias == table.TableAlias);
            if (miTable == null)
            {
                this._vectorTables.Add(table);
            }

            this.SelectedVectorTable = table;
        }

        /// <summary>
        /// Returns true when a table with the same alias is listed; the removal from the list
        /// itself goes by the passed instance.
        /// </summary>
        public bool RemoveTable(IMiTable table)
        {
            var isTableRemoved = false;

            var miTable =
                _vectorTables.FirstOrDefault(
                    x => x.TableAlias == table.TableAlias);
            if (miTable != null)
            {
                this._vectorTables.Remove(table);
                isTableRemoved = true;
            }

            return isTableRemoved;
        }

        public IMiTable SelectedVectorTable
        {
            get
            {
                return this._selectedVectorTable;
            }
            // Null clears the selection but keeps the previous coordinate system and clause; a
            // non-null table pushes its name through CoOrdinateSystem, whose setter recomputes
            // CellSize, Rows and Columns.
            set
            {
                this._selectedVectorTable = value;
                if (_selectedVectorTable != null)
                {
                    this.CoOrdinateSystem = _selectedVectorTable.CoOrdinateName;
                    this.CoordSysCaluse = _selectedVectorTable.CoordsysClause;
                }
            }
        }

        /// <summary>
        /// Name/value pairs for every RasterizeForegroundValueType member, built anew on each read
        /// for binding; the name is the enum identifier, not a localized string.
        /// </summary>
        public List<KeyValuePair<string, int>> OverlayTypes
        {
            get
            {
                var list = new List<KeyValuePair<string, int>>();

                foreach (RasterizeForegroundValueType val in Enum.GetValues(typeof(RasterizeForegroundValueType)))
                {
                    list.Add(new KeyValuePair<string, int>(Convert.ToString(val), (int)val));
                }

                return list;
            }
        }

        public double OverlayFixedValue { get; set; }


        /// <summary>
        /// Offers only the logical, character and numeric columns of the selected table, and
        /// returns null rather than an empty sequence when no table is selected. The filter is
        /// deferred, so it reflects the table's columns at the time it is enumerated.
        /// </summary>
        public IEnumerable<ColumnDetail> ColumnList
        {
            get
            {
                if (SelectedVectorTable != null)
                {
                    return
                        SelectedVectorTable.Columns.Where(
                            x => x.ColumnType == ColumnType.Logical
                            || x.ColumnType == ColumnType.Character
                            || x.ColumnType == ColumnType.Decimal
                            || x.ColumnType == ColumnType.SmallInt
                            || x.ColumnType == ColumnType.Integer
                            || x.ColumnType == ColumnType.Float);
                }

                return null;
            }
        }

        /// <summary>
        /// Same pattern as OverlayTypes, over every RasterizeOperator member.
        /// </summary>
        public List<KeyValuePair<string, int>> RasterizeOperators
        {
            get
            {
                var list = new List<KeyValuePair<string, int>>();

                foreach (RasterizeOperator val in Enum.GetValues(typeof(RasterizeOperator)))
                {
                    list.Add(new KeyValuePair<string, int>(Convert.ToString(val), (int)val));
                }

                return list;
            }
        }

        public TeltaTro.RasterEngine.Common.RasterizeOperator SelectedRasterizeOperator
        {
            get
            {
                return _selectedRasterizeOperator;
            }
            set
            {
                this._selectedRasterizeOperator = value;
            }
        }

        /// <summary>
        /// Lists only the units that GetAllSpatialUnits returns, not every TeltaTroUnitCode member.
        /// </summary>
        public List<KeyValuePair<string, int>> TeltaTroUnitCodes
        {
            get
            {
                var list = new List<KeyValuePair<string, int>>();

                foreach (TeltaTroUnitCode val in TeltaTroUnitCodeExtensions.GetAllSpatialUnits())
                {
                    list.Add(new KeyValuePair<string, int>(Convert.ToString(val), (int)val));
                }

                return list;
            }
        }


        public TeltaTroUnitCode DestinationUnit
        {
            get
            {
                return unitcode;
            }
            set
            {
                unitcode = value;
                NotifyPropertyChanged("DestinationUnit");
            }
        }

        public double BackgroundValue { get; set; }

        public bool IsNullBackGroundValue
        {
            get { return isNullBackground; }
            set { isNullBackground = value; }
        }

        /// <summary>
        /// Loads the projection definitions and copies their headers on the first read only; later
        /// reads return the cached list.
        /// </summary>
        public List<string> ProjectionCategories
        {
            get
            {
                if (null == _projectionCategories)
                {
                    _projectionCategories = new List<string>();
                    ProjectionManager.LoadTeltaTroProjections();
                    _projectionCategories.AddRange(ProjectionManager.ProjectionHeaders);
                }

                return _projectionCategories;
            }
        }

        public string SelectedProjectionCategory
        {
            get
            {
                return _selectedProjectionCategory;
            }
            set
            {
                _selectedProjectionCategory = value;
            }
        }

        public List<string> ProjectionSubCategories
        {
            get
            {
                // Rebuilt on every read so it follows SelectedProjectionCategory; empty when no
                // category is chosen.
                _projectionSubCategories = new List<string>();
                if (!string.IsNullOrEmpty(SelectedProjectionCategory))
                {
                    _projectionSubCategories.AddRange(ProjectionManager.GetProjectionSubCategories(SelectedProjectionCategory));
                }
                return _projectionSubCategories;
            }
        }

       
        public string SelectedProjectionSubCategory
        {
            get
            {
                // A null selection defaults to the selected table's coordinate system name on
                // first read and then keeps that value even if the table changes later.
                if (_selectedProjectSubCategory == null)
                {
                    if (SelectedVectorTable != null)
                    {
                        _selectedProjectSubCategory = SelectedVectorTable.CoOrdinateName;
                    }
                }

                return _selectedProjectSubCategory;
            }
            set
            {
                _selectedProjectSubCategory = value;
            }
        }

        public string CoOrdinateSystem
        {
            get
            {
                // An empty coordinate system falls back to the selected table's name, which is
                // then cached.
                if (string.IsNullOrEmpty(_cordinateSystem) && SelectedVectorTable != null)
                {
                    _cordinateSystem = SelectedVectorTable.CoOrdinateName;
                }

                return _cordinateSystem;
            }
            set
            {
                _cordinateSystem = value;
                // Setting null or empty only stores the value; a non-empty name recomputes
                // CellSize, which needs a selected table because CalculateCellSize reads its
                // extent.
                if (!string.IsNullOrEmpty(_cordinateSystem))
                {
                    this.CellSize = CalculateCellSize();
                }
            }
        }

        public string CoordSysCaluse
        {
            get
            {
                // Same fallback as CoOrdinateSystem, but setting the clause never recomputes the
                // cell size.
                if (string.IsNullOrEmpty(_coordsysClause) && SelectedVectorTable != null)
                {
                    _coordsysClause = SelectedVectorTable.CoordsysClause;
                }

                return _coordsysClause;
            }
            set { _coordsysClause = value; }
        }

        public ColumnDetail SelectedColumn
        {
            get
            {
                return _selectedColumn;
            }
            set
            {
                // Classified is the default; logical, integer, small-integer, float and decimal
                // columns switch it to numeric, so a character column or a null column leaves it
                // classified. Example: an Integer column gives the numeric label.
                _selectedColumn = value;
                _selectedOutPutGridType = TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("Rasterize_Classified");
                if (SelectedColumn != null &&
                    (SelectedColumn.ColumnType == ColumnType.Logical ||
                    SelectedColumn.ColumnType == ColumnType.Integer ||
                    SelectedColumn.ColumnType == ColumnType.Float ||
                    SelectedColumn.ColumnType == ColumnType.SmallInt ||
                    SelectedColumn.ColumnType == ColumnType.Decimal))
                {
                    _selectedOutPutGridType = TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("Rasterize_Numeric");
                }

                // SelectedOutputGridType is derived here rather than through its own setter, so
                // its change must be announced from this setter.
                this.NotifyPropertyChanged(() => SelectedOutputGridType);

            }
        }

        public double CellSize
        {
            get
            {
                // Lazy path: a zero cell size with a selected table is computed now, and Rows and
                // Columns are refreshed with it.
                if (_cellSize == 0 && this.SelectedVectorTable != null)
                {
                    _cellSize = CalculateCellSize();
                    this.CalculateRowsAndColumns(_cellSize);
                }

                return _cellSize;
            }
            set
            {

                _cellSize = value;
                // Zero is stored but leaves Rows and Columns at their previous values, and the
                // next read will compute a fresh size.
                if (value != 0)
                {
                    this.CalculateRowsAndColumns(_cellSize);
                }

            }
        }

        /// <summary>
        /// Divides the stored extent by the cell size and truncates. Example: height 1000, width
        /// 2500 and cell size 5 give 200 rows and 500 columns. Each quotient must be a non-negative
        /// whole number within uint range for uint.Parse to succeed.
        /// </summary>
        private void CalculateRowsAndColumns(double cellSize)
        {
            if (cellSize != 0)
            {
                double rows = _height / cellSize;
                _rows = uint.Parse(Math.Truncate(rows).ToString());
                double columns = _width / cellSize;
                _columns = uint.Parse(Math.Truncate(columns).ToString());
            }
        }
        /// <summary>
        /// Stores the table's height and width in the current coordinate system as a side effect,
        /// then divides the longer side by 500 so the grid has about 500 cells along it. Example:
        /// height 1000 and width 2500 give 2500 / 500 = 5. Needs SelectedVectorTable to be
        /// non-null.
        /// </summary>
        private double CalculateCellSize()
        {
            _height = this.SelectedVectorTable.GetTableHeight(this.CoOrdinateSystem);
            _width = this.SelectedVectorTable.GetTableWidth(this.CoOrdinateSystem);

            var size = _height;
            if (_width > _height)
            {
                size = _width;
            }

            return (double)decimal.Divide(decimal.Parse(size.ToString()), new decimal(500));
        }

        /// <summary>
        /// Built anew on each read, classified first; these are the same resource strings that
        /// SelectedColumn assigns, so a bound selection matches them by value.
        /// </summary>
        public List<string> OutputGridTypes
        {
            get
            {
                return new List<string>
                {
                    TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("Rasterize_Classified"),
                    TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("Rasterize_Numeric")
                };
            }
        }

        /// <summary>
        /// Only paths ending in .tab, in any letter case, are opened; any other path returns null
        /// without running a command. Every failure, including a raster-only table or a table not
        /// found after opening, is caught and yields null.
        /// </summary>
        public IMiTable OpenHiddenTable(string fullfilePath)
        {
            IMiTable tableopen = null;

            try
            {
                if (string.Equals(Path.GetExtension(fullfilePath), ".tab", StringComparison.CurrentCultureIgnoreCase))
                {
                    string mapCommand = @"Open Table ""{0}""";
                    // The table is opened through a MapBasic Open Table command and then looked up
                    // by file name among the open tables; First throws if none matches, which ends
                    // in a null result.
                    MiApplication.MiApp.RunMapBasicCommand(string.Format(mapCommand, fullfilePath), true);
                    tableopen = MiUtility.Instance.TableList.First(
                        x => string.Equals(x.TableFileName, fullfilePath, StringComparison.CurrentCultureIgnoreCase));

                    // A raster image that is not also a vector table is closed again before the
                    // throw, so it is not left open.
                    if (tableopen.IsRasterImage && !tableopen.IsVectorTable)
                    {
                        string mapBasic = string.Format("Close Table {0}", tableopen.TableAlias);
                        MiApplication.MiApp.RunMapBasicCommand(mapBasic, true);
                        throw new Exception(TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("Rasterize_InvalidVector"));
                    }

                    // AddTable skips the table if its alias is already listed and selects it,
                    // which refreshes the coordinate system and the cell size.
                    this.AddTable(tableopen);
                    this.SelectedVectorTable = tableopen;
                }
            }
            catch (Exception)
            {
                tableopen = null;
            }
            return tableopen;
        }

        /// <summary>
        /// Gets or sets the SelectedOutputGridType
        /// </summary>
        public string SelectedOutputGridType
        {
            get
            {
                // Hides the stored value until a column is chosen, so with no column this reads
                // null and IsSelectedOutputGirdIsClassified is false.
                if (this.SelectedColumn == null)
                {
                    return null;
                }
                return _selectedOutPutGridType;
            }
            set
            {
                _selectedOutPutGridType = value;
            }
        }

        /// <summary>
        /// Gets the IsSelectedOutputGirdIsClassified
        /// </summary>
        public bool IsSelectedOutputGirdIsClassified
        {
            get
            {
                var isClassified = false;

                // Compares against the localized label, so the stored string must come from the
                // same resource lookup.
                if (this.SelectedOutputGridType == TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("Rasterize_Classified"))
                {
                    isClassified = true;
                }

                return isClassified;
            }
        }

        /// <summary>
        /// Gets rows
        /// </summary>
        public uint Rows
        {
            // Read-only; changed only by CalculateRowsAndColumns when a non-zero cell size is set
            // or computed.
            get { return _rows; }
        }

        /// <summary>
        /// Columns
        /// </summary>
        public uint Columns
        {
            get { return _columns; }
        }

        public string UnitType
        { get; set; }

        public RasterizeForegroundValueType SelectedOverlayType
        {
            get
            {
                return _selectOverlayType;
            }
            set
            {
                _selectOverlayType = value;
                // One of the few setters that raises a change notification, so bound controls
                // follow overlay type changes.
                NotifyPropertyChanged("SelectedOverlayType");
            }
        }
    }
}
