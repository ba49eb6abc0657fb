using System;
using System.ComponentModel;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.PropertyGrid;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Represents the band information in the raster information component. This class is used for the literal info as well as an
    /// informational one.
    /// </summary>
    [TypeConverter(typeof(BandInfoConverter))]
    [ReadOnly(true)]
    public class BandInfoVM : WorkspaceViewModel
    {
        #region Private Fields

        /// <summary>
        /// These three property view models are created in the constructor and are never null after
        /// it. The IsEditable setter dereferences them without a check.
        /// </summary>
        private EditableRasterPropertyVm _bandName;
        private EditableRasterPropertyVm _metaData;
        private EditableRasterPropertyVm _bandUnits;
        private RasterInfo rasterInfo;
        private int _bandID;
        private int _fieldID;
        private bool _isEditable;
        private RasterInformationVM _rasterInfoVm;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Constructor that takes the info object, field ID, band ID, and file name
        /// </summary>
        /// <param name="info"></param>
        /// <param name="fieldID"></param>
        /// <param name="bandID"></param>
        /// <param name="fileName"></param>
        public BandInfoVM(RasterInfo info, int fieldID, int bandID, string fileName, RasterInformationVM rasterInfoVm, bool isEditable = false)
        {
            // The constructor indexes info directly, so info must not be null here. The property
            // getters still check rasterInfo for null and fall back to empty or zero values.
            rasterInfo = info;
            _fieldID = fieldID;
            _bandID = bandID;
            _rasterInfoVm = rasterInfoVm;
            _isEditable = isEditable;

            // Both flags start from the caller's request and are narrowed below. They stay false
            // when isEditable is false, whatever the driver allows.
            bool weHaveEditableBandInfo = isEditable;
            bool weHaveEditableUnitData = isEditable;
            if (isEditable)
            {
                // Only grid bands can be edited. Any other band type turns off editing for name,
                // metadata and units, even when the caller asked for it.
                if (info.FieldInfo[_fieldID].BandInfo[_bandID].BandType != RasterBandType.Grid)
                {
                    weHaveEditableBandInfo = false;
                    weHaveEditableUnitData = false;
                }
                else
                {
                    // For grid bands the driver decides per property. Name and metadata share one
                    // flag, and units have their own, so a driver can allow renaming while it
                    // refuses unit changes.
                    weHaveEditableBandInfo = RasterInformationVM.IsPropertyEditable(RasterProperty.BandName, rasterInfoVm.DriverName, fileName);
                    weHaveEditableUnitData = RasterInformationVM.IsPropertyEditable(RasterProperty.BandUnit, rasterInfoVm.DriverName, fileName);
                }
            }

            //Band Name
            _bandName = new EditableRasterPropertyVm(RasterProperty.BandName, info.FieldInfo[_fieldID].BandInfo[_bandID].Name, fileName, (uint)_fieldID, (uint)_bandID, weHaveEditableBandInfo, _rasterInfoVm);

            //The raster information metadata from a band.
            _metaData = new EditableRasterPropertyVm(RasterProperty.BandMetaData, info.FieldInfo[_fieldID].BandInfo[_bandID].XMLMetaData, fileName, (uint)_fieldID, (uint)_bandID, weHaveEditableBandInfo, _rasterInfoVm, null, null, weHaveEditableBandInfo);

            // This is kind wasteful as the list of values for TeltaTroUnits is fixed.
            // But its per-format driver, so at some time we might want to optimize this to generate the list once per driver.
            var teltaTroUnitCode = new KeyValueSelectorVm<string, int>();
            // Builds the selector list from every TeltaTroUnitCode member. The display text comes
            // from the resource entry named after the member, and the key is its integer value. A
            // member with no resource entry gets a null display string.
            var teltaTroUnits = Enum.GetValues(typeof(TeltaTroUnitCode)).Cast<Enum>().Select(e => new System.Collections.Generic.KeyValuePair<string, int>(TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));
            // The selector must be filled before the units property is built, because it is passed
            // into that constructor below.
            teltaTroUnitCode.SetValue(teltaTroUnits);

            //TeltaTro Unit
            _bandUnits = new EditableRasterPropertyVm(RasterProperty.BandUnit, ((int)info.FieldInfo[_fieldID].BandInfo[_bandID].TeltaTroUnits).ToString(), fileName, (uint)_fieldID, (uint)_bandID, weHaveEditableUnitData, _rasterInfoVm, teltaTroUnitCode, typeof(TeltaTroUnitCode), false);
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Hidden from the property sheet. It is a control flag, not band data.
        /// </summary>
        [Browsable(false)]
        public bool IsEditable
        {
            get => _isEditable;
            set
            {
                // Only name and units are updated here. The metadata property keeps the
                // editability it got in the constructor, and setting true bypasses the grid and
                // driver checks done there.
                _isEditable = value;
                _bandName.IsEditable = value;
                _bandUnits.IsEditable = value;
            }
        }

        /// <summary>
        /// The name of the band.
        /// </summary>
        [LocalizedDisplayName("Info_BandName")]
        [LocalizedDescription("Info_BandName_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [Browsable(true)]
        public EditableRasterPropertyVm Name
        {
            get
            {
                return _bandName;
            }

            set
            {
                _bandName = value;
                // The notification name must match the property name, or bound views will not
                // refresh.
                NotifyPropertyChanged("Name");
            }
        }

        /// <summary>
        /// The raw meta data, XML based.
        /// </summary>
        [LocalizedDisplayName("Info_MetaData")]
        [LocalizedDescription("Info_MetaData_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [Browsable(true)]
        public EditableRasterPropertyVm XMLMetaData
        {
            get
            {
                return _metaData;
            }

            set
            {
                _metaData = value;
                NotifyPropertyChanged("XMLMetaData");
            }
        }

        /// <summary>
        /// The band type of the band. For example, grid or image.
        /// </summary>
        [LocalizedDisplayName("Info_BandType")]
        [LocalizedDescription("Info_BandType_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [Browsable(true)]
        public string BandType
        {
            get
            {
                // An empty string stands for missing raster info in the string getters. Only the
                // clip range and encoding type use other fallbacks.
                if (rasterInfo == null)
                    return "";
                else
                    return rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].BandType.ToString();
            }
        }

        /// <summary>
        /// The TeltaTro.RasterEngine.UI.Resources.Strings representing the TeltaTro unit of the band.
        /// </summary>
        [LocalizedDisplayName("Info_TeltaTroUnits")]
        [LocalizedDescription("Info_TeltaTroUnits_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [Browsable(true)]
        public EditableRasterPropertyVm TeltaTroUnits
        {
            get
            {
                return _bandUnits;
            }

            set
            {
                _bandUnits = value;
                NotifyPropertyChanged("TeltaTroUnits");
            }
        }

        /// <summary>
        /// The data type of the band.
        /// </summary>
        [LocalizedDisplayName("Info_BandDataType")]
        [LocalizedDescription("Info_BandDataType_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [Browsable(true)]
        public string BandDataType
        {
            get {
                if (rasterInfo == null)
                    return "";
                else
                    return rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].DataType.ToString();
            }
        }

        /// <summary>
        /// The storage data type of the band.
        /// </summary>
        [LocalizedDisplayName("Info_StoreDataType")]
        [LocalizedDescription("Info_StoreDataType_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [Browsable(true)]
        public string StoreDataType
        {
            get {
                if (rasterInfo == null)
                    return "";
                else
                    return rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].StoreDataType.ToString();
            }
        }

        /// <summary>
        /// Indicates if the band's decimals are restricted (true) or floating (false).
        /// </summary>
        [LocalizedDisplayName("Info_DecimalRestricted")]
        [LocalizedDescription("Info_DecimalRestricted_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [PropertyId("ID_DecimalRestricted")]
        [Browsable(true)]
        public string DecimalRestricted
        {
            get {
                if (rasterInfo == null)
                    return "";
                else
                    if (rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].IsDecimalsRestricted)
                    return TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("YES");
                else
                    return TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("FALSE");
            }
        }

        /// <summary>
        /// The number of decimal the band contains.
        /// </summary>
        [LocalizedDisplayName("Info_DecimalPrecision")]
        [LocalizedDescription("Info_DecimalPrecision_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [PropertyId("ID_DecimalPrecision")]
        [Browsable(true)]
        public int DecimalPrecision
        {
            get {
                // Zero doubles as the value when there is no raster info, so it cannot be told
                // apart from a real precision of zero.
                if (rasterInfo == null)
                    return 0;
                else
                    return rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].DecimalPrecision;
            }
        }

        /// <summary>
        /// The band value type of the band. For example, elevation, temperature.
        /// </summary>
        [LocalizedDisplayName("Info_BandValueType")]
        [LocalizedDescription("Info_BandValueType_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [Browsable(true)]
        public string BandValueType
        {
            get {
                if (rasterInfo == null)
                    return "";
                else
                    return TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString(rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].BandValueType.ToString());
            }
        }

        /// <summary>
        /// Indicates if the the band is discrete (true) or continuous (false).
        /// </summary>
        [LocalizedDisplayName("Info_DiscreteValue")]
        [LocalizedDescription("Info_DiscreteValue_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [Browsable(false)]
        public string DiscreteValue
        {
            get {
                if (rasterInfo == null)
                    return "";
                else
                    if (rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].DiscreteValue)
                    return TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("YES");
                else
                    return TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("FALSE");
            }
        }

        /// <summary>
        /// Whether the band needs to be transformed to stretch it across the entire color range. True or false.
        /// </summary>
        [LocalizedDisplayName("Info_IsTransformRequired")]
        [LocalizedDescription("Info_IsTransformRequired_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [PropertyId("ID_IsTransformRequired")]
        [Browsable(true)]
        public string IsTransformRequired
        {
            get {
                if (rasterInfo == null)
                    return "";
                else
                    if (rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].IsTransformRequired)
                    return TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("YES");
                else
                    return TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("FALSE");
            }
        }

        /// <summary>
        /// The encoding of the band. Supported encode values are none, linear, table and clut.
        /// </summary>
        [LocalizedDisplayName("Info_EncodingType")]
        [LocalizedDescription("Info_EncodingType_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [PropertyId("ID_EncodingType")]
        [Browsable(true)]
        public string EncodingType
        {
            get {
                // Without raster info this shows the localized "none" encoding rather than an
                // empty string. Otherwise the resource key is "EncodingType_" followed by the enum
                // name, so each encoding member needs a matching resource entry.
                if (rasterInfo == null)
                    return TeltaTro.RasterEngine.UI.Resources.Strings.EncodingType_None;
                else
                    return TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("EncodingType_" + rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].EncodingType);
            }
        }

        /// <summary>
        /// The offset value of the band.
        /// </summary>
        [LocalizedDisplayName("Info_Offset")]
        [LocalizedDescription("Info_Offset_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [PropertyId("ID_Offset")]
        [Browsable(true)]
        public double Offset
        {
            get {
                // Offset and Scale both fall back to 0 without raster info. A scale of 0 in the
                // sheet can therefore mean missing info.
                if (rasterInfo == null)
                    return 0;
                else
                    return rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].Offset;
            }
        }

        /// <summary>
        /// The scale value of the band.
        /// </summary>
        [LocalizedDisplayName("Info_Scale")]
        [LocalizedDescription("Info_Scale_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [PropertyId("ID_Scale")]
        [Browsable(true)]
        public double Scale
        {
            get {
                if (rasterInfo == null)
                    return 0;
                else
                    return rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].Scale;
            }
        }

        /// <summary>
        /// True if any value on band can be clipped
        /// </summary>
        [LocalizedDisplayName("Info_Clipped")]
        [LocalizedDescription("Info_Clipped_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [PropertyId("ID_Clipped")]
        [Browsable(true)]
        public string Clipped
        {
            get {
                if (rasterInfo == null)
                    return "";
                else
                    if (rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].IsClipped)
                    return TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("YES");
                else
                    return TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("FALSE");
            }
        }

        /// <summary>
        /// The minimum value of the clip range.
        /// </summary>
        [LocalizedDisplayName("Info_ClipMin")]
        [LocalizedDescription("Info_ClipMin_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [PropertyId("ID_ClipMin")]
        [Browsable(true)]
        public string ClipMin
        {
            get
            {
                if (rasterInfo == null)
                    return null;

                // Once rasterInfo is present, ClipMin is read through .Value with no null guard.
                // This follows the same pattern as ClipMax and NullValue.
                return rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].ClipMin.Value.ToString();
            }
        }

        /// <summary>
        /// The maximum value of the clip range.
        /// </summary>
        [LocalizedDisplayName("Info_ClipMax")]
        [LocalizedDescription("Info_ClipMax_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [PropertyId("ID_ClipMax")]
        [Browsable(true)]
        public string ClipMax
        {
            get
            {
                if (rasterInfo == null)
                    return null;

                // Returns null, not an empty string, when there is no raster info, which matches
                // ClipMin but differs from most other getters here.
                return rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].ClipMax.Value.ToString();
            }
        }

        /// <summary>
        /// The type of NULL value used in override
        /// </summary>
        [LocalizedDisplayName("Info_NULLValueType")]
        [LocalizedDescription("Info_NULLValueType_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [Browsable(true)]
        public string NullValueType
        {
            get {
                if (rasterInfo == null)
                    return "";
                else
                    return rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].NullValueType.ToString();
            }
        }

        /// <summary>
        /// The NULL value used in override
        /// </summary>
        [LocalizedDisplayName("Info_NULLValue")]
        [LocalizedDescription("Info_NULLValue_Description")]
        [LocalizedCategory("Category_BandProperties")]
        [PropertyId("Id_Info_NULLValue")]
        [Browsable(true)]
        public string NullValue
        {
            get
            {
                if (rasterInfo == null)
                    return "";

                // The ?. yields null when the underlying value is absent, so the sheet can show a
                // blank instead of a value.
                return rasterInfo.FieldInfo[_fieldID].BandInfo[_bandID].NullValue.Value?.ToString();
            }
        }

        #endregion Public Properties
    }
}
