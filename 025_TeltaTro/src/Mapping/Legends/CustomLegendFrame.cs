using System;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using TeltaTro.LegendWrapper;
using TeltaTro.StylesWrapper;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// This type supports the product infrastructure and is not intended to be used directly from your code.
	/// </summary>
	[Serializable]
	internal class CustomLegendFrame : LegendFrame, System.Runtime.Serialization.ISerializable
	{
		private TeltaTro.LegendWrapper.mCustomLegend _pCustomLegend;
		private CustomLegendFrameRow[] _legendRows;
		private bool _bSingleSwatchColumn = false;
		private bool _bSquareSwatchWidth = false;

        #region Construction

		/// <summary>
		/// This constructor is supplied to support the product infrastructure and is not intended to be used directly from your code.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="alias"></param>
		/// <param name="parent"></param>
		/// <param name="legendRows"></param>
		internal CustomLegendFrame(string name, string alias, object parent, CustomLegendFrameRow[] legendRows) :
            base(name, alias, parent)
        {
			_legendRows = legendRows;
		}

        /// <summary>
        /// This constructor is supplied to support the product infrastructure and is not intended to be used directly from your code.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="alias"></param>
        /// <param name="parent"></param>
        /// <param name="legendRows"></param>
        /// <param name="singleLegendStyleSampleColumn"></param>
        /// <param name="squareLegendStyleSample"></param>
        internal CustomLegendFrame(string name, string alias, object parent, CustomLegendFrameRow[] legendRows, bool singleLegendStyleSampleColumn, bool squareLegendStyleSample) :
            base(name, alias, parent)
        {
            _legendRows = legendRows;
            _bSingleSwatchColumn = singleLegendStyleSampleColumn;
            _bSquareSwatchWidth = squareLegendStyleSample;
        }

        #endregion

        #region properties

        /// <summary>
        /// Setting the rows re-runs Initialize at once, which builds a new native legend and a new
        /// rows object.
        /// </summary>
        internal CustomLegendFrameRow[] LegendRows
        {
            set
            {
                _legendRows = value;
                Initialize();
            }
        }

        #endregion

        #region internal methods

        internal override void Initialize()
        {
            // Labels and styles are parallel arrays: index i in both comes from row i. A null row
            // array throws here, while an empty one gives a legend with no rows.
            int count = _legendRows.Length;
            mAllStyle[] styles = new mAllStyle[count];
            string[] labels = new string[count];
            for (int i = 0; i < count; i++)
            {
                labels[i] = _legendRows[i].Text;
                styles[i] = new mAllStyle();
                // Each row's style fills a freshly created native style object, so there is one
                // style object per row.
                _legendRows[i].Style.GetmAllStyle(styles[i]);
            }

            _pCustomLegend = new mCustomLegend(
                Session.InternalCurrent.GetInternalApp(),
                _pLegendDoc,
                _pViewDoc,
                styles,
                labels,
                count,
                _bSingleSwatchColumn,
                _bSquareSwatchWidth);
            // Must be assigned before Regenerate and before building the rows, which both work
            // through _pLegend.
            _pLegend = _pCustomLegend;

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
            return String.Format(Session.Current.Resources.GetString("TeltaTro.Mapping.Legends.CustomLegendFrame.ToStringFormatter"),
                Session.Current.Resources.GetString("TeltaTro.Mapping.Legends.CustomLegendFrame.Name"), Name);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Populates the serialization info object with the settings that determine this layer.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("SingleSwatchColumn", _bSingleSwatchColumn);
            info.AddValue("SquareSwatchWidth", _bSquareSwatchWidth);
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            int count = _legendRows.Length;
            // Each row is written into one stream in row order, and RowCount records how many
            // objects were written, so a reader can read them back in sequence.
            info.AddValue("RowCount", count);
            for (int i = 0; i < count; i++)
                bf.Serialize(ms, _legendRows[i]);
            info.AddValue("Rows", ms);
            ms = null;
            bf = null;
            info.SetType(typeof(CustomLegendFrameDeserializer));
        }

        /// <summary>
        /// Populates the CartographicLegendFrame with the given serialization info.
        /// </summary>
        public override void SetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.SetObjectData(info, context);

            string serializedKey = "";
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

            serializedKey = info.GetString("Xml");
            System.IO.StringReader strReader = new System.IO.StringReader(serializedKey);
            System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(strReader);
            xmlReader.XmlResolver = null;

            System.Xml.XmlNode node = doc.ReadNode(xmlReader);

            TeltaTro.Persistence.LegendLoader loader = new TeltaTro.Persistence.LegendLoader(doc, ParentLegend, true);
            loader.LoadCustomLegendFrame(node, ParentLegend, this);
            // Read after the loader has run, so the stored AutoRecalculate setting is the final
            // value.
            AutoRecalculate = info.GetBoolean("AutoRecalculate");
        }
        #endregion
	}
}
