/*
 * Wraps a string selector for choosing a LAS filter rule, shown in the property grid's input
 * category. The constructor takes the multi-select mode and caption from its arguments. It then
 * adds one localized placeholder entry and selects it, so the selector starts with that prompt
 * chosen.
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
    public class SelectLasFilterRule : ValidatableViewModel
    {
        #region Private Declarations

        private TeltaTro.RasterEngine.UI.ViewModels.SelectorVM<string> _griddingLASFilterRule;

        #endregion

        #region Constructor

        public SelectLasFilterRule(string caption, bool isMultiSelect = false)
        {
            _griddingLASFilterRule = new TeltaTro.RasterEngine.UI.ViewModels.SelectorVM<string>();
           // Without a second argument, the selector allows only single selection.
           _griddingLASFilterRule.IsMultiSelectionMode = isMultiSelect;
            _griddingLASFilterRule.Caption = caption;
            _griddingLASFilterRule.AddValue(Strings.ResourceManager.GetString("Gridding_Grouping_SelectColumn"));
            // The selection is set after AddValue, so index 0 refers to the placeholder just
            // added.
            _griddingLASFilterRule.SelectedIndex = 0;
        }

        #endregion

        void GriddingOutputFields_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            
        }

        #region Public Properties

        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("GriddingOptions_LasFilterRule_Description")]
        [LocalizedDisplayName("GriddingOptions_LasFilterRule")]
        [PropertyId("GriddingOptions_LasFilterRule_Id")]
        public SelectorVM<string> GriddingLASFilterRule
        {
            get
            {
                return _griddingLASFilterRule;
               
            }
        }       
  
        #endregion


       
    }
}
