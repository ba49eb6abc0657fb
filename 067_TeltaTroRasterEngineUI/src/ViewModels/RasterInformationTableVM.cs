/*
 * View models that show one raster's fields, events and levels in a property grid. FieldInfoVM is
 * built from an IO.RasterInfo and a field index. At construction it eagerly creates a BandInfoVM
 * for every band and an EventInfoVM for every event, and each EventInfoVM in turn creates a
 * LevelInfoVM for every level. All of them share the same RasterInfo reference and the indexes
 * they were given. The scalar getters look values up through those indexes on every read instead
 * of storing copies. The attributes on each property supply the localized category, name,
 * description and type converter. The two collection classes override GetProperties so each band
 * or field appears as its own row, labelled with a 1-based index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Controls = TeltaTro.RasterEngine.UI.Controls;
using IO = TeltaTro.RasterEngine.IO;
using System.Windows;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Class to hold the event information for a Field.
    /// </summary>
    [System.ComponentModel.ReadOnly(true)]
    [TypeConverter(typeof(EventInfoConverter))]
    public class EventInfoVM : WorkspaceViewModel
    {
        // Private Members.
        private IO.RasterInfo rasterInfo = null;
        /// <summary>
        /// Index into rasterInfo.FieldInfo[fieldID].EventInfo, fixed at construction and reused by
        /// every getter below.
        /// </summary>
        private int eventID = 0;
        /// <summary>
        /// Index into rasterInfo.FieldInfo; together with eventID it locates this event inside the
        /// shared RasterInfo.
        /// </summary>
        private int fieldID = 0;

        //Strongly Typed Levels collection.
        private PropertyCollection<LevelInfoVM> allLevels = new PropertyCollection<LevelInfoVM>();

        /// <summary>
        /// Event info constructor.
        /// </summary>
        /// <param name="_info"></param>
        /// <param name="_fieldID"></param>
        /// <param name="_eventID"></param>
        public EventInfoVM(IO.RasterInfo _info, int _fieldID, int _eventID)
        {
            // The info argument is dereferenced a few lines below, so the constructor cannot
            // complete with a null RasterInfo.
            rasterInfo = _info;
            fieldID = _fieldID;
            eventID = _eventID;
            // Despite its name, this holds the level count of this one event; an out-of-range
            // field or event index throws here, before any level is built.
            int numberofEvents = rasterInfo.FieldInfo[fieldID].EventInfo[eventID].LevelInfo.Count;
            for (int iLevel = 0; iLevel < numberofEvents; iLevel++)
            {
                // Every LevelInfoVM receives the same shared RasterInfo plus all three indexes, so
                // levels also read their data from it by position.
                allLevels.Add(new LevelInfoVM(rasterInfo, fieldID, eventID, iLevel));
            }
        }
        #region public properties
        /// <summary>
        ///  Timestamp of the event.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_EventProperties")]
        [LocalizedDescription("Info_Time_Description")]
        [LocalizedDisplayName("Info_Time")]
        [TypeConverter(typeof(Time_tToDateTimeConvertor))]
        public DateTime Time
        {
            get
            {
                // Without raster info the getter returns default(DateTime), which is midnight on 1
                // January of year 1, instead of throwing.
                if (rasterInfo == null)
                     return new DateTime();
                // Looked up again on every read, so the value shown follows whatever the shared
                // RasterInfo holds at that moment.
                return rasterInfo.FieldInfo[fieldID].EventInfo[eventID].EventTime;
            }
        }
        /// <summary>
        ///  Type of the event, partial or total.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_EventProperties")]
        [LocalizedDescription("Info_EventType_Description")]
        [LocalizedDisplayName("Info_EventType")]
        public string EventType
        {
            get
            {
                if (rasterInfo == null)
                {
                    // A single space is returned here, not an empty string.
                    return " ";
                }
                // Only eventPartial maps to "Event_Partial"; any other event type, whatever its
                // value, is shown with the "Event_Total" resource text. ResourceManager.GetString
                // returns null if the key is absent.
                if (rasterInfo.FieldInfo[fieldID].EventInfo[eventID].EventType == RasterEngine.Common.EventType.eventPartial)
                    return Resources.Strings.ResourceManager.GetString("Event_Partial");
                else
                    return Resources.Strings.ResourceManager.GetString("Event_Total");
            }
        }
        /// <summary>
        /// Ordered list of levels.  (1:1, N:1, N:N) with 0 being 1:1 level.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_EventProperties")]
        [LocalizedDescription("Info_Levels_Description")]
        [LocalizedDisplayName("Info_Levels")]
        [TypeConverter(typeof(LevelInfoCollectionConverter))]
        [ReadOnly(true)]
        [Controls.CustomTypeEditor(typeof(Controls.AdvancedCollectionTypeEditor), Controls.ItemDisplayPanelType.EventInfoCollection)]
        public PropertyCollection<LevelInfoVM> Levels
        {
            // Returns the collection built once in the constructor; it is never rebuilt, so its
            // item count is fixed at the level count read then.
            get { return allLevels; }
        }

        #endregion


        /// <summary>
        /// Property-grid converter that renders an integer timestamp as text; the value is read as
        /// seconds counted from 1970-01-01.
        /// </summary>
        internal class Time_tToDateTimeConvertor : TypeConverter
        {
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
            {
                // Only a long going to string is handled here; every other value or destination
                // type falls through to the base TypeConverter.
                if ((destType == typeof(string)) && (value is long))
                {
                    // The epoch DateTime has unspecified kind and no time-zone shift is applied.
                    // For example, 86400 becomes 2 January 1970 00:00:00.
                    var UnixTime = new DateTime(1970, 1, 1);
                    DateTime Value = UnixTime.AddSeconds((long)value);
                    // "F" is the full date and long time pattern. The current UI culture is used,
                    // not the culture argument passed to ConvertTo.
                    return Value.ToString("F", CultureInfo.CurrentUICulture);
                }
                return base.ConvertTo(context, culture, value, destType);
            }

            /// <summary>
            /// Reports that string conversion is always possible, even though ConvertTo itself only
            /// formats long values and sends everything else to the base class.
            /// </summary>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(string))
                    return true;
                return base.CanConvertTo(context, destinationType);
            }
        }
    };


    /// <summary>
    /// This class is a simple type converter to convert the field into a string 
    /// for display in the property grid.
    /// </summary>
    class FieldInfoConverter : ExpandableObjectConverter
    {

        /// <summary>
        /// Returns the field name when converting a field to a string,
        /// otherwise passes on the conversion to the base class.
        /// </summary>
        /// <param name="context"/>
        /// <param name="culture"/>
        /// <param name="value"/>
        /// <param name="destType"/>
        /// <returns/>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            // The collapsed row text for a field is its editable name's RasterPropertyValue.
            // ExpandableObjectConverter still lets the row expand into the field's own properties.
            if ((destType == typeof(string)) && (value is FieldInfoVM))
            {
                return ((FieldInfoVM)value).Name.RasterPropertyValue;
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }

    /// <summary>
    /// Class holding a field.
    /// </summary>
    [ReadOnly(true)]
    [TypeConverter(typeof(FieldInfoConverter))]
    public class FieldInfoVM : WorkspaceViewModel
    {
        // Private Members.
        private IO.RasterInfo rasterInfo = null;
        /// <summary>
        /// Band view models, one per band. This is a BandInfoCollection rather than a plain
        /// PropertyCollection so that each band gets a numbered descriptor.
        /// </summary>
        private BandInfoCollection allBands = new BandInfoCollection();
        /// <summary>
        /// Event view models, one per event, filled once in the constructor.
        /// </summary>
        private PropertyCollection<EventInfoVM> allEvents = new PropertyCollection<EventInfoVM>();
        /// <summary>
        /// Index of this field within rasterInfo.FieldInfo; every per-field getter uses it.
        /// </summary>
        private int _fieldID;
		/// <summary>
		/// Editable wrapper around the field name; it is also the source of the text
		/// FieldInfoConverter shows.
		/// </summary>
		private EditableRasterPropertyVm _name;
		/// <summary>
		/// Editable wrapper around the field's XML metadata; it is built with the same editability
		/// flag as the name.
		/// </summary>
		private EditableRasterPropertyVm _metaData;
        /// <summary>
        /// Written only by the IsEditable setter; the constructor's isEditable argument goes to the
        /// name, metadata and bands but is not stored here.
        /// </summary>
        private bool _isEditable;
        /// <summary>
        /// Holds the field index and the type text; its ShowClassifiedTable change notifications
        /// are forwarded by this view model.
        /// </summary>
        private RasterUIFieldType _rasterUIFieldtype;
        //Helps to show the Raster Envelop in columns.
        private RasterEnvelopViewModel rasterEnvelopvm;
    	
        /// <summary>
        /// Fields constructor.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="fieldID"></param>
        public FieldInfoVM(IO.RasterInfo info, int fieldID, string fileName, RasterInformationVM rasterInfoVm, bool isEditable = false)
        {
            rasterInfo = info;
            _fieldID = fieldID;

			// The caller's flag is the starting point. When editing is requested, the driver and
			// file must also permit FieldName edits, so the name is editable only if both agree.
			bool isFieldNameEditable = isEditable;
			if (isEditable)
			{
				isFieldNameEditable = RasterInformationVM.IsPropertyEditable(RasterEngine.Common.RasterProperty.FieldName,
						rasterInfoVm.DriverName, fileName);
			}
			// The field index is passed as uint; the same fileName and rasterInfoVm are handed to
			// both wrappers.
			_name = new EditableRasterPropertyVm(RasterEngine.Common.RasterProperty.FieldName,
				rasterInfo.FieldInfo[fieldID].Name, fileName, (uint)_fieldID, 0, 
				isFieldNameEditable, rasterInfoVm);
			// The metadata wrapper reuses isFieldNameEditable in two argument positions, so its
			// editability follows the name rule and not a separate metadata check.
			_metaData = new EditableRasterPropertyVm(RasterEngine.Common.RasterProperty.FieldMetaData,
				rasterInfo.FieldInfo[fieldID].XMLMetaData, fileName, (uint)_fieldID, 0,
				isFieldNameEditable, rasterInfoVm, null, null, isFieldNameEditable);

			// Bands get the caller's isEditable unchanged, not the driver-checked value used for
			// the name.
			int numberOfBands = this.rasterInfo.FieldInfo[fieldID].BandInfo.Count;
			for (int iBand = 0; iBand < numberOfBands; iBand++)
			{
					allBands.Add(new BandInfoVM(rasterInfo, _fieldID, iBand, fileName, rasterInfoVm, isEditable));
			}
			
            // One EventInfoVM per event index, created eagerly; each one in turn builds its own
            // levels.
            int numberOfEvents = rasterInfo.FieldInfo[fieldID].EventInfo.Count;
            for (int iEvents = 0; iEvents < numberOfEvents; iEvents++)
            {
                allEvents.Add(new EventInfoVM(rasterInfo, _fieldID, iEvents));
            }

            // The field type wrapper is seeded with the index and the type's ToString text before
            // the handler is attached, so those initial assignments are not forwarded.
            _rasterUIFieldtype = new RasterUIFieldType();
            _rasterUIFieldtype.FieldIndex = _fieldID;
            _rasterUIFieldtype.FieldType = rasterInfo.FieldInfo[fieldID].Type.ToString();
            // Subscribing here is what lets a ShowClassifiedTable change on the wrapper reach
            // listeners of this view model.
            _rasterUIFieldtype.PropertyChanged += new PropertyChangedEventHandler(_rasterUIFieldtype_PropertyChanged);
        }

        void _rasterUIFieldtype_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only ShowClassifiedTable is re-raised, under the same property name; every other
            // change on the wrapper is ignored.
            if(e.PropertyName == "ShowClassifiedTable")
                this.NotifyPropertyChanged(e.PropertyName);
        }

        #region Public Properties

        [Browsable(false)]
        public bool IsEditable
        {
            get 
            { 
                return _isEditable; 
            }
            // The new value goes to the stored flag, the name wrapper and every band. The metadata
            // wrapper and the events are left untouched, and no change notification is raised.
            set
            {
                _isEditable = value;
				// _name must already be set; the constructor always assigns it, but a null
				// assigned through the Name setter would throw here.
				_name.IsEditable = value;

				for (int iBand = 0; iBand < allBands.Count; iBand++)
				{
					this.allBands[iBand].IsEditable = value;
				}
            }
        }

        /// <summary>
        ///  Field name.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_FieldProperties")]
        [LocalizedDescription("Info_FieldName_Description")]
        [LocalizedDisplayName("Info_FieldName")]
		public EditableRasterPropertyVm Name
        {
            get
            {
                return _name;
            }
			set
			{
				// This replaces the wrapper object itself and notifies listeners. The new wrapper
				// keeps whatever editability it was created with.
				_name = value;
				this.NotifyPropertyChanged("Name");
			}
        }
        /// <summary>
        ///  Field XML Meta Data.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_FieldProperties")]
        [LocalizedDescription("Info_MetaData_Description")]
        [LocalizedDisplayName("Info_MetaData")]
		public EditableRasterPropertyVm XMLMetaData
        {
            get
            {
				return _metaData;
            }
        	set
        	{
        		_metaData = value;
                this.NotifyPropertyChanged("XMLMetaData");
        	}
        }
        /// <summary>
        ///  Field Type.
        /// </summary>
        [Browsable(false)]
        [LocalizedCategory("Category_FieldProperties")]
        [LocalizedDescription("Info_FieldType_Description")]
        [LocalizedDisplayName("Info_FieldType")]
        public string FieldType
        {
            get
            {
                // Hidden from the grid; the visible type comes from RasterFieldType, which carries
                // the same text.
                if (rasterInfo == null)
                {
                    return "";
                }
                return rasterInfo.FieldInfo[_fieldID].Type.ToString();
            }
        }

        /// <summary>
        ///  Field FieldValueType.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_FieldProperties")]
        [LocalizedDescription("Info_FieldType_Description")]
        [LocalizedDisplayName("Info_FieldType")]
        public RasterUIFieldType RasterFieldType
        {
            get
            {
                // The type text is refreshed on every read, so the wrapper follows a RasterInfo
                // swapped in through the RasterInfo setter.
                if (rasterInfo != null)
                {
                    _rasterUIFieldtype.FieldType = rasterInfo.FieldInfo[_fieldID].Type.ToString();
                }
                return _rasterUIFieldtype;
            }
            set
            {
                // Replacing the wrapper does not move the ShowClassifiedTable subscription made in
                // the constructor onto the new object.
                _rasterUIFieldtype = value;
                NotifyPropertyChanged("RasterFieldType");
            }
        }

        /// <summary>
        ///  Field Compression Type.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_FieldProperties")]
        [LocalizedDescription("Info_CompressionType_Description")]
        [LocalizedDisplayName("Info_CompressionType")]
        [PropertyId("ID_CompressionType")]
        public string CompressionType
        {
            get
            {
                if (rasterInfo == null)
                     return "";
                // Both compression values come straight from the field's Compression entry; the
                // grid shows the type as its ToString text.
                return rasterInfo.FieldInfo[_fieldID].Compression.Type.ToString();
            }
        }
        /// <summary>
        ///  Field compression level.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_FieldProperties")]
        [LocalizedDescription("Info_CompressionLevel_Description")]
        [LocalizedDisplayName("Info_CompressionLevel")]
        [PropertyId("ID_CompressionLevel")]
        public int CompressionLevel
        {
            get
            {
                if (rasterInfo == null)
                    return 0;
                // Zero is returned when there is no raster info.
                return rasterInfo.FieldInfo[_fieldID].Compression.Level;
            }
        }
        /// <summary>
        ///  Field cell size.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_CellSizeX_Description")]
        [LocalizedDisplayName("Info_CellSizeX")]
        public string CellSizeX
        {
            get
            {
                if (rasterInfo != null)
                {
                    // A size marked Decimal is shown from its Decimal member. Any other
                    // representation is treated as a ratio and shown as Numerator divided by
                    // Denominator.
                    if (rasterInfo.FieldInfo[_fieldID].CellSizeX.Type.Equals(RasterEngine.Common.RealNumberRepresentation.Decimal))
                    {
                        return string.Format("{0}", PropertyGrid.DoubleTypeConverter.GetDisplayDoubleValue(rasterInfo.FieldInfo[_fieldID].CellSizeX.Decimal, null));
                    }
                    else
                    {
                        // Numerator and denominator each pass through decimal to double before the
                        // division, so 1 and 3 give 0.333.... Because this is double division, a
                        // zero denominator yields infinity or NaN rather than an exception; the
                        // text then depends on GetDisplayDoubleValue.
                        return string.Format("{0}", PropertyGrid.DoubleTypeConverter.GetDisplayDoubleValue((Double)(Decimal)rasterInfo.FieldInfo[_fieldID].CellSizeX.Numerator / (Double)(Decimal)rasterInfo.FieldInfo[_fieldID].CellSizeX.Denominator, null));
                    }
                }
                // Without raster info, an empty string is shown.
                return "";
            }
        }
        /// <summary>
        ///  Field cell size.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_CellSizeY_Description")]
        [LocalizedDisplayName("Info_CellSizeY")]
        public string CellSizeY
        {
            get
            {
                if (rasterInfo != null)
                {
                    // Same Decimal-or-ratio choice as CellSizeX, applied to the Y cell size.
                    if (rasterInfo.FieldInfo[_fieldID].CellSizeY.Type.Equals(RasterEngine.Common.RealNumberRepresentation.Decimal))
                    {
                        return string.Format("{0}", PropertyGrid.DoubleTypeConverter.GetDisplayDoubleValue(rasterInfo.FieldInfo[_fieldID].CellSizeY.Decimal, null));
                    }
                    else
                    {
                        return string.Format("{0}", PropertyGrid.DoubleTypeConverter.GetDisplayDoubleValue((Double)(Decimal)rasterInfo.FieldInfo[_fieldID].CellSizeY.Numerator / (Double)(Decimal)rasterInfo.FieldInfo[_fieldID].CellSizeY.Denominator, null));
                    }
                }
                return "";
            }
        }
        /// <summary>
        ///  Field OriginX.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_OriginX_Description")]
        [LocalizedDisplayName("Info_OriginX")]
        public string OriginX
        {
            get
            {
                if (rasterInfo == null)
                    return "";

                // Origins use the same Decimal-or-ratio rule as the cell sizes; here the null
                // check returns early instead.
                if (rasterInfo.FieldInfo[_fieldID].OriginX.Type.Equals(RasterEngine.Common.RealNumberRepresentation.Decimal))
                {
                    return string.Format("{0}", PropertyGrid.DoubleTypeConverter.GetDisplayDoubleValue(rasterInfo.FieldInfo[_fieldID].OriginX.Decimal, null));
                }
                else
                {
                    return string.Format("{0}", PropertyGrid.DoubleTypeConverter.GetDisplayDoubleValue((Double)(Decimal)rasterInfo.FieldInfo[_fieldID].OriginX.Numerator / (Double)(Decimal)rasterInfo.FieldInfo[_fieldID].OriginX.Denominator, null));
                }
            }
        }
        /// <summary>
        ///  Field OriginY.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_OriginY_Description")]
        [LocalizedDisplayName("Info_OriginY")]
        public string OriginY
        {
            get
            {
                if (rasterInfo == null)
                    return "";

                // Same Decimal-or-ratio choice as OriginX, applied to the Y origin.
                if (rasterInfo.FieldInfo[_fieldID].OriginY.Type.Equals(RasterEngine.Common.RealNumberRepresentation.Decimal))
                {
                    return string.Format("{0}", PropertyGrid.DoubleTypeConverter.GetDisplayDoubleValue(rasterInfo.FieldInfo[_fieldID].OriginY.Decimal, null));
                }
                else
                {
                    return string.Format("{0}", PropertyGrid.DoubleTypeConverter.GetDisplayDoubleValue((Double)(Decimal)rasterInfo.FieldInfo[_fieldID].OriginY.Numerator / (Double)(Decimal)rasterInfo.FieldInfo[_fieldID].OriginY.Denominator, null));
                }
            }
        }
        /// <summary>
        ///  Field CellOffSetX.
        /// </summary>
        [Browsable(false)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_CellOffSetX_Description")]
        [LocalizedDisplayName("Info_CellOffSetx")]
        public string CellOffSetX
        {
            get
            {
                if (rasterInfo == null)
                    return "";
                // Hidden from the grid. The cell-at-grid-origin value is cast to double and
                // formatted with the same display helper.
                return string.Format("{0}", PropertyGrid.DoubleTypeConverter.GetDisplayDoubleValue((double)rasterInfo.FieldInfo[_fieldID].CellAtGridOriginX, null));
            }
        }
        /// <summary>
        ///  Field CellOffSetY.
        /// </summary>
        [Browsable(false)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_CellOffSetY_Description")]
        [LocalizedDisplayName("Info_CellOffSetY")]
        public string CellOffSetY
        {
            get
            {
                if (rasterInfo == null)
                    return "";
                // Hidden from the grid, like CellOffSetX; it formats the Y cell-at-grid-origin
                // value the same way.
                return string.Format("{0}", PropertyGrid.DoubleTypeConverter.GetDisplayDoubleValue((double)rasterInfo.FieldInfo[_fieldID].CellAtGridOriginY, null));
            }
        }
        /// <summary>
        ///  Field GridSize.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_GridSizeWidth_Description")]
        [LocalizedDisplayName("Info_GridSize")]
        [Controls.HiddenProperties("IsEmpty")]
        [TypeConverter(typeof(PropertyGrid.USizeDisplayConverter))]
        public PropertyGrid.USize GridSize
        {
            get
            {
                if (rasterInfo != null)
                    return new PropertyGrid.USize(rasterInfo.FieldInfo[_fieldID].Width, rasterInfo.FieldInfo[_fieldID].Height);
                return new PropertyGrid.USize(0UL, 0UL);
            }
        }

        /// <summary>
        /// Field Envelope.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_FieldEnvelope_Description")]
        [LocalizedDisplayName("Info_FieldEnvelope")]
        [TypeConverter(typeof(PropertyGrid.RasterEnvelopViewModelConverter))]
        public RasterEnvelopViewModel Envelope
        {
            get
            {
                if (rasterInfo != null)
                {
                    // Once built, the cached envelope is reused, so replacing RasterInfo
                    // afterwards does not change the envelope shown.
                    if (rasterEnvelopvm == null)            //Only create it once to avoid needless overhead.
                        rasterEnvelopvm = new RasterEnvelopViewModel(new RasterEngine.Common.RasterEnvelope(rasterInfo.FieldInfo[_fieldID].Envelope.XMin, rasterInfo.FieldInfo[_fieldID].Envelope.YMin,
                                                                                                rasterInfo.FieldInfo[_fieldID].Envelope.XMax, rasterInfo.FieldInfo[_fieldID].Envelope.YMax));
                    return rasterEnvelopvm;
                }
                // With no raster info, a fresh all-zero envelope is returned on each read and is
                // not cached.
                return new RasterEnvelopViewModel(new RasterEngine.Common.RasterEnvelope(0, 0, 0, 0));
            }
        }

        /// <summary>
        /// Field BoundingBox.
        /// </summary>
        [Browsable(false)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_BoundingBox_Description")]
        [LocalizedDisplayName("Info_BoundingBox")]
        [TypeConverter(typeof(PropertyGrid.RasterBoundingBoxConverter))]
        public RasterEngine.Common.RasterBoundingBox BoundingBox
        {
            get
            {
                // The min corner is passed as stored, and each max is reduced by the matching
                // cell-at-grid-origin value. For example, YMax 200 with CellAtGridOriginY 1
                // becomes 199.
                if (rasterInfo != null)
                    return new RasterEngine.Common.RasterBoundingBox(rasterInfo.FieldInfo[_fieldID].BoundingBox.XMin, rasterInfo.FieldInfo[_fieldID].BoundingBox.YMin, rasterInfo.FieldInfo[_fieldID].BoundingBox.XMax - rasterInfo.FieldInfo[_fieldID].CellAtGridOriginX, rasterInfo.FieldInfo[_fieldID].BoundingBox.YMax - rasterInfo.FieldInfo[_fieldID].CellAtGridOriginY);
                return new RasterEngine.Common.RasterBoundingBox(0L, 0L, 0L, 0L);
            }
        }
        /// <summary>
        /// Field Tile Origin X.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_TileOriginX_Description")]
        [LocalizedDisplayName("Info_TileOriginX")]
        public string TileOriginX
        {
            get
            {
                if (rasterInfo != null)
                {
                    // Tile origins follow the same Decimal-or-ratio rule as the cell sizes.
                    if (rasterInfo.FieldInfo[_fieldID].TileOriginX.Type.Equals(RasterEngine.Common.RealNumberRepresentation.Decimal))
                    {
                        return string.Format("{0}", PropertyGrid.DoubleTypeConverter.GetDisplayDoubleValue(rasterInfo.FieldInfo[_fieldID].TileOriginX.Decimal, null));
                    }
                    else
                    {
                        return string.Format("{0}", PropertyGrid.DoubleTypeConverter.GetDisplayDoubleValue((Double)(Decimal)rasterInfo.FieldInfo[_fieldID].TileOriginX.Numerator / (Double)(Decimal)rasterInfo.FieldInfo[_fieldID].TileOriginX.Denominator, null));
                    }
                }
                return "";
            }
        }
        /// <summary>
        /// Field Tile Origin Y.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_TileOriginY_Description")]
        [LocalizedDisplayName("Info_TileOriginY")]
        public string TileOriginY
        {
            get
            {
                if (rasterInfo != null)
                {
                    // Same Decimal-or-ratio choice as TileOriginX, applied to the Y tile origin.
                    if (rasterInfo.FieldInfo[_fieldID].TileOriginY.Type.Equals(RasterEngine.Common.RealNumberRepresentation.Decimal))
                    {
                        return string.Format("{0}", PropertyGrid.DoubleTypeConverter.GetDisplayDoubleValue(rasterInfo.FieldInfo[_fieldID].TileOriginY.Decimal, null));
                    }
                    else
                    {
                        return string.Format("{0}", PropertyGrid.DoubleTypeConverter.GetDisplayDoubleValue((Double)(Decimal)rasterInfo.FieldInfo[_fieldID].TileOriginY.Numerator / (Double)(Decimal)rasterInfo.FieldInfo[_fieldID].TileOriginY.Denominator, null));
                    }
                }
                return "";
            }
        }
        /// <summary>
        /// Displays the coverage related information.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_FieldProperties")]
        [LocalizedDescription("Info_FieldInfo_OverviewCoverage_Desc")]
        [LocalizedDisplayName("Info_FieldInfo_OverviewCoverage")]
        [ReadOnly(true)]
        public string OverviewCoverage
        {
            get
            {
                if (rasterInfo == null)
                    return "";
                // The coverage value's ToString text is used as a resource key. A key with no
                // resource gives null from GetString, which string.Format turns into an empty
                // string.
                return string.Format("{0}", Resources.Strings.ResourceManager.GetString(rasterInfo.FieldInfo[_fieldID].OverviewCoverage.ToString()));
            }
        }
        /// <summary>
        /// This property is only used to show the tri state in the property grid. 
        /// Need it as nullable, so otherwise not used internally.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_FieldProperties")]
        [LocalizedDescription("Info_FieldInfo_ValidFlagPerBand_Desc")]
        [LocalizedDisplayName("Info_FieldInfo_ValidFlagPerBand")]
        [Controls.HiddenProperties("IsEmpty")] // Hides nullable IsEmpty
        [ReadOnly(true)]
        public bool? ValidFlagPerBand
        {
            get
            {
                // Null means no raster info. The grid shows it as the third, indeterminate state
                // of the nullable flag.
                if (rasterInfo == null)
                    return null;
                return rasterInfo.FieldInfo[_fieldID].ValidFlagPerBand;
            }
        }

        /// <summary>
        /// Field Bands.
        /// This is strongly typed collection.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_FieldProperties")]
        [LocalizedDescription("Info_Bands_Description")]
        [LocalizedDisplayName("Info_Bands")]
        [TypeConverter(typeof(BandInfoCollectionConverter))]
        [ReadOnly(true)]
        public BandInfoCollection Bands
        {
            get 
            { 
                return allBands; 
            }
        }

        /// <summary>
        /// Field Events.
        /// This is strongly typed collection.
        /// </summary>
        [Browsable(true)]
        [LocalizedCategory("Category_FieldProperties")]
        [LocalizedDescription("Info_Events_Description")]
        [LocalizedDisplayName("Info_Events")]
        [TypeConverter(typeof(EventInfoCollectionConverter))]
        [ReadOnly(true)]
        [Controls.CustomTypeEditor(typeof(Controls.AdvancedCollectionTypeEditor), Controls.ItemDisplayPanelType.EventInfoCollection)]
        public PropertyCollection<EventInfoVM> Events
        {
            get
            {
                // Returns the list filled in the constructor; it is not rebuilt when RasterInfo is
                // replaced.
                return allEvents;
            }
        }

        /// <summary>
        /// This is used only for the RasterInfoTable, so that the columns related like
        /// to classified and color can be updated.
        /// </summary>
        [Browsable(false)]
        public IO.RasterInfo RasterInfo
        {
            get
            {
                return rasterInfo;
            }
            // Only this object's reference is swapped, with no notification. Getters that read
            // rasterInfo see the new data on their next read, but Bands, Events, Name, XMLMetaData
            // and a cached Envelope are not rebuilt.
            set
            {
                rasterInfo = value;
            }
        }
        #endregion

    }

    /// <summary>
    /// Strongly typed collection of Fields.
    /// </summary>
    public class FieldInfoCollection : PropertyCollection<FieldInfoVM>
    {
        /// <summary>
        /// Overridden method to change the property decorator.
        /// </summary>
        /// <returns></returns>
        public override PropertyDescriptorCollection GetProperties()
        {
            // One descriptor is added per list item, carrying that item's position. An empty
            // collection yields an empty descriptor set, so no field rows appear.
            PropertyDescriptorCollection Decorators = new PropertyDescriptorCollection(null);
            for (int i = 0; i < List.Count; i++)
            {
                // The descriptor keeps the collection and the position, not the item itself, so
                // its DisplayName is computed from that position.
                FieldInfoCollectionPropertyDescriptor d = new FieldInfoCollectionPropertyDescriptor(this, i);
                Decorators.Add(d);
            }
            return Decorators;
        }
    }

    /// <summary>
    /// Property Descriptor for Fields
    /// This informs how the Fields will show in the UTT
    /// </summary>
    public class FieldInfoCollectionPropertyDescriptor : PropertyCollectionPropertyDescriptor<FieldInfoVM>
    {
        // Sets the Category.
        public override string Category
        {
            get
            {
                // A missing or empty localized category falls back to the literal "Fields".
                string category = Resources.Strings.ResourceManager.GetString("Category_Fields");
                if (string.IsNullOrEmpty(category))
                    return "Fields";
                return category;
            }
        }

        // Sets the display name to display in UTT.
        public override string DisplayName
        {
            get
            {
                // With no usable resource string, index 2 is labelled "FieldIndex [3]".
                string name = Resources.Strings.ResourceManager.GetString("Field_DisplayName");
                if (string.IsNullOrEmpty(name))
                    name = "FieldIndex";
            // Note: FieldID is 0 based and Fields Indexes in the UTT are 1 based hence adding 1.
                return name + " [" + (1 + index).ToString() + "]";
            }
        }

        // Initializes a new instance of the FieldInfoCollectionPropertyDescriptor class.
        public FieldInfoCollectionPropertyDescriptor(FieldInfoCollection coll, int idx)
            : base(coll, idx)
        {
            
        }

    }
    
    /// <summary>
    /// Strongly typed collection of Bands.
    /// </summary>
    public class BandInfoCollection : PropertyCollection<BandInfoVM>
    {
        /// <summary>
        /// Overridden method to change the property decorator.
        /// </summary>
        /// <returns></returns>
        public override PropertyDescriptorCollection GetProperties()
        {
            // Mirrors FieldInfoCollection: each band becomes its own numbered row, and an empty
            // band list produces no rows.
            PropertyDescriptorCollection Decorators = new PropertyDescriptorCollection(null);
            for (int i = 0; i < List.Count; i++)
            {
                BandInfoCollectionPropertyDescriptor d = new BandInfoCollectionPropertyDescriptor(this, i);
                Decorators.Add(d);
            }
            return Decorators;
        }
    }

    /// <summary>
    /// Property Descriptor for Bands
    /// This informs how the Bands will show in the UTT.
    /// </summary>
    public class BandInfoCollectionPropertyDescriptor : PropertyCollectionPropertyDescriptor<BandInfoVM>
    {
        // Sets the Category.
        public override string Category
        {
            get
            {
                // A missing or empty localized category falls back to the literal "Bands".
                string category = Resources.Strings.ResourceManager.GetString("Category_Bands");
                if (string.IsNullOrEmpty(category))
                    return "Bands";
                return category;
            }
        }

        // Sets the display name to display in UTT.
        public override string DisplayName
        {
            get
            {
                // With no usable resource string, band index 0 is labelled "BandIndex [1]".
                string name = Resources.Strings.ResourceManager.GetString("Band_DisplayName");
                if (string.IsNullOrEmpty(name))
                    name = "BandIndex";
            // Note: BandID is 0 based and Bands Indexes in the UTT are 1 based hence adding 1.
                return name + " [" + (1 + index).ToString() + "]";
            }
        }

        // Initializes a new instance of the BandInfoCollectionPropertyDescriptor class.
        public BandInfoCollectionPropertyDescriptor(BandInfoCollection coll, int idx)
            : base(coll, idx)
        {
        }

    }
}
