/*
 * Backs an advanced output-settings panel for one raster. It covers the raster's name and
 * projection, a field chooser with the field's name, and a band chooser with the band's name,
 * unit, data type and null type. The constructor fills the fixed dropdowns; a caller then sets
 * SuggestedRaster_Info and calls CheckProps, which builds the visibility table, loads the name and
 * projection, builds the field and band lists and attaches a child change listener. From then on
 * the listener's handler drives the work: a field choice refills the bands, a band choice loads
 * that band's values, name edits go into the FieldDT and BandDT entries, and unit, data type and
 * null type choices are written straight into Raster_Info. Ok snapshots the raster and accepts the
 * names; Cancel puts saved names back.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.UI.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.Common.Helpers;

namespace TeltaTro.RasterEngine.UI
{
    public class OutputSettingAdvViewModel : BaseVm
    {
        #region Private

        /// <summary>
        /// Created by AttachChildListener for this instance; its PropertyChanged event carries the
        /// dotted names that ChildChangeListener_PropertyChanged switches on, such as
        /// FieldList.SelectedValue.
        /// </summary>
        ChangeListener _childChangeListener;

        private string raster_Name;
        private VectorProjectionSetting raster_ProjectionSetting;

        /// <summary>
        /// Keys are FieldDTIndex values and texts are the FieldDTName of each entry, not the
        /// modified names.
        /// </summary>
        private DropDownVm<KeyValuePair<int, string>> _fieldList;
        private string field_Name;

        /// <summary>
        /// Keys are BandDTIndex values of the selected field's bands; FillFieldProperties replaces
        /// the items whenever the field selection changes.
        /// </summary>
        private DropDownVm<KeyValuePair<int, string>> _bandList;
        private string band_Name;
        private DropDownVm<KeyValuePair<int, string>> band_UnitCode;
        private DropDownVm<KeyValuePair<int, string>> band_DataType;
        private DropDownVm<KeyValuePair<int, string>> band_NullDataType;
        private string band_NullDataValue;
        private int band_decimalPrecision;
        double band_offSet;
        double band_scale;

        /// <summary>
        /// Set by FillFieldProperties from the selected field and read by FillBandProperties, so a
        /// field must be filled before any band is.
        /// </summary>
        private RasterFieldInfo rasterFieldInfo;
        private RasterBandInfo rasterBandInfo;
        private ICommand _okCommand;
        private ICommand _cancelledCommand;
        #endregion

        #region Public
        /// <summary>
        /// Keyed by LocalPropertyName; InitializeMasterPropertiesList adds the entries and
        /// CheckProps may then hide some of them.
        /// </summary>
        public IDictionary<string, RasterInfoPropertyItem> MasterPropertyList = new Dictionary<string, RasterInfoPropertyItem>();
        public IDictionary<string, object> BandPropertyList = new Dictionary<string, object>();

        /// <summary>
        /// Palette, colour and YCbCr-style types are left out of the data type dropdown. Field
        /// initializers run before the constructor body, so the list already exists when Init
        /// filters against it.
        /// </summary>
        private List<RasterBandDataType> ExcludedBandDataTypes = new List<RasterBandDataType>
                {
                    RasterBandDataType.PaletteIndex,
                    RasterBandDataType.PaletteWithAlpha,
                    RasterBandDataType.Rgb,
                    RasterBandDataType.BitmapColor,
                    RasterBandDataType.BitmapColorAlpha,
                    RasterBandDataType.RgbSquare,
                    RasterBandDataType.RgbA,
                    RasterBandDataType.YCbCr,
                    RasterBandDataType.YCbCrA,
                    RasterBandDataType.YArbQ,
                    RasterBandDataType.YArbQA
                };
        #endregion

        /// <summary>
        /// Only the fixed dropdowns and the projection object are built here; the field and band
        /// lists stay null until CheckProps runs with SuggestedRaster_Info set.
        /// </summary>
        public OutputSettingAdvViewModel()
        {
            Init();
        }

        /// <summary>
        /// Attaches a child property change listener.
        /// </summary>
        private void AttachChildListener()
        {
            // Called at the end of InitFieldBand, after both lists and the field name backing
            // field are filled, so the handler's lookups have data to work on.
            _childChangeListener = ChangeListener.Create(this);
            _childChangeListener.PropertyChanged += ChildChangeListener_PropertyChanged;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the ChildChangeListener control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void ChildChangeListener_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A field choice refills the band list and selects its first band, and
            // FillFieldProperties then raises BandList.SelectedValue, which lands on the next
            // branch and loads that band.
            if (e.PropertyName == "FieldList.SelectedValue")
            {
                FillFieldProperties();
            }
            if (e.PropertyName == "BandList.SelectedValue")
            {
                FillBandProperties();
            }

            // Before the new name is written, the current modified name is saved in the Back slot
            // so that Cancel can restore it. Only the first change fills the Back slot, so it
            // keeps the original name. Switching fields also passes through here, because
            // FillFieldProperties assigns Field_Name.
            if (e.PropertyName == "Field_Name")
            {
                // The entry is found by dropdown position (SelectedIndex), while the Raster_Info
                // writes below use SelectedValue.Key, which is a FieldDTIndex. Both reach the same
                // field only while FieldDTIndex values equal list positions, e.g. indices 0, 1, 2
                // in order, where choosing the second field gives position 1 and key 1.
                FieldDT fieldEntry = this.SuggestedRaster_Info.FieldBandDT.FieldBandList.FirstOrDefault(v => v.FieldDTIndex == FieldList.SelectedIndex);
                if (fieldEntry.FieldDTModifiedNameBack == null)
                    fieldEntry.FieldDTModifiedNameBack = fieldEntry.FieldDTModifiedName;
                fieldEntry.FieldDTModifiedName = Field_Name;
            }

            if (e.PropertyName == "Band_Name")
            {
                FieldDT fieldDT = this.SuggestedRaster_Info.FieldBandDT.FieldBandList.FirstOrDefault(v => v.FieldDTIndex == FieldList.SelectedIndex);

                // Bands follow the same rule: BandDTIndex is matched against
                // BandList.SelectedIndex, so band indices must follow list order within each
                // field.
                BandDT bandEntry = fieldDT.Bandlist.FirstOrDefault(v => v.BandDTIndex == BandList.SelectedIndex);
                if (bandEntry.BandDTModifiedNameBack == null)
                    bandEntry.BandDTModifiedNameBack = bandEntry.BandDTModifiedName;
                bandEntry.BandDTModifiedName = Band_Name;
            }

            if (e.PropertyName == "Band_UnitCode.SelectedValue")
            {
                // Writes into the live Raster_Info rather than a copy, so the choice is kept even
                // if Cancel is pressed. FillBandProperties also reaches this branch when it shows
                // a band's current unit, writing that value back.
                this.SuggestedRaster_Info.Raster_Info.FieldInfo[FieldList.SelectedValue.Key].BandInfo[BandList.SelectedValue.Key].TeltaTroUnits = (TeltaTroUnitCode)Band_UnitCode.SelectedValue.Key;
            }

            if (e.PropertyName == "Band_DataType.SelectedValue")
            {
                // Casts the key back to the enum; the key came from Convert.ToInt32 of the same
                // enum value in Init, so the round trip gives the original member.
                this.SuggestedRaster_Info.Raster_Info.FieldInfo[FieldList.SelectedValue.Key].BandInfo[BandList.SelectedValue.Key].DataType = (RasterBandDataType)Band_DataType.SelectedValue.Key;
            }

            if (e.PropertyName == "Band_NullDataType.SelectedValue")
            {
                // Like the two branches above, this writes to the band currently chosen in both
                // dropdowns.
                this.SuggestedRaster_Info.Raster_Info.FieldInfo[FieldList.SelectedValue.Key].BandInfo[BandList.SelectedValue.Key].NullValueType = (NullType)Band_NullDataType.SelectedValue.Key;
            }
        }

        /// <summary>
        /// Initializes the view-model's properties.
        /// </summary>
        public void Init()
        {
            band_UnitCode = new DropDownVm<KeyValuePair<int, string>>();
            // Keys are the unit's integer values and texts are resource strings looked up by enum
            // name. Because the text is localized, FillBandProperties matches units by key, not by
            // text.
            var unitCodeList = TeltaTroUnitCodeExtensions.GetAllSpatialUnits().Select(v => new KeyValuePair<int, string>((int)v, Strings.ResourceManager.GetString(v.ToString()))).ToList();
            band_UnitCode.ItemSource =  new System.Collections.ObjectModel.ObservableCollection<KeyValuePair<int, string>>(unitCodeList);

            band_DataType = new DropDownVm<KeyValuePair<int, string>>();
            // Every RasterBandDataType except the excluded ones, keyed by integer value with the
            // enum name as text; FillBandProperties matches these entries by that name.
            var datatypeList = Enum.GetValues(typeof(RasterBandDataType)).Cast<Enum>().Where(e => !ExcludedBandDataTypes.Contains((RasterBandDataType)e)).Select(e => new KeyValuePair<int, string>(Convert.ToInt32(e), e.ToString())).ToList();
            band_DataType.ItemSource = new System.Collections.ObjectModel.ObservableCollection<KeyValuePair<int, string>>(datatypeList);

            band_NullDataType = new DropDownVm<KeyValuePair<int, string>>();
            // All NullType values, unfiltered, keyed and named the same way as the data types.
            var nulldatatypeList = Enum.GetValues(typeof(NullType)).Cast<Enum>().Select(e => new KeyValuePair<int, string>(Convert.ToInt32(e), e.ToString())).ToList();
            band_NullDataType.ItemSource = new System.Collections.ObjectModel.ObservableCollection<KeyValuePair<int, string>>(nulldatatypeList);

            // Created here so InitRasterInfo can call InitProjection on an existing object.
            raster_ProjectionSetting = new VectorProjectionSetting();
        }

        /// <summary>
        /// Initializes the field & band.
        /// </summary>
        private void InitFieldBand()
        {
            // With no raster info the field and band lists stay null and no listener is attached.
            if (SuggestedRaster_Info == null)
            {
                return;
            }
            _fieldList = new DropDownVm<KeyValuePair<int, string>>();
            var fieldList = SuggestedRaster_Info?.FieldBandDT.FieldBandList.Select(v => new KeyValuePair<int, string>(v.FieldDTIndex, v.FieldDTName)).ToList();
            _fieldList.ItemSource = new System.Collections.ObjectModel.ObservableCollection<KeyValuePair<int, string>>(fieldList);
            // Writes the backing field, so no Field_Name notification is raised and the handler
            // does not record a Back name for this first load.
            field_Name = SuggestedRaster_Info.FieldBandDT.FieldBandList.FirstOrDefault(v => v.FieldDTIndex == FieldList.SelectedIndex).FieldDTModifiedName;

            _bandList = new DropDownVm<KeyValuePair<int, string>>();
            // Expects at least one field; the first field's bands seed the list until a field
            // selection refills it.
            var bandList = SuggestedRaster_Info?.FieldBandDT.FieldBandList[0].Bandlist.Select(v => new KeyValuePair<int, string>(v.BandDTIndex, v.BandDTName)).ToList();
            _bandList.ItemSource = new System.Collections.ObjectModel.ObservableCollection<KeyValuePair<int, string>>(bandList);

            AttachChildListener();
        }

        /// <summary>
        /// Initializes the raster information.
        /// </summary>
        private void InitRasterInfo()
        {
            // Null propagation leaves the name null and passes null to InitProjection when
            // SuggestedRaster_Info is not set.
            raster_Name = SuggestedRaster_Info?.Raster_Info.Name;
            raster_ProjectionSetting.InitProjection(SuggestedRaster_Info?.Raster_Info.CoordSysString);
        }


        #region Properties

        /// <summary>
        /// Name of the raster.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("OutputSettingAdv_Raster")]
        [LocalizedDescription("OutputSettingAdv_RasterNameDescription")]
        [LocalizedDisplayName("OutputSettingAdv_RasterName")]
        [PropertyId("Raster_Name")]
        public string Raster_Name
        {
            get { return raster_Name; }
            // The setter raises no notification, so edits reach Raster_Info only when Ok copies
            // this value across.
            set { raster_Name = value; }
        }

        /// <summary>
        /// Gets or sets the vector projection.
        /// </summary>
        /// <value>The vector projection.</value>
        [LocalizedCategory("OutputSettingAdv_Raster")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Browsable(false)]
        [Expanded(true)]
        public VectorProjectionSetting Raster_ProjectionSetting
        {
            get
            {
                return raster_ProjectionSetting;
            }
            set
            {
                raster_ProjectionSetting = value;
                NotifyPropertyChanged("Raster_ProjectionSetting");
            }
        }

        /// <summary>
        /// Gets the size of the grid.
        /// </summary>
        /// <value>The size of the grid.</value>
        [Browsable(false)]
        [LocalizedCategory("OutputSettingAdv_Raster")]
        [LocalizedDescription("Info_GridSizeWidth_Description")]
        [LocalizedDisplayName("Info_GridSize")]
        [HiddenProperties("IsEmpty")]
        public PropertyGrid.USize GridSize
        {
            // Always reports a 0 by 0 size and is hidden from the grid.
            get { return (new PropertyGrid.USize(0, 0)); }
        }


        /// <summary>
        /// list of the rasters Fields
        /// </summary>
        [LocalizedCategory("OutputSettingAdv_Field")]
        [LocalizedDescription("OutputSettingAdv_FieldListDescription")]
        [LocalizedDisplayName("OutputSettingAdv_FieldList")]
        [PropertyId("FieldList")]
        public DropDownVm<KeyValuePair<int, string>> FieldList
        {
            get { return _fieldList; }
            set
            {
                _fieldList = value; NotifyPropertyChanged("FieldList");
            }
        }

        /// <summary>
        /// Name of the Field
        /// </summary>
        [LocalizedCategory("OutputSettingAdv_Field")]
        [LocalizedDescription("OutputSettingAdv_FieldNameDescription")]
        [LocalizedDisplayName("OutputSettingAdv_FieldName")]
        [PropertyId("Field_Name")]
        public string Field_Name
        {
            get { return field_Name; }
            // The notification comes back through the child listener to the handler, which stores
            // the value as the field's modified name.
            set { field_Name = value; NotifyPropertyChanged("Field_Name"); }
        }

        /// <summary>
        /// list of Field's Bands
        /// </summary>
        [LocalizedCategory("OutputSettingAdv_Band")]
        [LocalizedDescription("OutputSettingAdv_BandListDescription")]
        [LocalizedDisplayName("OutputSettingAdv_BandList")]
        [PropertyId("BandList")]
        public DropDownVm<KeyValuePair<int, string>> BandList
        {
            get { return _bandList; }
            set
            {
                _bandList = value;
                NotifyPropertyChanged("BandList");
            }
        }

        /// <summary>
        /// Name of the Band
        /// </summary>
        [LocalizedCategory("OutputSettingAdv_Band")]
        [LocalizedDescription("OutputSettingAdv_BandNameDescription")]
        [LocalizedDisplayName("OutputSettingAdv_BandName")]
        [PropertyId("Band_Name")]
        public string Band_Name
        {
            get { return band_Name; }
            set
            {
                // As with Field_Name, raising this makes the handler store the value as the band's
                // modified name.
                band_Name = value; NotifyPropertyChanged("Band_Name");
            }
        }

        /// <summary>
        /// Unit Code of the Band
        /// </summary>
        [LocalizedCategory("OutputSettingAdv_Band")]
        [LocalizedDescription("OutputSettingAdv_BandUnitCodeDescription")]
        [LocalizedDisplayName("OutputSettingAdv_BandUnitCode")]
        [PropertyId("Band_UnitCode")]
        public DropDownVm<KeyValuePair<int, string>> Band_UnitCode
        {
            get { return band_UnitCode; }
            set { band_UnitCode = value; NotifyPropertyChanged("Band_UnitCode"); }
        }

        /// <summary>
        /// Data Typoe of the Band
        /// </summary>
        [LocalizedCategory("OutputSettingAdv_Band")]
        [LocalizedDescription("OutputSettingAdv_BandDataTypeDescription")]
        [LocalizedDisplayName("OutputSettingAdv_BandDataType")]
        [PropertyId("Band_DataType")]
        public DropDownVm<KeyValuePair<int, string>> Band_DataType
        {
            get { return band_DataType; }
            set
            {
                band_DataType = value;
                NotifyPropertyChanged("Band_DataType");
            }
        }

        /// <summary>
        /// Null Value Type of the Band
        /// </summary>
        [LocalizedCategory("OutputSettingAdv_Band")]
        [LocalizedDescription("OutputSettingAdv_BandNullDataTypeDescription")]
        [LocalizedDisplayName("OutputSettingAdv_BandNullDataType")]
        [Browsable(false)]
        [PropertyId("Band_NullDataType")]
        public DropDownVm<KeyValuePair<int, string>> Band_NullDataType
        {
            get { return band_NullDataType; }
            set
            {
                band_NullDataType = value;
                NotifyPropertyChanged("Band_NullDataType");
            }
        }

        /// <summary>
        /// Null Data Value(user defined)
        /// </summary>
        [LocalizedCategory("OutputSettingAdv_Band")]
        [LocalizedDescription("OutputSettingAdv_BandNullDataValueDescription")]
        [LocalizedDisplayName("OutputSettingAdv_BandNullDataValue")]
        [Browsable(false)]
        [PropertyId("Band_NullDataType")]
        public string Band_NullDataValue
        {
            get { return band_NullDataValue; }
            set
            {
                band_NullDataValue = value;
                NotifyPropertyChanged("Band_NullDataValue");
            }
        }

        /// <summary>
        /// Decimal Precision of the Band
        /// </summary>
        [LocalizedCategory("OutputSettingAdv_Band")]
        [LocalizedDescription("OutputSettingAdv_BandDecimalPrecisionDescription")]
        [LocalizedDisplayName("OutputSettingAdv_BandDecimalPrecision")]
        [Browsable(false)]
        [PropertyId("Band_DecimalPrecision")]
        public int Band_DecimalPrecision
        {
            get { return band_decimalPrecision; }
            set
            {
                band_decimalPrecision = value;
                NotifyPropertyChanged("Band_DecimalPrecision");
            }
        }

        /// <summary>
        /// off set value of  the Band
        /// </summary>
        [LocalizedCategory("OutputSettingAdv_Band")]
        [Browsable(false)]
        public double Band_Offset
        {
            get { return band_offSet; }
            set
            {
                band_offSet = value;
                NotifyPropertyChanged("Band_Offset");
            }
        }

        /// <summary>
        /// scale value of  the Band
        /// </summary>
        [LocalizedCategory("OutputSettingAdv_Band")]
        [Browsable(false)]
        public double Band_Scale
        {
            get { return band_scale; }
            set
            {
                band_scale = value;
                NotifyPropertyChanged("Band_Scale");
            }
        }

        #endregion


        /// <summary>
        /// Fills the field properties.
        /// </summary>
        private void FillFieldProperties()
        {
            // The key is a FieldDTIndex, used directly as an index into Raster_Info.FieldInfo.
            rasterFieldInfo = SuggestedRaster_Info?.Raster_Info?.FieldInfo[FieldList.SelectedValue.Key];
            // Going through the property raises Field_Name, so the handler's Field_Name branch
            // runs during every field switch.
            Field_Name = SuggestedRaster_Info.FieldBandDT.FieldBandList.FirstOrDefault(v => v.FieldDTIndex == FieldList.SelectedIndex).FieldDTModifiedName;

            // Rebuilds the band items from the newly chosen field's Bandlist, keyed by
            // BandDTIndex.
            var selectedBand = SuggestedRaster_Info?.FieldBandDT.FieldBandList.FirstOrDefault(v => v.FieldDTIndex == FieldList.SelectedIndex).Bandlist.Select(v => new KeyValuePair<int, string>(v.BandDTIndex, v.BandDTName)).ToList();
            _bandList.ItemSource = new System.Collections.ObjectModel.ObservableCollection<KeyValuePair<int, string>>(selectedBand);
            // The first band is selected so the band section always shows a band of the new field,
            // and the raised name makes the handler load it.
            _bandList.SelectedIndex = 0;
            NotifyPropertyChanged("BandList.SelectedValue");
        }

        /// <summary>
        /// Fills the band properties.
        /// </summary>
        private void FillBandProperties()
        {
            IList<RasterBandInfo> temp = CopyExtensions.Copy(rasterFieldInfo.BandInfo);
            FieldDT fieldDT = SuggestedRaster_Info.FieldBandDT.FieldBandList.FirstOrDefault(v => v.FieldDTIndex == FieldList.SelectedIndex);
            // Setting the property raises Band_Name, which sends the handler through its band name
            // branch.
            Band_Name = fieldDT.Bandlist.FirstOrDefault(v => v.BandDTIndex == BandList.SelectedIndex).BandDTModifiedName;

            // The key is a BandDTIndex, used as an index into the field's BandInfo list.
            rasterBandInfo = rasterFieldInfo.BandInfo[BandList.SelectedValue.Key];

            // The unit entry is found by its key, the unit's integer value. The other dropdown
            // entries are found by comparing the displayed text with the enum name of the band's
            // current value. If nothing matches, FirstOrDefault yields a default pair whose
            // key is 0 and whose text is null.
            var unitcode = Band_UnitCode.ItemSource.FirstOrDefault(v => v.Key == (int)rasterBandInfo.TeltaTroUnits);
            Band_UnitCode.SelectedValue = unitcode;
            // IndexOf gives the entry's position, or -1 when the pair is not in the collection.
            Band_UnitCode.SelectedIndex = Band_UnitCode.ItemSource.IndexOf(unitcode);

            var bdataType = Band_DataType.ItemSource.FirstOrDefault(v => v.Value == rasterBandInfo.DataType.ToString());
            Band_DataType.SelectedValue = bdataType;
            // Example: a band whose type is Rgb has no entry because Rgb is excluded, so bdataType
            // is the default pair with null text; the inner lookup finds nothing with null text
            // either, and IndexOf of that default pair is -1.
            Band_DataType.SelectedIndex = Band_DataType.ItemSource.IndexOf(band_DataType.ItemSource.FirstOrDefault(x => x.Value == bdataType.Value));

            var nullType = Band_NullDataType.ItemSource.FirstOrDefault(v => v.Value == rasterBandInfo.NullValueType.ToString());
            // Unlike the other two dropdowns, this one also sets SelectedItem along with
            // SelectedValue and SelectedIndex.
            Band_NullDataType.SelectedItem = nullType;
            Band_NullDataType.SelectedValue = nullType;
            Band_NullDataType.SelectedIndex = Band_NullDataType.ItemSource.IndexOf(nullType);

            Variant nullValue = rasterFieldInfo.BandInfo[BandList.SelectedValue.Key].NullValue;
            // A Variant holding no value gives a null string rather than an exception.
            Band_NullDataValue = nullValue.Value?.ToString();
            Band_DecimalPrecision = rasterBandInfo.DecimalPrecision;
        }

        #region UI commands

        [Browsable(false)]
        public SuggestedRasterInfo SuggestedRaster_Info { get; set; }


        [Browsable(false)]
        public ICommand OkCommand
        {
            get
            {
                // Created once on first access; CanApply decides whether it can run.
                if (_okCommand == null)
                    _okCommand = new RelayCommand(param => Ok(), param => CanApply());
                return _okCommand;
            }
        }

        [Browsable(false)]
        public ICommand CancelledCommand
        {
            get
            {
                if (_cancelledCommand == null)
                    _cancelledCommand = new RelayCommand(param => Cancel());
                return _cancelledCommand;
            }
        }

        protected override bool CanApply()
        {
            // OK is available only once raster info has been supplied.
            return (SuggestedRaster_Info != null);
        }

        /// <summary>
        /// Invoked when the OK button is clicked.
        /// </summary>
        private void Ok()
        {
            // Any exception ends the update with no message, keeping whatever steps had already
            // run.
            try
            {
                // The copy is taken before the name and coordinate string are applied, so
                // Mod_Raster_Info holds the dropdown edits already written by the handler but the
                // earlier name and projection.
                SuggestedRaster_Info.Mod_Raster_Info = SuggestedRaster_Info.Raster_Info.Copy();
                SuggestedRaster_Info.Raster_Info.Name = Raster_Name;
                SuggestedRaster_Info.Raster_Info.CoordSysString = Raster_ProjectionSetting.CoOrdinateSystemString;
                // The accepted names become the ones a later Cancel restores.
                foreach (var field in SuggestedRaster_Info.FieldBandDT.FieldBandList)
                {
                    field.FieldDTModifiedNameBack = null;
                    foreach (var band in field.Bandlist)
                        band.BandDTModifiedNameBack = null;
                }

            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Invoked when the Cancel button is clicked.
        /// </summary>
        private void Cancel()
        {
            try
            {
                // Only names are rolled back; unit, data type and null type choices were already
                // written into Raster_Info by the handler and stay as they are.
                foreach (var field in SuggestedRaster_Info?.FieldBandDT.FieldBandList)
                {
                    // A Back slot holding an empty string counts as no change, so an originally
                    // empty name is not put back.
                    if (string.IsNullOrEmpty(field.FieldDTModifiedNameBack) == false)
                    {
                        field.FieldDTModifiedName = field.FieldDTModifiedNameBack;
                    }
                    foreach (var band in field.Bandlist)
                    {
                        if (string.IsNullOrEmpty(band.BandDTModifiedNameBack) == false)
                        {
                            band.BandDTModifiedName = band.BandDTModifiedNameBack;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }


        #endregion

        /// <summary>
        /// Checks the props.
        /// </summary>
        public void CheckProps()
        {
            // The steps must run in this order: the visibility table and raster name first, then
            // the field and band lists, whose construction attaches the listener that reacts to
            // the two notifications raised next.
            InitializeMasterPropertiesList();
            InitRasterInfo();
            InitFieldBand();
            // Raising these names makes the handler fill the selected field and then its first
            // band, so the checks below read FieldList and BandList selections that point at real
            // entries.
            NotifyPropertyChanged("FieldList.SelectedValue");
            NotifyPropertyChanged("BandList.SelectedValue");

            if (SuggestedRaster_Info== null)
            {
                return;
            }

            // A raster-level state other than Auto hides the raster name regardless of file
            // extension.
            if (SuggestedRaster_Info.Raster_Info.FinalState.Name != FinalDataState.Auto)
            {
                this.MasterPropertyList["Raster_Name"].IsVisible = false;
            }
            // A field state other than Auto sets visibility from the extension again, so
            // Field_Name shows only for ".mrr"; these checks look at the field and band selected
            // at this moment.
            if (SuggestedRaster_Info.Raster_Info.FieldInfo[FieldList.SelectedValue.Key].FinalState.Name != FinalDataState.Auto)
            {
                this.MasterPropertyList["Field_Name"].IsVisible = SuggestedRaster_Info.RasterExtension==".mrr";
            }
            if (SuggestedRaster_Info.Raster_Info.FieldInfo[FieldList.SelectedValue.Key].BandInfo[BandList.SelectedValue.Key].FinalState.BandName != FinalDataState.Auto)
            {
                this.MasterPropertyList["Band_Name"].IsVisible = SuggestedRaster_Info.RasterExtension == ".mrr";
            }
            if (SuggestedRaster_Info.Raster_Info.FieldInfo[FieldList.SelectedValue.Key].BandInfo[BandList.SelectedValue.Key].FinalState.TeltaTroUnits != FinalDataState.Auto)
            {
                // Unit codes stay visible for ".mrr" and ".grd" when the band's unit state is not
                // Auto; the string comparison is ordinal, so ".MRR" does not match.
                this.MasterPropertyList["Band_UnitCode"].IsVisible = SuggestedRaster_Info.RasterExtension == ".mrr" || SuggestedRaster_Info.RasterExtension == ".grd";
            }
            if (SuggestedRaster_Info.Raster_Info.FieldInfo[FieldList.SelectedValue.Key].BandInfo[BandList.SelectedValue.Key].FinalState.DataType != FinalDataState.Auto)
            {
                // A band data type state other than Auto hides the data type for every extension.
                this.MasterPropertyList["Band_DataType"].IsVisible = false;
            }
        }

        /// <summary>
        /// Initializes the list of master properties.
        /// </summary>
        private void InitializeMasterPropertiesList()
        {
            // The raster name and data type start visible; the field name, band name and unit
            // start visible only for the extensions tested below, before CheckProps applies the
            // state checks.
            var v = new RasterInfoPropertyItem() { Level = "Raster", LocalPropertyName = "Raster_Name", RasterInfoPropertyName = "Name" ,IsVisible= true };
            MasterPropertyList.Add(v.LocalPropertyName, v);

            v = new RasterInfoPropertyItem() { Level = "Field", LocalPropertyName = "Field_Name", RasterInfoPropertyName = "Name", IsVisible = SuggestedRaster_Info.RasterExtension == ".mrr" };
            MasterPropertyList.Add(v.LocalPropertyName, v);

            v = new RasterInfoPropertyItem() { Level = "Band", LocalPropertyName = "Band_Name", RasterInfoPropertyName = "Name" , IsVisible = SuggestedRaster_Info.RasterExtension == ".mrr" };
            MasterPropertyList.Add(v.LocalPropertyName, v);

            v = new RasterInfoPropertyItem() { Level = "Band", LocalPropertyName = "Band_UnitCode", RasterInfoPropertyName = "TeltaTroUnits", IsVisible = SuggestedRaster_Info.RasterExtension == ".mrr" || SuggestedRaster_Info.RasterExtension == ".grd" };
            MasterPropertyList.Add(v.LocalPropertyName, v);

            v = new RasterInfoPropertyItem() { Level = "Band", LocalPropertyName = "Band_DataType", RasterInfoPropertyName = "DataType", IsVisible = true };
            MasterPropertyList.Add(v.LocalPropertyName, v);
        }
    }
}
