/*
 * Drives the classify dialog for a raster. The user picks an input raster and one field or band,
 * numeric or classified output, a colour lookup table, interval options and an output file, and
 * the class turns these into a ClassificationModel and an operation unit. The constructor builds
 * the child view models and gives them default values. After that, a ChangeListener on the whole
 * object sends nested property changes to one handler. That handler rebuilds the model when the
 * raster or field/band changes and calls SetOutputGridType, which sets the model's output type and
 * the grid column visibility and, through GetDriverList, the output constraints.
 * ClassificationData, ClassifiedOptions and ReClassifiedOptions receive the same model instance,
 * and GetOperationunit finishes that model and asks ClassificationManager.PerformOp for the unit
 * that RasterOperation invokes.
 */
using TeltaTro.RasterEngine.UI.Common.Helpers;
namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    using TeltaTro.RasterEngine.Common;
    using TeltaTro.RasterEngine.UI.Common.Commands;
    using TeltaTro.RasterEngine.UI.Controls;
    using TeltaTro.RasterEngine.UI.Helpers;
    using TeltaTro.RasterEngine.UI.Models;
    using TeltaTro.RasterEngine.UI.Models.Raster;
    using TeltaTro.RasterEngine.UI.Resources;
    using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.ExceptionServices;
    using System.Windows.Input;

    /// <summary>
    /// View Model for Classify operation.
    /// </summary>
    public class ClassifiedViewModel : BaseVm
    {
        #region Private Fields

        /// <summary>
        /// Gets or set variable of classification type.
        /// </summary>
        private bool _isReclassified;

        /// <summary>
        /// Input can be either numeric or classified.
        /// Required output defines the operation flow.
        /// </summary>
        private bool _isClassifiedToNumeric;

        /// <summary>
        /// color selector view model
        /// </summary>
        private ColorSelectorVM _lutColorSelectorVm;

        /// <summary>
        /// classification data which will be passed to classification worker
        /// </summary>
        private ClassificationModel _classificationData;

        /// <summary>
        /// input raster selector, the source raster to perform operation on.
        /// </summary>
        private InputSelector _rasterInputSelector;

        /// <summary>
        /// Output raster selector, the destination raster to generate after operation.
        /// </summary>
        private OutputSelector _rasterOutputSelector;

        /// <summary>
        /// specifcations and constraints applied the output raster selector
        /// </summary>
        private OutputSelectorConstraints _outputSelectorContraints;

        /// <summary>
        /// Specifies which extensions supported after completion of operation.
        /// </summary>
        private FileExtensions[] _outputSupportedExts;

        /// <summary>
        /// Change listner, triggered when a property in itself or it's child is changed.
        /// </summary>
        private ChangeListener _childChangeListener;

        /// <summary>
        /// Field and band selector
        /// </summary>
        private FieldBandInfoListSingleSelectVm _singleFieldBandSelector;

        /// <summary>
        /// Classified gridoptions view model.
        /// </summary>
        private ClassifiedOptionsVm _classifiedOptions;

        /// <summary>
        /// output selectors info
        /// </summary>
        private OperationMetaData _displayOperationOutput;

        #endregion Private Fields

        #region Supported Field Types

        /// <summary>
        /// Specifies which field types are supported
        /// </summary>
        private RasterFieldType[] _supportedFields = new RasterFieldType[]
        {
            RasterFieldType.Continuous,
            RasterFieldType.Classified,
        };

        #endregion Supported Field Types

        #region Construtor

        /// <summary>
        /// default parameter less constructor.
        /// </summary>
        public ClassifiedViewModel()
        {
            // OperationName must be set before Init, because CreateChildVMs copies it into the
            // output selector constraints.
            OperationName = Strings.ResourceManager.GetString("Classified_Title");
            HelpTopic = HelpTopic.ClassifyDetails;
            this.Init();
        }

        #endregion Construtor

        #region private methods

        /// <summary>
        /// Instantiates all the vms
        /// </summary>
        private void Init()
        {
            // Order matters here. Child view models must exist before InitializeChildControls
            // fills them. The listener is attached last, so the assignments made during setup are
            // not sent to ChildChangeListener_PropertyChanged.
            this.CreateChildVMs();
            this.InitializeChildControls();
            this.AttachChildListener();

            // Output grid type will be according to the input grid.
            // When the vm is already instantiated, no need to bind output grid type
            if (_rasterInputSelector.SelectedRaster == null)
            {
            // Runs only while the input selector has no raster. In that case SetOutputGridType
            // sets the column visibility and leaves the model's output type alone. Its
            // GetDriverList step hits a null raster and ends in its own catch block.
            this.SetOutputGridType();
        }
        }

        /// <summary>
        /// All child vm instatiation
        /// </summary>
        private void CreateChildVMs()
        {
            // The selector is created empty here and gets its lookup tables in
            // InitializeChildControls.
            this.LutColorSelector = new ColorSelectorVM();
            // Classified options
            this.ClassifiedOptions = new ClassifiedOptionsVm();
            this.ReClassifiedOptions = new ReClassifiedOptionsVm();
            // IntervalSetupVm is created now because InitializeData writes ClassificationData into
            // it without a null check.
            this.ClassifiedOptions.IntervalSetupVm = new ClassifiedIntervalsVm();
            this.ClassificationData = new ClassificationModel();

            // Both option view models receive the same ClassificationModel reference as this
            // class, so an edit made through any of the three is seen by all of them until
            // InitializeData assigns a new model.
            this.ClassifiedOptions.ClassificationData = this.ClassificationData;
            this.ReClassifiedOptions.ClassificationData = this.ClassificationData;

            // Constraints
            this.InputSelectorConstraints = new InputSelectorConstraints { SupportedFieldTypes = _supportedFields };
            // The input selector offers only rasters whose field types are in _supportedFields,
            // that is Continuous or Classified.
            _rasterInputSelector = new InputSelector(this.InputSelectorConstraints);

            if (_singleFieldBandSelector == null)
            {
                // The band selector starts with no raster and admits Classified and Numeric bands.
                // The change handler sets its SelectedRasterVm once a raster is chosen.
                _singleFieldBandSelector = new FieldBandInfoListSingleSelectVm(null, new List<RasterBandType>
            {
                RasterBandType.Classified,
                    RasterBandType.Numeric
            });
            }

            // GetDriverList later rewrites the driver id, field types and suggested file name on
            // this constraints object through the field.
            this._outputSelectorContraints = new OutputSelectorConstraints()
            {
                OperationName = this.OperationName,
                SupportedExts = this._outputSupportedExts
            };

            _rasterOutputSelector = new OutputSelector(null, this._outputSelectorContraints);
        }

        /// <summary>
        /// Initializes child controls / vm to default values
        /// </summary>
        private void InitializeChildControls()
        {
            //// Classified types
            IEnumerable<KeyValuePair<string, byte>> classifyGridTypes =
                 Enum.GetValues(typeof(ClassificationType)).Cast<Enum>().Select(
                 e => new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToByte(e)));
            // Each ClassificationType member becomes a pair of its localized name, looked up by
            // the member name (null if the key is missing), and its value as a byte.
            // Convert.ToByte throws for a value above 255. Enum.GetValues lists members by value,
            // and SetOutputGridType treats index 0 as numeric output and index 1 as classified, so
            // that order matters.
            this.ClassifiedTypes = new KeyValueSelectorVm<string, byte>();
            this.ClassifiedTypes.SetValue(classifyGridTypes);

            // The default selection is the Classified entry, found by its byte value rather than
            // by a fixed position.
            this.ClassifiedTypes.SelectedIndex =
                this.ClassifiedTypes.ItemSource.IndexOf(
                    this.ClassifiedTypes.ItemSource.FirstOrDefault((KeyValuePair<string, byte> x) => x.Value == (byte)ClassificationType.Classified));

            // Interval types
            this.IntervalType = new KeyValueSelectorVm<string, string>();
            // Key and value hold the same localized text, so the selection carries no separate
            // code. Index 0, the continuous entry, is the default.
            this.IntervalType.AddValue(new KeyValuePair<string, string>(Strings.ResourceManager.GetString("Classify_IntervalType_Continuous"), Strings.ResourceManager.GetString("Classify_IntervalType_Continuous")));
            this.IntervalType.AddValue(new KeyValuePair<string, string>(Strings.ResourceManager.GetString("Classify_IntervalType_Discreet"), Strings.ResourceManager.GetString("Classify_IntervalType_Discreet")));
            this.IntervalType.SelectedIndex = 0;

            // LUT color selector view model
            this.LutColorSelector.SetValue(RenderingHelper.LoadColorLookupTables());
        }

        /// <summary>
        /// initializes the change listener
        /// </summary>
        private void AttachChildListener()
        {
            // The listener watches this object and its children and reports nested changes as
            // dotted paths. The handler compares these paths as exact strings, so renaming a
            // property silently stops the matching branch from running.
            _childChangeListener = ChangeListener.Create(this);
            _childChangeListener.PropertyChanged += ChildChangeListener_PropertyChanged;
        }

        /// <summary>
        /// Invoked when the source object is changed.
        /// Filters and invoke appropiate methods to update output grid type list.
        /// Or update raster file format / extensions which can be saved.
        /// </summary>
        /// <param name="sender">Listener</param>
        /// <param name="e">Property changed arguments</param>
        private void ChildChangeListener_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This property changed is taken to separate the input and output selector
            // This is required during apply operation.
            if (e.PropertyName == "RasterInputSelector.SelectedRaster")
            {
                // Copies the input selector's raster into the inherited SelectedRaster, which
                // GetDriverList, ProcessCommand and GetOperationunit read.
                SelectedRaster = RasterInputSelector.SelectedRaster;
            }

            // A raster change rebuilds everything that depends on it. The band selector is pointed
            // at the raster, the model is regenerated for the selected field/band, and the output
            // type, columns and constraints are applied again.
            if (e.PropertyName == "SelectedRaster" && SelectedRaster != null)
            {
                _singleFieldBandSelector.SelectedRasterVm = SelectedRaster;

                this.InitializeData(this.GridFieldBandInfo);

                if (ClassifiedOptions.IntervalSetupVm == null)
                {
                    ClassifiedOptions.IntervalSetupVm = new ClassifiedIntervalsVm();
                }

                this.SetOutputGridType();
                // Raises a change notification under a name that this class does not declare as a
                // property, for listeners that watch for that name.
                this.NotifyPropertyChanged("SelectedRasterChanged");
            }

            if (e.PropertyName == "ClassifiedTypes.SelectedIndex")
            {
                // Switching between numeric and classified output changes the model's output type,
                // the option grid columns and the output constraints, all through
                // SetOutputGridType.
                this.SetOutputGridType();
                this.NotifyPropertyChanged("ClassifiedTypesChanged");
            }

            if (e.PropertyName == "LutColorSelector.SelectedIndex")
            {
                // The chosen lookup table is stored on the options' model, and ApplyColorScheme
                // then recolours that model.
                ColorLookup tableSelected = this.LutColorSelector.SelectedValue;
                this.ClassifiedOptions.ClassificationData.SelectedLutColor = tableSelected;
                var classificationManager = new ClassificationManager();
                classificationManager.ApplyColorScheme(this.ClassifiedOptions.ClassificationData);
            }

            if (e.PropertyName == "ClassifiedOptions.IntervalSetupVm.ClassificationData")
            {
                // Returns early when this class holds no model. That return also skips the rest of
                // the handler, including the validation call at its end.
                if (this.ClassificationData == null)
                {
                    return; // Binding error, return
                }

                // A new ObservableCollection copied from the model's IntervalLines replaces the
                // grid's list, so the grid shows the intervals the interval setup just computed.
                // Later additions to or removals from the model's list are not reflected until the
                // next copy.
                this.ClassifiedOptions.IntervalLineList = new ObservableCollection<IntervalLine>(ClassifiedOptions.ClassificationData.IntervalLines);
                this.NotifyPropertyChanged("IntervalLineList");
            }

            if (e.PropertyName == "ClassifiedOptions.ClassificationData.GridOutputType")
            {
                // Keeps the output type dropdown in step with the model when GridOutputType
                // changes elsewhere. It selects the item whose byte value equals the model's enum
                // value.
                this.ClassifiedTypes.SelectedIndex = this.ClassifiedTypes.ItemSource.IndexOf(this.ClassifiedTypes.ItemSource.FirstOrDefault((KeyValuePair<string, byte> x) => x.Value.Equals((byte)ClassifiedOptions.ClassificationData.GridOutputType)));
            }

            if (e.PropertyName == "GridFieldBandInfo.SelectedFieldBand")
            {
                // Single-field single-band rasters already got their model when the raster was
                // selected. Only rasters with several fields or bands rebuild the model when the
                // field/band selection changes.
                if (SelectedRaster != null && SelectedRaster.RasterTypeByFieldBandCount != RasterTypeByFieldBand.SingleFieldSingleBand)
                {
                    this.InitializeData(this.GridFieldBandInfo);

                    if (ClassifiedOptions.IntervalSetupVm == null)
                    {
                        ClassifiedOptions.IntervalSetupVm = new ClassifiedIntervalsVm();
                    }

                    // To Enable applyOK and Apply button
                    this.SetOutputGridType();
                }

                // InValidate is raised for every field/band selection change, whether or not a
                // raster is selected.
                this.NotifyPropertyChanged("InValidate");
            }

            // Below property must not execute during binding.
            else if (e.PropertyName == "GridFieldBandInfo.IsVisible" && SelectedRaster != null)
            {
                // Raised only after a raster exists, so visibility changes during the first
                // binding do not trigger it.
                this.NotifyPropertyChanged("InValidate");
            }

            if (e.PropertyName != "IsValid")
            {
                // The indexer is read for its side effect, which is to recompute IsValid; the
                // returned message is not used. IsValid itself is excluded so that setting it does
                // not start the check again.
                string error = this[e.PropertyName];
            }
        }

        /// <summary>
        /// Fill the data required for operation Processing.
        /// </summary>
        /// <param name="fieldBandInfo">Selected field and band information</param>
        private void InitializeData(FieldBandInfoListSingleSelectVm fieldBandInfo)
        {
            // A new manager is created on each call. GetData builds a model from the selected
            // field/band, or a default model when no selector is given.
            var classificationManager = new ClassificationManager();
            // Initialize classification data
            if (fieldBandInfo != null)
            {
                // The new model replaces the old one in all four holders, so the options grid, the
                // reclassify view, the interval setup and this class keep sharing one instance.
                this.ClassificationData = classificationManager.GetData(fieldBandInfo);
                ClassifiedOptions.ClassificationData = this.ClassificationData;
                this.ReClassifiedOptions.ClassificationData = this.ClassificationData;
                this.ClassifiedOptions.IntervalSetupVm.ClassificationData = this.ClassificationData;

                // Reselects the lookup table whose DisplayName matches the model's
                // SelectedLutColor, ignoring case.
                ColorLookup colorLookupSelected = this.LutColorSelector.ItemSource.FirstOrDefault(v => v.DisplayName.Equals(this.ClassificationData.SelectedLutColor.DisplayName, StringComparison.InvariantCultureIgnoreCase));
                this.LutColorSelector.SelectedIndex = this.LutColorSelector.ItemSource.IndexOf(colorLookupSelected);

                // The grid gets its own copy of the interval list taken from the new model.
                this.ClassifiedOptions.IntervalLineList = new ObservableCollection<IntervalLine>(ClassificationData.IntervalLines);

                // Set the Range lines for Reclassify Vm
                ReClassifiedOptions.Init();
                // ReClassifiedOptions.Init has already run, so its range lines come from the new
                // model. The input field type, field index and band index are recorded on the
                // model only when a raster is selected.
                if (this._rasterInputSelector.SelectedRaster != null)
                {
                    this.ClassifiedOptions.ClassificationData.InputGridFieldType = this.GridFieldBandInfo.SelectedFieldVm.FieldType;
                    this.ClassifiedOptions.ClassificationData.InputGridFieldIndex = this.GridFieldBandInfo.SelectedFieldIndex;
                    this.ClassifiedOptions.ClassificationData.InputGridBandIndex = this.GridFieldBandInfo.SelectedBandIndex;

                    // Comparing ToString with Enum.GetName is the same as testing FieldType
                    // against RasterFieldType.Continuous. Classified inputs keep the limits that
                    // GetData produced.
                    if (this.GridFieldBandInfo.SelectedFieldVm.FieldType.ToString() == (Enum.GetName(typeof(RasterFieldType), RasterFieldType.Continuous)))
                    {
                        // Calling init() will recalculate lowerLimit, upper limit, new class name, new value and color value.
                        // Calling init() is only applicable for numeric fields or bands, as they must be recalculated.
                        this.ClassifiedOptions.Init();
                    }
                }
                }
            else
            {
                // Without a selector, the default model is shared in the same way, but no lookup
                // table, grid list or input field information is set.
                this.ClassificationData = classificationManager.GetData();
                this.ClassifiedOptions.ClassificationData = this.ClassificationData;
                this.ReClassifiedOptions.ClassificationData = this.ClassificationData;
                this.ClassifiedOptions.IntervalSetupVm.ClassificationData = this.ClassificationData;
            }

            // Runs after both branches, so the model's output type matches the dropdown after
            // every rebuild.
            this.SetOutputGridType();
        }

        /// <summary>
        /// Numeric grid operation
        /// </summary>
        /// <exception cref="Exception">When classification data is missing.</exception>
        private void NumericGrid()
        {
            // Throws the localized not-supported message when there is no model. SetOutputGridType
            // has no catch, so the exception reaches whoever started the change.
            if (this.ClassificationData == null)
            {
                throw new Exception(Strings.ResourceManager.GetString("Classify_FileNotSupported_Error"));
            }

            this.ClassificationData.GridOutputType = ClassificationType.Numeric;
            // When ReClassifiedOptions holds the same instance, this second assignment repeats the
            // first.
            if (this.ReClassifiedOptions.ClassificationData != null)
            {
                this.ReClassifiedOptions.ClassificationData.GridOutputType = ClassificationType.Numeric;
            }
        }

        /// <summary>
        /// Setting classification grid as output.
        /// </summary>
        private void ClassifiedGrid()
        {
            // Same pattern as NumericGrid, but sets Classified output on both models.
            if (this.ClassificationData == null)
            {
                throw new Exception(Strings.ResourceManager.GetString("Classify_FileNotSupported_Error"));
            }

            this.ClassificationData.GridOutputType = ClassificationType.Classified;
            if (this.ReClassifiedOptions.ClassificationData != null)
            {
                this.ReClassifiedOptions.ClassificationData.GridOutputType = ClassificationType.Classified;
            }
        }

        /// <summary>
        /// Set the classification grid or numeric grid accordint to the classification type dropdown index.
        /// </summary>
        private void SetOutputGridType()
        {
            // With a raster selected, the dropdown index sets the model's output type (0 numeric,
            // 1 classified), and the grid columns depend on both that index and the input field
            // type. Without a raster, only the columns are set. In WPF, Hidden keeps a column's
            // space and Collapsed removes it. Any other index changes nothing here, but the output
            // constraints are still updated.
            if (this._rasterInputSelector.SelectedRaster != null)
            {
            // Allow "NewClassName" to edit
             ClassifiedOptions.IsClassNameReadonly = false;
            // Class names are editable by default and become read-only only for continuous input
            // with numeric output.
            if (this.ClassifiedTypes.SelectedIndex == 0)
            {
                this.NumericGrid();

                    // Classified input with numeric output shows both limits, the new value and
                    // the colour, hides the class name and collapses the Classified* columns.
                    if (this.ClassifiedOptions.ClassificationData.InputGridFieldType == RasterFieldType.Classified)
                    {
                ClassifiedOptions.LoadSaveVisible = System.Windows.Visibility.Visible;
                ClassifiedOptions.LowerLimitColumnVisible = System.Windows.Visibility.Visible;
                ClassifiedOptions.UpperLimitColumnVisible = System.Windows.Visibility.Visible;

                ClassifiedOptions.NewValueColumnVisible = System.Windows.Visibility.Visible;
                ClassifiedOptions.NewClassNameColumnVisible = System.Windows.Visibility.Hidden;
                        ClassifiedOptions.ColorValueColumnVisible = System.Windows.Visibility.Visible;

                        this.ClassifiedOptions.ClassifiedNewValueColumnVisible = System.Windows.Visibility.Collapsed;
                        this.ClassifiedOptions.ClassifiedColorValueColumnVisible = System.Windows.Visibility.Collapsed;
                    }
                    else if (this.ClassifiedOptions.ClassificationData.InputGridFieldType == RasterFieldType.Continuous)
                    {
                        // Continuous input with numeric output shows the classified new value and
                        // colour columns in place of the plain ones, collapses the lower limit,
                        // hides the upper limit and locks class names. GetOperationunit later
                        // copies each line's ClassifiedNewValue into its UpperLimit for this case.
                        ClassifiedOptions.LoadSaveVisible = System.Windows.Visibility.Visible;
                        ClassifiedOptions.LowerLimitColumnVisible = System.Windows.Visibility.Collapsed;
                        ClassifiedOptions.UpperLimitColumnVisible = System.Windows.Visibility.Hidden;

                        ClassifiedOptions.NewValueColumnVisible = System.Windows.Visibility.Hidden;
                        ClassifiedOptions.NewClassNameColumnVisible = System.Windows.Visibility.Visible;
                        ClassifiedOptions.ColorValueColumnVisible = System.Windows.Visibility.Hidden;

                        this.ClassifiedOptions.ClassifiedNewValueColumnVisible = System.Windows.Visibility.Visible;
                        this.ClassifiedOptions.ClassifiedColorValueColumnVisible = System.Windows.Visibility.Visible;
                        ClassifiedOptions.IsClassNameReadonly = true;
                    }
                }
                else if (this.ClassifiedTypes.SelectedIndex == 1)
                {
                    // Classified output shows both limits, the class name and the colour, whatever
                    // the input field type.
                    this.ClassifiedGrid();

                    ClassifiedOptions.LoadSaveVisible = System.Windows.Visibility.Visible;
                ClassifiedOptions.LowerLimitColumnVisible = System.Windows.Visibility.Visible;
                ClassifiedOptions.UpperLimitColumnVisible = System.Windows.Visibility.Visible;

                ClassifiedOptions.NewValueColumnVisible = System.Windows.Visibility.Hidden;
                ClassifiedOptions.NewClassNameColumnVisible = System.Windows.Visibility.Visible;
                    ClassifiedOptions.ColorValueColumnVisible = System.Windows.Visibility.Visible;

                    this.ClassifiedOptions.ClassifiedNewValueColumnVisible = System.Windows.Visibility.Collapsed;
                    this.ClassifiedOptions.ClassifiedColorValueColumnVisible = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                // Without a raster, the two layouts match the classified-input numeric layout and
                // the classified layout, and the model's output type is left unchanged.
                if (this.ClassifiedTypes.SelectedIndex == 0)
                {
                    ClassifiedOptions.LoadSaveVisible = System.Windows.Visibility.Visible;
                    ClassifiedOptions.LowerLimitColumnVisible = System.Windows.Visibility.Visible;
                    ClassifiedOptions.UpperLimitColumnVisible = System.Windows.Visibility.Visible;

                    ClassifiedOptions.NewValueColumnVisible = System.Windows.Visibility.Visible;
                    ClassifiedOptions.NewClassNameColumnVisible = System.Windows.Visibility.Hidden;
                    ClassifiedOptions.ColorValueColumnVisible = System.Windows.Visibility.Visible;

                    this.ClassifiedOptions.ClassifiedNewValueColumnVisible = System.Windows.Visibility.Collapsed;
                    this.ClassifiedOptions.ClassifiedColorValueColumnVisible = System.Windows.Visibility.Collapsed;
                }
                else if (this.ClassifiedTypes.SelectedIndex == 1)
                {
                    ClassifiedOptions.LoadSaveVisible = System.Windows.Visibility.Visible;
                    ClassifiedOptions.LowerLimitColumnVisible = System.Windows.Visibility.Visible;
                    ClassifiedOptions.UpperLimitColumnVisible = System.Windows.Visibility.Visible;

                    ClassifiedOptions.NewValueColumnVisible = System.Windows.Visibility.Hidden;
                    ClassifiedOptions.NewClassNameColumnVisible = System.Windows.Visibility.Visible;
                    ClassifiedOptions.ColorValueColumnVisible = System.Windows.Visibility.Visible;

                    this.ClassifiedOptions.ClassifiedNewValueColumnVisible = System.Windows.Visibility.Collapsed;
                    this.ClassifiedOptions.ClassifiedColorValueColumnVisible = System.Windows.Visibility.Collapsed;
                }
            }

            // Set output supported extensions
            this.GetDriverList();
        }

        /// <summary>
        /// Get driver list
        /// </summary>
        private void GetDriverList()
        {
            // Aligns the output selector constraints with the input raster and the chosen output
            // type. Any exception, for example when no raster or field is selected, is caught and
            // ignored, and the constraints keep whatever was set before the failure.
            try
            {
                // Refreshes the inherited SelectedRaster from the input selector before it is
                // used.
                SelectedRaster = this._rasterInputSelector.SelectedRaster;
                this._outputSelectorContraints.InputFileDriverId = SelectedRaster.DriverId;
                // Starts from the input field type. The blocks below replace it with the type the
                // output will have.
                this._outputSelectorContraints.SupportedFieldTypes = new RasterFieldType[] { GridFieldBandInfo.SelectedFieldVm.FieldType };
                this._outputSelectorContraints.SuggestedFileName = SelectedRaster.FileName;
            if (this.ClassifiedOptions.ClassificationData != null)
            {
                // fieldType is read once, so at most one of the four blocks runs, chosen by the
                // output index and the input field type name. Example: continuous input with index
                // 1 enters the first block and switches the output field type to Classified.
                string fieldType = this._outputSelectorContraints.SupportedFieldTypes[0].ToString();
                if (this.ClassifiedTypes.SelectedIndex == 1 && fieldType != "Classified")
                {
                    // ExtFieldTypes becomes a one-element array holding the default
                    // ExtendedFieldType value.
                    RasterFieldType type = (RasterFieldType)Enum.Parse(typeof(RasterFieldType), "Classified", true);
                    this._outputSelectorContraints.SupportedFieldTypes = new RasterFieldType[] { type };
                    this._outputSelectorContraints.ExtFieldTypes = new TeltaTro.RasterEngine.UI.Models.Raster.ExtendedFieldType[1];
                    this._outputSelectorContraints.InputFileDriverId = SelectedRaster.DriverId;
                    this._outputSelectorContraints.SuggestedFileName = SelectedRaster.FileName;
                    this.ClassifiedOptions.ClassificationData.DriverId = SelectedRaster.DriverId;
                }
                if (this.ClassifiedTypes.SelectedIndex == 1 && fieldType == "Classified")
                {
                    RasterFieldType type = (RasterFieldType)Enum.Parse(typeof(RasterFieldType), "Classified", true);
                    this._outputSelectorContraints.SupportedFieldTypes = new RasterFieldType[] { type };
                    this._outputSelectorContraints.ExtFieldTypes = new TeltaTro.RasterEngine.UI.Models.Raster.ExtendedFieldType[1];
                    this._outputSelectorContraints.InputFileDriverId = SelectedRaster.DriverId;
                    this._outputSelectorContraints.SuggestedFileName = SelectedRaster.FileName;
                    this.ClassifiedOptions.ClassificationData.DriverId = SelectedRaster.DriverId;
                }
                // Numeric output from a non-continuous input puts the fixed driver id "MI_MRR"
                // into the output constraints, while the model still records the raster's own
                // driver.
                if (this.ClassifiedTypes.SelectedIndex == 0 && fieldType != "Continuous")
                {
                    RasterFieldType type = (RasterFieldType)Enum.Parse(typeof(RasterFieldType), "Continuous", true);
                    this._outputSelectorContraints.SupportedFieldTypes = new RasterFieldType[] { type };
                    this._outputSelectorContraints.ExtFieldTypes = new ExtendedFieldType[] { ExtendedFieldType.Continuous };
                    this._outputSelectorContraints.InputFileDriverId = "MI_MRR";
                    this._outputSelectorContraints.SuggestedFileName = this._outputSelectorContraints.SuggestedFileName;
                    this._outputSelectorContraints.SuggestedFileName = SelectedRaster.FileName;
                    this.ClassifiedOptions.ClassificationData.DriverId = SelectedRaster.DriverId;
                }
                // Numeric output from a continuous input keeps the input raster's driver in the
                // constraints.
                if (this.ClassifiedTypes.SelectedIndex == 0 && fieldType == "Continuous")
                {
                    RasterFieldType type = (RasterFieldType)Enum.Parse(typeof(RasterFieldType), "Continuous", true);
                    this._outputSelectorContraints.SupportedFieldTypes = new RasterFieldType[] { type };
                    this._outputSelectorContraints.ExtFieldTypes = new ExtendedFieldType[] { ExtendedFieldType.Continuous };
                    this._outputSelectorContraints.InputFileDriverId = SelectedRaster.DriverId;
                    this._outputSelectorContraints.SuggestedFileName = SelectedRaster.FileName;
                    this.ClassifiedOptions.ClassificationData.DriverId = SelectedRaster.DriverId;
                }
            }
            }
            catch (Exception)
            { 
            }
        }

        #endregion private methods

        #region Public Properties

        /// <summary>
        /// Gets input selector to select input file to perform operation.
        /// </summary>
        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("Common_InputFile_Description")]
        [LocalizedDisplayName("Common_InputFile")]
        public InputSelector RasterInputSelector
        {
            get { return this._rasterInputSelector; }
        }

        /// <summary>
        /// Gets or set the input field and band selector
        /// </summary>
        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("FieldBand_SelectFieldAndBand_Description")]
        [LocalizedDisplayName("FieldBand_SelectFieldAndBand")]
        [PropertyId("ID_FieldBandSelect")]
        public FieldBandInfoListSingleSelectVm GridFieldBandInfo
        {
            get
            {
                return _singleFieldBandSelector;
            }

            set
            {
                // Replacing the selector raises GridFieldBandInfo. The change handler reacts to
                // the selector's SelectedFieldBand and IsVisible paths.
                _singleFieldBandSelector = value;
                NotifyPropertyChanged("GridFieldBandInfo");
            }
        }

        /// <summary>
        /// Gets or set the target classification type.
        /// </summary>
        [LocalizedCategory("Category_ClassifyOptions")]
        [Browsable(true)]
        [LocalizedDescription("Classify_Outputgrid_Description")]
        [LocalizedDisplayName("Classify_Outputgrid")]
        public KeyValueSelectorVm<string, byte> ClassifiedTypes { get; set; }

        /// <summary>
        /// Gets or set the interval type
        /// </summary>
        [LocalizedCategory("Category_ClassifyOptions")]
        [Browsable(true)]
        [LocalizedDescription("Classify_IntervalType_Description")]
        [LocalizedDisplayName("Classify_IntervalType")]
        [PropertyId("ID_IntervalType")]
        public KeyValueSelectorVm<string, string> IntervalType { get; set; }

        /// <summary>
        /// Gets or set the color lookup
        /// </summary>
        [LocalizedCategory("Category_ClassifyOptions")]
        [Browsable(true)]
        [LocalizedDescription("Classify_ColorSelector_Description")]
        [LocalizedDisplayName("Classify_ColorSelector")]
        [PropertyId("ID_LutColorSelector")]
        public ColorSelectorVM LutColorSelector
        {
            get
            {
                return this._lutColorSelectorVm;
            }

            set
            {
                this._lutColorSelectorVm = value;
                this.NotifyPropertyChanged("LutColorSelector");
            }
        }

        /// <summary>
        /// Gets or set classified interval options
        /// </summary>
        [LocalizedCategory("Category_ClassifyOptions")]
        [Browsable(true)]
        [LocalizedDescription("Classify_Options_Description")]
        [LocalizedDisplayName("Classify_Options")]
        [PropertyId("ID_ClassifyOptions")]
        [CustomTypeEditor(null, ItemDisplayPanelType.CustomUCLargeWidth580Height570)]
        public ClassifiedOptionsVm ClassifiedOptions
        {
            get
            {
                return this._classifiedOptions;
            }

            set
            {
                // Replacing the options does not carry over IntervalSetupVm or ClassificationData,
                // and InitializeData expects both to be set.
                this._classifiedOptions = value;
                this.NotifyPropertyChanged("ClassifiedOptions");
            }
        }

        /// <summary>
        /// Gets or set reclassification options
        /// </summary>
        [LocalizedCategory("Category_ClassifyOptions")]
        [Browsable(true)]
        [LocalizedDescription("Category_ReClassifyOptions")]
        [LocalizedDisplayName("Category_ReClassifyOptions")]
        [PropertyId("ID_ReClassifiedOptions")]
        [CustomTypeEditor(null, ItemDisplayPanelType.CustomUCLargeWidth580Height570)]
        public ReClassifiedOptionsVm ReClassifiedOptions { get; set; }

        /// <summary>
        /// Gets or sets the output path, where the output operation raster file has to be saved.
        /// </summary>
        [LocalizedCategory("Category_Output")]
        [Browsable(true)]
        [LocalizedDescription("Common_OutputFile_Description")]
        [LocalizedDisplayName("Common_OutputFile")]
        [CustomTypeEditor(null, ItemDisplayPanelType.CustomUC)]
        public OutputSelector RasterOutputSelector
        {
            get { return this._rasterOutputSelector; }
            set { _rasterOutputSelector = value; this.NotifyPropertyChanged("RasterOutputSelector"); }
        }

        /// <summary>
        /// Gets or set the classification data to perform actions.
        /// Classification data is generated by custom table managger.
        /// </summary>
        [Browsable(false)]
        public ClassificationModel ClassificationData
        {
            get
            {
                return _classificationData;
            }
            set
            {
                // Setting the model here does not pass it to the option view models;
                // InitializeData and CreateChildVMs do that separately.
                _classificationData = value;
                this.NotifyPropertyChanged("ClassificationData");
            }
        }

        /// <summary>
        /// Gets or set the operation output
        /// </summary>
        protected override OperationMetaData DisplayOperationOutput
        {
            get
            {
                return _displayOperationOutput;
            }
            set
            {
                // No change notification is raised. ProcessCommand writes the backing field
                // directly.
                this._displayOperationOutput = value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Validate data.
        /// </summary>
        /// <param name="propertyName">Property to validate</param>
        /// <returns>Property value if error any in specified property.</returns>
        public override string this[string propertyName]
        {
            get
            {
                // Always returns an empty message and reports problems only through IsValid.
                // Validity needs an input raster, a non-blank output display name and, when the
                // model has an interval list, at least one line. A null selector, a null model or
                // a null list passes its check. Example: raster chosen, output named and zero
                // lines gives isValid3 false, so IsValid is false.
                string msg = string.Empty;

                bool isValid1 = true;
                bool isValid2 = true;
                bool isValid3 = true;

                // Check input raster empty
                if (this.RasterInputSelector != null && this.RasterInputSelector.SelectedRaster == null)
                {
                    isValid1 = false;
                }

                if (this.RasterOutputSelector != null && (string.IsNullOrWhiteSpace(this.RasterOutputSelector.DisplayName)))
                {
                    isValid2 = false;
                }

                if (this.ClassificationData != null)
                {
                    if (this.ClassificationData.IntervalLines != null && this.ClassificationData.IntervalLines.Count == 0)
                    {
                        isValid3 = false;
                    }
                }

                this.IsValid = isValid1 && isValid2 && isValid3;

                return msg;
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Raster processing command
        /// </summary>
        private RelayCommand _propertyWindowApplyCommand;

        [System.ComponentModel.Browsable(false)]
        public System.Windows.Input.ICommand ProcessCommand
        {
            get
            {
                // The command is built once and cached. Running it stores the input and output
                // file names and the display flag in _displayOperationOutput, then passes the
                // output file name to the inherited ApplyOperation.
                return _propertyWindowApplyCommand ?? (_propertyWindowApplyCommand = new RelayCommand(param =>
                {
                    _displayOperationOutput = new OperationMetaData
                    {
                        OperationInputFileName = this.SelectedRaster.FileName,
                        OperationOutputFileName = this.RasterOutputSelector.FileName,
                        DisplayFileInWindow = this.RasterOutputSelector.OutputSettings.DisplayOutput
                    };

                    ApplyOperation(_displayOperationOutput.OperationOutputFileName);
                },
                        param =>
                        {
                            // Enabled only when an input raster is selected, the inherited
                            // CanApply agrees and the output directory is not read-only.
                            return (this.RasterInputSelector.SelectedRaster != null && CanApply() &&
                            !this.RasterOutputSelector.IsDirectoryReadOnly);
                        }));
            }
        }

        #endregion Commands

        #region Operation call

        /// <summary>
        /// Prepares the classification data and builds the operation to run.
        /// When flow is from Classified to Numeric, the new classification value is set as upper limit.
        /// </summary>
        /// <param name="progressTracker">Progress tracker object</param>
        /// <returns>Returns the method to call with the parameters.</returns>
        protected override OperationUnit GetOperationunit(IRasterProgressTracker progressTracker)
        {
            // opUnit stays null unless PerformOp assigns it through its out parameter.
            OperationUnit opUnit = null;
            // Sets _isClassifiedToNumeric before PerformOp reads it. For continuous input with
            // numeric output, each line's upper limit becomes its ClassifiedNewValue and the lines
            // are changed in place. Example: lower 0, upper 10, new value 3 becomes the interval 0
            // to 3.
            if (this.CheckConversionClassifiedToNumeric())
            {
                foreach (IntervalLine data in this.ClassifiedOptions.ClassificationData.IntervalLines)
                {
                    data.LowerLimit = data.LowerLimit;
                    data.UpperLimit = data.ClassifiedNewValue;
                }
            }

            // Setting final output exention in case where APPLY operation has to switch ext.
            if (string.IsNullOrEmpty(this.ClassifiedOptions.ClassificationData.DriverId) || this.ClassifiedOptions.ClassificationData.DriverId != this.RasterOutputSelector.DriverId)
            {
                // After this step the model's DriverId always equals the output selector's driver,
                // whatever GetDriverList stored earlier.
                this.ClassifiedOptions.ClassificationData.DriverId = this.RasterOutputSelector.DriverId;
            }

            // The model receives the input and output file names just before PerformOp.
            ClassifiedOptions.ClassificationData.InputGridPath = this.SelectedRaster.FileName;
            ClassifiedOptions.ClassificationData.OutputGridPath = this.RasterOutputSelector.FileName;
            // _isReclassified is true for a continuous input field when the selected output item's
            // byte value is 1. It compares the item's value, not the dropdown index.
            _isReclassified = this.GridFieldBandInfo.SelectedFieldVm.FieldType.ToString() == Enum.GetName(typeof(RasterFieldType), RasterFieldType.Continuous) && this.ClassifiedTypes.SelectedValue.Value == 1;
            ClassificationManager classificationManager = new ClassificationManager();
            // PerformOp receives the model, this view model, both flags and the output creation
            // and finalisation settings, and hands back the operation through opUnit.
            classificationManager.PerformOp(
                ClassifiedOptions.ClassificationData,
                this,
                _isReclassified,
                _isClassifiedToNumeric,
                RasterOutputSelector.OutputSettings.GetRasterCreationInfo(string.Empty),
                RasterOutputSelector.OutputSettings.GetRasterFinalisationOption(string.Empty),
                out opUnit,
                progressTracker);

            return opUnit;
        }

        /// <summary>
        /// Operation call
        /// </summary>
        /// <param name="progressTracker">measure progress</param>
        /// <param name="op">Selected operation method to call.</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void RasterOperation(IRasterProgressTracker progressTracker = null, OperationUnit op = null)
        {
            // Calls the stored method with a null target and the stored parameters. op must not be
            // null, because its default argument is not replaced here.
            op.method.Invoke(
            null, op.parameters);
        }

        /// <summary>
        /// UpperLimit is converted as overlapping interval line
        /// </summary>
        /// <returns>True, if conversion flow is detected</returns>
        private bool CheckConversionClassifiedToNumeric()
        {
            // True only when the model's input field type is Continuous and its output type is
            // Numeric. The value is kept in the field for GetOperationunit's PerformOp call.
            _isClassifiedToNumeric = this.ClassificationData.InputGridFieldType == RasterFieldType.Continuous && this.ClassificationData.GridOutputType == ClassificationType.Numeric;

            return _isClassifiedToNumeric;
        }

        #endregion Operation call
    }
}
