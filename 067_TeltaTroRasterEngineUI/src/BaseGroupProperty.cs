/*
 * Builds the shared settings model for one group of input files used in gridding: the chosen file
 * details, a multi-select list of output fields and a projection choice. The constructor that
 * takes file details creates these, fills the projection lists and registers the error messages.
 * CreatePropertyViewModel picks the concrete subclass from the file type. Validation works through
 * the shared Errors collection: GetColumsError and GetProjectionError add keyed messages, and
 * GetValidationError removes those whose condition has cleared and reports whether any remain.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TeltaTro.RasterEngine.UI
{
    public abstract class BaseGroupProperty : BaseVm
    {
        #region Data Members

        /// <summary>
        /// Assigned only by the constructor that takes file details, so it stays null after the
        /// parameterless constructor.
        /// </summary>
        public RasterInterpolationInputFileDetails SelectedFileDetails;
        /// <summary>
        /// Assigned only when non-null file details reach the constructor; otherwise it stays null,
        /// and GetColumsError, SetStateValue and the caption handler would then throw on it.
        /// </summary>
        public readonly SelectorVM<string> GriddingOutputFieldsSelectorVm;
        public VectorProjectionSetting ProjectionSetting;
        /// <summary>
        /// Maps a property key to its localized message; the validation methods index it with
        /// "ProjectionSetting" and "GriddingOutputFieldsSelectorVm", so those two keys must be
        /// present or the indexer throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, string> _errorDictionary = new Dictionary<string, string>();
        #endregion Data Members

        #region Init
        /// <summary>
        /// Leaves every field null and the error dictionary empty, so the validation members cannot
        /// run on an instance built this way.
        /// </summary>
        protected BaseGroupProperty()
        {
        }

        /// <summary>
        /// With null details nothing is built, and showgroupProperties is ignored, so
        /// ShowGroupProperties keeps its initializer value of true.
        /// </summary>
        protected BaseGroupProperty(RasterInterpolationInputFileDetails selectedFileDetails, bool showgroupProperties = true)
        {
            if (selectedFileDetails != null)
            {
                SelectedFileDetails = selectedFileDetails;
                GriddingOutputFieldsSelectorVm = new SelectorVM<string>
                {
                    IsMultiSelectionMode = true,
                    Caption = Strings.ResourceManager.GetString("Gridding_SelectField_DefaultCaption")
                };
                // Keeps the caption showing the count of selected fields while the user changes
                // the selection.
                GriddingOutputFieldsSelectorVm.PropertyChanged += GriddingOutputFieldsSelectorVm_PropertyChanged;
                ProjectionSetting = new VectorProjectionSetting();
                ShowGroupProperties = showgroupProperties;
                // Must run after ProjectionSetting is created, because it fills that object's
                // lists.
                PopulateData();
            }
        }

        public bool ShowGroupProperties = true;

        private void PopulateData()
        {
            // The catalog is loaded before ProjectionHeaders is read, so the category list is
            // built from loaded data.
            ProjectionManager.LoadTeltaTroProjections();
            ProjectionSetting.ProjectionModes.SetValue(ProjectionManager.ProjectionHeaders);
            // The "none" entry goes to index 0 so that HasError can detect when no real category
            // has been chosen.
            ProjectionSetting.ProjectionModes.ItemSource.Insert(0, Strings.ResourceManager.GetString("ProjectionSettings_None"));
            if (ProjectionSetting.ProjectionModes.HasValue)
            {
                ProjectionSetting.SubProjectionModes.SetValue(ProjectionManager.GetProjectionSubCategories(ProjectionSetting.ProjectionModes.SelectedValue));
            }
            // The sub list also gets "none" at index 0; if nothing is selected, index 0 is chosen,
            // so HasError stays true until the user picks a real subcategory.
            ProjectionSetting.SubProjectionModes.ItemSource.Insert(0, Strings.ResourceManager.GetString("ProjectionSettings_None"));
            if (ProjectionSetting.SubProjectionModes.SelectedIndex < 0)
            {
                ProjectionSetting.SubProjectionModes.SelectedIndex = 0;
            }

            // Clear comes first because Dictionary.Add throws on a duplicate key.
            ErrorDictionary.Clear();
            ErrorDictionary.Add("ProjectionSetting", Strings.MultifileGridding_ProjectionError);
            ErrorDictionary.Add("GriddingOutputFieldsSelectorVm", Strings.MultifileGridding_GriddingFields_Error);
        }

        [Browsable(false)]
        public Dictionary<string, string> ErrorDictionary
        {
            get { return _errorDictionary; }
            set { _errorDictionary = value; }
        }
        #endregion Init

        #region Properties

        /// <summary>
        /// LAS and TeltaTroTab files get GroupProperties, and the four delimited or Esri types get
        /// AsciiGroupProperties; any other type returns null, so callers must check.
        /// showgroupProperties only reaches the first branch and creatPreviewRequired only the
        /// second. Null details throw when FileType is read.
        /// </summary>
        public static BaseGroupProperty CreatePropertyViewModel(RasterInterpolationInputFileDetails selectedFileDetails, bool creatPreviewRequired, bool showgroupProperties = true)
        {
            switch (selectedFileDetails.FileType)
            {
                case RasterInterpolationInputFileType.LAS:
                case RasterInterpolationInputFileType.TELTATRO_TAB:
                    // For Las and TeltaTroTab the subclass constructor always passes true to the
                    // base for showgroupProperties and then applies this value itself.
                    return new GroupProperties(selectedFileDetails, showgroupProperties);

                case RasterInterpolationInputFileType.ASCII_CSV:
                case RasterInterpolationInputFileType.SemiColonSeparated:
                case RasterInterpolationInputFileType.ASCII_SPACE:
                case RasterInterpolationInputFileType.Esri:
                    return new AsciiGroupProperties(selectedFileDetails, creatPreviewRequired);
            }
             
            return null;
        }

        /// <summary>
        /// The base version returns the list unchanged; subclasses write column indexes and the
        /// projection into each entry.
        /// </summary>
        public virtual IEnumerable<RasterInterpolationInputFileDetails> FillFileProperties(IEnumerable<RasterInterpolationInputFileDetails> inputFileList)
        {
            return inputFileList;
        }
        private void GriddingOutputFieldsSelectorVm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // For example, three selected fields give a caption of "3 " followed by the localized
            // selected label.
            if (e.PropertyName == "SelectedItems")
                GriddingOutputFieldsSelectorVm.Caption =
                    $"{GriddingOutputFieldsSelectorVm.SelectedItems.Count} {Strings.ResourceManager.GetString("Combine_SelectedLabel")}";
        }
        #endregion Properties

        #region Validation

        [Browsable(false)]
        public virtual bool ShowPreview
        {
            // The base always reports no preview and ignores assignments.
            get => false;
            set { }
        }

        [Browsable(false)]
        public virtual bool IsInvalidPropertySetting => true;

        private System.Collections.ObjectModel.ObservableCollection<string> _errors = new System.Collections.ObjectModel.ObservableCollection<string>();

        [Browsable(false)]
        public virtual System.Collections.ObjectModel.ObservableCollection<string> Errors
        {
            get { return _errors; }
            set
            {
                _errors = value;
            }
        }

        /// <summary>
        /// Messages are added only inside the helper methods; this method removes stale ones. If
        /// columns are not mandatory, the column message is dropped without checking. For example,
        /// with columns mandatory and none selected, GetColumsError adds its message, nothing is
        /// removed, and the method returns true.
        /// </summary>
        public virtual bool GetValidationError()
        {
            if (IsColumnMandatory)
            {
                // GetColumsError runs first for its side effect of adding the message;
                // short-circuit && means Contains is checked only when no column error exists.
                if (!GetColumsError() && (Errors.Contains(ErrorDictionary["GriddingOutputFieldsSelectorVm"])))
                {
                    Errors.Remove(ErrorDictionary["GriddingOutputFieldsSelectorVm"]);
                }
            }
            else if (Errors.Contains(ErrorDictionary["GriddingOutputFieldsSelectorVm"]))
            {
                Errors.Remove(ErrorDictionary["GriddingOutputFieldsSelectorVm"]);
            }

            // Virtual dispatch means GroupProperties' own projection rule applies here.
            if (!GetProjectionError() && (Errors.Contains(ErrorDictionary["ProjectionSetting"])))
            {
                Errors.Remove(ErrorDictionary["ProjectionSetting"]);
            }
            return Errors.Count > 0;
        }

        /// <summary>
        /// An empty selection is an error; the message is added at most once because of the
        /// Contains check.
        /// </summary>
        protected virtual bool GetColumsError()
        {
            if (GriddingOutputFieldsSelectorVm.SelectedItems.Count <= 0)
            {
                if (!Errors.Contains(ErrorDictionary["GriddingOutputFieldsSelectorVm"]))
                {
                    Errors.Add(ErrorDictionary["GriddingOutputFieldsSelectorVm"]);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the projection message once when either projection selector still shows "none".
        /// </summary>
        protected virtual bool GetProjectionError()
        {
            if (ProjectionSetting.HasError)
            {
                if (!Errors.Contains(ErrorDictionary["ProjectionSetting"]))
                {
                    Errors.Add(ErrorDictionary["ProjectionSetting"]);
                }
                return true;
            }
            return false;
        }

        [Browsable(false)]
        public bool IsColumnMandatory { get; set; }

        #endregion Validation

        /// <summary>
        /// Set State Value
        /// </summary>
        /// <param name="sourceGrp"></param>
        public virtual void SetStateValue(BaseGroupProperty sourceGrp)
        {
            // A null source is ignored. The lists are copied into new collections, so later
            // changes to one group's lists do not reach the other.
            if (sourceGrp != null)
            {
                GriddingOutputFieldsSelectorVm.ItemSource = new System.Collections.ObjectModel.ObservableCollection<string>(sourceGrp.GriddingOutputFieldsSelectorVm.ItemSource);
                GriddingOutputFieldsSelectorVm.SelectedItems = new System.Collections.ObjectModel.ObservableCollection<string>(sourceGrp.GriddingOutputFieldsSelectorVm.SelectedItems);
            }
        }
    }
}
