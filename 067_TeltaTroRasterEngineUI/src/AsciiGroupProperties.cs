/*
 * Backs the property panel for gridding from a delimited text file: it reads a preview of the
 * file, works out the delimiter, and fills the X, Y and output-field selectors from the file's
 * columns. The constructor asks RasterInterpolation.GetFileChunk for a preview, splits it into
 * lines and runs delimiter detection. Later changes to the delimiter option or to the header-row
 * count re-read column names through RasterInterpolation.GetColumnInfo. They then rebuild the
 * split preview rows in CreatePreviewGrid and re-select coordinate columns in PopulateGroup.
 * FillFileProperties finally writes the chosen indexes, header count, projection and file type
 * onto every input file's details. The NotifyDelimiterChange flag starts false and is only set in
 * IdentifyDelmiter, so the delimiter handler does nothing until detection has run at least once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.Operations;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.Types;
using System.Windows.Controls;
using System.IO;
using System.Data;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI
{
    public class AsciiGroupProperties : BaseGroupProperty
    {
        /// <summary>
        /// Column names from the most recent GetColumnInfo call; it is replaced with a new
        /// collection each time rather than edited, and some assignments write the field directly,
        /// so no AllColumns change notice is raised for them.
        /// </summary>
        private ObservableCollection<string> _AllColumns = new ObservableCollection<string>();
        private RasterInterpolationInputFileType _fileType;
        private string _filePath;
        /// <summary>
        /// Gate for AsciiDelimiterOnPropertyChanged; false by default and only switched in
        /// IdentifyDelmiter, so without a preview pass the handler always returns at once.
        /// </summary>
        private bool NotifyDelimiterChange;
        /// <summary>
        /// Positions of the selected output fields, captured before the selectors are reloaded so
        /// ResetColumns can select the same positions again.
        /// </summary>
        private List<int> griddingOutputFieldIndexNo = new List<int>();
        /// <summary>
        /// Candidate delimiter characters and their counts for IdentifyDelimiterforUserDefined;
        /// this field is never cleared, so characters and counts from earlier calls stay in it.
        /// </summary>
        private Dictionary<char, int> delimiters = new Dictionary<char, int>();
        /// <summary>
        /// Matched exactly against lower-cased column names, so "Northing" or "LAT" match but
        /// "y_coord" does not.
        /// </summary>
        private readonly string[] YFieldProbableNames = { "north", "northing", "lat", "latitude", "y" };
        private readonly string[] XFieldProbableNames = { "east", "easting", "long", "longitude", "x" };
        /// <summary>
        /// Selector positions saved before the selectors are reloaded, used as fallbacks when no
        /// probable X/Y name is found.
        /// </summary>
        private int xFieldIndexNo;
        private int yFieldIndexNo;
        private ObservableCollection<string> _previewFileChunks;
        private ObservableCollection<string> _displayChunks;
        private DataTable _previewDataTable;
        private List<List<string>> _previewData;
        private ICommand _SetSkipHeaderCommand;
        private ExportDelimiter dataFormat;
        private string _subFileNameForZip;
        private SpinControlVM _headerRows;
        private string _fileChunk;
        private SelectorVM<string> _xFieldIndex;
        private SelectorVM<string> _yFieldIndex;
        private bool showPreview = true;

        /// <summary>
        /// Runs the base validation first, then adds or removes the X/Y clash error.
        /// GetXYColumnsError adds the error itself when a clash exists, and the branch below
        /// removes it when none does. The result is true while any error at all remains.
        /// </summary>
        public override bool GetValidationError()
        {
            base.GetValidationError();
            if (!GetXYColumnsError())
            {
                if (Errors.Contains(ErrorDictionary["XFieldIndex"]))
                {
                    Errors.Remove(ErrorDictionary["XFieldIndex"]);
                }
            }

            return Errors.Count > 0;
        }

        /// <summary>
        /// If the X & Y coloumns are same, 
        /// the values can't be used for creating the Surface grid. 
        /// Return true if the values are same, otherwise return false 
        /// </summary>
        /// <returns> true/false </returns>
        protected virtual bool GetXYColumnsError()
        {
            // A clash is X equal to Y, or any chosen output field sitting at the same position as
            // X or Y; for example X = 0, Y = 1 with output field at position 1 is an error.
            // Positions are compared across selectors, which PopulateGroup loads with the same
            // column list.
            if (XFieldIndex.SelectedIndex == YFieldIndex.SelectedIndex ||
                GriddingOutputFieldsSelectorVm.SelectedItems.Any(x => XFieldIndex.SelectedIndex == GriddingOutputFieldsSelectorVm.ItemSource.IndexOf(x)
                                          || YFieldIndex.SelectedIndex == GriddingOutputFieldsSelectorVm.ItemSource.IndexOf(x)))
            {
                // Guard keeps the error message from being listed twice when validation runs
                // repeatedly.
                if (!Errors.Contains(ErrorDictionary["XFieldIndex"]))
                {
                    Errors.Add(ErrorDictionary["XFieldIndex"]);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// This would set the current object with state of the object received for select tab selection.
        /// By this the selected changes for a tab would be retained. 
        /// </summary>
        /// <param name="selectedRaster">received group raster model</param>
        public override void SetStateValue(BaseGroupProperty selectedRaster)
        {
            // Copies another tab's column selectors, projection choice, header count and preview
            // into this object so switching tabs keeps earlier choices; anything that is not this
            // class is only handled by the base call.
            base.SetStateValue(selectedRaster);
            AsciiGroupProperties selectedTabsEntity = selectedRaster as AsciiGroupProperties;
            if (selectedTabsEntity != null)
            {
                _xFieldIndex.ItemSource = selectedTabsEntity._xFieldIndex.ItemSource;
                _yFieldIndex.ItemSource = selectedTabsEntity._yFieldIndex.ItemSource;

                _xFieldIndex.SelectedItems = selectedTabsEntity._xFieldIndex.SelectedItems;
                _yFieldIndex.SelectedItems = selectedTabsEntity._yFieldIndex.SelectedItems;

                _xFieldIndex.SelectedIndex = selectedTabsEntity._xFieldIndex.SelectedIndex;
                _yFieldIndex.SelectedIndex = selectedTabsEntity._yFieldIndex.SelectedIndex;

                ReprojectMoreOption.ProjectionModes.SelectedIndex = selectedTabsEntity.ReprojectMoreOption.ProjectionModes.SelectedIndex;
                ReprojectMoreOption.SubProjectionModes.SelectedIndex = selectedTabsEntity.ReprojectMoreOption.SubProjectionModes.SelectedIndex;
                // A new spin object is built from the source's values rather than sharing the
                // source's instance.
                HeaderRows = new SpinControlVM()
                {
                    Maximum = selectedTabsEntity.HeaderRows.Maximum,
                    Minimum = selectedTabsEntity.HeaderRows.Minimum,
                    Increment = selectedTabsEntity.HeaderRows.Increment,
                    HasError = selectedTabsEntity.HeaderRows.HasError,
                    Value = selectedTabsEntity.HeaderRows.Value
                };
                PreviewData = selectedTabsEntity.PreviewData;
                PreviewDataTable = selectedTabsEntity.PreviewDataTable;
                PreviewFileChunks = selectedTabsEntity.PreviewFileChunks;
                AllColumns = selectedTabsEntity.AllColumns;
                DisplayChunks = selectedTabsEntity.DisplayChunks;
                // Rebuilds PreviewData from the source's full line list, including header lines,
                // so it replaces the PreviewData assigned a few lines above.
                CreatePreviewGrid(selectedTabsEntity.PreviewFileChunks, selectedTabsEntity.DataFormat.Delimiter);

                ShowPreview = selectedTabsEntity.ShowPreview;
                SubFileName = selectedTabsEntity.SubFileName;
            }
        }


        /// <summary>
        /// The base always receives true, whatever createPreviewRequired is. The steps run in
        /// order: delimiter options and selectors, then the header spinner, then the optional
        /// preview and delimiter detection, which need PreviewFileChunks and DataFormat to exist.
        /// </summary>
        public AsciiGroupProperties(RasterInterpolationInputFileDetails selectedFileDetails,
            bool createPreviewRequired)
            : base(selectedFileDetails, true)
        {
            IsColumnMandatory = true;
            // The list order is what ExportDelimiter receives; IdentifyDelmiter tries the options
            // in the order its ItemSource yields them, so with matching options tab is tried
            // before space and comma.
            List<Delimiters> delimiters = new List<Delimiters>();
            delimiters.Add(Delimiters.Tab);
            delimiters.Add(Delimiters.Space);
            delimiters.Add(Delimiters.Comma);
            delimiters.Add(Delimiters.UserDefined);
            if (DataFormat == null)
            {
                DataFormat = new ExportDelimiter(delimiters);
            }
            // representing the filter for subfilenames i.e. *.* which represents to show all files
            _subFileNameForZip = "*.*";
            _fileType = selectedFileDetails.FileType;
            _filePath = selectedFileDetails.FilePath;

            _xFieldIndex = new SelectorVM<string>
            {
                IsMultiSelectionMode = false,
                Caption = Strings.ResourceManager.GetString("MultiFile_SelectXFieldIndex")
            };

            _yFieldIndex = new SelectorVM<string>
            {
                IsMultiSelectionMode = false,
                Caption = Strings.ResourceManager.GetString("MultiFile_SelectYFieldIndex")
            };

            _xFieldIndex.SelectedItems.CollectionChanged += XfieldSelectedItem_CollectionChanged;
            // Any property change on the delimiter settings goes to
            // AsciiDelimiterOnPropertyChanged, which only acts once NotifyDelimiterChange is true.
            DataFormat.PropertyChanged += AsciiDelimiterOnPropertyChanged;
            if (_headerRows == null)
            {
                _headerRows = new SpinControlVM();
                _headerRows.Value = 0;
                _headerRows.Increment = 1;
                _headerRows.Minimum = 0;
                // Header lines to skip range from 0 to 99 in steps of 1.
                _headerRows.Maximum = 99; //Limit the maximum to 99
                // Removing before adding keeps the handler attached only once.
                _headerRows.PropertyChanged -= SpinControlValueChanged;
                _headerRows.PropertyChanged += SpinControlValueChanged;
            }
            _previewData = new List<List<string>>();
            if (createPreviewRequired)
            {
                // Loads the preview lines first, because IdentifyDelmiter reads PreviewFileChunks
                // to judge each delimiter.
                GetFileChunks(SelectedFileDetails);
                IdentifyDelmiter();
            }
            // A blank coordinate system string leaves the projection selectors as the base set
            // them.
            if (!string.IsNullOrWhiteSpace(selectedFileDetails.CoordSysString))
            {
                InitProjections(selectedFileDetails.CoordSysString);
            }
            ReprojectMoreOption.IsEdited = true;
            ProjectionSetting.IsEdited = true;
            // Registers the message under the key GetXYColumnsError looks up; Dictionary.Add
            // throws if that key is already present.
            ErrorDictionary.Add("XFieldIndex", Strings.MultifileGridding_XYColumnsSame_Error);
        }

        [Browsable(false)]
        public override bool IsInvalidPropertySetting
        {
            get
            {
                // Invalid while the projection reports an error or no output field is chosen;
                // PopulateGroup clears the output fields, so this stays true until the user picks
                // one.
                return ProjectionSetting.HasError || !(GriddingOutputFieldsSelectorVm.SelectedItems.Count > 0);
            }
        }

        /// <summary>
        /// Maps the coordinate string to a subcategory and its category. The category is selected
        /// by exact match and the subcategory by the first item whose text contains it. IndexOf
        /// yields -1 when the category is absent, and First throws when no subcategory item
        /// contains the text.
        /// </summary>
        private void InitProjections(string CoordinateString)
        {
            string SelectedSubCategory = ProjectionManager.GetProjectSubCategory(CoordinateString);
            string Category = ProjectionManager.GetProjectCategory(SelectedSubCategory);
            ReprojectMoreOption.ProjectionModes.SelectedIndex = ReprojectMoreOption.ProjectionModes.ItemSource.IndexOf(Category);
            ReprojectMoreOption.SubProjectionModes.SelectedIndex = ReprojectMoreOption.SubProjectionModes.ItemSource.IndexOf(ReprojectMoreOption.SubProjectionModes.ItemSource.First(x => x.Contains(SelectedSubCategory)));
        }

        /// <summary>
        /// Reacts to any property change on the header spinner, not only Value; errors from the
        /// rebuild are logged and shown in a Windows Forms message box instead of propagating.
        /// </summary>
        public void SpinControlValueChanged(object sender, PropertyChangedEventArgs args)
        {
            try
            {
                ResetDisplayChunks();
            }
            catch (Exception exception)
            {
                LogUtil.WriteLog(exception);
                System.Windows.Forms.MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Maps the chosen delimiter option to a file type, pushes the delimiter to the file
        /// details, reloads column names, and rebuilds the preview and selectors. Keys are compared
        /// with the localized option names.
        /// </summary>
        private void AsciiDelimiterOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (!NotifyDelimiterChange)
            {
                return;
            }
            string key = DataFormat.DelimiterOptions.SelectedValue.Key;
            if (key == Strings.ResourceManager.GetString(Delimiters.Comma.ToString()))
            {
                SelectedFileDetails.FileType = RasterInterpolationInputFileType.ASCII_CSV;
            }
            else if (key == Strings.ResourceManager.GetString(Delimiters.Space.ToString()))
            {
                SelectedFileDetails.FileType = RasterInterpolationInputFileType.ASCII_SPACE;
            }
            else if (key == Strings.ResourceManager.GetString(Delimiters.Tab.ToString()))
            {
                SelectedFileDetails.FileType = RasterInterpolationInputFileType.TELTATRO_TAB;
            }
            else if (key == Strings.ResourceManager.GetString(Delimiters.UserDefined.ToString()) && SelectedFileDetails.FileType != RasterInterpolationInputFileType.ASCII_USER_DELIMITER)
            {
                SelectedFileDetails.FileType = RasterInterpolationInputFileType.ASCII_USER_DELIMITER;
                this.DataFormat.Delimiter = IdentifyDelimiterforUserDefined();
            }
            SelectedFileDetails.Delimiter = DataFormat.Delimiter;
            RasterInterpolationColumn[] ascColumns;
            // Column names come from the engine using the updated type and delimiter, not from the
            // preview split.
            RasterInterpolation.GetColumnInfo(SelectedFileDetails, out ascColumns);

            var colNames = new string[ascColumns.Length];
            for (var i = 0; i < ascColumns.Length; i++)
            {
                colNames[i] = ascColumns[i].Name;
            }

            _AllColumns = new ObservableCollection<string>(colNames);
            // Uses DisplayChunks, so header lines skipped by the spinner stay out of the preview.
            this.CreatePreviewGrid(DisplayChunks, this.DataFormat.Delimiter);
            PopulateGroup();
        }

        private void XfieldSelectedItem_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (sender == _xFieldIndex)
                    {
                        _AllColumns.Where(x => x != (string)e.NewItems[0]);
                    }
                    break;

                default:
                    break;
            }
        }


        [Browsable(false)]
        public ObservableCollection<string> AllColumns
        {
            get { return _AllColumns; }
            set
            {
                _AllColumns = value;
                NotifyPropertyChanged("AllColumns");
            }
        }

        /// <summary>
        /// Replaces engine column names with the first preview row when there are at least two
        /// preview rows and that row's non-blank cell count equals the column count. Otherwise it
        /// returns the names unchanged. Each cell is stripped of characters that are invalid in
        /// file names. A cell that parses as a number becomes the MultiFile_ColumnWithIndex text
        /// for its 1-based position followed by the parsed value, e.g. a second cell "007" gives
        /// that text for 2 followed by 7.
        /// </summary>
        private string[] GetColumnNameswithValues(string[] columnNames)
        {
            List<string> colNameList = new List<string>();
            if (PreviewData.Count > 1)
            {
                // First reviewdata is first line data from selected file and this would be column names of data  
                // In this line checking whether all colmns of all line data has content 
                if (PreviewData[0].Where(x => !string.IsNullOrWhiteSpace(x)).ToArray().Count() == columnNames.Count())
                {
                    for (var i = 0; i < columnNames.Count(); i++)
                    {
                        String LineData = PreviewData[0][i] == null ? string.Empty : PreviewData[0][i].ToString();
                        // Validate whether the data of specific column has invalid characters in case any removed it
                        LineData = System.IO.Path.GetInvalidFileNameChars().Aggregate(LineData, (current, c) => current.Replace(c.ToString(), string.Empty));
                        Double Number;
                        // Validate whether the data is completely numbers in case remove that specific data
                        if (Double.TryParse(LineData, out Number))
                        {
                            colNameList.Add(string.Format(Strings.ResourceManager.GetString("MultiFile_ColumnWithIndex"), i + 1) + Number);
                        }
                        else
                        {
                            colNameList.Add(LineData);
                        }
                    }
                    return colNameList.ToArray();
                }
            }
            return columnNames;
        }

        /// <summary>
        /// The engine is asked for a chunk with the argument 100. Line endings are normalized to
        /// "\n" so that "\r\n", "\r" and "\n" files all split into one entry per line.
        /// </summary>
        public void GetFileChunks(RasterInterpolationInputFileDetails fileDetails)
        {
            this._fileChunk = string.Empty;
            RasterInterpolation.GetFileChunk(fileDetails, 100, out this._fileChunk);
            this._fileChunk = Regex.Replace(this._fileChunk, @"(\r\n)|\n|\r", "\n");
            this.FileChunk = this._fileChunk;
            this.PreviewFileChunks = new ObservableCollection<string>(this._fileChunk.Split('\n'));
            this._displayChunks = new ObservableCollection<string>(this._fileChunk.Split('\n'));
            // Drops the last split entry from the display copy only, which is an empty string when
            // the chunk ends with a line break; PreviewFileChunks keeps it. The field is set
            // directly, so no DisplayChunks notice is raised here.
            this._displayChunks.RemoveAt(this._displayChunks.Count - 1);
        }

        /// <summary>
        /// Reloads all three selectors with the current column names, then picks X and Y. A column
        /// whose lower-cased name is in the probable-name lists wins. Otherwise the previous
        /// positions are used when they differed, and otherwise the first two columns are taken.
        /// Output fields are always left unselected. Selections are set via IndexOf on the name, so
        /// with duplicate names the first occurrence is chosen.
        /// </summary>
        private void PopulateGroup(bool reassignSelectedIndex = true)
        {
            //to remove empty string
            var columnNames = GetColumnNameswithValues(_AllColumns.ToArray());
            // Positions are captured before SetValue replaces the item lists, since the old
            // selection is needed as a fallback.
            xFieldIndexNo = XFieldIndex.SelectedIndex;
            yFieldIndexNo = YFieldIndex.SelectedIndex;

            //if multiple items from gridding output field gets selected, get it from selected items and store it in index list
            griddingOutputFieldIndexNo.Clear();
            foreach (var item in GriddingOutputFields.SelectedItems)
            {
                griddingOutputFieldIndexNo.Add(GriddingOutputFields.ItemSource.IndexOf(item));
            }

            GriddingOutputFields.SetValue(columnNames);
            XFieldIndex.SetValue(columnNames);
            YFieldIndex.SetValue(columnNames);

            YFieldIndex.IsMultiSelectionMode = false;

            if (columnNames.Any() && (reassignSelectedIndex))
            {
                XFieldIndex.SelectedItems.Clear();
                YFieldIndex.SelectedItems.Clear();
                GriddingOutputFields.SelectedItems.Clear();
                //No xyz headers found, setting default values for x,y
                #region Select X index based on Probable Names

                if (!(columnNames.Any(x => XFieldProbableNames.Contains(x.ToLower()))))
                {
                    // Example with columns A, B, C: previous X = 2 and Y = 0 keep X on C; previous
                    // X = Y falls back to the first column, A.
                    var xColIndex = 0;
                    if (xFieldIndexNo != yFieldIndexNo)
                    {
                        xColIndex = columnNames.Count() > xFieldIndexNo ? xFieldIndexNo : 0;
                    }
                    XFieldIndex.SelectedIndex = XFieldIndex.ItemSource.IndexOf(columnNames[xColIndex]);
                }
                else
                {
                    XFieldIndex.SelectedIndex =
                        XFieldIndex.ItemSource.IndexOf(
                            columnNames.First(x => XFieldProbableNames.Contains(x.ToLower())));
                }

                #endregion

                #region Select Y index based on Probable Names

                if (!(columnNames.Any(y => YFieldProbableNames.Contains(y.ToLower()))))
                {
                    var yColIndex = 0;
                    if (xFieldIndexNo != yFieldIndexNo)
                        yColIndex = columnNames.Count() > yFieldIndexNo ? yFieldIndexNo : columnNames.Count() > 1 ? 1 : 0;
                    else
                        yColIndex = columnNames.Count() > 1 ? 1 : 0;
                    YFieldIndex.SelectedIndex = YFieldIndex.ItemSource.IndexOf(columnNames[yColIndex]);
                }
                else
                {
                    YFieldIndex.SelectedIndex =
                        YFieldIndex.ItemSource.IndexOf(
                            columnNames.First(y => YFieldProbableNames.Contains(y.ToLower())));
                }

                #endregion

                // The caption is built after clearing, so it always shows a count of 0 with the
                // selected label.
                GriddingOutputFields.SelectedItems.Clear();
                GriddingOutputFieldsSelectorVm.Caption = String.Format("{0} {1}", GriddingOutputFieldsSelectorVm.SelectedItems.Count, Strings.ResourceManager.GetString("Combine_SelectedLabel"));
            }
            else if (columnNames.Any())
            {
                XFieldIndex.SelectedIndex = xFieldIndexNo;
                YFieldIndex.SelectedIndex = yFieldIndexNo;
                GriddingOutputFields.SelectedItems.Clear();
                GriddingOutputFieldsSelectorVm.Caption = string.Format("{0} {1}", GriddingOutputFieldsSelectorVm.SelectedItems.Count, Strings.ResourceManager.GetString("Combine_SelectedLabel"));
            }
        }

        /// <summary>
        /// Splits each line on the single delimiter character with no quote handling, so
        /// "1,\"a,b\"" gives three cells, and rows may differ in length. Assigning PreviewData
        /// raises its change notice; PreviewDataTable is not touched.
        /// </summary>
        public void CreatePreviewGrid(IEnumerable<string> fileChunks, char delimiter)
        {
            this._previewData = null;
            List<List<string>> plainColumnData = new List<List<string>>();
            foreach (string str in fileChunks)
            {
                string[] columnsString = str.Split(delimiter);
                plainColumnData.Add(columnsString.ToList());
            }
            this.PreviewData = plainColumnData;
        }

        /// <summary>
        /// Tests up to the first three preview lines against each delimiter option in turn, then
        /// sets the file type, the file details' delimiter and the selected option from the result.
        /// Files already typed as CSV skip detection and take comma directly.
        /// </summary>
        private void IdentifyDelmiter()
        {
            int rowsToCheck = 3; //we will check the delimiters any of first 3 rows
            if (rowsToCheck > PreviewFileChunks.Count)
            {
                rowsToCheck = PreviewFileChunks.Count;
            }

            KeyValuePair<string, char> selectedDelimiter = new KeyValuePair<string, char>();
            //If comma, dont identify.
            if (SelectedFileDetails.FileType == RasterInterpolationInputFileType.ASCII_CSV)
            {
                selectedDelimiter = new KeyValuePair<string, char>(Strings.ResourceManager.GetString(Delimiters.Comma.ToString()), ',');
            }
            else
            {
                foreach (KeyValuePair<string, char> del in DataFormat.DelimiterOptions.ItemSource)
                {
                    int numOfColumns = 0;
                    for (int i = 0; i < rowsToCheck; i++)
                    {
                        if (i >= PreviewFileChunks.Count)
                        {
                            return;
                        }
                        // An option is accepted only if every checked line splits into more than
                        // one piece and into the same count as the first line. For example, with
                        // space the lines "x y z", "1 2 3", "4 5" give 3, 3, 2 pieces, so space is
                        // rejected.
                        string[] allSplits = PreviewFileChunks[i].Split(del.Value);

                        if (numOfColumns < 2)
                        {
                            numOfColumns = allSplits.Count();
                        }
                        if (allSplits.Count() <= 1 || numOfColumns != allSplits.Count())
                        {
                            selectedDelimiter = new KeyValuePair<string, char>();
                            break;
                        }
                        else
                        {
                            selectedDelimiter = del;
                        }
                    }
                    // The first option accepted ends the search, so option order decides between
                    // delimiters that all fit.
                    if (selectedDelimiter.Key != null) // id best found text break and set delimiter
                    {
                        break;
                    }
                }
            }

            // Every branch below replaces this value; when no option fitted, the key is null and
            // the file is treated as user-delimited.
            var fileType = RasterInterpolationInputFileType.ASCII_CSV; //Default value is comma 
            if (selectedDelimiter.Key == Strings.ResourceManager.GetString(Delimiters.Comma.ToString()))
            {
                fileType = RasterInterpolationInputFileType.ASCII_CSV;
            }
            else if (selectedDelimiter.Key == Strings.ResourceManager.GetString(Delimiters.Space.ToString()))
            {
                fileType = RasterInterpolationInputFileType.ASCII_SPACE;
            }
            else if (selectedDelimiter.Key == Strings.ResourceManager.GetString(Delimiters.Tab.ToString()))
            {
                fileType = RasterInterpolationInputFileType.TELTATRO_TAB;
            }
            else
            {
                fileType = RasterInterpolationInputFileType.ASCII_USER_DELIMITER;
            }

            // The file details are only changed when the detected type differs from the current
            // one; for a user-defined type the character is found by frequency and stands in for
            // the detected pair.
            if (fileType != SelectedFileDetails.FileType)
            {
                SelectedFileDetails.FileType = fileType;
                if (fileType != RasterInterpolationInputFileType.ASCII_USER_DELIMITER)
                {
                    SelectedFileDetails.Delimiter = DataFormat.Delimiter;
                }
                else
                {
                    SelectedFileDetails.Delimiter = IdentifyDelimiterforUserDefined();
                    selectedDelimiter = new KeyValuePair<string, char>(Delimiters.UserDefined.ToString(), SelectedFileDetails.Delimiter);
                }
            }
            //Set delimiter wont change SelectedFileDetails.FileType, so turning of the flag
            NotifyDelimiterChange = false;
            DataFormat.DelimiterOptions.SelectedIndex =
                DataFormat.DelimiterOptions.ItemSource.IndexOf(
                    DataFormat.DelimiterOptions.ItemSource.FirstOrDefault(x => x.Key == Strings.ResourceManager.GetString(selectedDelimiter.Key)));

            NotifyDelimiterChange = true;
            DataFormat.Delimiter = selectedDelimiter.Value;
        }

        /// <summary>
        /// Rejects '.', '-', letters, digits and characters from 255 upward, so decimal points and
        /// minus signs in numbers are never chosen. For "12.5;-3" only ';' remains.
        /// </summary>
        private bool IsDelimiterValid(char value)
        {
            if (value == '.' ||
              value == '-' ||
              (value >= 255) ||
              char.IsLetterOrDigit(value))
            {

                return false;
            }

            return true;
        }

        /// <summary>
        /// Collects candidate characters from the first preview line. It then counts their
        /// occurrences in the next lines, up to four lines in all, and returns the most frequent.
        /// Occurrences in the first line are not counted. For "x; y; z" followed by "1;2;3" twice,
        /// ';' scores 4 and space 0, so ';' is returned.
        /// </summary>
        private char IdentifyDelimiterforUserDefined()
        {
            int rowsToCheck = 4; //we will check the delimiters any of first 4 rows
            if (rowsToCheck > PreviewFileChunks.Count)
            {
                rowsToCheck = PreviewFileChunks.Count;
            }

            string s = PreviewFileChunks[0];
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];

                if (IsDelimiterValid(c) && !delimiters.Any(x => x.Key == c))
                {
                    delimiters.Add(c, 0);
                }
            }

            for (int i = 1; i < rowsToCheck; i++)
            {
                s = PreviewFileChunks[i];
                for (int j = 0; j < s.Length; j++)
                {
                    char c = s[j];
                    if (IsDelimiterValid(c) && delimiters.Any(x => x.Key == c))
                    {
                        delimiters[c] += 1;
                    }
                }
            }

            // Throws when no line yields a usable candidate, for example a preview made only of
            // letters, digits, dots and minus signs.
            if (delimiters != null && delimiters.Count == 0)
            {
                throw new Exception(Strings.ResourceManager.GetString("Clip_Invalid_Inputs"));
            }

            // Only a strictly higher count replaces the current best, so on a tie the entry met
            // first in enumeration wins.
            KeyValuePair<char, int> max = delimiters.FirstOrDefault();

            for (int i = 0; i < delimiters.Count; i++)
            {
                foreach (KeyValuePair<char, int> delimiter in delimiters)
                {
                    if (delimiter.Value > max.Value)
                    {
                        max = delimiter;
                    }
                }
            }

            return max.Key;
        }

        /// <summary>
        /// The setter raises no change notice, unlike the other preview properties.
        /// </summary>
        [Browsable(false)]
        public ObservableCollection<string> PreviewFileChunks
        {
            get { return _previewFileChunks; }
            set
            {
                _previewFileChunks = value;
            }
        }

        [Browsable(false)]
        public DataTable PreviewDataTable
        {
            get { return _previewDataTable; }
            set
            {
                _previewDataTable = value;
                NotifyPropertyChanged("PreviewDataTable");
            }
        }

        [Browsable(false)]
        public List<List<string>> PreviewData
        {
            get { return _previewData; }
            set
            {
                _previewData = value;
                NotifyPropertyChanged("PreviewData");
            }
        }

        [Browsable(false)]
        public ObservableCollection<string> DisplayChunks
        {
            get { return _displayChunks; }
            set { _displayChunks = value; NotifyPropertyChanged("DisplayChunks"); }
        }


        /// <summary>
        /// Created once on first access. The command parameter is a preview line; the header count
        /// becomes its position plus one, so choosing the third line (index 2) skips 3 lines. A
        /// line not found gives position -1 and so 0.
        /// </summary>
        [Browsable(false)]
        public ICommand SetSkipHeaderCommand
        {
            get
            {
                return _SetSkipHeaderCommand ??
                           (_SetSkipHeaderCommand = new RelayCommand(param => HeaderRows.Value = (uint)(1 + ((System.Collections.IList)PreviewFileChunks).IndexOf(param))));
            }
        }

        [Browsable(true)]
        [LocalizedDescription("Convert_Delimiter_Description")]
        [LocalizedDisplayName("Gridding_ChooseDataFormat")]
        [LocalizedCategory("Category_Input")]
        public ExportDelimiter DataFormat
        {
            get { return dataFormat; }
            set
            {
                dataFormat = value;
                NotifyPropertyChanged("DataFormat");
            }
        }

        [Browsable(true)]
        [LocalizedDescription("Gridding_SubFileName_Description")]
        [LocalizedDisplayName("Gridding_SubFileName")]
        [LocalizedCategory("Category_Input")]
        [PropertyId("Gridding_SubFileName")]
        public string SubFileName
        {
            // Blank or whitespace values are ignored, yet the change notice is still raised so the
            // view reads the kept value; a changed value is also copied to the file details.
            get { return _subFileNameForZip; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _subFileNameForZip = value;
                    if (SelectedFileDetails.SubFileName != _subFileNameForZip)
                    {
                        SelectedFileDetails.SubFileName = _subFileNameForZip;
                    }
                }
                NotifyPropertyChanged("SubFileName");
            }
        }

        /// <summary>
        /// Based on input file type the corresponding delimiter character is returned
        /// </summary>
        /// <param name="paramEnum"></param>
        /// <returns></returns>
        private char GetDelimiterChar(RasterInterpolationInputFileType paramEnum)
        {
            switch (paramEnum)
            {
                case RasterInterpolationInputFileType.ASCII_CSV:
                    return ',';
                case RasterInterpolationInputFileType.ASCII_SPACE:
                    return ' ';
                case RasterInterpolationInputFileType.TELTATRO_TAB:
                    return '\t';
                default:
                    return ' ';
            }
        }


        /// <summary>
        /// Writes the same selections onto every file in the list and onto SelectedFileDetails.
        /// Output fields are stored as their positions in the selector's item list. SubFileName is
        /// assigned twice and the second assignment, from this object, is what remains. The same
        /// sequence object is returned, so a lazily built sequence would yield fresh, unmodified
        /// items if enumerated again.
        /// </summary>
        public override IEnumerable<RasterInterpolationInputFileDetails> FillFileProperties(IEnumerable<RasterInterpolationInputFileDetails> inputFileList)
        {
            foreach (RasterInterpolationInputFileDetails entity in inputFileList)
            {
                entity.XFieldIndex = XFieldIndex.SelectedIndex;
                entity.YFieldIndex = YFieldIndex.SelectedIndex;
                entity.HeaderRows = (uint)HeaderRows.Value;
                entity.SubFileName = SelectedFileDetails.SubFileName;
                entity.CoordSysString = ReprojectMoreOption.CoOrdinateSystemString;
                entity.DataFieldIndexes = GriddingOutputFields.SelectedItems.Select(x => (uint)(GriddingOutputFields.ItemSource.IndexOf(x))).ToList();
                entity.FileType = SelectedFileDetails.FileType;
                entity.SubFileName = SubFileName;
            }
            SelectedFileDetails.CoordSysString = ReprojectMoreOption.CoOrdinateSystemString;
            SelectedFileDetails.DataFieldIndexes = GriddingOutputFields.SelectedItems.Select(x => (uint)(GriddingOutputFields.ItemSource.IndexOf(x))).ToList();
            return inputFileList;
        }

        [Browsable(true)]
        [LocalizedDisplayName("Gridding_SkipHeaderLines")]
        [LocalizedDescription("Gridding_SkipHeaderLines_Desc")]
        [LocalizedCategory("Category_Input")]
        public SpinControlVM HeaderRows
        {
            get { return _headerRows; }
            set
            {
                // Replacing the spinner with the same instance raises no notice.
                if (_headerRows != value)
                {
                    _headerRows = value;
                    NotifyPropertyChanged("HeaderRows");
                }
            }
        }

        public void ResetDisplayChunks(bool populateGroup = true)
        {
            DisplayChunks = new ObservableCollection<string>(_previewFileChunks.Skip((int)HeaderRows.Value));

            if (SelectedFileDetails != null)
            {
                SelectedFileDetails.HeaderRows = (uint)HeaderRows.Value;
                RasterInterpolationColumn[] ascColumns;
                RasterInterpolation.GetColumnInfo(SelectedFileDetails, out ascColumns);

                string[] colNames = new string[ascColumns.Length];
                for (var i = 0; i < ascColumns.Length; i++)
                {
                    colNames[i] = ascColumns[i].Name;
                }

                AllColumns = new ObservableCollection<string>(colNames);
            }

            // _displayChunks is the collection assigned through DisplayChunks just above, so the
            // preview reflects the skipped header lines.
            CreatePreviewGrid(_displayChunks, DataFormat.Delimiter);
            if (populateGroup)
            {
                PopulateGroup();
            }
        }

        /// <summary>
        /// Gets the Columns of each gridding ascii file 
        /// Creates Ascii column Items to display in All Columns and Populates the Group 
        /// </summary>
        private void ResetColumns()
        {
            RasterInterpolationColumn[] ascColumns;
            RasterInterpolation.GetColumnInfo(SelectedFileDetails, out ascColumns);

            string[] colNames = new string[ascColumns.Length];
            for (var i = 0; i < ascColumns.Length; i++)
            {
                colNames[i] = ascColumns[i].Name;
            }

            _AllColumns = new ObservableCollection<string>(colNames);

            // Only acts when there are at least three columns. It keeps X, Y and the output fields
            // at their previous positions rather than matching names, so a reordered file can
            // shift the meaning of a selection.
            if (colNames.Any() && colNames.Length > 2)
            {
                xFieldIndexNo = XFieldIndex.SelectedIndex;
                yFieldIndexNo = YFieldIndex.SelectedIndex;

                //if multiple items from gridding output field gets selected, get it from selected items and store it in index list
                griddingOutputFieldIndexNo.Clear();
                foreach (var item in GriddingOutputFields.SelectedItems)
                {
                    griddingOutputFieldIndexNo.Add(GriddingOutputFields.ItemSource.IndexOf(item));
                }

                XFieldIndex.SetValue(colNames);
                YFieldIndex.SetValue(colNames);
                GriddingOutputFields.SetValue(colNames);
                XFieldIndex.SelectedIndex = xFieldIndexNo;
                YFieldIndex.SelectedIndex = yFieldIndexNo;
                //For gridding output fields, uncheck all and assign selected values afterwards
                GriddingOutputFields.SelectedItems.Clear();
                //multiple output fields was selected for gridding output field so select selected same index as earlier from item source
                foreach (var indexNo in griddingOutputFieldIndexNo)
                {
                    // Re-selects by stored position through ElementAt, which throws when a stored
                    // position is at or beyond the new column count.
                    GriddingOutputFields.SelectedItems.Add(GriddingOutputFields.ItemSource.ElementAt(indexNo));
                }
                NotifyPropertyChanged("ResetColumns");
            }
        }

        [Browsable(false)]
        public string FileChunk
        {
            get { return _fileChunk; }
            set
            {
                _fileChunk = value;
                NotifyPropertyChanged("FileChunk");
            }
        }

        [Browsable(false)]
        public override bool ShowPreview
        {
            get { return showPreview; }
            set
            {
                showPreview = value;
                NotifyPropertyChanged("ShowPreview");
            }
        }

        [Browsable(true)]
        [LocalizedDisplayName("CoordinateX")]
        [LocalizedDescription("CoordinateX_Desc")]
        [LocalizedCategory("Category_Input")]
        public SelectorVM<string> XFieldIndex
        {
            get { return _xFieldIndex; }
        }

        [Browsable(true)]
        [LocalizedDisplayName("CoordinateY")]
        [LocalizedDescription("CoordinateY_Desc")]
        [LocalizedCategory("Category_Input")]
        public SelectorVM<string> YFieldIndex
        {
            get { return _yFieldIndex; }
        }

        [Browsable(true)]
        [LocalizedDescription("Gridding_SelectFields_Description")]
        [LocalizedDisplayName("Gridding_SelectFields")]
        [LocalizedCategory("Category_Input")]
        public SelectorVM<string> GriddingOutputFields
        {
            get { return this.GriddingOutputFieldsSelectorVm; }
        }
        [Browsable(true)]
        [LocalizedDescription("Gridding_MultiFileInputProjectionDescription")]
        [LocalizedDisplayName("Gridding_MultiFileInputProjection")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedCategory("Category_Input")]
        [Expanded(true)]
        public VectorProjectionSetting ReprojectMoreOption
        {
            // Pass-through to the base ProjectionSetting, shown expanded in the property grid.
            get { return this.ProjectionSetting; }
            set
            {
                this.ProjectionSetting = value;
                this.NotifyPropertyChanged("ReprojectMoreOption");
            }
        }
    }
}
