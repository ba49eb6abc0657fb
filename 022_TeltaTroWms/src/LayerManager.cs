#region Using directives

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using System.Collections;
using TeltaTro.Mapping;
using TeltaTro.Engine;
using System.Data.Common;
using TeltaTro.Data;
using TeltaTro.Geometry;

#endregion

namespace TeltaTro.Wms
{
    /// <summary>
    /// Represents a single layer node in the layer tree structure
    /// defined by the configuration file.
    /// </summary>
    internal class LayerDefinition
    {
        /// <summary>
        /// The parent layer
        /// </summary>
        private LayerDefinition _parent;

        /// <summary>
        /// The human readable name for the layer.
        /// </summary>
        private string _nameString;
        /// <summary>
        /// The human readable title.
        /// </summary>
        private string _titleString;
        /// <summary>
        /// The human readable abstract description.
        /// </summary>
        private string _abstractString;

        /// <summary>
        /// Describes the styles associated with this layer.
        /// </summary>
        private StyleDefinition[] _styleSet;

        /// <summary>
        /// List of CRSs (UVFs) that all styles are valid for.
        /// </summary>
        private string[] _srsList;

        /// <summary>
        /// The child layers for this layer.
        /// </summary>
        private LayerDefinition[] _layerList;

        /// <summary>
        /// The SQL select string of the layer.
        /// </summary>
        private string _layerString;
        /// <summary>
        /// The table Alias for tables with SQLSELECT
        /// </summary>
        private string _tableAlias;

        /// <summary>
        /// The bounds of the layer.
        /// </summary>
        private Envelope _bounds;

        /// <summary>
         /// Attribution of the layer. Contains a title and a URl pointing to a website.
        /// </summary>
        private Attribution _attribution;

        /// <summary>
        /// Provides a URL to a document giving additional metadata about this
        /// particular layer.
        /// </summary>
        private Metadata[] _metadatas;

        /// <summary>
        /// Provides a URL to a document for up to five prioritized lists showing 
        /// which features are found at this particular location on the map.
        /// </summary>
        private FeatureList[] _featureLists;

        /// <summary>
        /// Keywords with vocab that are describing the map. Each of these values are classified. 
        /// The presence of this element is optional.
        /// </summary>
        private WMSKeyWord[] _keywordListWithVocab;

        /// <summary>
        /// The minimum scale at which it is appropriate to display this map. This element is optional.
        /// </summary>
        private Double _minScaleDenominator;

        /// <summary>
        /// The maximum scale at which it is appropriate to display this map.. This element is optional.
        /// </summary>
        private Double _maxScaleDenominator;

    

        /// <summary>
        /// The parent layer.
        /// </summary>
        public LayerDefinition Parent
        {
            get { return _parent; }
        }

        /// <summary>
        /// The human readable name of the layer.
        /// </summary>
        public string Name
        {
            get { return _nameString; }
            // Setters in this class trim surrounding whitespace and keep null as null.
            set { _nameString = value == null ? null : value.Trim(); }
        }

        /// <summary>
        /// the human readable title of the layer.
        /// </summary>
        public string Title
        {
            get { return _titleString; }
            // Title is required, so assigning null throws.
            set
            {
                if (value == null)
                    throw new ConfigurationException(WmsResourceManager.GetString("LayerMissingName"));
                _titleString = value == null ? null : value.Trim();

            }
        }

        /// <summary>
        /// the human readable abstract description of the layer.
        /// </summary>
        public string Abstract
        {
            get { return _abstractString; }
            set { _abstractString = value == null ? null : value.Trim(); }
        }

        /// <summary>
        /// True when the layer can be asked for features through a GetFeatureInfo
        /// request.
        /// </summary>
        public bool IsQueryable
        {
            get { return _queryable; }
            set { _queryable = value; }
        }

        /// <summary>
        /// The styles supported by the layer.
        /// </summary>
        public StyleDefinition[] StyleSet
        {
            // Returns the parent's effective styles followed by this layer's own. The recursion
            // makes the set cumulative down the tree, and a new array is built on every read.
            get
            {
                if (_parent != null)
                {
                    // When either side is empty, the other array is returned as is, without
                    // copying.
                    if (_parent.StyleSet == null || _parent.StyleSet.Length == 0)
                        return _styleSet;
                    else
                    {
                        if (_styleSet == null || _styleSet.Length == 0)
                            return _parent.StyleSet;
                        else
                        {
                            ArrayList setCollection = new ArrayList(_parent.StyleSet);
                            foreach (StyleDefinition style in _styleSet)
                                setCollection.Add(style);
                            return (StyleDefinition[])setCollection.ToArray(typeof(StyleDefinition));
                        }
                    }
                }
                else
                    return _styleSet;
            }
            set { _styleSet = value; }
        }

        /// <summary>
        /// The coordinate reference system supported by the layer.
        /// </summary>
        public string[] SrsList
        {
            get { return _srsList; }
            set { _srsList = value; }
        }

        /// <summary>
        /// List of child layers.
        /// </summary>
        public LayerDefinition[] LayerList
        {
            get { return _layerList; }
            set { _layerList = value; }
        }

        /// <summary>
        /// The sql string for the layer.
        /// </summary>
        public string LayerString
        {
            get { return _layerString; }
            set { _layerString = value == null ? null : value.Trim(); }
        }
        /// <summary>
        /// The table alias for tabled formed with sql string
        /// </summary>
        internal string TableAlias
        {
            get { return _tableAlias; }
            set { _tableAlias = value == null ? null : value.Trim(); }
        }
        /// <summary>
        /// Determines the bounds of the layer.
        /// </summary>
        public Envelope Bounds
        {
            // A layer with an SQL string uses its configured bounds. Any other layer is treated as
            // a group whose bounds are the WGS84 merge of its children, computed on each read.
            get 
            {
                if (_layerString != null)
                    return _bounds;
                Envelope Env = new Envelope(Session.Current.CoordSysFactory.CreateLongLat(DatumID.WGS84), new DRect());
                IEnvelopeEdit envelopeEditor = Env.GetEnvelopeEditor();
                envelopeEditor.InitForMerging();


                // Iterate layer collection and merge with envelope
                foreach (LayerDefinition Ldefinition in _layerList)
                    envelopeEditor.Merge(Ldefinition.Bounds);

                // Commit and return

                    Env.EditingComplete();

                return Env;
            }
            set { _bounds = value; }
        }

        /// <summary>
        /// The attribution of the layer
        /// </summary>
        public Attribution LayerAttribution
        {
            get { return _attribution; }
            set { _attribution = value; }
        }
        /// <summary>
        /// Document with detailed metadata of the layer
        /// </summary>
        public Metadata[] Metadatas
        {
            get { return _metadatas; }
            set { _metadatas = value; }
        }

        /// <summary>
        /// URL for up to five prioritized lists of features at a point
        /// </summary>
        public FeatureList[] FeatureLists
        {
            get { return _featureLists; }
            set { _featureLists = value; }
        }

        /// <summary>
        /// Keywords that are describing the map. Each of these values are classified. 
        /// The presence of this element is optional.
        /// writing to this sets the keywords and vocab
        /// </summary>
        public string[] Keywords
        {
            // Setting this replaces the list with keywords that have no vocabulary. Null clears
            // it.
            set
            {
                string[] array = value;
                KeywordListWithVocab = null;
                if (array != null)
                {
                    List<WMSKeyWord> wmsKeyWordList = new List<WMSKeyWord>();
                    foreach (string keyword in array)
                    {
                        WMSKeyWord wmsKeyWord = new WMSKeyWord(keyword);
                        wmsKeyWordList.Add(wmsKeyWord);
                    }
                    KeywordListWithVocab = wmsKeyWordList.ToArray();
                }
            }

            get
            {
                if (KeywordListWithVocab != null)
                {
                    List<string> arrayOutput = new List<string>();
                    foreach (WMSKeyWord keywordIn in KeywordListWithVocab)
                        arrayOutput.Add(keywordIn.ToString());
                    return arrayOutput.ToArray();
                }
                return null;
            }
        }

        /// <summary>
        /// A Set of classified keyWords, with optional vocabulary
        /// </summary>
        public WMSKeyWord[] KeywordListWithVocab
        {
            get { return _keywordListWithVocab; }
            set { _keywordListWithVocab = value; }
        }

        /// <summary>
        /// The minimum scale at which it is appropriate to display this map. This element is optional.
        /// </summary>
        public Double MinScaleDenominator
        {
            get { return _minScaleDenominator; }
            set { _minScaleDenominator = value; }
        }

        /// <summary>
        /// The maximum scale at which it is appropriate to display this map.. This element is optional.
        /// </summary>
		public Double MaxScaleDenominator
        {
            get { return _maxScaleDenominator; }
            set { _maxScaleDenominator = value; }
        }
    

    
		   /// <summary>
        /// Is the layer queryable?
        /// </summary>
        private bool _queryable = true;

        /// <summary>
        /// Creates a new instance and initializes the property.
        /// </summary>
        /// <param name="parent">The parent layer cannot be modified after creation.</param>
        public LayerDefinition(LayerDefinition parent)
        {
            _parent = parent;
        }
    }

    /// <summary>
    /// Represents the style node in a layer.
    /// </summary>
    internal class StyleDefinition
    {
        /// <summary>
        /// The human readable name for the style.
        /// </summary>
        private string _nameString;
        /// <summary>
        /// The human readable title.
        /// </summary>
        private string _titleString;
        /// <summary>
        /// The human readable description of the style.
        /// </summary>
        private string _abstractString;

        /// <summary>
        /// The actual style.
        /// </summary>
        private string _styleString;

        public string Name
        {
            get { return _nameString; }
            // Name, title and style string reject null and are trimmed. Equals and GetHashCode
            // rely on them being non-null.
            set
            {
                if (value == null)
                    throw new ConfigurationException(WmsResourceManager.GetString("StyleMissingName"));
                _nameString = value.Trim();
            }
        }

        public string Title
        {
            get { return _titleString; }
            set
            {
                if (value == null)
                    throw new ConfigurationException(WmsResourceManager.GetString("StyleMissingTitle"));
                _titleString = value.Trim();
            }
        }

        public string Abstract
        {
            get { return _abstractString; }
            set { _abstractString = value == null ? null : value.Trim(); }
        }

        public string StyleString
        {
            get { return _styleString; }
            set
            {
                if (value == null)
                    throw new ConfigurationException(WmsResourceManager.GetString("MissingStyleDefinition"));
                _styleString = value.Trim();
            }
        }

        /// <summary>
        /// Two styles are equal when name, title, abstract and style string all match. The abstract
        /// may be null on either side. The writer uses this equality to drop inherited parent
        /// styles.
        /// </summary>
        public override bool Equals(object o)
        {
            if (!(o is StyleDefinition))
                return false;
            StyleDefinition t = (StyleDefinition)o;
            if (t._nameString.Equals(_nameString)
                && t._titleString.Equals(_titleString)
                && string.Equals(t._abstractString, _abstractString)
                && t._styleString.Equals(_styleString))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Hashes the same four fields as Equals, so equal styles hash alike. Integer overflow
        /// wraps, since the default context is unchecked.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            hash += 37*hash + _nameString.GetHashCode();
            hash += 37*hash + _titleString.GetHashCode();
            hash += 37*hash + (_abstractString != null ? _abstractString.GetHashCode() : 0);
            hash += 37*hash + _styleString.GetHashCode();
            return hash;
        }

        /// <summary>
        /// The url for the legand.
        /// </summary>
        private Legends[] _legends;

        public Legends[] Legends
        {
            get { return _legends; }
            set { _legends = value; }
        }
    }

}
