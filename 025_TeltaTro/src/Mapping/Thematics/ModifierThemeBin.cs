using System;
using Wrapper = TeltaTro.ThematicsWrapper;
using LegendWrapper = TeltaTro.LegendWrapper;
using TeltaTro.Styles;
using TeltaTro.StylesWrapper;

namespace TeltaTro.Mapping.Thematics
{
    /// <summary>
    /// Class representing an individual Modifier theme bin.
    /// </summary>
    public abstract class ModifierThemeBin
    {
        /// <summary>
        /// The Theme that owns this instance of the ModifierThemeBin.
        /// </summary>
        internal IModifierTheme                    _theme;

        /// <summary>
        /// The wrapper instance for the modifier theme object
        /// </summary>
        internal Wrapper.mModifierTheme            _mModifierTheme;

        /// <summary>
        /// The index for this instance of the ModifierThemeBin
        /// </summary>
        internal int                               _idx;

        /// <summary>
        /// Legend row for this bin
        /// </summary>
        private Legends.ThemeLegendRow             _themeLegendRow;

        /// <summary>
        /// Wrapper instance for the legend
        /// </summary>
        internal LegendWrapper.mInvisibleThemeLegend _mLegend;

        /// <summary>
        /// Composite style instance
        /// </summary>
        private CompositeStyle                      _style;

        /// <summary>
        /// The Min value for the bin associated with this instance.
        /// </summary>
        public abstract object Min { get; set; }

        /// <summary>
        /// The Max value for the bin associated with this instance.
        /// </summary>
        public abstract object Max { get; set; }

        /// <summary>
        /// The value for the bin associated with this instance.
        /// </summary>
        public abstract object Value { get; set; }

        /// <summary>
        /// Constructor for ModifierThemeBin
        /// </summary>
        /// <param name="theme"></param>
        /// <param name="internalTheme"></param>
        /// <param name="legend"></param>
        /// <param name="idx"></param>
        internal ModifierThemeBin(IModifierTheme theme, Wrapper.mModifierTheme internalTheme, LegendWrapper.mInvisibleThemeLegend legend, int idx)
        {
            _theme        = theme;
            this._mModifierTheme = internalTheme;
            _idx          = idx;
            this._mLegend        = legend;
            // Legend row 0 belongs to the AllOthers bin, so bin rows are shifted by one: bin idx 0
            // uses row 1, bin idx 2 uses row 3.
            _themeLegendRow = new Legends.ThemeLegendRow(legend, idx + 1);
        }

        /// <summary>
        /// OnThemeChanged method - for internal use only
        /// </summary>
        internal void OnThemeChanged()
        {
            // Call the OnThemeChanged Theme method
            if (_theme is RangedTheme)
                (_theme as RangedTheme).OnThemeChanged();
            else if (_theme is RangedLabelTheme)
                (_theme as RangedLabelTheme).OnThemeChanged();
            else if (_theme is IndividualValueTheme)
                (_theme as IndividualValueTheme).OnThemeChanged();
            else if (_theme is IndividualValueLabelTheme)
                (_theme as IndividualValueLabelTheme).OnThemeChanged();
        }

        /// <summary>
        /// Test for (and convert) the .Net types that are acceptible inputs for the abstract ModifierThemeBin
        /// class.
        /// </summary>
        /// <param name="obj">The input object</param>
        /// <returns>Null if the input object type is unacceptible</returns>
        internal object ConvertBinValue(object obj)
        {
            // These types are returned unchanged; decimal, int and short are widened to double, so
            // callers only ever see double for numeric bins. Any other type, and null, yields null
            // rather than an exception.
            if ( ( obj is DateTime )
              || ( obj is Data.Date )
              || ( obj is Data.Time )
              || ( obj is bool )
              || ( obj is double )
              || ( obj is string) )
                return obj;
            else if ( obj is decimal )
                return (double)(decimal)obj;
            else if ( obj is int )
                return (double)(int)obj;
            else if ( obj is short )
                return (double)(short)obj;
            // Reached for unsupported types such as long or float, so a getter can return null
            // even when the underlying bin holds a value.
            return null;
        }

        /// <summary>
        /// Get/Set the style associated with this ModifierThemeBin
        /// </summary>
        public CompositeStyle Style 
        { 
            get
            {
                // The style is built lazily from the bin's current style and cached; later changes
                // reach the theme only through the Changed handler wired here.
                if (_style == null)
                {
                    _style = new CompositeStyle(_mModifierTheme.GetBinStyle(_idx));
                    _style.Changed += new EventHandler(OnStyleChanged);
                }
                return _style;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                // Unhooking the old style keeps a replaced style from still pushing its edits into
                // this bin. Removal by a new delegate works because delegates to the same method
                // on the same instance compare equal.
                if (_style != null)
                    _style.Changed -= new EventHandler(OnStyleChanged);

                _style = value;
                _style.Changed += new EventHandler(OnStyleChanged);

                // The new style is written to the theme before the change notification, so
                // listeners see the updated bin style.
                SyncStyle();
                OnThemeChanged();
            }
        }

        /// <summary>
        /// Event handler for Styles Changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStyleChanged (Object sender, System.EventArgs e) 
        {
            // Edits made directly on the returned style object arrive here and are copied back to
            // the theme bin, then announced.
            SyncStyle();
            OnThemeChanged();
        }

        /// <summary>
        /// Sync Style - updates the bin style with changes made by user
        /// </summary>
        private void SyncStyle() 
        {
            // Only a style that was read or assigned is synced; if none was, the theme keeps its
            // own bin style untouched.
            if (_style != null)
            {
                mToolSettings mts = new mToolSettings();
                _style.GetmToolSettings(mts);
                _mModifierTheme.SetBinStyle(_idx, mts);
            }
        }

        /// <summary>
        /// Gets the number of records for the bin associated with this instance of ModifierThemeBin
        /// </summary>
        public int RecordCount
        {
            get
            {
                return _mModifierTheme.GetRecordCount(_idx);
            }
            internal set
            {
                // Writing the count also raises a theme change. Each bin instance is created on
                // demand by the collection indexer, so the stored count lives in the theme, not in
                // this object.
                _mModifierTheme.SetRecordCount(_idx, value);
                OnThemeChanged();
            }
        }

        /// <summary>
        /// Get a ILegendRow instance for this bin
        /// </summary>
        public Legends.ILegendRow LegendRow
        {
            get
            {
                return _themeLegendRow;
            }
        }


    }

    /// <summary>
    /// Instance of a RangedTheme bin.
    /// </summary>
    public sealed class RangedThemeBin : ModifierThemeBin
    {
        internal    RangedTheme          _RangedTheme;

        /// <summary>
        /// Internal Wrapper instance shared with the RangedTheme class.
        /// </summary>
        internal    Wrapper.mRangedTheme _mRangedTheme;

        /// <summary>
        /// Constructor for RangedThemeBin.
        /// </summary>
        /// <param name="rangedTheme">The owning RangedTheme</param>
        /// <param name="legend">Wrapper instance of the legend associated with this instance</param>
        /// <param name="idx">Index of the bin associated with this instance</param>
        internal RangedThemeBin(RangedTheme rangedTheme, LegendWrapper.mInvisibleThemeLegend legend, int idx) : base(rangedTheme, rangedTheme.InternalTheme, legend, idx)
        {
            _RangedTheme     = rangedTheme;
            _mRangedTheme    = _RangedTheme.InternalTheme;
        }

        /// <summary>
        /// The Min value for the bin associated with this instance of RangedThemeBin.
        /// </summary>
        public override object Min 
        { 
            get
            {
                AllTypeWrapper.AllType allType = new AllTypeWrapper.AllType();
                _mRangedTheme.GetRangeMin(_idx, allType);
                // The raw value goes through ConvertBinValue, so an unsupported stored type reads
                // back as null.
                return ConvertBinValue(Engine.AllTypeToObject.GetValue(allType));
            }
            set 
            {
                AllTypeWrapper.AllType allType = Engine.ObjectToAllType.GetAllType(value);
                _mRangedTheme.SetRangeMin(_idx, allType);
                OnThemeChanged();
            }
        }

        /// <summary>
        /// The Max value for the bin associated with this instance of RangedThemeBin.
        /// </summary>
        public override object Max 
        { 
            get
            {
                AllTypeWrapper.AllType allType = new AllTypeWrapper.AllType();
                _mRangedTheme.GetRangeMax(_idx, allType);
                return ConvertBinValue(Engine.AllTypeToObject.GetValue(allType));
            }
            set 
            {
                AllTypeWrapper.AllType allType = Engine.ObjectToAllType.GetAllType(value);
                _mRangedTheme.SetRangeMax(_idx, allType);
                OnThemeChanged();
            }
        }

        /// <summary>
        /// .Net does not consider a ranged theme bin to have a single value, it is up to 
        /// Windows.Forms to cope with this. To enable compliance with Windows.Forms this
        /// getter will return the same result as Min and the setter will set both Min and Max
        /// to the same value as the Setter.
        /// </summary>
        public override object Value 
        { 
            get
            {
                AllTypeWrapper.AllType allType = new AllTypeWrapper.AllType();
                // Reads Min, so Value equals Min even when the bin spans a range.
                _mRangedTheme.GetRangeMin(_idx, allType);
                return ConvertBinValue(Engine.AllTypeToObject.GetValue(allType));
            }
            set 
            {
                AllTypeWrapper.AllType allType = Engine.ObjectToAllType.GetAllType(value);
                // Both ends take the same value, which collapses the range to a single point.
                _mRangedTheme.SetRangeMin(_idx, allType);
                _mRangedTheme.SetRangeMax(_idx, allType);
                OnThemeChanged();
            }
        }
    }

    /// <summary>
    /// Instance of a RangedTheme bin
    /// </summary>
    public sealed class IndividualValueThemeBin : ModifierThemeBin
    {
        internal    IndividualValueTheme _IndValueTheme;

        /// <summary>
        /// Internal wrapper instance shared with the IndividualValueTheme class.
        /// </summary>
        internal    Wrapper.mIndValueTheme _mIndValueTheme;

        /// <summary>
        /// Constructor for IndividualValueThemeBin.
        /// </summary>
        /// <param name="indvalueTheme">The owning IndividualValueTheme</param>
        /// <param name="legend">Wrapper instance of the legend associated with this instance</param>
        /// <param name="idx">Index of the bin associated with this instance</param>
        internal IndividualValueThemeBin(IndividualValueTheme indvalueTheme, LegendWrapper.mInvisibleThemeLegend legend, int idx) : base(indvalueTheme, indvalueTheme.InternalTheme, legend, idx)
        {
            _IndValueTheme     = indvalueTheme;
            _mIndValueTheme    = _IndValueTheme.InternalTheme;
        }

        /// <summary>
        /// Since IndividualValueTheme does not come with a Min value, this getter will 
        /// return Value. This simply added for compliance for compliance with the 
        /// upcoming Windows.Forms 2.0 additions.
        /// </summary>
        public override object Min 
        {
            // Call Value getter.
            get 
            { 
                // Min, Max and Value all map to the same category, so setting any one of them
                // overwrites the other two.
                return Value;
            }

            // Call Value setter.
            set 
            {
                Value = value;
            }
        }

        /// <summary>
        /// Since IndividualValueTheme does not come with a Max value, this getter will 
        /// return Value. This simply added for compliance for compliance with the 
        /// upcoming Windows.Forms 2.0 additions.
        /// </summary>
        public override object Max 
        {
            // Call Value getter.
            get 
            { 
                return Value;
            }

            // Call Value setter.
            set 
            {
                Value = value;
            }
        }

        /// <summary>
        /// The value associated with the bin represented by this instance.
        /// </summary>
        public override object Value 
        { 
            get
            {
                AllTypeWrapper.AllType allType = new AllTypeWrapper.AllType();
                _mIndValueTheme.GetCategory(_idx, allType);
                return ConvertBinValue(Engine.AllTypeToObject.GetValue(allType));
            }
            set 
            {
                AllTypeWrapper.AllType allType = Engine.ObjectToAllType.GetAllType(value);
                _mIndValueTheme.SetCategory(_idx, allType);
                OnThemeChanged();
            }
        }
    }

    /// <summary>
    /// Instance of a RangedTheme bin.
    /// </summary>
    public sealed class RangedLabelThemeBin : ModifierThemeBin
    {
        internal    RangedLabelTheme          _RangedLabelTheme;

        /// <summary>
        /// Internal Wrapper instance shared with the RangedTheme class.
        /// </summary>
        internal    Wrapper.mRangedLabelTheme _mRangedLabelTheme;

        /// <summary>
        /// Constructor for RangedThemeBin.
        /// </summary>
        /// <param name="rangedTheme">The owning RangedTheme</param>
        /// <param name="legend">Wrapper instance of the legend associated with this instance</param>
        /// <param name="idx">Index of the bin associated with this instance</param>
        internal RangedLabelThemeBin(RangedLabelTheme rangedTheme, LegendWrapper.mInvisibleThemeLegend legend, int idx) : base(rangedTheme, rangedTheme.InternalTheme, legend, idx)
        {
            _RangedLabelTheme     = rangedTheme;
            _mRangedLabelTheme    = _RangedLabelTheme.InternalTheme;
        }

        /// <summary>
        /// The Min value for the bin associated with this instance of RangedThemeBin.
        /// </summary>
        public override object Min 
        { 
            get
            {
                AllTypeWrapper.AllType allType = new AllTypeWrapper.AllType();
                _mRangedLabelTheme.GetRangeMin(_idx, allType);
                return ConvertBinValue(Engine.AllTypeToObject.GetValue(allType));
            }
            set 
            {
                AllTypeWrapper.AllType allType = Engine.ObjectToAllType.GetAllType(value);
                _mRangedLabelTheme.SetRangeMin(_idx, allType);
                OnThemeChanged();
            }
        }

        /// <summary>
        /// The Max value for the bin associated with this instance of RangedThemeBin.
        /// </summary>
        public override object Max 
        { 
            get
            {
                AllTypeWrapper.AllType allType = new AllTypeWrapper.AllType();
                _mRangedLabelTheme.GetRangeMax(_idx, allType);
                return ConvertBinValue(Engine.AllTypeToObject.GetValue(allType));
            }
            set 
            {
                AllTypeWrapper.AllType allType = Engine.ObjectToAllType.GetAllType(value);
                _mRangedLabelTheme.SetRangeMax(_idx, allType);
                OnThemeChanged();
            }
        }

        /// <summary>
        /// .Net does not consider a ranged theme bin to have a single value, it is up to 
        /// Windows.Forms to cope with this. To enable compliance with Windows.Forms this
        /// getter will return the same result as Min and the setter will set both Min and Max
        /// to the same value as the Setter.
        /// </summary>
        public override object Value 
        { 
            get
            {
                AllTypeWrapper.AllType allType = new AllTypeWrapper.AllType();
                // Same as the ranged theme: Value reports Min.
                _mRangedLabelTheme.GetRangeMin(_idx, allType);
                return ConvertBinValue(Engine.AllTypeToObject.GetValue(allType));
            }
            set 
            {
                AllTypeWrapper.AllType allType = Engine.ObjectToAllType.GetAllType(value);
                // Collapses the range to one point by writing the same value to both ends.
                _mRangedLabelTheme.SetRangeMin(_idx, allType);
                _mRangedLabelTheme.SetRangeMax(_idx, allType);
                OnThemeChanged();
            }
        }
    }

    /// <summary>
    /// Instance of a RangedTheme bin
    /// </summary>
    public sealed class IndividualValueLabelThemeBin : ModifierThemeBin
    {
        internal    IndividualValueLabelTheme _IndValueLabelTheme;

        /// <summary>
        /// Internal wrapper instance shared with the IndividualValueTheme class.
        /// </summary>
        internal    Wrapper.mIndValueLabelTheme _mIndValueLabelTheme;

        /// <summary>
        /// Constructor for IndividualValueThemeBin.
        /// </summary>
        /// <param name="indvalueTheme">The owning IndividualValueTheme</param>
        /// <param name="legend">Wrapper instance of the legend associated with this instance</param>
        /// <param name="idx">Index of the bin associated with this instance</param>
        internal IndividualValueLabelThemeBin(IndividualValueLabelTheme indvalueTheme, LegendWrapper.mInvisibleThemeLegend legend, int idx) : base(indvalueTheme, indvalueTheme.InternalTheme, legend, idx)
        {
            _IndValueLabelTheme     = indvalueTheme;
            _mIndValueLabelTheme    = _IndValueLabelTheme.InternalTheme;
        }

        /// <summary>
        /// Since IndividualValueTheme does not come with a Min value, this getter will 
        /// return Value. This simply added for compliance for compliance with the 
        /// upcoming Windows.Forms 2.0 additions.
        /// </summary>
        public override object Min 
        {
            // Call Value getter.
            get 
            { 
                // Min, Max and Value share one category slot.
                return Value;
            }

            // Call Value setter.
            set 
            {
                Value = value;
            }
        }

        /// <summary>
        /// Since IndividualValueTheme does not come with a Max value, this getter will 
        /// return Value. This simply added for compliance for compliance with the 
        /// upcoming Windows.Forms 2.0 additions.
        /// </summary>
        public override object Max 
        {
            // Call Value getter.
            get 
            { 
                return Value;
            }

            // Call Value setter.
            set 
            {
                Value = value;
            }
        }

        /// <summary>
        /// The value associated with the bin represented by this instance.
        /// </summary>
        public override object Value 
        { 
            get
            {
                AllTypeWrapper.AllType allType = new AllTypeWrapper.AllType();
                _mIndValueLabelTheme.GetCategory(_idx, allType);
                return ConvertBinValue(Engine.AllTypeToObject.GetValue(allType));
            }
            set 
            {
                AllTypeWrapper.AllType allType = Engine.ObjectToAllType.GetAllType(value);
                _mIndValueLabelTheme.SetCategory(_idx, allType);
                OnThemeChanged();
            }
        }
    }

    /// <summary>
    /// Class that represents all the bins for a ranged theme.
    /// </summary>
    public sealed class RangedThemeBins : IModifierThemeBins
    {
        internal RangedTheme          _theme;

        /// <summary>
        /// Wrapper instance of the legend associated all the bins in this instance.
        /// </summary>
        internal LegendWrapper.mInvisibleThemeLegend _mLegend;

        /// <summary>
        /// Constructor for RangedThemeBins.
        /// </summary>
        /// <param name="theme">Owning RangedTheme instance</param>
        internal RangedThemeBins(RangedTheme theme)
        {
            _theme   = theme;
            // One invisible legend is shared by every bin handed out by the indexer, so their
            // legend rows stay consistent. It is recalculated once at construction.
            _mLegend  = new LegendWrapper.mInvisibleThemeLegend(_theme.InternalTheme);
            _mLegend.Recalc(true);
        }

        /// <summary>
        /// Indexer to get access to the individual bins within a ranged theme.
        /// </summary>
        public ModifierThemeBin this[int index]
        {
            get
            {
                // A fresh wrapper is returned on every access and the index is not checked here. A
                // style cached on one instance does not carry over to the next instance for the
                // same index.
                return new RangedThemeBin( _theme, this._mLegend, index );
            }
        }

        /// <summary>
        /// Gets/Sets the number of bins in this ranged theme.
        /// </summary>
        public int Count
        {
            get
            {
                return _theme.InternalTheme.GetNumRanges();
            }
            set
            {
                // Unlike the individual-value collections, changing the range count raises no
                // theme change event here.
                _theme.InternalTheme.SetNumRanges(value);
            }
        }      
    }

    /// <summary>
    /// Class that represents all the bins for a individual value theme.
    /// </summary>
    public sealed class IndividualValueThemeBins : IModifierThemeBins
    {
        internal IndividualValueTheme          _theme;

        /// <summary>
        /// Wrapper instance of the legend associated all the bins in this instance.
        /// </summary>
        internal LegendWrapper.mInvisibleThemeLegend _mLegend;

        /// <summary>
        /// Constructor for IndividualValueThemeBins.
        /// </summary>
        /// <param name="theme">Owning IndividualValueTheme instance</param>
        internal IndividualValueThemeBins(IndividualValueTheme theme)
        {
            _theme        = theme;
            _mLegend      = new LegendWrapper.mInvisibleThemeLegend(_theme.InternalTheme);
            _mLegend.Recalc(true);
        }

        /// <summary>
        /// Indexer to get access to the individual bins within a individual value
        /// theme.
        /// </summary>
        public ModifierThemeBin this[int index]
        {
            get
            {
                return new IndividualValueThemeBin( _theme, this._mLegend, index );
            }
        }

        /// <summary>
        /// Gets/Sets the number of bins in this IndividualValueTheme.
        /// </summary>
        public int Count
        {
            get
            {
                return _theme.InternalTheme.GetNumCategories();
            }
            set
            {
                // Changing the category count raises a theme change event so the map redraws.
                _theme.InternalTheme.SetNumCategories(value);
                _theme.OnThemeChanged();
            }
        }
    }

    /// <summary>
    /// Class that represents all the bins for RangedLabeltheme.
    /// </summary>
    public sealed class RangedLabelThemeBins : IModifierThemeBins
    {
        internal RangedLabelTheme          _theme;

        /// <summary>
        /// Wrapper instance of the legend associated all the bins in this instance.
        /// </summary>
        internal LegendWrapper.mInvisibleThemeLegend _mLegend;

        /// <summary>
        /// Constructor for RangedThemeBins.
        /// </summary>
        /// <param name="theme">Owning RangedLabelTheme instance</param>
        internal RangedLabelThemeBins(RangedLabelTheme theme)
        {
            _theme   = theme;
            _mLegend  = new LegendWrapper.mInvisibleThemeLegend(_theme.InternalTheme);
            _mLegend.Recalc(true);
        }

        /// <summary>
        /// Indexer to get access to the individual bins within a ranged theme.
        /// </summary>
        public ModifierThemeBin this[int index]
        {
            get
            {
                return new RangedLabelThemeBin( _theme, this._mLegend, index );
            }
        }

        /// <summary>
        /// Gets/Sets the number of bins in this ranged theme.
        /// </summary>
        public int Count
        {
            get
            {
                return _theme.InternalTheme.GetNumRanges();
            }
            set
            {
                // Raises no theme change event, as with RangedThemeBins.
                _theme.InternalTheme.SetNumRanges(value);
            }
        }      
    }

    /// <summary>
    /// Class that represents all the bins for a individual value theme.
    /// </summary>
    public sealed class IndividualValueLabelThemeBins : IModifierThemeBins
    {
        internal IndividualValueLabelTheme          _theme;

        /// <summary>
        /// Wrapper instance of the legend associated all the bins in this instance.
        /// </summary>
        internal LegendWrapper.mInvisibleThemeLegend _mLegend;

        /// <summary>
        /// Constructor for IndividualValueThemeBins.
        /// </summary>
        /// <param name="theme">Owning IndividualValueLabelTheme instance</param>
        internal IndividualValueLabelThemeBins(IndividualValueLabelTheme theme)
        {
            _theme        = theme;
            _mLegend      = new LegendWrapper.mInvisibleThemeLegend(_theme.InternalTheme);
            _mLegend.Recalc(true);
        }

        /// <summary>
        /// Indexer to get access to the individual bins within a individual value
        /// theme.
        /// </summary>
        public ModifierThemeBin this[int index]
        {
            get
            {
                return new IndividualValueLabelThemeBin( _theme, this._mLegend, index );
            }
        }

        /// <summary>
        /// Gets/Sets the number of bins in this IndividualValueTheme.
        /// </summary>
        public int Count
        {
            get
            {
                return _theme.InternalTheme.GetNumCategories();
            }
            set
            {
                _theme.InternalTheme.SetNumCategories(value);
                _theme.OnThemeChanged();
            }
        }
    }

    /// <summary>
    /// Class that represents the AllOthers bin within a ranged theme
    /// </summary>
    public sealed class AllOthersBin
    {
        /// <summary>
        /// The theme instance that owns this instance.
        /// </summary>
        internal IModifierTheme _theme;

        /// <summary>
        /// The Wrapper instance shared with the outer theme object.
        /// </summary>
        internal TeltaTro.ThematicsWrapper.mModifierTheme _mModifierTheme;

        /// <summary>
        /// Instance of the class that represents the information in an 
        /// ILegendRow
        /// </summary>
        private Legends.ThemeLegendRow        _themeLegendRow;
        private TeltaTro.Styles.CompositeStyle  _style;

        internal AllOthersBin(IModifierTheme theme, TeltaTro.LegendWrapper.mInvisibleThemeLegend legend, TeltaTro.ThematicsWrapper.mModifierTheme mModifierTheme)
        {
            _theme        = theme;
            _mModifierTheme  = mModifierTheme;
            // Row 0 is reserved for this bin; theme bins use rows from 1 upward.
            _themeLegendRow = new Legends.ThemeLegendRow(legend, 0);
        }

        /// <summary>
        /// OnThemeChanged method - for internal use only
        /// </summary>
        private void OnThemeChanged()
        {
            // Call the OnThemeChanged Theme method
            if (_theme is RangedTheme)
                (_theme as RangedTheme).OnThemeChanged();
            else if (_theme is RangedLabelTheme)
                (_theme as RangedLabelTheme).OnThemeChanged();
            else if (_theme is IndividualValueTheme)
                (_theme as IndividualValueTheme).OnThemeChanged();
            else if (_theme is IndividualValueLabelTheme)
                (_theme as IndividualValueLabelTheme).OnThemeChanged();
        }
       /// <summary>
        /// Get/Set the style associated with this ModifierThemeBin
        /// </summary>
        public CompositeStyle Style 
        { 
            get
            {  
                // Lazily created from the theme's current AllOthers style; edits on it flow back
                // through OnStyleChanged.
                if( _style == null )
                {
                    _style = new CompositeStyle( _mModifierTheme.GetAllOthersStyle() );
                    _style.Changed += new EventHandler( OnStyleChanged );
                }
                return _style;
            }
            set
            {
                if( value == null )
                    throw new ArgumentNullException();
                // Detach first so a replaced style can no longer write into the AllOthers slot.
                if( _style != null )
                    _style.Changed -= new EventHandler( OnStyleChanged );

                _style = value;
                _style.Changed += new EventHandler( OnStyleChanged );

                SyncStyle();
                OnThemeChanged();
            }
        }

        private void OnStyleChanged( Object sender, System.EventArgs e ) 
        {
            SyncStyle();
            OnThemeChanged();
        }

        private void SyncStyle() 
        {
            if( _style != null )
            {
                mToolSettings wmts = new mToolSettings();
                _style.GetmToolSettings( wmts );
                _mModifierTheme.SetAllOthersStyle( wmts );
            }
        }


        /// <summary>
        /// Gets/Sets the number of records for the AllOthers bin.  If the number of records in the
        /// theme is specified as 0, the AllOthers will by default get NRows and all the other bins
        /// will just return their individual number of records based on a table calculation.
        /// </summary>
        public int RecordCount
        {
            get
            {
                return _mModifierTheme.GetAllOthersRecordCount();
            }
            internal set 
            {
                _mModifierTheme.SetAllOthersRecordCount(value);
                OnThemeChanged();
            }
        }

        /// <summary>
        /// Get a ILegendRow instance for this bin
        /// </summary>
        public Legends.ILegendRow LegendRow
        {
            get
            {
                return _themeLegendRow;
            }
        }
    }

}
