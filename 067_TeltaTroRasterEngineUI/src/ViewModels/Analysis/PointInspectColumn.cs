/*
 * Describes one output column of a point inspection, linking one raster field and band to a vector
 * table. SetColumnDetail finds the table among those already open by file path, or opens it. It
 * then lists the table's columns whose types can hold that band's values. GetOutputColumnName
 * builds a name of at most 31 characters that does not clash with the table's columns or with
 * other pending columns. The field shared between them is inputVectorFilePath, which must be set
 * before a name is generated, or no table is found.
 */
using TeltaTro.RasterEngine.Common;

using TeltaTro.RasterEngine.OM;

using TeltaTro.RasterEngine.UI.Resources;

using System;

using System.Collections.Generic;

using System.IO;

using System.Linq;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;



namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis

{

    public class PointInspectColumn : NotifyPropertyBase

    {

        /// <summary>
        /// Stays null after the first constructor; only the second creates the list before
        /// SetColumnDetail fills it.
        /// </summary>
        private List<string> _tabColumns;

        private RasterViewModel _raster;

        /// <summary>
        /// Written by the second constructor and by SetColumnDetail, and read by
        /// GetOutputColumnName to find the table whose column names must be avoided.
        /// </summary>
        private string inputVectorFilePath;



        public string FieldName { get; set; }



        public RasterFieldType FieldType { get; set; }



        public string BandName { get; set; }



        /// <summary>
        /// Both editors show Strings.Auto as their default. Only the second constructor turns on
        /// numeric checking, and only for Int fields.
        /// </summary>
        public DefaultValueEditor NullCellValue { get; set; } = new DefaultValueEditor(Strings.Auto);



        public DefaultValueEditor NoCellValue { get; set; } = new DefaultValueEditor(Strings.Auto);



        /// <summary>
        /// FieldIndex and BandIndex stay 0 and the table path stays null here. The name therefore
        /// ends in "_00", and because no table is found, no duplicate suffix is added.
        /// </summary>
        public PointInspectColumn(RasterViewModel raster)

        {

            _raster = raster;



            RasterName = raster.Name;

            RasterFilePath = raster.FileName;

            OutputColumnName = GetOutputColumnName();

        }



        /// <summary>
        /// FieldIndex and BandIndex must be set before SetColumnDetail, which indexes by them.
        /// First throws InvalidOperationException when the field or band is absent. This
        /// constructor does not set OutputColumnName.
        /// </summary>
        public PointInspectColumn(RasterViewModel raster, string tabfilePath, int field = 0, int band = 0)

        {

            _raster = raster;



            RasterName = raster.Name;

            RasterFilePath = raster.FileName;

            FieldIndex = field;

            FieldName = _raster.FieldList.First(x => x.FieldIndex == field).FieldName;

            FieldType = _raster.FieldList.First(x => x.FieldIndex == field).FieldType;

            BandIndex = band;

            NoCellValue.NumericValidationRequired = FieldType == RasterFieldType.Int;

            NullCellValue.NumericValidationRequired = FieldType == RasterFieldType.Int;

            BandName = _raster.FieldList.First(x => x.FieldIndex == field).BandList.First(x => x.BandIndex == band).BandName;

            inputVectorFilePath = tabfilePath;

            _tabColumns = new List<string>();

            SetColumnDetail(tabfilePath);

        }





        /// <summary>
        /// ColumnsList holds the other columns being prepared, so they do not get the same name as
        /// this one.
        /// </summary>
        public string GetOutputColumnName(List<PointInspectColumn> ColumnsList = null)

        {

            string rasterName = _raster.DisplayName;

            int intTest;



            // A name starting with a digit gets a "_" prefix, so "2020dem" becomes "_2020dem".
            if (int.TryParse(rasterName.Substring(0, 1), out intTest))

            {

                rasterName = "_" + rasterName;

            }



            // For field 2 and band 0 this is "_20", which leaves maxNameLength = 31 - 3 = 28
            // characters for the raster part.
            string fieldbandpart = "_" + FieldIndex.ToString() + BandIndex.ToString();

            int maxNameLength = 31 - fieldbandpart.Length;



            if (rasterName.Length > maxNameLength)

            {

                // Cuts to one less than the limit, so a 40-character name becomes 27 characters
                // and "name_20" is at most 30.
                rasterName = rasterName.Substring(0, maxNameLength - 1);

            }



            // foreach keeps walking the original string while rasterName is reassigned. Each
            // Replace changes every copy of that character, so "Land Use-2" becomes "Land_Use_2".
            foreach (char c in rasterName)

            {

                if (!char.IsLetterOrDigit(c))

                {

                    rasterName = rasterName.Replace(c, '_');

                }

            }



            // Matches open tables by file path ignoring case, and falls back to opening the file
            // when it is not open.
            TeltaTro.RasterEngine.OM.IMiTable sTable = TeltaTro.RasterEngine.OM.MiUtility.Instance.TableList.FirstOrDefault(x => x.TableFileName.Equals(inputVectorFilePath, StringComparison.InvariantCultureIgnoreCase)) ??

                 OpenHiddenTable(inputVectorFilePath);



            // Suffixing happens only when a table was found. Without a table, clashes with
            // ColumnsList are not checked.
            if (sTable!= null && ((sTable.Columns.Any(x => x.Name == rasterName + fieldbandpart)) ||

                         (ColumnsList != null && ColumnsList.Any(x => x.OutputColumnName == rasterName + fieldbandpart))))

            {

                int iDuplicateCopyCount = 1;



                // Makes room for "_1" by cutting the name to maxNameLength - 3 characters.
                if (rasterName.Length + 2 > maxNameLength)

                {

                    rasterName = rasterName.Substring(0, maxNameLength - 2 - 1);

                }



                // Counts up from 1 until a free name exists. For example, if "Elev_00" and
                // "Elev_00_1" are taken, the result is "Elev_00_2".
                while ((sTable != null && sTable.Columns.Any(x => x.Name == rasterName + fieldbandpart + "_" + iDuplicateCopyCount)) ||

                         (ColumnsList != null && ColumnsList.Any(x => x.OutputColumnName == rasterName + fieldbandpart + "_" + iDuplicateCopyCount)))

                {

                    iDuplicateCopyCount++;



                    // When the counter gains a digit and no longer fits, one character is cut and
                    // the counter goes back to 0. The outer loop then tries "_0" with the shorter
                    // name. A one-character name stops the trimming.
                    while (rasterName.Length + iDuplicateCopyCount.ToString().Length + 1 > maxNameLength)

                    {

                        if (rasterName.Length <= 1)

                        {

                            break;

                        }



                        rasterName = rasterName.Substring(0, rasterName.Length - 1);

                        iDuplicateCopyCount = 0;

                    }

                }



                return rasterName + fieldbandpart + "_" + iDuplicateCopyCount;

            }



            return rasterName + fieldbandpart;

        }



        public List<string> TabColumns

        {

            get

            {

                return _tabColumns;

            }

            set

            {

                _tabColumns = value;

                NotifyPropertyChanged(nameof(TabColumns));

            }

        }



        public int SelectedColumnIndex { get; set; }



        /// <summary>
        /// Rebuilds TabColumns for the given table path and keeps that path for later name
        /// generation.
        /// </summary>
        public void SetColumnDetail(string tableName)

        {

            inputVectorFilePath = tableName;

      

            List<TeltaTro.RasterEngine.OM.ColumnType> selectedTypes = null;



            // Reads FieldList and BandList by list position, while the constructor looks fields up
            // by their FieldIndex value. Indexed fields accept only character columns.
            if (_raster.FieldList[FieldIndex].FieldType == RasterFieldType.Indexed)

            {

                selectedTypes = new List<TeltaTro.RasterEngine.OM.ColumnType> { TeltaTro.RasterEngine.OM.ColumnType.Char };

            }

            else

            {

                selectedTypes = GetValidColumnTypes(_raster.FieldList[FieldIndex].BandList[BandIndex].BandDataType);

            }



            TabColumns.Clear();



            // Returns early only when no table is open and no path is given. The list has already
            // been cleared, so it stays empty.
            if (!TeltaTro.RasterEngine.OM.MiUtility.Instance.TableList.Any() && string.IsNullOrEmpty(tableName))

            {

                return;

            }



            TeltaTro.RasterEngine.OM.IMiTable sTable = TeltaTro.RasterEngine.OM.MiUtility.Instance.TableList.FirstOrDefault(x => x.TableFileName.Equals(tableName, StringComparison.InvariantCultureIgnoreCase)) ??

                 OpenHiddenTable(tableName);



            if (sTable != null)

            {

                foreach (TeltaTro.RasterEngine.OM.ColumnDetail item in sTable.Columns)

                {

                    // Keeps the table's column order and skips repeated names.
                    if (selectedTypes.Contains(item.ColumnType) && !TabColumns.Any(x => x == item.Name))

                    {

                        TabColumns.Add(item.Name);

                    }

                }



                // Resets the selection to the first entry even when no column qualified.
                SelectedColumnIndex = 0;

            }

        }



        /// <summary>
        /// Maps a band data type to the table column types that can receive its values.
        /// SetColumnDetail only tests membership, so the order of the list does not matter.
        /// </summary>
        private List<TeltaTro.RasterEngine.OM.ColumnType> GetValidColumnTypes(RasterBandDataType inputBandDataType)

        {

            List<TeltaTro.RasterEngine.OM.ColumnType> selectedType = new List<TeltaTro.RasterEngine.OM.ColumnType>();



            switch (inputBandDataType)

            {

                case RasterBandDataType.UnsignedInt8:

                case RasterBandDataType.Unsigned8BitRgb:

                case RasterBandDataType.Unsigned8BitPalette:

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.SmallInt);

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.Integer);

                    break;



                case RasterBandDataType.SignedInt16:

                case RasterBandDataType.UnsignedInt16:

                case RasterBandDataType.Unsigned16BitBayer:



                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.Decimal);

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.SmallInt);

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.Integer);

                    break;



                case RasterBandDataType.SignedInt32:

                case RasterBandDataType.UnsignedInt32:

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.Float);

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.Decimal);

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.SmallInt);

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.Integer);

                    break;



                case RasterBandDataType.RealSingle:

                case RasterBandDataType.FloatComplex:

                case RasterBandDataType.DecimalComplex:

                case RasterBandDataType.Unsigned64BitBayer:

                case RasterBandDataType.Unsigned32BitBayer:

                case RasterBandDataType.Unsigned32BitRgb:

                case RasterBandDataType.Unsigned32BitRgba:

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.LargeInt);

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.Float);

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.Decimal);

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.SmallInt);

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.Integer);

                    break;



                case RasterBandDataType.OneBitData:

                case RasterBandDataType.Unsigned2BitPalette:

                case RasterBandDataType.Unsigned10BitRgb:

                case RasterBandDataType.Unsigned12BitRgb:

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.Char);

                    break;



                // Any band type not listed above accepts Float, LargeInt and Decimal columns.
                default:

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.Float);

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.LargeInt);

                    selectedType.Add(TeltaTro.RasterEngine.OM.ColumnType.Decimal);

                    break;

            }



            return selectedType;

        }



        /// <summary>
        /// Opens a .tab file under an alias built from its file name and returns the table. It
        /// returns null for other extensions, for raster-only tables, and for any exception, which
        /// is swallowed.
        /// </summary>
        public TeltaTro.RasterEngine.OM.IMiTable OpenHiddenTable(string fullfilePath)

        {

            TeltaTro.RasterEngine.OM.IMiTable table = null;

            try

            {

                if (string.Equals(Path.GetExtension(fullfilePath), ".tab", StringComparison.CurrentCultureIgnoreCase))

                {

                    string tableAlias = Path.GetFileNameWithoutExtension(fullfilePath);



                    // "12 roads-v2.tab" becomes "12_roads_v2" here, and then "_12_roads_v2" after
                    // the digit check below.
                    tableAlias = new string(tableAlias.Trim().Select(ch => char.IsLetterOrDigit(ch) ? ch : '_').ToArray());

                    if (char.IsDigit(tableAlias.ToCharArray()[0]))

                    {

                        tableAlias = "_" + tableAlias;

                    }



                    string mapBasicCmd = "Open Table \"{0}\" As {1}";

                    TeltaTro.RasterEngine.OM.MiApplication.MiApp.RunMapBasicCommand(string.Format(mapBasicCmd, fullfilePath, tableAlias), true);



                    table = new TeltaTro.RasterEngine.OM.MiTable(tableAlias);



                    // A raster-only table is closed again and rejected. The exception thrown here
                    // is swallowed by the catch below, and null is returned.
                    if (table.IsRasterImage && !table.IsVectorTable)

                    {

                        string miTable1CloseTable = string.Format("Close Table {0}", table.TableAlias);

                        MiApplication.MiApp.RunMapBasicCommand(miTable1CloseTable, true);

                        table = null;



                        throw new Exception(Strings.ResourceManager.GetString("Rasterize_InvalidVector"));

                    }

                }

            }

            catch (Exception)

            {

            }



            return table;

        }



        public string RasterName { get; set; }



        public string RasterFilePath { get; set; }



        public int FieldIndex { get; set; }



        public int BandIndex { get; set; }



        public string OutputColumnName { get; set; }



        public bool DefaultNullCellValue { get; set; }



        public bool DefaultNoCellValue { get; set; }

    }

}
