/*
 * Wraps a string selector for choosing grouping columns, with a caption and single- or
 * multi-select mode taken from the caller. It starts with one localized placeholder entry,
 * selected at index 0. It shares the display name, description and property id used by the
 * output-fields selector.
 */
using System.ComponentModel;
using System.Text;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.Resources;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Windows;
using TeltaTro.RasterEngine.OM;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class SelectedGroups : ValidatableViewModel
    {
        #region Private Declarations

        private TeltaTro.RasterEngine.UI.ViewModels.SelectorVM<string> _griddingOutputFields;

        #endregion

        #region Constructor

        public SelectedGroups(string caption, bool isMultiSelect = false)
        {
            _griddingOutputFields = new TeltaTro.RasterEngine.UI.ViewModels.SelectorVM<string>();
            // Defaults to single selection when the caller omits isMultiSelect.
            _griddingOutputFields.IsMultiSelectionMode = isMultiSelect;
            _griddingOutputFields.Caption = caption;
            _griddingOutputFields.AddValue(Strings.ResourceManager.GetString("Gridding_Grouping_SelectColumn"));
            MyText = 100;
            // The selection is set after AddValue, so index 0 refers to the placeholder.
            _griddingOutputFields.SelectedIndex = 0;
        }

        #endregion

        void GriddingOutputFields_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            
        }

        #region Public Properties

        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("Gridding_SelectFields_Description")]
        [LocalizedDisplayName("Gridding_SelectFields")]
        [PropertyId("ID_Gridding_Columns")]
        public TeltaTro.RasterEngine.UI.ViewModels.SelectorVM<string> GriddingOutputFields
        {
            get
            {
                return _griddingOutputFields;
               
            }
        }

       /// <summary>
       /// Set to 100 in the constructor; changes raise no notification.
       /// </summary>
       public int MyText { get; set; }

        #endregion

        
    }
}
