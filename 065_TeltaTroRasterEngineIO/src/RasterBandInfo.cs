using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Properties of one band of a field, copied from the native band properties.
    /// </summary>
    public class RasterBandInfo
    {
        public RasterBandType BandType { get; set; }
        public string Name { get; set; }
        public string XMLMetaData { get; set; }
        public TeltaTroUnitCode TeltaTroUnits { get; set; }
        public RasterBandDataType DataType { get; set; }
        public RasterBandDataType StoreDataType { get; set; }
        public bool DiscreteValue { get; set; }
        public NullType NullValueType { get; set; }
        public Variant NullValue { get; set; }
        public bool IsDecimalsRestricted { get; set; }
        public int DecimalPrecision { get; set; }
        public bool IsTransformRequired { get; set; }
        public double Scale { get; set; }
        public double Offset { get; set; }
        public bool IsClipped { get; set; }
        public Variant ClipMin { get; set; }
        public Variant ClipMax { get; set; }
        public EncodingType EncodingType { get; set; }
        public RasterBandInfoState<FinalDataState> FinalState { get; private set; }

        /// <summary>
        /// The kind of value the band holds (concrete, component of another band, table field),
        /// which the native properties give as the band type.
        /// </summary>
        public RasterBandType BandValueType
        {
            get { return BandType; }
        }

        internal RasterBandInfo(RasterBandProps props)
        {
            BandType = props.nType;
            Name = props.sName;
            XMLMetaData = props.sXMLMetaData;
            TeltaTroUnits = props.nUnitCode;
            DataType = props.nDataType;
            StoreDataType = props.nStoreDataType;
            DiscreteValue = props.bDiscreteValue;
            NullValueType = props.nNullValueType;
            NullValue = new Variant(props.dNullValue);
            IsDecimalsRestricted = props.bRestrictDecimals;
            DecimalPrecision = (int)props.nMaxDecimals;
            IsTransformRequired = props.bTransform;
            Scale = props.dScale;
            Offset = props.dOffset;
            IsClipped = props.bClip;
            ClipMin = new Variant(props.dClipMin);
            ClipMax = new Variant(props.dClipMax);
            EncodingType = props.nPredictiveEncoding;
            var state = props.DataState;
            FinalState = new RasterBandInfoState<FinalDataState>((FinalDataState)state.nBandType, (FinalDataState)state.nBandName, (FinalDataState)state.nXMLMetaData,
                (FinalDataState)state.nUnits, (FinalDataState)state.nDataType, (FinalDataState)state.nStoreDataType, (FinalDataState)state.nDiscreteValue,
                (FinalDataState)state.nNullValueType, (FinalDataState)state.nNullValue, (FinalDataState)state.nRestrictDecimals, (FinalDataState)state.nDecimalPrecision,
                (FinalDataState)state.nTransform, (FinalDataState)state.nScale, (FinalDataState)state.nOffset, (FinalDataState)state.nClip,
                (FinalDataState)state.nClipMin, (FinalDataState)state.nClipMax, (FinalDataState)state.nEncodingType);
        }
    }
}
