/*
 * Exposes a multi-select string selector for the gridding output columns, with a localized default
 * caption, shown in the property grid's input category.
 */
using System.ComponentModel;
using System.Text;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.Resources;
using System.Windows.Forms;
using System.Windows;
using TeltaTro.RasterEngine.OM;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class SelectedFields : ValidatableViewModel
    {
        #region Private Declarations

        private TeltaTro.RasterEngine.UI.ViewModels.SelectorVM<string> _griddingOutputFields;

        #endregion

        #region Constructor

        public SelectedFields()
        {
            // Unlike the grouping and LAS-rule selectors, this one gets no placeholder entry and
            // no selected index, so it starts with no values.
            _griddingOutputFields = new TeltaTro.RasterEngine.UI.ViewModels.SelectorVM<string>();
            _griddingOutputFields.IsMultiSelectionMode = true;
            _griddingOutputFields.Caption = Strings.ResourceManager.GetString("Gridding_SelectField_DefaultCaption");
            MyText = 100;
        }

        #endregion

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
        /// A plain auto-property with no change notification; the constructor starts it at 100.
        /// </summary>
        public int MyText { get; set; }
 

        #endregion


    }
}
