using System.ComponentModel;
using System.Linq.Expressions;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.UI.ViewModels.Preferences
{
    /// <summary>
    /// ViewModel for the MemoryAndPerfPreferences Control.
    /// This View Model is used to get and save preferences with regards to memory and performance.
    /// </summary>
    [TypeDescriptionProvider(typeof(MemoryAndPerfPreferencesTypeDescriptorProvider))]
    public class MemoryAndPerfPreferencesViewModel : BaseVm
    {
        #region Variables

        private SelectorVM<string> _memoryCacheSize;
        private bool _separateDisplayCache;
        private SelectorVM<string> _displayCacheSize;
        private uint _systemMemoryInMegabytes;

        private uint _memoryCacheLow;
        private uint _memoryCacheNormal;
        private uint _memoryCacheHigh;
        private uint _memoryCacheMaximum;

        private uint _displayCacheLow;
        private uint _displayCacheNormal;
        private uint _displayCacheHigh;

        /// <summary>
        /// Memory at or below this many megabytes (2 GB) offers only the Normal cache choice.
        /// </summary>
        private const uint MEMORY_THRESHOLD = 2048;
        /// <summary>
        /// 4096 MB; below this the separate display cache option is turned off and hidden.
        /// </summary>
        private const uint DISPLAY_THRESHOLD = 2 * MEMORY_THRESHOLD;

        //Gridding settings
        private bool _gridding_UseAutoSize;
        private ValueWithRangeVm _griddingUserDefinedCacheSize;
        private bool _taskManagerSequentialMode;
        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public MemoryAndPerfPreferencesViewModel()
        {
            // Must be false before Init and Populate so that filling the selectors raises no
            // change notifications; callers set it to true afterwards.
            Loaded = false; //Loaded Flag is used to avoid events triggered while initializing
            Init();
            Populate();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Save user preferences
        /// </summary>
        public void Save()
        {
            //Save the changes in priorities to the preferences
            //We need both the raster preferences object and the application preferences object
            //to save all the settings made.
            var preferences = RasterConfig.GetUserPreferences();
            var teltaTroPreferences = TeltaTro.RasterEngine.UI.Preferences.PreferenceManager.GetPreferences();

            // Selections are matched by their localized text with an ordinal compare, so the
            // strings here must be the same resources used to fill the selector. An unmatched
            // selection leaves the saved cache size unchanged.
            if (string.CompareOrdinal(_memoryCacheSize.SelectedValue, UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_Low) == 0)
            {
                preferences.IO.CacheSize = _memoryCacheLow;
            }
            else if (string.CompareOrdinal(_memoryCacheSize.SelectedValue, UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_Normal) == 0)
            {
                preferences.IO.CacheSize = _memoryCacheNormal;
            }
            else if (string.CompareOrdinal(_memoryCacheSize.SelectedValue, UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_High) == 0)
            {
                preferences.IO.CacheSize = _memoryCacheHigh;
            }
            else if (string.CompareOrdinal(_memoryCacheSize.SelectedValue, UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_Maximum) == 0)
            {
                preferences.IO.CacheSize = _memoryCacheMaximum;
            }

            preferences.Handler.SeparateCache = _separateDisplayCache;

            // Display choices use the memory cache Low/Normal/High strings, matching how the
            // selector is filled in Populate.
            if (string.CompareOrdinal(_displayCacheSize.SelectedValue, UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_Low) == 0)
            {
                preferences.Handler.SeparateCacheSize = (int) _displayCacheLow;
            }
            else if (string.CompareOrdinal(_displayCacheSize.SelectedValue, UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_Normal) == 0)
            {
                preferences.Handler.SeparateCacheSize = (int) _displayCacheNormal;
            }
            else if (string.CompareOrdinal(_displayCacheSize.SelectedValue, UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_High) == 0)
            {
                preferences.Handler.SeparateCacheSize = (int) _displayCacheHigh;
            }

            // The gridding cache is clamped to at least 1024 MB, the same minimum as the range in
            // Populate.
            teltaTroPreferences.GriddingPreference.GriddingCacheSize = (uint) System.Math.Max(GriddingMemoryCacheSize.CurrentValue, 1024d);
            teltaTroPreferences.GriddingPreference.GriddingUseAutoSize = GriddingUseAutoCacheSize;
            teltaTroPreferences.Display.TaskManagerSequentialMode = _taskManagerSequentialMode;

            // Raster preferences are saved before the application preferences; both stores are
            // needed to hold every setting on this page.
            RasterConfig.SaveUserPreferences(preferences);

            //Saving the new gridding setting to disk.  We can now get a gridding cache setting 
            //application side by accessing the PreferenceManager
            TeltaTro.RasterEngine.UI.Preferences.PreferenceManager.SetPreferences(teltaTroPreferences);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Init the View model
        /// </summary>
        private void Init()
        {
            //Determine the computer memory
            Microsoft.VisualBasic.Devices.ComputerInfo ci = new Microsoft.VisualBasic.Devices.ComputerInfo();

            //In Megabytes
            _systemMemoryInMegabytes = (uint) (ci.TotalPhysicalMemory/1048576);

            // Example with 2048 MB: Low 256, Normal 512, High 1024, Maximum 1536. With 16384 MB:
            // Low 1638, Normal 4096, High 8192, Maximum 12288.
            if(_systemMemoryInMegabytes <= MEMORY_THRESHOLD)
            {
                //With 2G or less only Normal is offered

                //Ensure the minimum cache is 256
                _memoryCacheLow = 256;
                // Convert.ToUInt32 rounds the double product to the nearest whole number rather
                // than truncating.
                _memoryCacheNormal = System.Convert.ToUInt32(_systemMemoryInMegabytes*0.25);
                _memoryCacheHigh = System.Convert.ToUInt32(_systemMemoryInMegabytes*0.50);
                _memoryCacheMaximum = System.Convert.ToUInt32(_systemMemoryInMegabytes*0.75);   
            }
            else
            {
                _memoryCacheLow = System.Convert.ToUInt32(_systemMemoryInMegabytes*0.10);
                _memoryCacheNormal = System.Convert.ToUInt32(_systemMemoryInMegabytes*0.25);
                _memoryCacheHigh = System.Convert.ToUInt32(_systemMemoryInMegabytes*0.50);
                _memoryCacheMaximum = System.Convert.ToUInt32(_systemMemoryInMegabytes*0.75);     
            }
            
            //Memory Cache Size
            _memoryCacheSize = new SelectorVM<string>();
            // Selector changes are forwarded as property changes on this view model once Loaded is
            // set.
            _memoryCacheSize.PropertyChanged += _memoryCacheSize_PropertyChanged;

            //Display Cache Size
            _displayCacheSize = new SelectorVM<string>();
            _displayCacheSize.PropertyChanged += _displayCacheSize_PropertyChanged;
        }

        void _displayCacheSize_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(Loaded)
                NotifyPropertyChanged(() => DisplayCacheSize);
        }

        void _memoryCacheSize_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (Loaded)
                NotifyPropertyChanged(() => MemoryCacheSize);
        }

        /// <summary>
        /// Populate the preferences
        /// </summary>
        private void Populate()
        {
            //Get preferences
            RasterPreferences preferences = RasterConfig.GetUserPreferences();

            //For Memory <= 2G only the NORMAL option will be available
            uint memorySize;
            // With 2 GB or less only Normal is listed, so index 0 is Normal regardless of the
            // stored cache size.
            if(_systemMemoryInMegabytes <= MEMORY_THRESHOLD)
            {
                _memoryCacheSize.SetValue(UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_Normal);
                _memoryCacheSize.SelectedIndex = 0;   
                memorySize = _memoryCacheNormal;  
            }
            else
            {
                _memoryCacheSize.SetValue(UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_Low,
                    UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_Normal,
                    UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_High,
                    UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_Maximum);

                // The stored size is mapped to the smallest level that is at least as large;
                // anything above High selects Maximum.
                if(preferences.IO.CacheSize <= _memoryCacheLow)
                {
                    _memoryCacheSize.SelectedIndex = 0;
                    memorySize = _memoryCacheLow;
                }
                else if(preferences.IO.CacheSize <= _memoryCacheNormal)
                {
                    _memoryCacheSize.SelectedIndex = 1;
                    memorySize = _memoryCacheNormal;
                }
                else if(preferences.IO.CacheSize <= _memoryCacheHigh)
                {
                    _memoryCacheSize.SelectedIndex = 2;
                    memorySize = _memoryCacheHigh;
                }
                else
                {
                    _memoryCacheSize.SelectedIndex = 3;
                    memorySize = _memoryCacheMaximum;
                }
            }

            //For Memory < 4G hide the separate display cache options
            if (_systemMemoryInMegabytes < DISPLAY_THRESHOLD)
            {
                // Forced off below 4 GB even if the stored preference is on; saving will then
                // write false.
                _separateDisplayCache = false;
            }
            else
            {
                _separateDisplayCache = preferences.Handler.SeparateCache;
            }

            //Low is at least 256 or 1/4 of the configured
            _displayCacheLow = System.Math.Max(memorySize/4, (uint) 256);
            // Each display level is a quarter of the chosen memory cache, raised to its floor.
            // Example: memory 4096 gives 1024 for all three; memory 8192 gives 2048 for all three.
            _displayCacheNormal = System.Math.Max(memorySize/4, (uint) 512);
            _displayCacheHigh = System.Math.Max(memorySize/4, (uint) 1024);

            _displayCacheSize.SetValue(UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_Low,
                UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_Normal,
                UI.Resources.Strings.MemoryAndPerfPreferences_MemoryCacheSize_High);

            // The stored display size maps to the smallest level that holds it; larger values
            // select High.
            if (preferences.Handler.SeparateCacheSize <= _displayCacheLow)
            {
                _displayCacheSize.SelectedIndex = 0;
            }
            else if (preferences.Handler.SeparateCacheSize <= _displayCacheNormal)
            {
                _displayCacheSize.SelectedIndex = 1;
            }
            else
            {
                _displayCacheSize.SelectedIndex = 2;
            }

            //Get Gridding settings
            var teltaTroPreferences = TeltaTro.RasterEngine.UI.Preferences.PreferenceManager.GetPreferences();
            GriddingUseAutoCacheSize = teltaTroPreferences.GriddingPreference.GriddingUseAutoSize;

            // Example: 16384 MB of memory gives a range of 1024 to 8192. With 2048 MB or less the
            // maximum falls to or below the 1024 minimum.
            uint maxGriddingSize = _systemMemoryInMegabytes / 2;
            uint minGriddingSize = 1024;
            uint intervalGriddingSize = 256;

            GriddingMemoryCacheSize = new ValueWithRangeVm(minGriddingSize, maxGriddingSize);
            GriddingMemoryCacheSize.Intervals = intervalGriddingSize;
            // Stored values below the 1024 minimum are raised to it.
            GriddingMemoryCacheSize.CurrentValue = System.Math.Max(teltaTroPreferences.GriddingPreference.GriddingCacheSize, minGriddingSize);

            _taskManagerSequentialMode = teltaTroPreferences.Display.TaskManagerSequentialMode;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Memory Cache Size
        /// </summary>
        [LocalizedDisplayName("MemoryAndPerfPreferences_MemoryCacheSize")]
        [LocalizedDescription("MemoryAndPerfPreferences_MemoryCacheSize_Description")]
        public SelectorVM<string> MemoryCacheSize
        {
            get { return _memoryCacheSize; }
        }

        /// <summary>
        /// Separate Display Cache
        /// </summary>
        [LocalizedDisplayName("MemoryAndPerfPreferences_SeparateDisplayCache")]
        [LocalizedDescription("MemoryAndPerfPreferences_SeparateDisplayCache_Description")]
        [System.ComponentModel.Browsable(false)]
        public bool SeparateDisplayCache
        {
            get { return _separateDisplayCache; }
            set
            {
                _separateDisplayCache = value;
                if(Loaded)
                    NotifyPropertyChanged("SeparateDisplayCache");
            }
        }

        /// <summary>
        /// Display Cache Size
        /// </summary>
        [LocalizedDisplayName("MemoryAndPerfPreferences_DisplayCacheSize")]
        [LocalizedDescription("MemoryAndPerfPreferences_DisplayCacheSize_Description")]
        public SelectorVM<string> DisplayCacheSize
        {
            get { return _displayCacheSize; }
        }

        /// <summary>
        /// Returns true if the gridding size is adjusted as required
        /// </summary>
        [PropertyId("ID_GriddingUseAutoCacheSize")]
        [LocalizedDisplayName("MemoryAndPerfPreferences_GriddingUseAutoCacheSize")]
        [LocalizedDescription("MemoryAndPerfPreferences_GriddingUseAutoCacheSize_Description")]
        public bool GriddingUseAutoCacheSize
        {
            get { return _gridding_UseAutoSize; }
            set
            {
                _gridding_UseAutoSize = value;
                NotifyPropertyChanged("GriddingUseAutoCacheSize");
            }
        }

        /// <summary>
        /// Gets or sets the memory cache.
        /// </summary>
        /// <value>The memory cache.</value>
        [PropertyId("ID_GriddingMemoryCacheSize")]
        [LocalizedDisplayName("MemoryAndPerfPreferences_GriddingMemoryCacheSize")]
        [LocalizedDescription("MemoryAndPerfPreferences_GriddingMemoryCacheSize_Description")]
        public ValueWithRangeVm GriddingMemoryCacheSize
        {
            get { return _griddingUserDefinedCacheSize; }
            set
            {
                _griddingUserDefinedCacheSize = value;
                NotifyPropertyChanged("GriddingMemoryCacheSize");
            }
        }

        /// <summary>
        /// Task manager sequential mode, if true applications image tasks would be processed in the main thread
        /// </summary>
        [LocalizedDisplayName("Preference_TaskManagerSequentialMode")]
        [LocalizedDescription("Preference_TaskManagerSequentialMode_Description")]
        public bool TaskManagerSequentialMode
        {
            get { return _taskManagerSequentialMode; }
            set
            {
                _taskManagerSequentialMode = value;
                if (Loaded)
                    NotifyPropertyChanged("TaskManagerSequentialMode");
            }
        }

        /// <summary>
        /// Returns true once the VM is loaded for notifications
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Loaded { get; set; }

        #endregion

    }

    /// <summary>
    /// This class is used to add intervals to a rangevm class. 
    /// Previously, Double intervals are used to choose values for a rangeVM. To avoid conflicts within different viewmodels,
    /// (gridding and zoom) an intervals attribute is added instead of an initial double value.
    /// </summary>
    public class ValueWithRangeVm : RangeVm
    {
       /// <summary>
       /// Step between selectable values; defaults to 1 when not set.
       /// </summary>
       private double _intervals = 1;

       /// <summary>
        /// This attribute determines the interval at which to pick value for a given rangeVM.
        /// </summary>
        public double Intervals
        {
            get { return _intervals; }
            set
            {
                _intervals = value;
                NotifyPropertyChanged("Intervals");
            }
        }

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ValueWithRangeVm()
        {}

        public ValueWithRangeVm(double min, double max)
            : base(min, max)
        {}
        #endregion
    }
}
