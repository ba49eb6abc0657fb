using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

using TeltaTro.Styles;
using TeltaTro.Persistence;
using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.LegendWrapper;

namespace TeltaTro.Mapping.Legends
{
    /// <summary>
    /// A map legend frame that references a Feature Layer
    /// </summary>
    [Serializable]
    public class CartographicLegendFrame : LegendFrame, System.Runtime.Serialization.ISerializable
    {
        #region Private Fields

        /// <summary>
        /// A "%" pattern is also the default that LoadTableMetadata falls back to when no label
        /// entry exists.
        /// </summary>
        private string _rowTextSource = "%";
        private string _styleAttrColumn = "";
        private RowTextSourceType _rowTextType = RowTextSourceType.StyleNamePattern;

        private TeltaTro.LegendWrapper.mCartographicLegend _pCartographicLegend;
        private FeatureLayer _layer;
        private TeltaTro.Data.Table _table;

        #endregion

        #region metadata defaults
        // based off of tablemetadata defaults
        internal const string metaLegend = @"\Legend";
        internal const string metaTitle = @"\Title";
        internal const string metaSubTitle = @"\SubTitle";
        internal const string metaLabel = @"\Label";
        internal const string metaColumn = @"\Column";
        #endregion metadata defaults

        #region Construction

        internal CartographicLegendFrame(string name, string alias, object parent, FeatureLayer layer, string rowTextSource, RowTextSourceType rowTextSourceType) :
            base(name, alias, parent)
        {
            _layer = layer;
            this._table = layer.Table;
            _rowTextSource = rowTextSource;
            _rowTextType = rowTextSourceType;
        }

        internal CartographicLegendFrame(string name, string alias, object parent, FeatureLayer layer, string styleAttrColumn,
            string rowTextSource, RowTextSourceType rowTextSourceType) :
            base(name, alias, parent)
        {
            _layer = layer;
            this._table = layer.Table;
            _rowTextSource = rowTextSource;
            _rowTextType = rowTextSourceType;
            _styleAttrColumn = styleAttrColumn;
        }

        internal CartographicLegendFrame(string name, string alias, object parent, FeatureLayer layer) :
            base(name, alias, parent)
        {
            _layer = layer;
            this._table = layer.Table;
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the underlying feature layer.
        /// </summary>
        /// <value>Layer references the feature layer created from the layer.</value>
        internal FeatureLayer Layer
        {
            get { return _layer; }
        }

        #endregion

        #region internal methods

        internal override void Initialize()
        {
            // Replace layer name alias template wiith actual name
            if (_rowTextType == RowTextSourceType.StyleNamePattern)
            {
                // "#" is replaced once here, so the stored pattern loses the placeholder and later
                // layer renames are not reflected.
                _rowTextSource = _rowTextSource.Replace("#", _layer.Name);
            }

            // An empty style column selects the constructor overload without a style attribute
            // column.
            if (_styleAttrColumn.Length > 0)
            {
                _pCartographicLegend = new TeltaTro.LegendWrapper.mCartographicLegend(Session.InternalCurrent.GetInternalApp(),
                    _pLegendDoc, _pViewDoc, _table.InternalTable, _styleAttrColumn, _rowTextSource, (TeltaTro.LegendWrapper.eRowTextLabelBy)_rowTextType);
            }
            else
            {
                _pCartographicLegend = new TeltaTro.LegendWrapper.mCartographicLegend(Session.InternalCurrent.GetInternalApp(),
                        _pLegendDoc, _pViewDoc, _table.InternalTable, _rowTextSource, (TeltaTro.LegendWrapper.eRowTextLabelBy)_rowTextType);
            }

            // Must be assigned before Regenerate and before building the rows, which both work
            // through _pLegend.
            _pLegend = _pCartographicLegend;


            // Replace layer alias template with the actual name
            _strTitle = _strTitle.Replace("#", _layer.Name);
            _strSubTitle = _strSubTitle.Replace("#", _layer.Name);

            // Create the rows object.
            Regenerate();

            _rows = new LegendFrameRows(this);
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
            return String.Format(Session.Current.Resources.GetString("TeltaTro.Mapping.Legends.CartLegendFrame.ToStringFormatter"),
                Session.Current.Resources.GetString("TeltaTro.Mapping.Legends.CartLegendFrame.Name"), Name, _layer.ToString());
        }

        /// <summary>
        /// Creates a copy of the current <see cref="TeltaTro.Mapping.Legends.CartographicLegendFrame"/>
        /// </summary>
        /// <param name="parentLegend">The legend that will parent the duplicate frame</param>
        /// <returns>A new <see cref="TeltaTro.Mapping.Legends.CartographicLegendFrame"/></returns>
        public object Clone(Legend parentLegend)
        {
            if (_pLegend == null)
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));

            // Serialize and deserialize the element into the new parent Legend

            XmlDocument doc = new XmlDocument();

            LegendPersistence lp = new LegendPersistence(doc);
            XmlElement serializedFrame = lp.SaveLegendFrame(this);

            LegendLoader loader = new LegendLoader(doc, parentLegend, true);

            // A null target frame makes the loader build a new frame under parentLegend for the
            // same layer.
            object frame = loader.LoadCartographicLegendFrame(serializedFrame, parentLegend, _layer, null);

            return frame;
        }

        /// <summary>
        /// Populates the current <see cref="TeltaTro.Mapping.Legends.CartographicLegendFrame"/> using metadata values associated
        /// with <see cref="TeltaTro.Mapping.Legends.CartographicLegendFrame.Layer"/> 
        /// as specified by the metadata template <see cref="TeltaTro.Mapping.Legends.CartographicLegendFrame"/>.
        /// If the metadata template values are not present, the current form will not be changed.
        /// <p>Any changes made are not applied until <see cref="TeltaTro.Mapping.Legends.CartographicLegendFrame"/> is redrawn, or <see cref="TeltaTro.Mapping.Legends.CartographicLegendFrame.Recalculate"/> 
        /// is called.</p>
        /// </summary>
        public void LoadTableMetadata()
        {
            // Only the null-legend guard ties this to initialization; the metadata itself comes
            // from the table, which must be open.
            if (_pLegend == null)
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Mapping.Legend.LegendFrameNoParent"));

            // ill-named "client metadata", is actually table specific metadata that can only be
            // accessed while the table is open

            TeltaTro.Data.Metadata m = _table.TableInfo.ClientMetadata;

            // Assumes the metadata indexer gives an empty string, not null, for a missing key,
            // because Length is read below.
            string rts = m[metaLegend + metaLabel];
            string scs = m[metaLegend + metaColumn];
            string tts = m[metaLegend + metaTitle];
            string ssts = m[metaLegend + metaSubTitle];

            // Released as soon as the values are read, before the frame is changed.
            m.Dispose();

            // An empty label entry falls back to "%". The stored column value "object" means no
            // style column, as in what SaveTableMetadata writes.
            if (rts.Length == 0) rts = "%";
            if (string.Compare(scs, "object") == 0) scs = "";

            // Goes through base, so "#" is not replaced; only Initialize does that for titles.
            if (tts.Length > 0) base.Title = tts;
            if (ssts.Length > 0) base.SubTitle = ssts;

            _styleAttrColumn = scs;
            // The fields are updated but the native legend is not rebuilt; the doc comment says
            // the changes show on redraw or Recalculate.
            _rowTextSource = rts;
        }

        /// <summary>
        /// Saves the current <see cref="TeltaTro.Mapping.Legends.CartographicLegendFrame"/> properties
        /// to metadata values associated with <see cref="TeltaTro.Mapping.Legends.CartographicLegendFrame.Layer"/> 
        /// as specified by the metadata template <see cref="TeltaTro.Mapping.Legends.CartographicLegendFrame"/>.
        /// </summary>
        public void SaveTableMetadata()
        {
            // ill-named "client metadata", is actually table specific metadata that can only be
            // accessed while the table is open

            TeltaTro.Data.Metadata m = _table.TableInfo.ClientMetadata;

            // These defaults mirror what LoadTableMetadata expects: an empty label means "%", and
            // "object" means no style column.
            string rts = ""; // default;
            string scs = "object"; // default;

            // The row text source is saved only for style-name patterns; other source types store
            // an empty label.
            if (_rowTextType == RowTextSourceType.StyleNamePattern)
                rts = _rowTextSource;

            if (_styleAttrColumn.Length > 0)
                scs = _styleAttrColumn;

            // The "\Legend" key is written empty, alongside its sub-keys.
            m[metaLegend] = "";
            m[metaLegend + metaTitle] = this.Title;
            m[metaLegend + metaSubTitle] = this.SubTitle;
            m[metaLegend + metaColumn] = scs;
            m[metaLegend + metaLabel] = rts;

            m.Dispose();
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the <see cref="TeltaTro.Mapping.Legends.LegendFrame"/> title.
        /// Each occurence of a "#" character in the string is replaced with the 
        /// name of the underlying layer
        /// </summary>
        /// <value>String containing text displayed for the legend.</value>
        public override string Title
        {
            get
            {
                // Frame title that includes layer name alias template
                return base.Title;
            }
            set
            {
                // Frame title with layer name alias template replaced with layer name
                string s = base.Title;
                // The old title read above is discarded; the layer name replaces "#" before
                // storing, so the getter never returns "#".
                s = value;
                s = s.Replace("#", _layer.Name);
                base.Title = s;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="TeltaTro.Mapping.Legends.LegendFrame"/> subtitle.
        /// Each occurence of a "#" character in the string is replaced with the 
        /// name of the underlying layer
        /// </summary>
        /// <value>String containing text displayed for the legend.</value>
        public override string SubTitle
        {
            get
            {
                // Frame subtitle that includes layer name alias template
                return base.SubTitle;
            }
            set
            {
                // Frame subtitle with layer name alias template replaced with layer name
                string s = base.SubTitle;
                // The old subtitle read above is discarded; the layer name replaces "#" before
                // storing, so the getter never returns "#".
                s = value;
                s = s.Replace("#", _layer.Name);
                base.SubTitle = s;
            }
        }

        /// <summary>
        /// Gets the column used to determine the style attribute
        /// </summary>
        public string StyleAttributeColumn
        {
            get
            {
                return _styleAttrColumn;
            }
        }

        /// <summary>
        /// Gets source of the text to be displayed. Depends on <see cref="TeltaTro.Mapping.Legends.RowTextSourceType"/>
        /// </summary>
        public string RowTextSource
        {
            get
            {
                return _rowTextSource;
            }
        }

        /// <summary>
        /// Gets the <see cref="TeltaTro.Mapping.Legends.RowTextSourceType"/>
        /// </summary>
        public RowTextSourceType RowTextSourceType
        {
            get
            {
                return _rowTextType;
            }
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Populates the serialization info object with the settings that determine this layer.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Only the layer alias is added here; the deserializer looks the layer up by this
            // alias in a loaded map.
            info.AddValue("LayerAlias", _layer.Alias);
            info.SetType(typeof(CartographicLegendFrameDeserializer));
        }

        /// <summary>
        /// Populates the CartographicLegendFrame with the given serialization info.
        /// </summary>
        public override void SetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.SetObjectData(info, context);

            string serializedKey = "";
            XmlDocument doc = new XmlDocument();

            serializedKey = info.GetString("Xml");
            System.IO.StringReader strReader = new System.IO.StringReader(serializedKey);
            System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(strReader);
            // Setting XmlResolver to null stops the reader from resolving external entities or DTD
            // references in the stored XML.
            xmlReader.XmlResolver = null;

            XmlNode node = doc.ReadNode(xmlReader);

            LegendLoader loader = new LegendLoader(doc, ParentLegend, true);
            loader.LoadCartographicLegendFrame(node, ParentLegend, _layer, this);
            AutoRecalculate = info.GetBoolean("AutoRecalculate");
        }

        #endregion
    }

    [Serializable]
    sealed internal class CartographicLegendFrameDeserializer : IObjectReference, ISerializable
    {
        private CartographicLegendFrame _frame;

        CartographicLegendFrameDeserializer(SerializationInfo info, StreamingContext context)
        {
            string mapAlias = info.GetString("MapAlias");
            string layerAlias = info.GetString("LayerAlias");
            string legendAlias = info.GetString("LegendAlias");
            string frameName = info.GetString("FrameName");
            string frameAlias = info.GetString("FrameAlias");

            Map map = Session.Current.MapFactory[mapAlias];

            if (map == null)
            {
                throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LegendFrameMapNotFound", frameAlias, mapAlias));
            }

            FeatureLayer layer = map.Layers[layerAlias] as FeatureLayer;
            if (layer == null)
            {
                throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LegendFrameLayerNotFound", frameAlias, layerAlias, mapAlias));
            }

            Legend legend = map.Legends[legendAlias];
            if (legend == null)
            {
                throw new SerializationException(Session.Current.Resources.GetString("TeltaTro.Serialization.LegendFrameLegendNotFound", frameAlias, legendAlias));
            }

            // Get the frame
            _frame = legend.Frames[frameAlias] as CartographicLegendFrame;
            if (_frame == null)
            {
                _frame = LegendFrameFactory.CreateCartographicLegendFrame(frameName, frameAlias, layer);
                legend.Frames.Append(_frame);
            }
            else if (_frame != null)
            {
                // An existing frame is reused only if it already refers to the same layer
                // instance; otherwise it is replaced under the same alias.
                if (_frame.Layer != layer)
                {
                    // if it doesn't match, remove the one we found and build a new one
                    legend.Frames.Remove(_frame);
                    _frame = null;
                    _frame = LegendFrameFactory.CreateCartographicLegendFrame(frameName, frameAlias, layer);
                    legend.Frames.Append(_frame);
                }
            }

            // The frame's state is filled in after it is attached to the legend, so the loader
            // sees ParentLegend.
            _frame.SetObjectData(info, context);
        }

        #region IObjectReference Members

        Object IObjectReference.GetRealObject(StreamingContext context)
        {
            return _frame;
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Empty on purpose: this type only exists while reading and is never written itself.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
        #endregion
    }
}
