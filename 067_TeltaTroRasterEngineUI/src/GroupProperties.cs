/*
 * Holds gridding settings for LAS and TeltaTroTab file groups, where column names map to X, Y and
 * data-field indexes. The constructor, and any change of FileType or FilePath, runs PopulateGroup.
 * PopulateGroup reads the column names either from a vector table that is already open or opened
 * hidden, or from the file's column info. It loads the same names into the output-field, X and Y
 * selectors and sets the projection from the table or the LAS header. Projection validity depends
 * on IsMappable. FillFileProperties turns the selected names into indexes and writes them, with
 * the projection string, into every input file entry.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI
{
    /// <summary>
    /// Group settings for Las and TeltaTroTab files: column names come from the file or open table,
    /// and X, Y and the data fields map to column indexes.
    /// </summary>
    public class GroupProperties : BaseGroupProperty
    {
        #region Data Members
        RasterInterpolationInputFileType _fileType;
        /// <summary>
        /// Assigned only in the TeltaTroTab branch of PopulateGroup; FillFileProperties reads its
        /// table in that same case.
        /// </summary>
        RasterizeModel dataModel;
        string _filePath;
        bool _isMappable;
        string _selectedProjection;
        string _selectedProjectionString;
        SelectorVM<string> _xFieldIndex;
        SelectorVM<string> _yFieldIndex;
        public override bool GetValidationError()
        {
            return base.GetValidationError();
        }

        /// <summary>
        /// Mappable tables only need a non-blank coordsys clause; other sources need both
        /// projection selectors set. This adds the message but does not remove it, because the base
        /// GetValidationError does the removal.
        /// </summary>
        protected override bool GetProjectionError()
        {
            bool hasError = false;
            if (IsMappable)
                hasError = string.IsNullOrWhiteSpace(SelectedProjection);
            else
                hasError = ProjectionSetting.HasError;
            if (hasError && !Errors.Contains(ErrorDictionary["ProjectionSetting"]))
            {
                Errors.Add(ErrorDictionary["ProjectionSetting"]);
            }

            return hasError;
        }
        #endregion Data Members

        #region Init
        /// <summary>
        /// The base always gets true, and the real flag is applied afterwards. The file type and
        /// path go straight to the fields and bypass their setters, because those setters call
        /// PopulateGroup before the X and Y selectors exist.
        /// </summary>
        public GroupProperties(RasterInterpolationInputFileDetails selectedFileDetails, bool showgroupProperties = true) : base(selectedFileDetails, true)
        {
            // Set before PopulateGroup so that validation always treats an empty field selection
            // as an error for this class.
            IsColumnMandatory = true;
            _fileType = selectedFileDetails.FileType;
            _filePath = selectedFileDetails.FilePath;
            _xFieldIndex = new SelectorVM<string>() { IsMultiSelectionMode = false, Caption = Strings.ResourceManager.GetString("MultiFile_SelectXFieldIndex") };
            _yFieldIndex = new SelectorVM<string>() { IsMultiSelectionMode = false, Caption = Strings.ResourceManager.GetString("MultiFile_SelectYFieldIndex") };
            ShowGroupProperties = showgroupProperties;

            PopulateGroup();
        }
        /// <summary>
        /// Set State Value
        /// </summary>
        /// <param name="selectedRaster"></param>
        public override void SetStateValue(BaseGroupProperty selectedRaster)
        {
            // The base copies the output-field list and selection; this adds the X and Y selectors
            // and the projection choice.
            base.SetStateValue(selectedRaster);
            if (selectedRaster is GroupProperties sourceGrp)
            {
                // Item sources are set before indexes, so each index refers to the new list.
                _xFieldIndex.ItemSource = sourceGrp._xFieldIndex.ItemSource;
                _yFieldIndex.ItemSource = sourceGrp._yFieldIndex.ItemSource;
                _xFieldIndex.SelectedIndex = sourceGrp._xFieldIndex.SelectedIndex;
                _yFieldIndex.SelectedIndex = sourceGrp._yFieldIndex.SelectedIndex;
                _xFieldIndex.SelectedItems = sourceGrp._xFieldIndex.SelectedItems;
                _yFieldIndex.SelectedItems = sourceGrp._yFieldIndex.SelectedItems;

                // The category goes before the subcategory, because any change to the category
                // selector refills the subcategory list.
                ReprojectMoreOption.ProjectionModes.SelectedIndex = sourceGrp.ReprojectMoreOption.ProjectionModes.SelectedIndex;
                ReprojectMoreOption.SubProjectionModes.SelectedIndex = sourceGrp.ReprojectMoreOption.SubProjectionModes.SelectedIndex;
            }
        }
        #endregion Init

        #region Properties

        [Browsable(false)]
        public RasterInterpolationInputFileType FileType
        {
            get { return _fileType; }
            set
            {
                // Reassigning the same type does nothing; a new type reloads columns and
                // projection, which may throw.
                if (_fileType != value)
                {
                    _fileType = value;
                    NotifyPropertyChanged("FileType");
                    PopulateGroup();
                }
            }
        }

        private void PopulateGroup()
        {
            // For a TeltaTroTab file, the path is matched case-insensitively against open vector
            // tables with a file name. A file whose name without extension is exactly "Selection"
            // uses a table of that name. If no table matches, the file is opened hidden.
            if (FileType == RasterInterpolationInputFileType.TELTATRO_TAB)
            {
                //Get the table lists
                dataModel = new RasterizeModel(MiUtility.Instance.TableList.Where(t => t.IsVectorTable && t.IsMappable && !string.IsNullOrEmpty(t.TableFileName)));

                // String compare to fix Selection tab , since Selection tab file name is empty
                // check whether incomming fille path is already opened in the app
                var vectorTable = MiUtility.Instance.TableList
               .Where(t => t.IsVectorTable && !string.IsNullOrEmpty(t.TableFileName))
               .FirstOrDefault(x => x.TableFileName.Equals(FilePath, StringComparison.InvariantCultureIgnoreCase));

                // The comment above explains that the Selection table has an empty file name, so
                // the path match cannot find it.
                if (Path.GetFileNameWithoutExtension(FilePath) == "Selection")
                    vectorTable = new MiTable("Selection");

                // if not already found
                if (vectorTable == null)
                {
                    vectorTable = dataModel.OpenHiddenTable(FilePath);
                } 

                //File is not a tab
                if (vectorTable == null || (!vectorTable.IsVectorTable && (vectorTable.TableAlias != "Selection")))
                {
                    // The exception leaves PopulateGroup, so it also aborts the constructor or the
                    // FilePath and FileType setters.
                    throw new Exception(Strings.ResourceManager.GetString("MultiFileGridding_FileNotVector"));
                }

                dataModel.SelectedVectorTable = vectorTable;

                // Read after SelectedVectorTable is set, so both strings describe the chosen
                // table.
                _selectedProjection = dataModel.CoordSysCaluse;
                _selectedProjectionString = dataModel.CoOrdinateSystem;
                // Preselects the projection selectors from the table's coordinate system;
                // InitProjection swallows its own errors.
                ProjectionSetting.InitProjection(_selectedProjectionString);

                IsMappable = vectorTable.IsMappable;

                // Every TeltaTroTab group that survives this check is therefore mappable, so its
                // validation relies on SelectedProjection.
                if (!IsMappable)
                {
                    throw new Exception(Strings.ResourceManager.GetString("NonMappableTabFileNotSupported"));
                }

                // All three selectors offer the same column names in table order.
                GriddingOutputFields.SetValue(dataModel.ColumnList.Select(x => x.Name));
                XFieldIndex.SetValue(dataModel.ColumnList.Select(x => x.Name));
                YFieldIndex.SetValue(dataModel.ColumnList.Select(x => x.Name));
            }
            else
            {
                RasterInterpolationColumn[] columns;
                // Every other type reads column info from the file itself; a throwaway details
                // object carries only the path and type.
                RasterInterpolation.GetColumnInfo(new RasterInterpolationInputFileDetails(
                                                          ) { FilePath = FilePath, FileType = FileType }, out columns);
                var colNames = new string[columns.Length];
                for (var i = 0; i < columns.Length; i++)
                    colNames[i] = columns[i].Name;
                GriddingOutputFields.SetValue(colNames);
                XFieldIndex.SetValue(colNames);
                YFieldIndex.SetValue(colNames);
                // Clears any selection and resets the caption, which then reads "0" followed by
                // the label.
                if (colNames.Any())
                {
                    GriddingOutputFields.SelectedItems.Clear();
                    GriddingOutputFieldsSelectorVm.Caption = $"{GriddingOutputFieldsSelectorVm.SelectedItems.Count} {Strings.ResourceManager.GetString("Combine_SelectedLabel")}";
                }
            }
            // Clears the X and Y choices, so the user must pick them again after a reload.
            if (IsMappable)
            {
                _xFieldIndex.SelectedIndex = -1;
                _yFieldIndex.SelectedIndex = -1;
            }

            if (FileType == RasterInterpolationInputFileType.LAS)
            {
                var lasInfo = RasterInterpolation.GetLASInfo(FilePath);
                // A LAS header without a coordsys falls back to a non-earth clause in metres.
                string coordSysClause = lasInfo == null || string.IsNullOrWhiteSpace(lasInfo.Coordsys) ? "CoordSys Nonearth Units \"m\"" : lasInfo.Coordsys;
                string subCategory = ProjectionManager.GetProjectSubCategory(coordSysClause);
                string category = ProjectionManager.GetProjectCategory(subCategory);
                ReprojectMoreOption.ProjectionModes.SelectedIndex = ReprojectMoreOption.ProjectionModes.ItemSource.IndexOf(category);
                // First throws if no subcategory entry contains subCategory, and that exception
                // leaves PopulateGroup.
                ReprojectMoreOption.SubProjectionModes.SelectedIndex = ReprojectMoreOption.SubProjectionModes.ItemSource.IndexOf(ReprojectMoreOption.SubProjectionModes.ItemSource.First(x => x.Contains(subCategory)));
                // Stores the subcategory's display text, not a coordsys clause.
                _selectedProjectionString = ReprojectMoreOption.SubProjectionModes.SelectedValue;

                // Z is preselected as the data field for LAS input.
                GriddingOutputFields.SelectedItems = new System.Collections.ObjectModel.ObservableCollection<string>(new List<string> { "Z" });

                NotifyPropertyChanged("GriddingOutputFields.SelectedItems");
            }
            // Forces FillFileProperties to take CoOrdinateSystemString from the selectors instead
            // of SelectedProjection.
            ReprojectMoreOption.IsEdited = true;
        }

        #endregion Properties

        #region Validation
        [Browsable(false)]
        public override bool IsInvalidPropertySetting
        {
            get
            {
                // Uses the same rule as GetProjectionError but leaves Errors untouched.
                if (IsMappable)
                    return string.IsNullOrWhiteSpace(SelectedProjection);
                return ProjectionSetting.HasError;
            }
        }
        [Browsable(false)]
        public string FilePath
        {
            get { return _filePath; }
            set
            {
                // A new path reloads columns and projection, and PopulateGroup's exceptions pass
                // through to the caller.
                if (_filePath != value)
                {
                    _filePath = value;
                    NotifyPropertyChanged("FilePath");
                    PopulateGroup();
                }
            }
        }

        [Browsable(false)]
        public bool IsMappable
        {
            get { return _isMappable; }
            set
            {
                if (_isMappable != value)
                {
                    _isMappable = value;
                    NotifyPropertyChanged("IsMappable");
                }
            }
        }

        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("Gridding_SelectFields_Description")]
        [LocalizedDisplayName("Gridding_SelectFields")]
        public SelectorVM<string> GriddingOutputFields
        {
            // Shows the base selector on the property grid.
            get { return GriddingOutputFieldsSelectorVm; }
        }

        [Browsable(true)]
        [LocalizedDisplayName("CoordinateX")]
        [LocalizedDescription("CoordinateX_Desc")]
        [LocalizedCategory("Category_Input")]
        [PropertyId("ID_MFGridding_X")]
        public SelectorVM<string> XFieldIndex
        {
            get { return _xFieldIndex; }
        }

        [Browsable(true)]
        [LocalizedDisplayName("CoordinateY")]
        [LocalizedDescription("CoordinateY_Desc")]
        [LocalizedCategory("Category_Input")]
        [PropertyId("ID_MFGridding_Y")]
        public SelectorVM<string> YFieldIndex
        {
            get { return _yFieldIndex; }
        }

        [Browsable(false)]
        public string SelectedProjection
        {
            get { return _selectedProjection; }
        }

        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("Reproject_CurrentProjection_Description")]
        [LocalizedDisplayName("Reproject_CurrentProjection")]
        [PropertyId("ID_SelectedProjection")]
        public string SelectedProjectionString
        {
            get { return _selectedProjectionString; }
        }

        /// <summary>
        /// Wraps the base ProjectionSetting field, so assigning here replaces the object used by
        /// the base validation.
        /// </summary>
        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("Gridding_MultiFileInputProjectionDescription")]
        [LocalizedDisplayName("Gridding_MultiFileInputProjection")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PropertyId("ID_ProjectionSetting")]
        [Controls.Expanded(true)]
        public VectorProjectionSetting ReprojectMoreOption
        {
            get { return ProjectionSetting; }
            set
            {
                ProjectionSetting = value;
                NotifyPropertyChanged("ReprojectMoreOption");
            }
        }

        #endregion Validation

        #region Datafill
        public override IEnumerable<RasterInterpolationInputFileDetails> FillFileProperties(IEnumerable<RasterInterpolationInputFileDetails> inputFileList)
        {
            // IsEdited is set at the end of PopulateGroup and by the selector handlers, so the
            // selector-built string is normally used.
            string projstring = ReprojectMoreOption.IsEdited ? ReprojectMoreOption.CoOrdinateSystemString : SelectedProjection;
            IList<uint> dataFieldIndexes = new List<uint>();
            int xField, yField;
            // Only the first entry's type is checked, and First throws on an empty list.
            if (inputFileList.First().FileType == RasterInterpolationInputFileType.TELTATRO_TAB)
            {
                // Names are matched to the table's column positions. A name with no match gives
                // IndexOf(null), which is -1, and casting that to uint in an unchecked context
                // yields 4294967295.
                dataFieldIndexes = GriddingOutputFields.SelectedItems.Select(x => (uint)(dataModel.SelectedVectorTable.Columns.IndexOf(dataModel.SelectedVectorTable.Columns.FirstOrDefault(y => y.Name == x)))).ToList();
                xField = dataModel.SelectedVectorTable.Columns.IndexOf(dataModel.SelectedVectorTable.Columns.FirstOrDefault(x => x.Name == XFieldIndex.SelectedValue));
                yField = dataModel.SelectedVectorTable.Columns.IndexOf(dataModel.SelectedVectorTable.Columns.FirstOrDefault(x => x.Name == YFieldIndex.SelectedValue));
            }
            else
            {
                dataFieldIndexes = GriddingOutputFields.SelectedItems.Select(x => (uint)GriddingOutputFields.ItemSource.IndexOf(x)).ToList();
                xField = XFieldIndex.SelectedIndex;
                yField = YFieldIndex.SelectedIndex;
            }
            // Every entry receives the same projection string, the same index list object and the
            // same X and Y indexes.
            foreach (RasterInterpolationInputFileDetails details in inputFileList)
            {
                details.CoordSysString = projstring;
                details.DataFieldIndexes = dataFieldIndexes;
                details.XFieldIndex = xField;
                details.YFieldIndex = yField;
            }
            return inputFileList;
        }
        #endregion Datafill
    }
}
