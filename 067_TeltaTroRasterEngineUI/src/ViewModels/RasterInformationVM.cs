/*
 * Backs a raster property panel: when an input raster is picked, it opens the file read-only,
 * copies its name, metadata, coordinate system, bands, extents and tile sizes into child view
 * models, and exposes them to a property grid. Control runs from the input selector's
 * PropertyChanged into RecentInputFileUpload_PropertyChanged, which rebuilds the projection
 * category and subcategory selectors and, while IsInitializing is true, calls
 * RefreshRasterInfoData. The two selectors are chained: a category change refills the
 * subcategories, and a subcategory change writes a projection into CurrentProjection. The static
 * IsPropertyEditable decides editability per property, and ResetRasterInfoData tears this state
 * back down.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.PropertyGrid;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using System.Windows.Controls;
using System.Linq.Expressions;
using TeltaTro.RasterEngine.Models;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class RasterInformationVM : BaseVm
    {
        /// <summary>
        /// Holds one FieldInfoVM per band of the loaded raster. RefreshRasterInfoData rebuilds it
        /// and ResetRasterInfoData empties it; being readonly, Fields always hands out this same
        /// instance.
        /// </summary>
        private readonly FieldInfoCollection allfields = new FieldInfoCollection();
        /// <summary>
        /// Stays null until a raster has been opened. Each derived getter below tests it and falls
        /// back to an empty string or a zero size.
        /// </summary>
        private RasterInfo _rasterInfo;
        private EditableCoordsysRasterInfoVm _currentProjection;

        private SelectorVM<string> _projectionModes;
        private SelectorVM<string> _subProjectionModes;

        private EditableRasterPropertyVm _name;
        private EditableRasterPropertyVm _metaData;
        private InputSelector _rasterInputSelector;
        private bool _isEditable = true;
        /// <summary>
        /// RecentInputFileUpload_PropertyChanged reloads the raster only while this is true. The
        /// RecentInputFileUpload setter holds it true just for the span of its own notification,
        /// and RefreshRasterInfoData sets it back to false.
        /// </summary>
        public bool IsInitializing;

        #region constructor

        /// <summary>
        /// Delegates to the main constructor with no file names, the input field shown and editing
        /// allowed.
        /// </summary>
        public RasterInformationVM()
            : this(null, false, true)
        {
            HideInputFileField = false;
        }

        public RasterInformationVM(string[] openedfilenames = null, bool hideInputFileField = false, bool isEditable = true)
        {
            // Init has to run first, because it creates the input selector that
            // RecentInputFileUpload returns and that is subscribed at the end of this constructor.
            Init();
            HelpTopic = HelpTopic.InfoDetails;
            HideInputFileField = hideInputFileField;
            _isEditable = isEditable;

            // On construction both selectors are still null, so the projection list is loaded and
            // empty selectors are created. The same guard recurs in
            // RecentInputFileUpload_PropertyChanged, where it rebuilds the selectors after
            // ResetRasterInfoData has nulled them.
            if (_projectionModes == null || _subProjectionModes == null)
            {
                ProjectionManager.LoadTeltaTroProjections();
                _projectionModes = new SelectorVM<string>();
                _subProjectionModes = new SelectorVM<string>();
            }

            // Removing before adding keeps each handler attached exactly once, because removing a
            // handler that is not attached has no effect on a C# event.
            _projectionModes.PropertyChanged -= _projectionModes_PropertyChanged;
            _subProjectionModes.PropertyChanged -= _subProjectionModes_PropertyChanged;

            _projectionModes.PropertyChanged += _projectionModes_PropertyChanged;
            _subProjectionModes.PropertyChanged += _subProjectionModes_PropertyChanged;

            // Property within Raster Information is editable or not.
            if (!isEditable)
            {
                if (_currentProjection != null)
                    _currentProjection.IsEditable = isEditable;

                if (_name != null)
                    _name.IsEditable = isEditable;

                if (MetaData != null)
                {
                    MetaData.IsEditable = isEditable && IsPropertyEditable(RasterProperty.RasterMetaData, _rasterInfo?.DriverID, _rasterInfo?.FilePath);
                    MetaData.IsExtensiblyEditable = isEditable;
                }

                for (int i = 0; i < allfields.Count; i++)
                {
                    allfields[i].IsEditable = isEditable;
                }
            }

                
            // initial name
            if (openedfilenames == null || openedfilenames.Length == 0)
            {
                // Without file names, Name gets an empty placeholder view model. With file names
                // it stays null until RefreshRasterInfoData builds it, which is why
                // ResetRasterInfoData null-checks it.
                _name = new EditableRasterPropertyVm();
            }

            // Routes every property change of the input selector into
            // RecentInputFileUpload_PropertyChanged, with the removal first so the handler is
            // attached only once.
            RecentInputFileUpload.PropertyChanged -= RecentInputFileUpload_PropertyChanged;
            RecentInputFileUpload.PropertyChanged += RecentInputFileUpload_PropertyChanged;
        }

        #endregion

        #region helper methods

        /// <summary>
        /// Builds the input constraints with the XML and MRD extension flags on and the field types
        /// limited to RGBA, Int8, Int16 and Int32, then creates the input selector over those
        /// constraints.
        /// </summary>
        void Init()
        {
            InputSelectorConstraints = new InputSelectorConstraints();
            InputSelectorConstraints.ShowXMLExtns = true;
            InputSelectorConstraints.ShowMRDExtns = true;

            InputSelectorConstraints.SupportedFieldTypes = new[] { RasterFieldType.RGBA, RasterFieldType.Int8,
                RasterFieldType.Int16, RasterFieldType.Int32 };
            _rasterInputSelector = new InputSelector(InputSelectorConstraints);
            AttachChildListener();
        }

        private void AttachChildListener()
        {
            // Trigger the Error property of the parent, any time the child's Validation is invoked. 
            string s = ((IDataErrorInfo)this)[""];
        }

        /// <summary>
        /// Does nothing until a raster has produced CurrentProjection. Otherwise it turns the two
        /// selected names into a projection string and stores both names on CurrentProjection. It
        /// then sets the value from GetProjectSubCategory of that string, the same call
        /// RefreshRasterInfoData applies to the file's own coordinate-system string. The event name
        /// is not checked, so any property change of the subcategory selector reaches this code.
        /// </summary>
        void _subProjectionModes_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (CurrentProjection == null)
                return;
            string src = ProjectionManager.GetProjectionString(_projectionModes.SelectedValue, _subProjectionModes.SelectedValue);
            CurrentProjection.ProjectionCategory = _projectionModes.SelectedValue;
            CurrentProjection.ProjectionSubCategory = _subProjectionModes.SelectedValue;
            CurrentProjection.RasterPropertyValue = ProjectionManager.GetProjectSubCategory(src);
        }

        /// <summary>
        /// Clears the subcategory list and refills it with the entries for the newly selected
        /// category. This runs on any property change of the category selector, because the event
        /// name is not checked.
        /// </summary>
        void _projectionModes_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _subProjectionModes.RemoveAll();
            _subProjectionModes.SetValue(ProjectionManager.GetProjectionSubCategories(_projectionModes.SelectedValue));
        }
        #endregion

        #region public properties
        [Browsable(false)]
        public bool IsEditable { get => _isEditable; set => _isEditable = value; }
        [Browsable(false)]
        public bool HideInputFileField { get; set; }

        [Browsable(false)]
        public string RasterFileName
        {
            get { return _rasterInputSelector.SelectedRaster?.FileName; }
        }

        [Browsable(false)]
        public string Header
        {
            get
            {
                // Path.GetFileName returns null for a null path, and concatenation treats null as
                // empty, so with no raster selected the header is just " Properties".
                return System.IO.Path.GetFileName(RasterFileName) + " Properties";
            }
        }

        [Browsable(false)]
        public string Path
        {
            // Yields an empty string rather than null before a raster is loaded.
            // IsPropertyEditable treats an empty path as having no file and skips its permission
            // and .zip checks.
            get { return _rasterInfo != null ? _rasterInfo.FilePath : ""; }
        }
        [Browsable(true)]
        [LocalizedCategory("Category_Input"), LocalizedDescription("Common_InputFile_Description"), LocalizedDisplayName("Common_InputFile")]
        [PropertyId("ID_InputFile")]
        public TeltaTro.RasterEngine.UI.ViewModels.CommonVM.InputSelector RecentInputFileUpload
        {
            get { return _rasterInputSelector; }
            set
            {
                // Moves the handler from the old selector to the new one, so only the current
                // selector can trigger a reload; null is allowed on either side.
                if (_rasterInputSelector != null)
                    _rasterInputSelector.PropertyChanged -= RecentInputFileUpload_PropertyChanged;
                _rasterInputSelector = value;
                if (_rasterInputSelector != null)
                    _rasterInputSelector.PropertyChanged += RecentInputFileUpload_PropertyChanged;
                // IsInitializing is true only while this notification is raised, which marks the
                // selector swap as the point where a raster reload is wanted.
                IsInitializing = true; NotifyPropertyChanged("RecentInputFileUpload"); IsInitializing = false;
            }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_Name_Description")]
        [LocalizedDisplayName("Info_Name")]
        public EditableRasterPropertyVm Name { get { return _name; }
            set { _name = value; NotifyPropertyChanged("Name"); }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_MetaData_Description")]
        [LocalizedDisplayName("Info_MetaData")]
        public EditableRasterPropertyVm MetaData
        {
            get { return _metaData; }
            set { _metaData = value; NotifyPropertyChanged("MetaData"); }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_FileType_Description")]
        [LocalizedDisplayName("Info_FileType")]
        public string FileType
        {
            get { return _rasterInfo != null ? RasterFileDriverUtil.GetFileTypeFromDriver(_rasterInfo.DriverID) : ""; }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_FormatName_Description")]
        [LocalizedDisplayName("Info_FormatName")]
        public string FormatName
        {
            get { return _rasterInfo != null ? RasterFileDriverUtil.Getfileformat(_rasterInfo.DriverID) : ""; }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_Driver_Description")]
        [LocalizedDisplayName("Info_DriverName")]
        public string DriverName
        {
            // Returns the raw driver ID, which is the same string that IsPropertyEditable compares
            // against.
            get { return _rasterInfo != null ? _rasterInfo.DriverID : ""; }
        }

        [Browsable(false)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_FileSize_Description")]
        [LocalizedDisplayName("Info_FileSize")]
        public string FileSize
        {
            get
            {
                if (_rasterInfo != null)
                {
                    // The byte count is divided as an integer, so the fraction is dropped. For
                    // example, 1,536,000 bytes shows as 1500 KB, and any file under 1024 bytes
                    // shows as 0 KB.
                    var finfo = new FileInfo(_rasterInfo.FilePath);
                    var size = finfo.Length;
                    return string.Format("{0} KB", size / 1024);
                }
                return "";
            }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_FileDateModified_Description")]
        [LocalizedDisplayName("Info_FileDateModified")]
        public string FileDateModified
        {
            get
            {
                if (_rasterInfo != null)
                {
                    var finfo = new FileInfo(_rasterInfo.FilePath);
                    // LastWriteTime is in local time, and string.Format renders it with the
                    // current culture's default date and time pattern.
                    var size = finfo.LastWriteTime;
                    return string.Format("{0}", size);
                }
                return "";
            }
        }
        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_CurrentProjection_Description")]
        [LocalizedDisplayName("Info_CurrentProjection")]
        public EditableCoordsysRasterInfoVm CurrentProjection
        {
            get { return _currentProjection; }
        }

        [LocalizedCategory("Category_Properties")]
        [Browsable(true)]
        [LocalizedDescription("Reproject_Mode_Description")]
        [LocalizedDisplayName("Reproject_Mode")]
        [PropertyId("ID_RasterInfo_ProjectionModes")]
        public SelectorVM<string> ProjectionModes
        {
            get { return _projectionModes; }
            set { _projectionModes = value; NotifyPropertyChanged("ProjectionModes"); }
        }

        [LocalizedCategory("Category_Properties")]
        [Browsable(true)]
        [LocalizedDescription("Reproject_ModeSubCategory_Description")]
        [LocalizedDisplayName("Reproject_ModeSubCategory")]
        [PropertyId("ID_RasterInfo_SubProjectionModes")]
        public SelectorVM<string> SubProjectionModes
        {
            get { return _subProjectionModes; }
            set { _subProjectionModes = value; NotifyPropertyChanged("SubProjectionModes"); }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_GridSizeWidth_Description")]
        [LocalizedDisplayName("Info_GridSize")]
        [HiddenProperties("IsEmpty")]
        [TypeConverter(typeof(USizeDisplayConverter))]
        public USize GridSize
        {
            // Reports the raster's width and height, or 0 by 0 before any raster is loaded.
            get { return _rasterInfo != null ? new USize(_rasterInfo.Width, _rasterInfo.Height) : new USize(0, 0); }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_SpatialBounds_Description")]
        [LocalizedDisplayName("Info_Envelope")]
        [HiddenProperties("IsEmpty")]
        [TypeConverter(typeof(RasterEnvelopViewModelConverter))]
        public RasterEnvelopViewModel Envelope
        {
            get
            {
                // Reports the union of all band envelopes. Before a raster is loaded it reports an
                // all-zero envelope instead.
                return _rasterInfo != null ? calcOverallEnvelope(_rasterInfo) : new RasterEnvelopViewModel(new RasterEnvelope(0, 0, 0, 0));
            }
        }

        [Browsable(false)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_BoundingBox_Description")]
        [LocalizedDisplayName("Info_BoundingBox")]
        [TypeConverter(typeof(RasterBoundingBoxConverter))]
        public RasterBoundingBox BoundingBox
        {
            get
            {
                // Reports the union of all band bounding boxes. Before a raster is loaded it
                // reports an all-zero box instead.
                return _rasterInfo != null ? calcOverallBoundingBox(_rasterInfo) : new RasterBoundingBox(0, 0, 0, 0);
            }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_BaseLevel_TileSize_Desc")]
        [LocalizedDisplayName("Info_BaseLevel_TileSize")]
        [HiddenProperties("IsEmpty")]
        [TypeConverter(typeof(USizeDisplayConverter))]
        public USize BaseLevel
        {
            // Reports the base level's tile width and height, cast to ulong to build a USize.
            get { return _rasterInfo != null ? new USize((ulong)_rasterInfo.BaseLevel.TileSizeX, (ulong)_rasterInfo.BaseLevel.TileSizeY) : new USize(0, 0); }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_Fields_Description")]
        [LocalizedDisplayName("Info_Fields")]
        [TypeConverter(typeof(FieldInfoCollectionConverter))]
        [ReadOnly(true)]
        [PropertyId("ID_MultipleField")]
        public FieldInfoCollection Fields { get { return allfields; } }

        [Browsable(true)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_Fields_Description")]
        [LocalizedDisplayName("Info_Field")]
        [TypeConverter(typeof(FieldInfoConverter))]
        [ReadOnly(true)]
        [Expanded(true)]
        [PropertyId("ID_SingleField")]
        public FieldInfoVM Field
        {
            get
            {
                // With no bands there is no field to show. With several bands, only band 0 is
                // returned here, and the rest are reachable through Fields.
                if (allfields.Count == 0)
                    return null;
                return allfields[0]; 
            }
        }

        [Browsable(false)]
        public int FieldCount
        {
            get
            {
                // Reports zero until a raster has been loaded, whatever the collection holds at
                // that point.
                return _rasterInfo != null ? allfields.Count : 0;
            }
        }

        [Browsable(false)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_Overview_Description")]
        [LocalizedDisplayName("Info_Overview")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public USize Overview
        {
            get
            {
                return _rasterInfo != null ? new USize((ulong)_rasterInfo.Overview.TileSizeX, (ulong)_rasterInfo.Overview.TileSizeY) : new USize(0, 0);
            }
        }

        [Browsable(false)]
        [LocalizedCategory("Category_Properties")]
        [LocalizedDescription("Info_Underview_Description")]
        [LocalizedDisplayName("Info_Underview")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public USize Underview
        {
            get { return _rasterInfo != null ? new USize((ulong)_rasterInfo.Underview.TileSizeX, (ulong)_rasterInfo.Underview.TileSizeY) : new USize(0, 0); }
        }
        #endregion

        #region private mehthod


        [Browsable(false)]
        private RasterBoundingBox calcOverallBoundingBox(RasterInfo _rasterInfo)
        {
            // Takes the union of each band's bounding box in long coordinates. The parameter
            // shadows the field of the same name, so the method reads only what it is passed. With
            // no bands the loop never runs and the result is 0,0,0,0.
            long xMin = 0,xMinTemp = 0; long xMax = 0,xMaxTemp = 0; long yMin = 0, yMinTemp = 0,yMaxTemp=0,yMax=0;
            var count = _rasterInfo.FieldInfo.Count;
            for (int j = 0; j < count; j++)
            {
                xMinTemp = _rasterInfo.FieldInfo[j].BoundingBox.XMin;
                xMaxTemp = _rasterInfo.FieldInfo[j].BoundingBox.XMax;
                yMinTemp = _rasterInfo.FieldInfo[j].BoundingBox.YMin;
                yMaxTemp = _rasterInfo.FieldInfo[j].BoundingBox.YMax;
                // The first band seeds the minimums and maximums; later bands widen them. For
                // example, bands spanning x 10..20 and 30..40 give x 10..40.
                if (j == 0)
                {
                    xMin = xMinTemp;
                    xMax = xMaxTemp;
                    yMin = yMinTemp;
                    yMax = yMaxTemp;
                }
                else {
                    if (xMinTemp < xMin)
                    {
                        xMin = xMinTemp;
                    }
                    if (xMaxTemp > xMax)
                    {
                        xMax = xMaxTemp;
                    }
                    if (yMinTemp < yMin)
                    {
                        yMin = yMinTemp;
                    }
                    if (yMaxTemp > yMax)
                    {
                        yMax = yMaxTemp;
                    }
                }

            }
            return new RasterBoundingBox(xMin, yMin, xMax, yMax);
        }

        [Browsable(false)]
        private RasterEnvelopViewModel calcOverallEnvelope(RasterInfo _rasterInfo)
        {
            // Uses the same seed-then-widen union as calcOverallBoundingBox, but in double
            // coordinates over each band's Envelope. For example, bands with Y 5..8 and 2..6 give
            // Y 2..8. With no bands the result is an all-zero envelope.
            double xMin = 0, xMinTemp = 0; double xMax = 0,xMaxTemp = -1; double yMin = 0, yMinTemp = 0, yMaxTemp = -1, yMax = 0;
            var count = _rasterInfo.FieldInfo.Count;
            for (int j = 0; j < count; j++)
            {
                xMinTemp = _rasterInfo.FieldInfo[j].Envelope.XMin;
                xMaxTemp = _rasterInfo.FieldInfo[j].Envelope.XMax;
                yMinTemp = _rasterInfo.FieldInfo[j].Envelope.YMin;
                yMaxTemp = _rasterInfo.FieldInfo[j].Envelope.YMax;
                if (j == 0)
                {
                    xMin = xMinTemp;
                    xMax = xMaxTemp;
                    yMin = yMinTemp;
                    yMax = yMaxTemp;
                }
                else
                {
                    if (xMinTemp < xMin)
                    {
                        xMin = xMinTemp;
                    }
                    if (xMaxTemp > xMax)
                    {
                        xMax = xMaxTemp;
                    }
                    if (yMinTemp < yMin)
                    {
                        yMin = yMinTemp;
                    }
                    if (yMaxTemp > yMax)
                    {
                        yMax = yMaxTemp;
                    }
                }
            }
            return new RasterEnvelopViewModel(new RasterEnvelope(xMin, yMin, xMax, yMax));
        }

        protected void RecentInputFileUpload_PropertyChanged(object sender,
           PropertyChangedEventArgs e)
        {
            // The selectors are null here after ResetRasterInfoData, so they are recreated
            // together with a fresh load of the projection list.
            if (_projectionModes == null || _subProjectionModes == null)
            {
                ProjectionManager.LoadTeltaTroProjections();
                _projectionModes = new SelectorVM<string>();
                _subProjectionModes = new SelectorVM<string>();
            }

            // The chaining handlers are detached while the lists are refilled and both indices are
            // forced to 0. This keeps these programmatic changes from cascading into the category
            // and subcategory handlers; the handlers are reattached at the end.
            _projectionModes.PropertyChanged -= _projectionModes_PropertyChanged;
            _subProjectionModes.PropertyChanged -= _subProjectionModes_PropertyChanged;
            _projectionModes.RemoveAll();
            _subProjectionModes.RemoveAll();

            // Source Display Projection
            _projectionModes.SetValue(ProjectionManager.ProjectionHeaders);
            // Subcategories are filled only when the category list produced a selection to look
            // them up by.
            if (_projectionModes.HasValue)
                _subProjectionModes.SetValue(
                    ProjectionManager.GetProjectionSubCategories(_projectionModes.SelectedValue));
            _projectionModes.SelectedIndex = 0;
            _subProjectionModes.SelectedIndex = 0;

            // The raster is reloaded only while IsInitializing is set. SelectedRaster is
            // dereferenced directly, so a raster must be selected by then.
            if (_rasterInputSelector != null && (IsInitializing))
            {
                RefreshRasterInfoData(_rasterInputSelector.SelectedRaster.FileName);
            }

            _projectionModes.PropertyChanged += _projectionModes_PropertyChanged;
            _subProjectionModes.PropertyChanged += _subProjectionModes_PropertyChanged;
        }


        /// <summary>
        /// Opens the file for reading with memory caching, copies its info, rebuilds the
        /// projection, name, metadata and band view models, and finally closes the dataset. A null
        /// or empty name returns at once and leaves IsInitializing unchanged.
        /// </summary>
        public void RefreshRasterInfoData(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            
            IRasterOpenArgs rasterOpenArgs = new RasterOpenArgs();
            rasterOpenArgs.CacheMode = RasterCacheMode.CacheToMemory;
            rasterOpenArgs.AccessMode = RasterAccessMode.Read;
            IRasterDataset rasterDataset = RasterDatasetFactory.Open(fileName, rasterOpenArgs);
            _rasterInfo = rasterDataset.Info;

            if (_rasterInfo != null)
            {
                // Source Display Projection
                var projection = ProjectionManager.GetProjectSubCategory(_rasterInfo.CoordSysString);

                // Each flag starts from the panel-wide setting. Driver and file rules are
                // consulted only when the panel is editable, so a read-only panel keeps all three
                // flags false.
                var currentProjectionEditable =  _isEditable;
                var namePropertyEditable =  _isEditable;
                var metadataEditable = _isEditable;

                if (_isEditable)
                {
                    currentProjectionEditable = IsPropertyEditable(RasterProperty.RasterCoordinateSystem, _rasterInfo.DriverID, Path);
                    namePropertyEditable = IsPropertyEditable(RasterProperty.RasterName, _rasterInfo.DriverID, Path);
                    metadataEditable = IsPropertyEditable(RasterProperty.RasterMetaData, _rasterInfo.DriverID, Path);
                } 
                
                // Each load builds new child view models that replace the previous ones, and only
                // the new projection view model gets the handler that relays ShowCoordsysEditor.
                _currentProjection = new EditableCoordsysRasterInfoVm(projection, fileName, currentProjectionEditable, this);
                _name = new EditableRasterPropertyVm(RasterProperty.RasterName, _rasterInfo.Name, fileName, 0, 0, namePropertyEditable, this, null, null, false);
                _metaData = new EditableRasterPropertyVm(RasterProperty.RasterMetaData, _rasterInfo.RasterMetaData, fileName, 0, 0, metadataEditable, 
                    this, null, null, metadataEditable);
                _currentProjection.PropertyChanged += _currentProjection_PropertyChanged;

                // for raster information, it's bandwise. multi-bands & multi-type band. 
                var bandCount = _rasterInfo.FieldInfo.Count;
                // The collection is cleared before refilling, so a reload never mixes bands from
                // two files. Band i is built from index i of the same RasterInfo.
                allfields.Clear();
                for (int i = 0; i < bandCount; ++i)
                {
                    allfields.Add(new FieldInfoVM(_rasterInfo, i, fileName, this, _isEditable));
                }
                allfields.SelectedPropertyID = 0;

                // Only with exactly one band is the field type's ShowClassifiedTable change
                // relayed through RasterInformationVM_PropertyChanged.
                if(allfields.Count == 1)
                    Field.RasterFieldType.PropertyChanged += RasterInformationVM_PropertyChanged;

                // Raised under the method's name rather than under a property name, as a general
                // signal to listeners that the data was reloaded.
                NotifyPropertyChanged("RefreshRasterInfoData");
            }
            // IsInitializing is cleared and the dataset is closed whether or not any info was
            // read.
            IsInitializing = false;
            rasterDataset.Close(null);
        }

        private void RasterInformationVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raises only ShowClassifiedTable, so bindings on this view model see the single
            // band's change; all other names are ignored.
            if(e.PropertyName == "ShowClassifiedTable")
            {
                NotifyPropertyChanged("ShowClassifiedTable");
            }
        }

        /// <summary>
        /// Clears the panel. Name and MetaData are cleared only when they exist; before any raster
        /// is loaded with file names given, Name is still null. The selectors are rebuilt by the
        /// next input change.
        /// </summary>
        public void ResetRasterInfoData()
        {
            // The selectors are detached and nulled here; RecentInputFileUpload_PropertyChanged
            // recreates and refills them on the next input change.
            if (_projectionModes != null)
                _projectionModes.PropertyChanged -= _projectionModes_PropertyChanged;
            if (_subProjectionModes != null)
                _subProjectionModes.PropertyChanged -= _subProjectionModes_PropertyChanged;
            _projectionModes = null;
            _subProjectionModes = null;
            _currentProjection = null;
            // Name and MetaData keep their objects but are locked and emptied, so existing
            // bindings to them still resolve.
            if (_name != null)
                _name.IsEditable = false;
            if(_metaData != null)
            {
                _metaData.IsEditable = false;
                _metaData.IsExtensiblyEditable = false;
                _metaData.RasterPropertyValue = string.Empty;
            }
            if (_name != null)
                _name.RasterPropertyValue = string.Empty;
            allfields.Clear();
        }

        void _currentProjection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-announces CurrentProjection when its editor visibility changes, so a bound grid
            // re-reads that node.
            if (e.PropertyName == nameof(EditableCoordsysRasterInfoVm.ShowCoordsysEditor))
                NotifyPropertyChanged<EditableCoordsysRasterInfoVm>(() => CurrentProjection);
        }

        /// <summary>
        /// A non-empty path whose file lacks write permission or ends in .zip (in any case) is
        /// never editable. Otherwise the result depends on the property and the driver ID, compared
        /// case-sensitively. Name, metadata, HSV, metadata attributes, fill style and node style
        /// need the first ID in the coordinate-system list, and edge style also allows the second.
        /// The coordinate system allows any of the twelve listed IDs, and every other property
        /// gives false. For example, a writable file with the fourth listed ID gives true for the
        /// coordinate system and false for the name.
        /// </summary>
        public static bool IsPropertyEditable(RasterProperty propertyname, string DriverId, string filePath)
        {
            
            bool isProperyEditable = false;
            if(!string.IsNullOrEmpty(filePath))
            {
                if (FileSystemUtils.HasWritePermission(filePath, true) == false || filePath.EndsWith(".zip", StringComparison.InvariantCultureIgnoreCase))
                {
                    return isProperyEditable = false;
                }
            }
            switch (propertyname)
            {
                case RasterProperty.RasterName:
                    if (DriverId == "MI_MRR")
                        isProperyEditable = true;
                    break;
                case RasterProperty.RasterCoordinateSystem:
                    switch (DriverId)
                    {
                        case "MI_MRR":
                        case "MI_VerticalMapper_GRD":
                        case "MI_VerticalMapper_GRC":
                        case "MI_BandInterleaved_BIL":
                        case "MI_BandInterleaved_BIP":
                        case "MI_BandInterleaved_BSQ":
                        case "MI_ERMapper_ERS_GRD":
                        case "MI_ESRI_ASCII_GRD":
                        case "MI_ESRI_Float_GRD":
                        case "MI_Surfer_Binary_GRD":
                        case "MI_Surfer_ASCII_GRD":
                        case "MI_Encom_Float_GRD":
                            isProperyEditable = true;
                            break;
                    }
                    break;
                case RasterProperty.RasterMetaData:
                    if (DriverId == "MI_MRR")
                        isProperyEditable = true;
                    break;
                case RasterProperty.HSV:
                    if (DriverId == "MI_MRR")
                        isProperyEditable = true;
                    break;
                case RasterProperty.RasterMetadataAttributes:
                    if (DriverId == "MI_MRR")
                    {
                        isProperyEditable = true;
                    }
                    break;
                case RasterProperty.VectorLayerFeatureFillStyle:
                    if (DriverId == "MI_MRR")
                    {
                        isProperyEditable = true;
                    }
                    break;
                case RasterProperty.VectorLayerNodeStyle:
                    if (DriverId == "MI_MRR")
                    {
                        isProperyEditable = true;
                    }
                    break;
                case RasterProperty.VectorLayerEdgeStyle:
                    if (DriverId == "MI_MRR" || DriverId == "MI_VerticalMapper_GRD")
                    {
                        isProperyEditable = true;
                    }
                    break;
            }
            return isProperyEditable;
        }

        #endregion

        #region FieldInfo TypeConvert
        /// <summary>
        /// Shows a band collection as the localized count label followed directly by the count, for
        /// example the label then 3 for three bands.
        /// </summary>
        internal class FieldInfoCollectionConverter : TypeConverter
        {
            public override object ConvertTo(ITypeDescriptorContext context,
                System.Globalization.CultureInfo culture,
                object value,
                Type destType)
            {
                if (destType == typeof(string) && value is FieldInfoCollection)
                {
                    FieldInfoCollection realvalue = value as FieldInfoCollection;
                    return Strings.ResourceManager.GetString("Raster_info_Count") + realvalue.Count;
                }
                // Non-string targets and values that are not a FieldInfoCollection are passed to
                // the base converter.
                return base.ConvertTo(context, culture, value, destType);
            }

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // String is reported as convertible for any value, and ConvertTo hands
                // non-collection values to the base converter.
                if (destinationType == typeof(string))
                    return true;

                // Allow the default implementation to handle this type.
                return base.CanConvertTo(context, destinationType);
            }
        }
        #endregion

        #region General Info TypeConvert
        /// <summary>
        /// Shows a System.Windows.Size as localized width and height labels with their values. For
        /// example, 256 by 128 becomes the width label, ": 256, ", the height label and ": 128".
        /// </summary>
        internal class SizeTypeConverter : TypeConverter
        {
            public override object ConvertTo(ITypeDescriptorContext context,
                System.Globalization.CultureInfo culture,
                object value,
                Type destType)
            {
                if (destType == typeof(string))
                {
                    // The value is unboxed as Size, so for a string target it has to be a Size.
                    Size realvalue = (Size)value;
                    return Strings.ResourceManager.GetString("Raster_info_Width") + ": " + realvalue.Width + ", " +
                        Strings.ResourceManager.GetString("Raster_info_Height") + ": " + realvalue.Height;
                }
                return base.ConvertTo(context, culture, value, destType);
            }

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(string))
                    return true;

                // Allow the default implementation to handle this type.
                return base.CanConvertTo(context, destinationType);
            }
        }
        #endregion
    }
}
