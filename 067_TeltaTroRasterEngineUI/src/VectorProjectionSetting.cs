/*
 * Models a projection choice as two linked selectors, a category and a subcategory. Any property
 * change on the category selector refills the subcategory list from ProjectionManager, keeps the
 * localized "none" entry first and marks the setting as edited. A change on the subcategory also
 * marks it edited and refreshes the coordinate system string. HasError is true while either
 * selector shows "none". InitProjection loads the catalog only when both lists are empty, then can
 * preselect both levels from a coordsys clause.
 */
using TeltaTro.RasterEngine.UI.ViewModels;
using System.Linq;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI.Resources;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;
using TeltaTro.RasterEngine.UI.Controls;
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI
{
    public class VectorProjectionSetting : NotifyPropertyBase
    {
        #region Data Members

        private string _selectedProjection = string.Empty;
        private readonly SelectorVM<string> _projectionModes;
        private readonly SelectorVM<string> _subProjectionModes;
        /// <summary>
        /// Set by both change handlers and by GroupProperties; FillFileProperties reads it to
        /// choose the projection source, and nothing here resets it.
        /// </summary>
        public bool IsEdited = false;

        #endregion Data Members

        #region Init

        public VectorProjectionSetting()
        {
            _projectionModes = new SelectorVM<string>();
            _subProjectionModes = new SelectorVM<string>();
            // The handler runs on any property change of the category selector, not only on a
            // selection change.
            ProjectionModes.PropertyChanged += ProjectionModes_PropertyChanged;
            SubProjectionModes.PropertyChanged += SubProjectionModes_PropertyChanged;
        }

        #endregion Init

        #region Properties

        [LocalizedCategory("Category_ReprojectOptions")]
        [Browsable(true)]
        [LocalizedDescription("Reproject_Mode_Description")]
        [LocalizedDisplayName("Reproject_Mode")]
        [Controls.Expanded(true)]
        public SelectorVM<string> ProjectionModes
        {
            get { return _projectionModes; }
        }

        [LocalizedCategory("Category_ReprojectOptions")]
        [Browsable(true)]
        [LocalizedDescription("Reproject_ModeSubCategory_Description")]
        [LocalizedDisplayName("Reproject_ModeSubCategory")]
        public SelectorVM<string> SubProjectionModes
        {
            get { return _subProjectionModes; }
        }

        [Browsable(false)]
        public bool HasError
        {
            get
            {
                // Compares with the localized "none" text, so any entry with that exact text
                // counts as no choice.
                return _projectionModes.SelectedValue == Strings.ResourceManager.GetString("ProjectionSettings_None") || _subProjectionModes.SelectedValue == Strings.ResourceManager.GetString("ProjectionSettings_None");
            }
        }

        [Browsable(false)]
        public string CoOrdinateSystemString
        {
            get
            {
                // The result is empty while either level is unset, the "none" text while either
                // level is "none", and otherwise the string built by ProjectionManager.
                string _xyProjString = string.Empty;
                if (!string.IsNullOrEmpty(_projectionModes.SelectedValue) && !string.IsNullOrEmpty(_subProjectionModes.SelectedValue))
                {
                    if (!HasError)
                        _xyProjString = ProjectionManager.GetProjectionString(_projectionModes.SelectedValue, _subProjectionModes.SelectedValue);
                    else
                        _xyProjString = Strings.ResourceManager.GetString("ProjectionSettings_None");
                }
                return _xyProjString;
            }
        }
        #endregion Properties

        #region Event Handling

        private void ProjectionModes_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Guards against notifications fired while no category is selected.
            if (_projectionModes.SelectedValue == null)
                return;
            _subProjectionModes.SetValue(ProjectionManager.GetProjectionSubCategories(_projectionModes.SelectedValue));
            // The check keeps a second "none" entry out if the refilled list already has one.
            if (!_subProjectionModes.ItemSource.Contains(Strings.ResourceManager.GetString("ProjectionSettings_None")))
            {
                _subProjectionModes.ItemSource.Insert(0, Strings.ResourceManager.GetString("ProjectionSettings_None"));
            }
            // Falls back to index 0, which is the "none" entry, so a fresh category requires a
            // subcategory choice.
            if (_subProjectionModes.SelectedIndex < 0)
                _subProjectionModes.SelectedIndex = 0;
            IsEdited = true;
        }

        private void SubProjectionModes_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsEdited = true;

            // Lets bound views refresh the derived string after the subcategory changes.
            NotifyPropertyChanged("CoOrdinateSystemString");
        }
        #endregion Event Handling

        public override string ToString()
        {
            return _subProjectionModes.SelectedValue;
        }

        /// <summary>
        /// Selects index 0 on both levels, which is "none" when the lists were built with that
        /// entry first.
        /// </summary>
        internal void Reset()
        {
            _projectionModes.SelectedIndex = 0;
            _subProjectionModes.SelectedIndex = 0;
        }

        /// <summary>
        /// Any exception, such as First finding no matching subcategory, is swallowed, and the
        /// selectors may be left half set.
        /// </summary>
        public void InitProjection(string CoordSysCaluse = "")
        {
            try
            {
                // Lists already filled by BaseGroupProperty skip this reload.
                if (ProjectionModes == null || (ProjectionModes.ItemSource.Count < 1 && SubProjectionModes.ItemSource.Count < 1))
                {
                    ProjectionManager.LoadTeltaTroProjections();
                    ProjectionModes.SetValue(ProjectionManager.ProjectionHeaders);
                    ProjectionModes.ItemSource.Insert(0, Strings.ResourceManager.GetString("ProjectionSettings_None"));
                    if (ProjectionModes.HasValue && ProjectionModes.SelectedValue != null)
                    {
                        SubProjectionModes.SetValue(ProjectionManager.GetProjectionSubCategories(ProjectionModes.SelectedValue));
                    }
                    SubProjectionModes.ItemSource.Insert(0, Strings.ResourceManager.GetString("ProjectionSettings_None"));
                }

                if (!string.IsNullOrEmpty(CoordSysCaluse))
                {
                    string subcategory = ProjectionManager.GetProjectSubCategory(CoordSysCaluse);
                    string category = ProjectionManager.GetProjectCategory(subcategory);

                    // The category is set before the subcategory, because setting the category
                    // refills the subcategory list.
                    ProjectionModes.SelectedIndex = ProjectionModes.ItemSource.IndexOf(category);
                    SubProjectionModes.SelectedIndex = SubProjectionModes.ItemSource.IndexOf(SubProjectionModes.ItemSource.First(x => x.Contains(subcategory)));
                }

                // Ensures some subcategory is selected even when no clause was given or nothing
                // matched.
                if (SubProjectionModes.SelectedIndex < 0)
                {
                    SubProjectionModes.SelectedIndex = 0;
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
