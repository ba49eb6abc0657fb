/*
 * Extends the single selector view model for multi-select use, keeping its own all-fields flag
 * that hides the base one. Setting that flag writes it to every field and band of the raster, then
 * raises notifications for the flag and for the display text. The overridden SelectedFieldBand
 * builds its text from the first selected field and falls back to a localized prompt whenever
 * anything on that path fails.
 */
using System;
using System.Linq;
using System.Text;
using TeltaTro.RasterEngine.UI.Models.Raster;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Multi FieldBand SelectorVM
    /// </summary>
    public class MultiFieldBandSelectorVm : SingleFieldBandSelectorVm
    {
        /// <summary>
        /// Separate from the base-class flag of the same name: base members such as
        /// GetFieldBandFilter and SetSelectionType keep reading the base flag, which this class's
        /// setter does not change.
        /// </summary>
        private bool _isAllFieldBandSelected;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="raster"></param>
        public MultiFieldBandSelectorVm(RasterViewModel raster = null)
            : base(raster, null)
        {
            // By this point the base constructor has already run with the given raster and
            // ImageBand as the default band type.
            this.IsMultiSelect = true;
        }

        /// <summary>
        /// Property to check all fieldbandselection
        /// </summary>
        public bool IsAllFieldBandSelected
        {
            get { return this._isAllFieldBandSelected; }
            set
            {
                // Unlike the base setter, false is applied too, clearing every field and band
                // selection.
                this._isAllFieldBandSelected = value;
                //set all fields and bands to the flag value
                SelectAllFieldBand();
                this.NotifyPropertyChanged(() => this.IsAllFieldBandSelected);
                this.NotifyPropertyChanged(() => this.SelectedFieldBand);
            }
        }

        private void SelectAllFieldBand()
        {
            // Needs a raster whose FieldList and every BandList are non-null.
            foreach (var field in RasterVm.FieldList)
            {
                field.IsSelected = this._isAllFieldBandSelected;
                foreach (var rasterBandViewModel in field.BandList)
                {
                    rasterBandViewModel.IsSelected = this._isAllFieldBandSelected;
                }
            }
        }

        /// <summary>
        /// Property to show the ui display information about Selected band
        /// </summary>
        public override string SelectedFieldBand
        {
            get
            {
                try
                {
                    // Reads this class's flag, not the base one.
                    if (_isAllFieldBandSelected == true) return Resources.Strings.ResourceManager.GetString("FieldBand_AllFieldsAllBands");
                    if (RasterVm.FieldList == null || RasterVm.FieldList.Count <= 0) return Resources.Strings.ResourceManager.GetString("CellInfo_SelectFieldBand");
                    if (!RasterVm.FieldList.Any(x => x.IsSelected)) return Resources.Strings.ResourceManager.GetString("CellInfo_SelectFieldBand");
                    var @field = RasterVm.FieldList.First(x => x.IsSelected);
                    var selectedBandcount = @field.BandList.Count(x => x.IsSelected);
                    string fieldBand = @field.FieldName + ",";

                    // e.g. field "Elev" with 3 selected bands gives "Elev, 3 " followed by the
                    // localized bands word; with one selected band, "Elev, B1".
                    if (selectedBandcount > 1)
                    {
                        fieldBand = string.Join(" ", new object[]
                        {
                            fieldBand,
                            selectedBandcount,
                            Resources.Strings.ResourceManager.GetString("FieldBand_Bands")
                        });
                    }
                    else
                        fieldBand = string.Join(" ", new string[]
                        {
                            fieldBand, @field.BandList.First(x => x.IsSelected).BandName
                        });
                    return fieldBand;
                }
                catch { }
                // Reached after any exception above, such as a null raster or a selected field
                // with no selected band making First throw.
                return Resources.Strings.ResourceManager.GetString("CellInfo_SelectFieldBand");
            }
        }

        private void LastCheckedBandInfoRefresh()
        {
            foreach (var field in RasterVm.FieldList)
            {
                field.NotifyPropertyChanged("LastCheckedBandInfo");
                // Raised inside the loop, so a raster with N fields produces N SelectedFieldBand
                // notifications.
                this.NotifyPropertyChanged(() => this.SelectedFieldBand);
            }
        }
    }
}
