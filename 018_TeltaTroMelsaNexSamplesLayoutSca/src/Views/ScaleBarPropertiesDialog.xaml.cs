/*
 * Provides a WPF dialog for adding or editing a layout scale bar. It works on a clone of the
 * passed ScaleBarModel, binds the controls to it, and passes each view-model change on to a
 * LayoutScaleBarControl preview. The map, paper unit and ground unit combo boxes are filled from
 * the given map frames and from resource abbreviations. When adding, the units follow the current
 * paper units and the chosen map's distance units; when editing, they come from the model. OK
 * stores the chosen map frame and detaches the preview before closing with true, and two value
 * converters turn nullable doubles into text and an index into a selected flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Models;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Properties;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Views.Scalebars;
using MiProAddInColorPicker;
using MiProAddInFontPicker;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Views
{
    /// <summary>
    /// Interaction logic for ScaleBarPropertiesDialog.xaml
    /// </summary>
    public partial class ScaleBarPropertiesDialog : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised through OnPropertyChanged, which the DialogScaleBarModel setter calls, so
        /// bindings on the window can follow a model swap such as the one Cancel makes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling member's name when none is passed; the setter
        /// passes nameof explicitly, which gives the same string.
        /// </summary>
        protected virtual void OnPropertyChanged( [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null )
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Leaves both models, the map list and the controls unset, since neither
        /// InitializeComponent nor SetupDialog is called here.
        /// </summary>
        public ScaleBarPropertiesDialog()
        { 
        }

        /// <summary>
        /// Edits go to DialogScaleBarModel; TempScaleBarModel keeps the opening settings so Cancel
        /// can restore them. An exception during setup is passed on to the caller.
        /// </summary>
        public ScaleBarPropertiesDialog(IEnumerable<LayoutMapFrameInfo> mapList, ScaleBarModel sbvm, int selectedMapId, bool isEditMode)
        {
            try
            {
                // A negative index, for example -1, is clamped to 0, so the first map in the list
                // is preselected in add mode.
                if (selectedMapId < 0)
                {
                    selectedMapId = 0;
                }

                // Two separate clones are made, so the dialog's edits touch only
                // DialogScaleBarModel and the caller's sbvm object is not changed by them. The as
                // cast yields null if Clone returns another type, which the null checks throughout
                // allow for.
                this.DialogScaleBarModel = sbvm.Clone() as ScaleBarModel;
                this.TempScaleBarModel = sbvm.Clone() as ScaleBarModel;
                this.InEditMode = isEditMode;
                this.Title = InEditMode ? Properties.Resources.ScaleBarPropertiesDialog_EditingTitle : Properties.Resources.ScaleBarPropertiesDialog_Title;
                if (this.DialogScaleBarModel != null)
                {
                    // The flag stays set while the dialog is open and is cleared again on OK.
                    this.DialogScaleBarModel.ScaleBarViewModel.LimitWidthForDialog = true;
                    // This subscription sends every view-model change on to the preview, and OK
                    // removes it.
                    this.DialogScaleBarModel.ScaleBarViewModel.PropertyChanged += ScaleBarViewModel_PropertyChanged;
                }

                SetupDialog(mapList, selectedMapId);
            }
            catch ( Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// Picks how much of the preview to redo. A ScaleBarStyle change calls UpdateStyle, a
        /// ScaleBarType change calls UpdateScaleBar, and any other property calls Update. The
        /// preview Content must already hold a LayoutScaleBarControl, which SetupDialog puts there.
        /// </summary>
        private void ScaleBarViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.DialogScaleBarModel != null)
            {
                //Style change
                if ( e.PropertyName == "ScaleBarStyle")
                {
                    ((LayoutScaleBarControl) this.ScalebarPreviewContentControl.Content).UpdateStyle(this.DialogScaleBarModel.ScaleBarViewModel);
                }
                //ScaleType change
                else if (e.PropertyName == "ScaleBarType")
                {
                    ((LayoutScaleBarControl)this.ScalebarPreviewContentControl.Content).UpdateScaleBar(this.DialogScaleBarModel.ScaleBarViewModel);
                }
                //Other Property changed
                else
                {
                    ((LayoutScaleBarControl)this.ScalebarPreviewContentControl.Content).Update(this.DialogScaleBarModel.ScaleBarViewModel);
                }
            }
        }

        /// <summary>
        /// Order matters here. DataContext is set before InitializeComponent so the XAML bindings
        /// find the model. _mapFrameInfoList is filled before MapToComboBox gets a selection,
        /// because setting SelectedIndex raises MapToComboBox_OnSelectionChanged, which reads that
        /// list. The list and the combo items stay in the same order, so index i in one names entry
        /// i in the other.
        /// </summary>
        public void SetupDialog(IEnumerable<LayoutMapFrameInfo> mapList, int selectedMapId)
        {
            this.DataContext = DialogScaleBarModel;
            this._mapFrameInfoList = new List<LayoutMapFrameInfo>();
            this.MapNameList = new List<string>();
            // Reuses the sequence when it is already an array, otherwise materializes it once so
            // both passes below see the same frames.
            var layoutMapFrameInfos = mapList as LayoutMapFrameInfo[] ?? mapList.ToArray();
            this._mapFrameInfoList.AddRange(layoutMapFrameInfos);

            this.InitializeComponent();

            foreach (LayoutMapFrameInfo mf in layoutMapFrameInfos)
            {
                this.MapToComboBox.Items.Add(mf.MapWindowName);
            }

            if( !this.InEditMode)
            {
                // In add mode the map comes from selectedMapId, and GetSelectedMapFrameInfo then
                // stores the matching frame on the model.
                this.MapToComboBox.SelectedIndex = selectedMapId;
                this.GetSelectedMapFrameInfo();
            }
            else
            {
                // In edit mode the map is matched by MapWindowID to the model's existing frame. If
                // none matches, FindIndex gives -1 and no map is selected.
                this.MapToComboBox.SelectedIndex = _mapFrameInfoList.FindIndex( x => x.MapWindowID == DialogScaleBarModel.MapFrameInfo.MapWindowID);
            }

            // Runs after the map is selected, because add mode reads the selected map's distance
            // units.
            SetupUnitsComboBoxes();

            // ScaleBarViewModel_PropertyChanged casts this Content, so it must stay a
            // LayoutScaleBarControl.
            this.ScalebarPreviewContentControl.Content = new LayoutScaleBarControl(DialogScaleBarModel.ScaleBarViewModel,1.0, true);
            FontInfo.ApplyFont(this.FontPickerLabel, this.DialogScaleBarModel.ScaleBarViewModel.ScaleBarFontInfo);
            // Set after ApplyFont, so the sample label shows the chosen face at 40 whatever size
            // the font info holds.
            this.FontPickerLabel.FontSize = 40.0;
        }

        /// <summary>
        /// Fills both unit lists from resource abbreviations and then picks a selection in each.
        /// When adding, the selection follows the current paper units and the selected map's
        /// distance units; when editing, it follows the model's stored units. Item positions
        /// matter, since SyncDistanceComboBoxWithMap relies on survey feet being at index 3.
        /// </summary>
        private void SetupUnitsComboBoxes()
        {
            this.PaperUnitsComboBox.Items.Clear();
            this.PaperUnitsComboBox.Items.Add( Properties.Resources.ScaleBarPropertiesDialog_PointsAbbr);
            this.PaperUnitsComboBox.Items.Add( Properties.Resources.ScaleBarPropertiesDialog_PicasAbbr );
            this.PaperUnitsComboBox.Items.Add( Properties.Resources.ScaleBarPropertiesDialog_InchesAbbr );
            this.PaperUnitsComboBox.Items.Add( Properties.Resources.ScaleBarPropertiesDialog_CentimetersAbbr );
            this.PaperUnitsComboBox.Items.Add( Properties.Resources.ScaleBarPropertiesDialog_MillimetersAbbr );

            if (!this.InEditMode) //Dialog was called via Add or DropToMap Scale Bar
            {
                this.SyncPaperUnitsComboBoxWithMiPro();
            }
            else //Dialog was called via Edit Scale Bar
            {
                this.SyncPaperUnitsComboBoxWithModel();
            }

            this.GroundUnitsComboBox.Items.Clear();
            this.GroundUnitsComboBox.Items.Add(Properties.Resources.ScaleBarPropertiesDialog_InchesAbbr);
            this.GroundUnitsComboBox.Items.Add(Properties.Resources.ScaleBarPropertiesDialog_LinksAbbr);
            this.GroundUnitsComboBox.Items.Add(Properties.Resources.ScaleBarPropertiesDialog_FeetAbbr);
            this.GroundUnitsComboBox.Items.Add(Properties.Resources.ScaleBarPropertiesDialog_SurveyFtAbbr);
            this.GroundUnitsComboBox.Items.Add(Properties.Resources.ScaleBarPropertiesDialog_YardsAbbr);
            this.GroundUnitsComboBox.Items.Add(Properties.Resources.ScaleBarPropertiesDialog_RodsAbbr);
            this.GroundUnitsComboBox.Items.Add(Properties.Resources.ScaleBarPropertiesDialog_ChainsAbbr);
            this.GroundUnitsComboBox.Items.Add(Properties.Resources.ScaleBarPropertiesDialog_MilesAbbr);
            this.GroundUnitsComboBox.Items.Add(Properties.Resources.ScaleBarPropertiesDialog_NMilesAbbr);
            this.GroundUnitsComboBox.Items.Add(Properties.Resources.ScaleBarPropertiesDialog_MillimetersAbbr);
            this.GroundUnitsComboBox.Items.Add(Properties.Resources.ScaleBarPropertiesDialog_CentimetersAbbr);
            this.GroundUnitsComboBox.Items.Add(Properties.Resources.ScaleBarPropertiesDialog_MetersAbbr);
            this.GroundUnitsComboBox.Items.Add(Properties.Resources.ScaleBarPropertiesDialog_KilometersAbbr);

            if (!this.InEditMode) //Dialog was called via Add or DropToMap Scale Bar
            {
                this.SyncDistanceComboBoxWithMap();
            }
            else //Dialog was called via Edit Scale Bar
            {
                this.SyncDistanceComboBoxWithModel();
            }
        }

        /// <summary>
        /// Selects the entry whose text equals the abbreviation from GetCurrentPaperUnits, falling
        /// back to index 0 (points) when it is not in the list.
        /// </summary>
        private void SyncPaperUnitsComboBoxWithMiPro()
        {
            int comboBoxSelection = this.PaperUnitsComboBox.Items.IndexOf(TeltaTroProAddInUtilities.GetCurrentPaperUnits());
            var miPromapLengthStr = TeltaTroProAddInUtilities.GetCurrentPaperUnits();
            this.PaperUnitsComboBox.SelectedIndex = comboBoxSelection >= 0 ? this.PaperUnitsComboBox.Items.IndexOf(miPromapLengthStr) : 0;
        }

        /// <summary>
        /// Does the same lookup for the model's PaperWidthUnits, turned into its display
        /// abbreviation; an unknown unit also falls back to points at index 0.
        /// </summary>
        private void SyncPaperUnitsComboBoxWithModel()
        {
            int comboBoxSelection = PaperUnitsComboBox.Items.IndexOf(TeltaTroProAddInUtilities.GetDisplayLengthAbbr(DialogScaleBarModel.PaperWidthUnits));
            var paperwidthunit = TeltaTroProAddInUtilities.GetDisplayLengthAbbr(DialogScaleBarModel.PaperWidthUnits);
            this.PaperUnitsComboBox.SelectedIndex = comboBoxSelection >= 0 ? this.PaperUnitsComboBox.Items.IndexOf(paperwidthunit) : 0;
        }

        /// <summary>
        /// MapToComboBox must have a selection, since its index reads _mapFrameInfoList directly.
        /// If the map's unit abbreviation is not in the list, IndexOf returns -1 and no ground unit
        /// is selected.
        /// </summary>
        private void SyncDistanceComboBoxWithMap()
        {
            var miproMapFrameInfo = this._mapFrameInfoList[this.MapToComboBox.SelectedIndex];            
            var comboBoxSelection = 0;

            if (miproMapFrameInfo != null)
            {
                var miproLenStr = TeltaTroProAddInUtilities.GetDisplayLengthAbbr(miproMapFrameInfo.MapDistanceUnits);
                comboBoxSelection = this.GroundUnitsComboBox.Items.IndexOf(miproLenStr);
                // Survey feet are set to index 3, the position at which SurveyFtAbbr is added in
                // SetupUnitsComboBoxes, so the two must be changed together.
                if (miproLenStr == Properties.Resources.ScaleBarPropertiesDialog_SurveyFtAbbr)
                {
                    comboBoxSelection = 3;
                }
            }
            this.GroundUnitsComboBox.SelectedIndex = comboBoxSelection;
        }

        private void SyncDistanceComboBoxWithModel()
        {
            if (this.DialogScaleBarModel != null)
            {
                // An abbreviation not in the list gives -1 here, which leaves no ground unit
                // selected; no default entry is chosen.
                var comboBoxSelection = this.GroundUnitsComboBox.Items.IndexOf(TeltaTroProAddInUtilities.GetDisplayLengthAbbr(this.DialogScaleBarModel.GroundDistanceUnits));
                this.GroundUnitsComboBox.SelectedIndex = comboBoxSelection;
            }
        }
        

        /// <summary>
        /// Commits the dialog. The display units text is copied to the model, the map frame is
        /// looked up again by the selected name, and the preview link is cut before closing with
        /// DialogResult true.
        /// </summary>
        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            if (this.DialogScaleBarModel != null)
            {
                this.DialogScaleBarModel.DisplayBarUnits = this.DialogScaleBarModel.ScaleBarViewModel.DisplayUnitsStr;

                // Takes the first frame with the selected name, so with two maps of the same name
                // the earlier one wins.
                LayoutMapFrameInfo mapFrameInfo = this._mapFrameInfoList.Find(x => x.MapWindowName == this.MapToComboBox.SelectedItem.ToString());

                this.DialogScaleBarModel.MapFrameInfo = mapFrameInfo;
                // Clearing the flag and unsubscribing leave the returned model free of the
                // dialog's width limit and of the preview handler.
                this.DialogScaleBarModel.ScaleBarViewModel.LimitWidthForDialog = false;
                this.DialogScaleBarModel.ScaleBarViewModel.PropertyChanged -= ScaleBarViewModel_PropertyChanged;
            }

            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Copies to the model the frame whose name matches the selected text; if no name matches,
        /// Find returns null and MapFrameInfo becomes null.
        /// </summary>
        private void GetSelectedMapFrameInfo()
        {
            if (this.DialogScaleBarModel != null)
            {
                LayoutMapFrameInfo mapFrameInfo = this._mapFrameInfoList.Find(x => x.MapWindowName == this.MapToComboBox.SelectedItem.ToString());
                this.DialogScaleBarModel.MapFrameInfo = mapFrameInfo;
            }
        }

        /// <summary>
        /// Keeps the model's map in step with the combo box. Only in add mode do the ground units
        /// follow the new map's distance units; edit mode keeps the units already chosen.
        /// </summary>
        private void MapToComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.GetSelectedMapFrameInfo();
            if (!this.InEditMode)
            {
                this.SyncDistanceComboBoxWithMap();
            }
        }
        
        private void PaperUnitsComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {            
            if (this.DialogScaleBarModel != null)
            {
                // Turns the shown abbreviation back into the model's unit value.
                this.DialogScaleBarModel.PaperWidthUnits = TeltaTroProAddInUtilities.GetSupportedLengthAbbr(PaperUnitsComboBox.SelectedItem.ToString());
            }
        }
        
        private void GroundUnitsComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.DialogScaleBarModel != null)
            {
                // As with paper units, the shown abbreviation is mapped back to the model's unit
                // value.
                this.DialogScaleBarModel.GroundDistanceUnits = TeltaTroProAddInUtilities.GetSupportedLengthAbbr(this.GroundUnitsComboBox.SelectedItem.ToString());
            }
        }

        private void FontButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (this.DialogScaleBarModel != null)
            {
                // The picker gets a copy, so changes made in it reach the model only after OK.
                var fontpickerdialog = new FontPickerDialog
                {
                    Owner = this,
                    SelectedFont = this.DialogScaleBarModel.ScaleBarViewModel.ScaleBarFontInfo.Clone()
                };

                var dr = fontpickerdialog.ShowDialog();
                if (dr == true)
                {
                    var fi = fontpickerdialog.SelectedFont;
                    // Cloned again so the model does not share the font instance with the picker,
                    // and the model's FontSize is kept equal to the font's Size.
                    this.DialogScaleBarModel.ScaleBarViewModel.ScaleBarFontInfo = fi.Clone();
                    this.DialogScaleBarModel.FontSize = fi.Size;
                    FontInfo.ApplyFont(this.FontPickerLabel, fi);
                    // Reset after ApplyFont to keep the same fixed-size sample as in SetupDialog.
                    this.FontPickerLabel.FontSize = 40.0;
                }
            }
        }

        private void ScaleBarColor1Button_OnClick(object sender, RoutedEventArgs e)
        {            
            if (this.DialogScaleBarModel != null)
            {
                var colordialog = new MiProAddInColorPickerDialog();


                colordialog.SelectedColor = this.DialogScaleBarModel.ScaleBarViewModel.ScaleBarColor1.Color;
                colordialog.Owner = this;

                var dr = colordialog.ShowDialog();
                if (dr == true)
                {
                    // A new brush is assigned rather than changing the existing brush's Color, so
                    // the ScaleBarColor1 setter runs.
                    var cs = new System.Windows.Media.SolidColorBrush(colordialog.SelectedColor);
                    this.DialogScaleBarModel.ScaleBarViewModel.ScaleBarColor1 = cs;
                }
            }
        }

        private void ScaleBarColor2Button_OnClick(object sender, RoutedEventArgs e)
        {
            if (this.DialogScaleBarModel != null)
            {
                var colordialog = new MiProAddInColorPickerDialog();
                colordialog.SelectedColor = this.DialogScaleBarModel.ScaleBarViewModel.ScaleBarColor2.Color;
                colordialog.Owner = this;

                var dr = colordialog.ShowDialog();
                if (dr == true)
                {
                    // Uses the same new-brush assignment as the first colour, so the
                    // ScaleBarColor2 setter runs.
                    var cs = new System.Windows.Media.SolidColorBrush(colordialog.SelectedColor);
                    this.DialogScaleBarModel.ScaleBarViewModel.ScaleBarColor2 = cs;
                }
            }
        }

        private void ScaleBarBackgroundColorButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (this.DialogScaleBarModel != null)
            {
                var colordialog = new MiProAddInColorPickerDialog();
                colordialog.SelectedColor = this.DialogScaleBarModel.ScaleBarViewModel.ScaleBarBackgroundColor.Color;
                colordialog.Owner = this;

                var dr = colordialog.ShowDialog();
                if (dr == true)
                {
                    // Uses the same new-brush assignment, so the ScaleBarBackgroundColor setter
                    // runs.
                    var cs = new System.Windows.Media.SolidColorBrush(colordialog.SelectedColor);
                    this.DialogScaleBarModel.ScaleBarViewModel.ScaleBarBackgroundColor = cs;
                }
            }
        }

        /// <summary>
        /// List positions 0 to 3 map to Solid, Checked, Line and Tick, so the list's item order
        /// must match these cases. Any other index, including -1 when nothing is selected, leaves
        /// the type as it is.
        /// </summary>
        private void ScaleBarSelectionListBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.DialogScaleBarModel != null)
            { 
                switch (ScaleBarSelectionListBox.SelectedIndex)
                {
                    case (0):
                        this.DialogScaleBarModel.ScaleBarViewModel.ScaleBarType = Models.ScaleBarType.Solid;
                        break;
                    case (1):
                        this.DialogScaleBarModel.ScaleBarViewModel.ScaleBarType = Models.ScaleBarType.Checked;
                        break;
                    case (2):
                        this.DialogScaleBarModel.ScaleBarViewModel.ScaleBarType = Models.ScaleBarType.Line;
                        break;
                    case (3):
                        this.DialogScaleBarModel.ScaleBarViewModel.ScaleBarType = Models.ScaleBarType.Tick;
                        break;
                }
            }
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.CloseDialog();
        }

        /// <summary>
        /// Selecting all text on focus lets a typed value replace the old one instead of being
        /// inserted into it; the next two handlers do the same.
        /// </summary>
        private void PaperUnitsTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            this.PaperUnitsTextBox.SelectAll();
        }

        private void GroundUnitsTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            this.GroundUnitsTextBox.SelectAll();
        }

        private void BarHeightTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            this.BarHeightTextBox.SelectAll();
        }

        /// <summary>
        /// The edited model is replaced by a fresh clone of the opening snapshot, so a caller
        /// reading DialogScaleBarModel after a false result gets the starting settings.
        /// TempScaleBarModel itself stays unchanged.
        /// </summary>
        private void CloseDialog()
        {
            this.DialogScaleBarModel = TempScaleBarModel.Clone() as ScaleBarModel;
            this.DialogResult = false;
            this.Close();
        }

        public List<string> MapNameList;

        private ScaleBarModel _dialogScaleBarModel;
        /// <summary>
        /// Stores the value and raises PropertyChanged when no model is held yet or when Equals
        /// reports a difference; assigning an equal model does nothing.
        /// </summary>
        public ScaleBarModel DialogScaleBarModel
        {
            get => _dialogScaleBarModel;
            set
            {
                if (_dialogScaleBarModel == null || !_dialogScaleBarModel.Equals(value))
                {
                    _dialogScaleBarModel = value;
                    this.OnPropertyChanged(nameof(DialogScaleBarModel));
                }
            }
        }
        /// <summary>
        /// Snapshot taken by the constructor and read by CloseDialog.
        /// </summary>
        public ScaleBarModel TempScaleBarModel { get; set; }
        /// <summary>
        /// Set by the constructor before SetupDialog. It decides whether the map and units come
        /// from the current settings and the selected map, or from the model.
        /// </summary>
        public bool InEditMode { get; set; }

        /// <summary>
        /// Kept in the same order as the MapToComboBox items.
        /// </summary>
        private List<LayoutMapFrameInfo> _mapFrameInfoList;
    }


    /// <summary>
    /// Shows a nullable double as text with at most seven significant digits, so 1234.56789 becomes
    /// "1234.568", and parses text back using the binding's culture.
    /// </summary>
    [ValueConversion(typeof(object), typeof(string))]
    public class StringConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast needs a double or null; null returns null, so the target shows nothing.
            double? d = (double?)value;
            return d?.ToString("G7", culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // NumberStyles.Any accepts signs, thousands separators, currency symbols and
            // exponents. On a failed parse d stays 0, so unreadable text is written back as 0.
            double.TryParse((string)value, System.Globalization.NumberStyles.Any, culture, out var d);
            return d;
        }
    }

    /// <summary>
    /// Reports whether an index marks a selection: null or -1 gives false, and 0 or more gives
    /// true.
    /// </summary>
    public class SelectedIndexConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && (int)value > -1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Works for one-way bindings only; a binding that writes back through this converter
            // throws.
            throw new NotSupportedException();
        }
    }
}
