/*
 * Binds a legend frame to a thematic theme and keeps two native legends in step: the visible one
 * built here and the theme's own invisible master legend. Initialize picks a constructor by the
 * theme's concrete type, captures the master legend, generates rows, copies the master's labels
 * into the visible legend and subscribes to ThemeChanged. Later theme changes, unless ignored,
 * recalculate when auto-recalculation is on, then redraw and notify. Settings such as currency
 * format and empty-range display go to both legends. For serialization the frame writes map, layer
 * and theme aliases, so ThemeLegendFrameDeserializer can find the live theme, reuse or replace the
 * frame, and reload its XML state.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Runtime.Serialization;

using TeltaTro.Mapping.Thematics;
using TeltaTro.Persistence;
using TeltaTro.LegendWrapper;
using TeltaTro.Engine;

namespace TeltaTro.Mapping.Legends
{
    /// <summary>
    /// A map legend frame that references a Theme Layer
    /// </summary>
    [Serializable]
    public class ThemeLegendFrame : LegendFrame, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// The visible legend created in Initialize. It is also assigned to _pLegend so shared
        /// frame code draws and queries it, and SyncLabel writes master labels into it.
        /// </summary>
        private TeltaTro.LegendWrapper.mThemeLegend _pThemeLegend;
        /// <summary>
        /// Fixed at construction. Its concrete type chooses the Initialize branch and decides which
        /// lookup keys GetObjectData writes.
        /// </summary>
        private TeltaTro.Mapping.Thematics.ITheme _theme;
        /// <summary>
        /// The theme's invisible legend, read from InvisibleLegend in Initialize and null before
        /// that. It is the source of label text and flags for SyncLabels, and CurrencyFormat,
        /// ShowEmptyRanges, Regenerate and Recalculate update it along with the visible legend.
        /// </summary>
        private mInvisibleThemeLegend _mMasterLegend;
        /// <summary>
        /// While true, LegendFrame_ThemeChanged returns at once. Setting the property back to false
        /// runs HandleThemeChanged immediately, so a change made while ignoring is not lost.
        /// </summary>
        private bool _bIgnoreThemeChangedEvents = false;

        #region Construction

        /// <summary>
        /// Only stores the theme; no native legend exists until Initialize runs, so members that
        /// check _pLegend for null throw until then.
        /// </summary>
        internal ThemeLegendFrame(string name, string alias, object parent, ITheme theme) :
            base(name, alias, parent)
        {
            _theme = theme;
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the underlying data theme.
        /// </summary>
        /// <value>Theme references the data theme created from the layer.</value>
        public ITheme Theme
        {
            get { return _theme; }
        }

        #endregion

        #region internal methods

        /// <summary>
        /// The order matters: the legend is chosen and assigned to _pLegend, then base.Regenerate
        /// runs, then the rows object is built, then labels are synced, and the theme is subscribed
        /// last. Ranged, individual-value and both label themes also get an AllOthers row; pie,
        /// bar, graduated-symbol and dot-density themes do not, so AllOthersRow throws for them.
        /// </summary>
        internal override void Initialize()
        {
            // Create the legend.
            if (_theme is RangedTheme)
            {
                RangedTheme r = _theme as RangedTheme;
                _pThemeLegend = new mThemeLegend(_pLegendDoc, _pViewDoc, r.InternalTheme);
                _AllOthersLegendRow = new AllOthersLegendFrameRow(_theme, this);
                _mMasterLegend = r.InvisibleLegend;
            }
            else if (_theme is IndividualValueTheme)
            {
                IndividualValueTheme iv = _theme as IndividualValueTheme;
                _pThemeLegend = new mThemeLegend(_pLegendDoc, _pViewDoc, iv.InternalTheme);
                _AllOthersLegendRow = new AllOthersLegendFrameRow(_theme, this);
                _mMasterLegend = iv.InvisibleLegend;
            }
            else if (_theme is PieTheme)
            {
                PieTheme p = _theme as PieTheme;
                // Pie and bar legends are built with the application object as an extra first
                // argument; the other theme types use the three-argument constructor.
                _pThemeLegend = new mThemeLegend(Session.InternalCurrent.GetInternalApp(),_pLegendDoc, _pViewDoc, p.InternalTheme);
                _mMasterLegend = p.InvisibleLegend;
            }
            else if (_theme is BarTheme)
            {
                BarTheme b=_theme as BarTheme;
                _pThemeLegend = new mThemeLegend(Session.InternalCurrent.GetInternalApp(),_pLegendDoc, _pViewDoc, b.InternalTheme);
                _mMasterLegend = b.InvisibleLegend;
            }
            else if (_theme is GraduatedSymbolTheme)
            {
                GraduatedSymbolTheme g = _theme as GraduatedSymbolTheme;
                _pThemeLegend = new mThemeLegend(_pLegendDoc, _pViewDoc, g.InternalTheme);
                _mMasterLegend = g.InvisibleLegend;
            }
            else if (_theme is DotDensityTheme)
            {
                DotDensityTheme d = _theme as DotDensityTheme;
                _pThemeLegend = new mThemeLegend(_pLegendDoc, _pViewDoc, d.InternalTheme);
                _mMasterLegend = d.InvisibleLegend;
            }
            else if (_theme is RangedLabelTheme)
            {
                RangedLabelTheme r = _theme as RangedLabelTheme;
                _pThemeLegend = new mThemeLegend(_pLegendDoc, _pViewDoc, r.InternalTheme);
                _AllOthersLegendRow = new AllOthersLegendFrameRow(_theme, this);
                _mMasterLegend = r.InvisibleLegend;
            }
            else if (_theme is IndividualValueLabelTheme)
            {
                IndividualValueLabelTheme r = _theme as IndividualValueLabelTheme;
                _pThemeLegend = new mThemeLegend(_pLegendDoc, _pViewDoc, r.InternalTheme);
                _AllOthersLegendRow = new AllOthersLegendFrameRow(_theme, this);
                _mMasterLegend = r.InvisibleLegend;
            }
            else
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.InvalidThemeType"));

            // Any theme type not matched above throws before this point, so _pLegend stays null
            // and the frame remains unconnected.
            _pLegend = _pThemeLegend;

            // Create the rows object.
            base.Regenerate();

            // The base Regenerate above does not run this class's override, so the master legend
            // is not recalculated during Initialize. SyncLabels then copies the master's current
            // labels over the generated ones.
            _rows = new LegendFrameRows(this);
            SyncLabels();

            // ReleaseResources removes this handler. Removal with a new delegate instance works
            // because C# delegate equality compares the target object and the method.
            _theme.ThemeChanged += new ThemeChangedEventHandler(LegendFrame_ThemeChanged);
        }

        internal override void ReleaseResources()
        {
            // Base cleanup runs first, then the theme subscription is dropped so the theme no
            // longer calls back into a released frame.
            base.ReleaseResources();
            _theme.ThemeChanged -= new ThemeChangedEventHandler(LegendFrame_ThemeChanged);
        }

        #endregion

        #region public methods

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        /// <include file='TeltaTro.Doc.Shared.xml' path='MI_DOC/MI_METHOD[@name="ExamplesInCSharp"]/*'/>
        public override string ToString()
        {
            // Formats a localized pattern with the localized type name, the frame name and the
            // theme's own ToString text.
            return String.Format(Session.Current.Resources.GetString("TeltaTro.Mapping.Legends.ThemeLegendFrame.ToStringFormatter"),
                Session.Current.Resources.GetString("TeltaTro.Mapping.Legends.ThemeLegendFrame.Name"), Name, _theme.ToString());
        }

        /// <summary>
        /// Creates a copy of the current <see cref="TeltaTro.Mapping.Legends.ThemeLegendFrame"/>
        /// </summary>
        /// <param name="parentLegend">The legend that will parent the duplicate frame</param>
        /// <param name="theme">The theme that the duplicate frame will reference</param>
        /// <returns>A new <see cref="TeltaTro.Mapping.Legends.ThemeLegendFrame"/></returns>
        public object Clone(Legend parentLegend, ITheme theme)
        {
            // A frame with no native legend cannot be saved, so cloning requires Initialize to
            // have run.
            if (_pLegend == null)
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));

            // Serialize and deserialize the element into the new parent Legend

            XmlDocument doc = new XmlDocument();

            // The copy is made by round-tripping through XML: this frame is saved to an element in
            // a throwaway document and then loaded as a frame of parentLegend.
            LegendPersistence lp = new LegendPersistence(doc);
            XmlElement serializedFrame = lp.SaveLegendFrame(this);

            LegendLoader loader = new LegendLoader(doc, parentLegend, true);
            // The new frame refers to the theme passed in rather than this frame's theme. The last
            // argument is null here, whereas Apply passes an existing frame to load into.
            object frame = loader.LoadThemeLegendFrame(serializedFrame, parentLegend, theme, null);

            return frame;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Applies the legend frame properties to the current frame's referenced theme.
        /// </summary>
        /// <param name="frame">A ThemeLegendFrame object.</param>
        public void Apply(ThemeLegendFrame frame)
        {
            // Works in the opposite direction to what the name may suggest: the argument frame is
            // serialized and its settings are loaded into this frame.
            if (_pLegend == null)
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));

            XmlDocument doc = new XmlDocument();

            LegendPersistence lp = new LegendPersistence(doc);
            XmlElement serializedFrame = lp.SaveLegendFrame(frame);

            LegendLoader loader = new LegendLoader(doc, frame.Legend, true);

            // The parent legend argument is null and the target is this, so the saved settings and
            // frame.Theme are applied to the existing frame instead of creating a new one.
            loader.LoadThemeLegendFrame(serializedFrame, null, frame.Theme, this);
        }

        /// <summary>
        /// Indicates whether the <see cref="ThemeLegendFrame"/> ignores theme change events
        /// originating from <see cref="Theme"/>
        /// </summary>
        public bool IgnoreThemeChangedEvents
        {
            get
            {
                return _bIgnoreThemeChangedEvents;
            }
            set
            {
                // Setting false runs HandleThemeChanged even if the value was already false, so
                // assigning false also forces a refresh.
                _bIgnoreThemeChangedEvents = value;

                // If the user wants to stop ignoring events then
                // handle the theme change immediately.
                if (!_bIgnoreThemeChangedEvents)
                {
                    HandleThemeChanged();
                }
            }
        }

        /// <summary>
        /// Recalculate resolves to this class's override, so when auto-recalculation is on the
        /// master legend is recalculated as well. Invalidate and OnChanged run in every case, so a
        /// redraw and change notification happen even without a recalculation.
        /// </summary>
        private void HandleThemeChanged()
        {
            if (_autoRecalc)
            {
                Recalculate();
                _sizeChanged = true;
            }

            Invalidate();
            OnChanged();
        }

        /// <summary>
        /// Sets / gets the currency format for this ThemeLegendFrame
        /// </summary>
        public bool CurrencyFormat
        {
            get
            {
                if (_pLegend == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));

                // The visible legend is read, not the master legend; the setter keeps the two the
                // same.
                return _pLegend.Currency();
            }

            set
            {
                if (_pLegend == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));

                // Comparing with the current value avoids a needless Recalculate. For example,
                // setting true when it is already true does nothing. A real change goes to both
                // legends, so labels later synced from the master use the same format before the
                // recalculation.
                if (CurrencyFormat != value)
                {
                    _pLegend.Currency(value);
                    _mMasterLegend.Currency(value);
                    Recalculate();
                }
            }
        }

        /// <summary>
        /// Show counts alongside labels in legend.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if legend frame is unconnected.</exception>
        public bool ShowCount
        {
            get
            {
                if (_pLegend == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
                return _pLegend.ShowCount();
            }
            set
            {
                if (_pLegend == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
                // Turning counts on is rejected for object themes and dot-density themes; turning
                // them off is always accepted. The message reuses the unconnected-frame resource
                // string.
                if (value && (_theme is ObjectTheme || _theme is DotDensityTheme))
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));

                // Only the visible legend is changed here, unlike ShowEmptyRanges and
                // CurrencyFormat, which also update the master legend.
                _pLegend.ShowCount(value);
                _sizeChanged = true;

                Invalidate();
                OnChanged();
            }
        }

        /// <summary>
        /// Show ranges in legend with no object features in them
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if legend frame is unconnected.</exception>
        public bool ShowEmptyRanges
        {
            get
            {
                if (_pLegend == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
                return _pLegend.ShowEmptyRanges();
            }
            set
            {
                if (_pLegend == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));

                // Both legends get the flag so the master's label set matches what the visible
                // legend shows. The size flag is set because the row count can change.
                _pLegend.ShowEmptyRanges(value);
                _mMasterLegend.ShowEmptyRanges(value);

                _sizeChanged = true;

                Invalidate();
                OnChanged();
            }
        }

        /// <summary>
        /// Displays the frame's ranges in ascending order.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if legend frame is unconnected.</exception>
        public bool Ascending
        {
            get
            {
                if (_pLegend == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));
                return _pLegend.Ascending();
            }
            set
            {
                if (_pLegend == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));

                // Only the visible legend changes, and no size flag or invalidation follows, just
                // the change notification.
                _pLegend.Ascending(value);
                OnChanged();
            }
        }

        /// <summary>
        /// Completely regenerates a legend with up to date formatting. Regenerate the
        /// label for each frame row.
        /// <p>See also <see cref="TeltaTro.Mapping.Legends.LegendFrame.AutoRecalculate"/> </p>
        /// </summary>
        public override void Regenerate()
        {
            // Runs a full rebuild of the visible legend, then the master recalculation with true.
            // Recalculate below passes false, which gives the lighter refresh.
            base.Regenerate();
            _mMasterLegend.Recalc(true);
        }

        /// <summary>
        /// Recalculates the legend, updating the label and count for each 
        /// <see cref="TeltaTro.Mapping.Legends.LegendFrameRow">LegendFrameRow</see>
        /// </summary>
        public override void Recalculate()
        {
            // Keeps the master legend's labels and counts current alongside the visible legend's
            // recalculation.
            base.Recalculate();
            _mMasterLegend.Recalc(false);
        }

        /// <summary>
        /// Displays the mapping legend in a Windows Forms application.
        /// </summary>
        public override void Draw(Graphics graphics, Rectangle updateArea, Point drawPnt)
        {
            // Drawing an unconnected frame fails here with the frame's own message before the base
            // drawing code runs.
            if (_pLegend == null)
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));

            base.Draw(graphics, updateArea, drawPnt);
        }

        /// <summary>
        /// Does nothing before Initialize, when there is no master legend. Each label is copied
        /// with bounds updates off, and one UpdateBounds runs at the end. For example, five labels
        /// give five copies and a single bounds recalculation.
        /// </summary>
        internal void SyncLabels()
        {
            if (_mMasterLegend != null)
            {
                int count = _mMasterLegend.LabelCount();
                for (int i = 0; i < count; i++)
                    this.SyncLabel(i, false);

                _sizeChanged = true;
                UpdateBounds();
            }
        }

        /// <summary>
        /// Copies one entry's text, manual-label flag, visibility and manual-visible flag from the
        /// master legend to the same index in the visible legend. The index is used on both
        /// legends, so SyncLabels only passes values below the master's LabelCount. Passing false
        /// for updateBounds leaves the bounds recalculation to the caller.
        /// </summary>
        internal void SyncLabel(int index, bool updateBounds = true)
        {
            string s = "";
            _mMasterLegend.GetLabel(index, ref s);
            _pThemeLegend.SetLabel(index, s);
            _pThemeLegend.ManualLabel(index, _mMasterLegend.ManualLabel(index));
            _pThemeLegend.ShowLabel(index, _mMasterLegend.LabelVisible(index));
            _pThemeLegend.ManualVisible(index, _mMasterLegend.ManualVisible(index));
            if (updateBounds)
            {
                _sizeChanged = true;
                UpdateBounds();
            }
        }

        /// <summary>
        /// Gets a reference to the AllOthersLegendRow. This is a
        /// <see cref="TeltaTro.Mapping.Legends.LegendFrameRow"/> that represents
        /// all of the features that do not fit in any regular range or individual row.
        /// These features will be drawn but not represented in the legend by
        /// a range.
        /// </summary>
        public AllOthersLegendFrameRow AllOthersRow
        {
            get
            {
                // Null for theme types whose Initialize branch made no AllOthers row, so asking
                // for it on a pie, bar, graduated-symbol or dot-density frame throws.
                if (_AllOthersLegendRow == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.LegendFrame.NoAllOthersRow"));
                return _AllOthersLegendRow;
            }
        }

        #endregion

        #region events

        /// <summary>
        /// Handler subscribed in Initialize; the ignore flag is checked here rather than by
        /// unsubscribing, so the subscription stays in place while changes are ignored.
        /// </summary>
        private void LegendFrame_ThemeChanged(object sender, System.EventArgs e)
        {
            if (_bIgnoreThemeChangedEvents == true)
                return;

            HandleThemeChanged();
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Populates the serialization info object with the settings that determine this Theme.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // The layer alias and theme alias/type written here are what the deserializer uses to
            // find the theme again. Pie, bar and graduated-symbol themes are object themes.
            if (_theme is RangedTheme)
            {
                RangedTheme r = _theme as RangedTheme;
                info.AddValue("LayerAlias", r.Layer.Alias);
            }
            else if (_theme is IndividualValueTheme)
            {
                IndividualValueTheme iv = _theme as IndividualValueTheme;
                info.AddValue("LayerAlias", iv.Layer.Alias);
            }
            else if (_theme is ObjectTheme)
            {
                ObjectTheme rt = _theme as ObjectTheme;
                info.AddValue("LayerAlias", rt.Layer.Alias);
            }
            else if (_theme is DotDensityTheme)
            {
                DotDensityTheme d = _theme as DotDensityTheme;
                info.AddValue("LayerAlias", d.Layer.Alias);
            }
            else if (_theme is RangedLabelTheme)
            {
                RangedLabelTheme r = _theme as RangedLabelTheme;
                // Label themes are also cast to LabelModifier so the alias of their Parent can be
                // stored. The deserializer reads LabelSourceAlias only when the layer turns out to
                // be a LabelLayer.
                LabelModifier l = _theme as LabelModifier;
                info.AddValue("LayerAlias", r.Layer.Alias);
                info.AddValue("LabelSourceAlias", l.Parent.Alias);
            }
            else if (_theme is IndividualValueLabelTheme)
            {
                IndividualValueLabelTheme r = _theme as IndividualValueLabelTheme;
                LabelModifier l = _theme as LabelModifier;
                info.AddValue("LayerAlias", r.Layer.Alias);
                info.AddValue("LabelSourceAlias", l.Parent.Alias);
            }

            info.AddValue("ThemeAlias", _theme.Alias);
            // The runtime type is stored as a Type value. The deserializer compares it with an
            // existing frame's theme type to decide whether that frame can be reused.
            info.AddValue("ThemeType", _theme.GetType());

            // Redirects deserialization to ThemeLegendFrameDeserializer, so the result is a frame
            // found or created in a live map rather than a detached new instance.
            info.SetType(typeof(ThemeLegendFrameDeserializer));
        }

        /// <summary>
        /// Populates the ThemeLegendFrame with the given serialization info.
        /// </summary>
        public override void SetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base state is restored first. The "Xml" entry is then parsed as a single XML node,
            // with the XmlResolver set to null so no external resources are fetched while reading
            // it.
            base.SetObjectData(info, context);

            string serializedKey = "";
            XmlDocument doc = new XmlDocument();

            serializedKey = info.GetString("Xml");
            System.IO.StringReader strReader = new System.IO.StringReader(serializedKey);
            System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(strReader);
            xmlReader.XmlResolver = null;

            XmlNode node = doc.ReadNode(xmlReader);

            LegendLoader loader = new LegendLoader(doc, ParentLegend, true);
            // Passing this as the target loads the XML state into the existing frame.
            // AutoRecalculate is assigned after loading, so the stored value is what remains.
            loader.LoadThemeLegendFrame(node, ParentLegend, _theme, this);

            AutoRecalculate = info.GetBoolean("AutoRecalculate");
        }

        #endregion
    }

    /// <summary>
    /// Stands in for ThemeLegendFrame during deserialization and hands back a frame attached to a
    /// live map's legend through IObjectReference.
    /// </summary>
    [Serializable]
    sealed internal class ThemeLegendFrameDeserializer : IObjectReference, ISerializable
    {
        private ThemeLegendFrame _frame;

        /// <summary>
        /// Resolves the map by alias, then the legend, then the theme, and throws
        /// SerializationException naming the frame and the missing alias at the first lookup that
        /// fails.
        /// </summary>
        ThemeLegendFrameDeserializer(SerializationInfo info, StreamingContext context)
        {
            string mapAlias = info.GetString("MapAlias");
            string layerAlias = info.GetString("LayerAlias");
            string legendAlias = info.GetString("LegendAlias");
            string themeAlias = info.GetString("ThemeAlias");
            Type themeType = (Type)info.GetValue("ThemeType", typeof(Type));
            string frameName = info.GetString("FrameName");
            string frameAlias = info.GetString("FrameAlias");

            Map map = Session.Current.MapFactory[mapAlias];

            if (map == null)
            {
                throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LegendFrameMapNotFound", frameAlias, mapAlias));
            }

            Legend legend = map.Legends[legendAlias];
            if (legend == null)
            {
                throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LegendFrameLegendNotFound", frameAlias, legendAlias));
            }

            TeltaTro.Mapping.Thematics.ITheme theme = null;
            // The three layer checks run in order, and a later match overwrites theme. For an
            // ObjectThemeLayer the layer's single Theme is used and themeAlias is ignored.
            ObjectThemeLayer objLayer = map.Layers[layerAlias] as ObjectThemeLayer;
            if (objLayer != null)
                theme = objLayer.Theme;

            FeatureLayer featureLayer = map.Layers[layerAlias] as FeatureLayer;
            if (featureLayer != null)
                theme = featureLayer.Modifiers[themeAlias] as TeltaTro.Mapping.Thematics.ITheme;

            LabelLayer labelLayer = map.Layers[layerAlias] as LabelLayer;
            if (labelLayer != null)
            {
                // Read only in this branch; GetString throws if the entry was not written, which
                // is why GetObjectData adds it only for label themes.
                string labelSourceAlias = info.GetString("LabelSourceAlias");
                theme = labelLayer.Sources[labelSourceAlias].Modifiers[themeAlias] as TeltaTro.Mapping.Thematics.ITheme;
            }

            // Reached when no layer kind matched or the alias lookup returned something that is
            // not an ITheme.
            if (theme == null)
            {
                throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LegendFrameThemeNotFound", frameAlias, themeAlias));
            }

            // Get the frame
            _frame = legend.Frames[frameAlias] as ThemeLegendFrame;
            // A frame with the same alias is reused only if its theme has the stored alias and
            // exact type. For example, an existing frame "F" whose theme alias is "A" while "B"
            // was stored is removed, and a new frame for the resolved theme is appended in its
            // place.
            if (_frame == null)
            {
                _frame = LegendFrameFactory.CreateThemeLegendFrame(frameName, frameAlias, theme);
                legend.Frames.Append(_frame);
            }
            else if (_frame != null)
            {
                if (!(string.Equals(_frame.Theme.Alias, themeAlias) && _frame.Theme.GetType() == themeType))
                {
                    // if it doesn't match, remove the one we found and build a new one
                    legend.Frames.Remove(_frame);
                    _frame = null;
                    _frame = LegendFrameFactory.CreateThemeLegendFrame(frameName, frameAlias, theme);
                    legend.Frames.Append(_frame);
                }
            }

            // Whether reused or new, the frame then loads the serialized XML settings into itself.
            _frame.SetObjectData(info, context);
        }

        #region IObjectReference Members

        Object IObjectReference.GetRealObject(StreamingContext context)
        {
            // The formatter replaces this deserializer with the returned frame, so callers receive
            // the live ThemeLegendFrame.
            return _frame;
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Writes nothing; instances of this type exist only to resolve a frame while
        /// deserializing.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        #endregion
    }
}
