/*
 * Settings for rasterizing a vector table. It keeps the candidate tables, the selected table and
 * its coordinate system, the value column, and a derived cell size with row and column counts.
 * Choosing a table copies its coordinate name and clause. Setting a non-empty coordinate name
 * recomputes the cell size from the table's extent, and the cell size then resets the rows and
 * columns. The private _height and _width are written only by CalculateCellSize, so the row and
 * column counts depend on that method having run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTroStrings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.Models
{
    public class RasterizeDataModel : NotifyPropertyBase
    {
        private string _inputvectorFile;
        private IList<IMiTable> _vectorTables = new List<IMiTable>();
        private IMiTable _selectedVectorTable;
        private TeltaTroUnitCode unitcode = TeltaTroUnitCode.Meters;
        private double _cellSize;
        private double _height;
        private double _width;
        private ColumnDetail _selectedColumn;
        private RasterizeOperator _selectedRasterizeOperator;
        private bool isNullBackground = true;
        private string _cordinateSystem = string.Empty;
        private string _coordsysClause = string.Empty;
        /// <summary>
        /// Each table goes through AddTable, so duplicate aliases are skipped and the last table
        /// becomes selected. An empty sequence leaves no selection.
        /// </summary>
        public RasterizeDataModel(IEnumerable<IMiTable> vectorTables)
        {
            foreach (IMiTable selectedTable in vectorTables)
            {
                AddTable(selectedTable);
            }
        }
        /// <summary>
        /// Tables match by TableAlias only. A duplicate is not stored again, but the passed
        /// instance still becomes SelectedVectorTable, even though the list keeps the earlier
        /// instance.
        /// </summary>
        public void AddTable(IMiTable table)
        {
            var miTable = _vectorTables.FirstOrDefault(x => x.TableAlias == table.TableAlias);
            if (miTable == null)
            {
                _vectorTables.Add(table);
            }
            SelectedVectorTable = table;
        }
        /// <summary>
        /// Only a path with a .tab extension (any case) is opened. Any failure, including a
        /// raster-only table, is swallowed. The method then returns null.
        /// </summary>
        public IMiTable OpenHiddenTable(string fullfilePath)
        {
            IMiTable miTable = null;
            try
            {
                if (string.Equals(Path.GetExtension(fullfilePath), ".tab", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The alias is the file name with spaces made into underscores, and an
                    // underscore is put in front of a leading digit. For example, "3 roads.tab"
                    // gives "_3_roads". An empty name makes the index throw, the catch handles it,
                    // and the method returns null.
                    string tableAlias = Path.GetFileNameWithoutExtension(fullfilePath);
                    tableAlias = tableAlias.Trim().Replace(" ", "_");
                    if (char.IsDigit(tableAlias.ToCharArray()[0]))
                    {
                        tableAlias = "_" + tableAlias;
                    }
                    // open table 
                    const string openTableCommand = "Open Table \"{0}\" As {1}";
                    // Double quotes in the path are doubled so the path stays one quoted literal
                    // inside the command.
                    MiApplication.MiApp.RunMapBasicCommand(
                        string.Format(openTableCommand, fullfilePath.Replace("\"", "\"\""), tableAlias), true);
                    miTable = new MiTable(tableAlias);
                    // A table that is raster but not vector is closed before the throw, so it does
                    // not stay open under its alias.
                    if (miTable.IsRasterImage && !miTable.IsVectorTable)
                    {
                        const string command = "Close Table {0}";
                        MiApplication.MiApp.RunMapBasicCommand(string.Format(command, miTable.TableAlias), true);
                        throw new Exception(TeltaTroStrings.Rasterize_InvalidVector);
                    }
                    AddTable(miTable);
                    SelectedVectorTable = miTable;
                }
            }
            catch (Exception)
            {
                miTable = null;
            }
            return miTable;
        }
        public string InputvectorFile
        {
            get
            {
                return _inputvectorFile;
            }
            set
            {
                _inputvectorFile = value;
            }
        }
        public IMiTable SelectedVectorTable
        {
            get
            {
                return _selectedVectorTable;
            }
            set
            {
                // The field is assigned before CoOrdinateSystem is set. That setter calls
                // CalculateCellSize, which reads SelectedVectorTable. A null table leaves the
                // earlier coordinate values as they were.
                _selectedVectorTable = value;
                if (_selectedVectorTable != null)
                {
                    CoOrdinateSystem = _selectedVectorTable.CoOrdinateName;
                    CoordSysCaluse = _selectedVectorTable.CoordsysClause;
                }
            }
        }
        public string OverlayType { get; set; }
        public double OverlayFixedValue { get; set; }
        public RasterizeOperator SelectedRasterizeOperator
        {
            get
            {
                return _selectedRasterizeOperator;
            }
            set
            {
                _selectedRasterizeOperator = value;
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
        private RasterizeForegroundValueType _selectOverlayType = RasterizeForegroundValueType.FixedValue;
        public RasterizeForegroundValueType SelectedOverlayType
        {
            get
            {
                return _selectOverlayType;
            }
            set
            {
                _selectOverlayType = value;
                NotifyPropertyChanged("SelectedOverlayType");
            }
        }
        public bool IsNullBackGroundValue
        {
            get
            {
                return isNullBackground;
            }
            set
            {
                isNullBackground = value;
            }
        }
        private string _selectedProjectSubCategory;
        public string SelectedProjectionSubCategory
        {
            get
            {
                // The projection is taken from the selected table only on the first read while it
                // is null. After that it keeps that value even if another table is selected.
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
                // When the stored name is null or empty, the getter takes the selected table's
                // name.
                if (string.IsNullOrEmpty(_cordinateSystem))
                {
                    if (SelectedVectorTable != null)
                        _cordinateSystem = SelectedVectorTable.CoOrdinateName;
                }
                return _cordinateSystem;
            }
            set
            {
                _cordinateSystem = value;
                // A non-empty name measures the table again in this coordinate system and assigns
                // the result through CellSize, so the rows and columns are recomputed. An empty
                // name keeps the current cell size.
                if (!string.IsNullOrEmpty(_cordinateSystem))
                {
                    CellSize = CalculateCellSize();
                }
            }
        }

        public string CoordSysCaluse
        {
            get
            {
                // When the stored clause is null or empty, the getter takes the selected table's
                // clause.
                if (string.IsNullOrEmpty(_coordsysClause))
                {
                    if (SelectedVectorTable != null)
                        _coordsysClause = SelectedVectorTable.CoordsysClause;
                }
                return _coordsysClause;
            }
            set
            {
                _coordsysClause = value;
            }
        }

        /// <summary>
        /// The output grid type starts as Numeric, but it is reported only after a column is
        /// selected.
        /// </summary>
        private string _selectedOutPutGridType = TeltaTroStrings.Rasterize_Numeric;
        public ColumnDetail SelectedColumn
        {
            get
            {
                return _selectedColumn;
            }
            set
            {
                // The column type chooses the output type. Decimal, Float, Long, SmallInt and Int
                // give Numeric. Any other type, or a null column, gives Classified. The dependent
                // property is notified so the view picks up the change.
                _selectedColumn = value;
                _selectedOutPutGridType = TeltaTroStrings.Rasterize_Classified;
                if (_selectedColumn != null && (_selectedColumn.ColumnType == ColumnType.Decimal || _selectedColumn.ColumnType == ColumnType.Float || _selectedColumn.ColumnType == ColumnType.Long || _selectedColumn.ColumnType == ColumnType.SmallInt || _selectedColumn.ColumnType == ColumnType.Int))
                {
                    _selectedOutPutGridType = TeltaTroStrings.Rasterize_Numeric;
                }
                NotifyPropertyChanged(() => SelectedOutputGridType);
            }
        }

        public double CellSize
        {
            get
            {
                // A cell size of zero means "not computed yet". When a table is selected, the
                // getter computes the size from it and stores the result.
                if (_cellSize == 0.0 && SelectedVectorTable != null)
                {
                    _cellSize = CalculateCellSize();
                    CalculateRowsAndColumns(_cellSize);
                }
                return _cellSize;
            }
            set
            {
                _cellSize = value;
                // Assigning zero stores it but skips the recount, so Rows and Columns keep their
                // previous values.
                if (value != 0)
                {
                    CalculateRowsAndColumns(_cellSize);
                }
            }
        }


        public string SelectedOutputGridType
        {
            get
            {
                // The getter returns null when no column is selected, whatever type is stored.
                if (SelectedColumn == null)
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
        /// Rows and Columns have no setters. CalculateRowsAndColumns is the only place that writes
        /// them.
        /// </summary>
        private uint _rows;
        public uint Rows
        {
            get
            {
                return _rows;
            }
        }

        private uint _columns;
        public uint Columns
        {
            get
            {
                return _columns;
            }
        }
        private double CalculateCellSize()
        {
            // The table extent is measured in the current CoOrdinateSystem and kept in the shared
            // fields that CalculateRowsAndColumns divides.
            _height = SelectedVectorTable.GetTableHeight(CoOrdinateSystem);
            _width = SelectedVectorTable.GetTableWidth(CoOrdinateSystem);
            double max = _height;
            if (_width > _height)
            {
                max = _width;
            }
            // The longer side is split into 500 cells, and the division is done in decimal through
            // a string round trip. For example, height 1000 and width 2500 give max 2500 and a
            // size of 5.
            double size = (double)decimal.Divide(decimal.Parse(max.ToString()), new decimal(500));
            // The rows and columns are computed here as well. With the example above this gives
            // 1000/5 = 200 rows and 2500/5 = 500 columns.
            CalculateRowsAndColumns(size);
            return size;
        }
        private void CalculateRowsAndColumns(double cellSize)
        {
            // A cell size of zero would divide by zero, so the counts are left unchanged. Partial
            // cells are dropped by truncation. For example, height 1001 with size 5 gives 200.2,
            // which becomes 200 rows.
            if (cellSize != 0)
            {
                double rowss = _height / cellSize;
                _rows = uint.Parse(Math.Truncate(rowss).ToString());
                double columnss = _width / cellSize;
                _columns = uint.Parse(Math.Truncate(columnss).ToString());
            }
        }
        public IList<ColumnDetail> ColumnList()
        {
            // Each call returns a new list. It is empty when no table is selected or the table has
            // no columns.
            IList<ColumnDetail> columns = new List<ColumnDetail>();
            if (SelectedVectorTable != null && SelectedVectorTable.Columns != null)
            {
                // Only numeric and Char columns can be chosen. Char leads to a Classified output
                // type in SelectedColumn.
                columns = SelectedVectorTable.Columns.Where(x => x.ColumnType == ColumnType.Decimal || x.ColumnType == ColumnType.Float || x.ColumnType == ColumnType.Long || x.ColumnType == ColumnType.SmallInt || x.ColumnType == ColumnType.Int || x.ColumnType == ColumnType.Char).ToList();
            }
            return columns;
        }
        public string UnitType { get; set; }
    }
}
