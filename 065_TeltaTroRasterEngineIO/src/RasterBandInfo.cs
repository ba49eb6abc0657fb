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
        public double NullValue { get; set; }
        public bool IsDecimalsRestricted { get; set; }
        public uint DecimalPrecision { get; set; }
        public bool IsTransformRequired { get; set; }
        public double Scale { get; set; }
        public double Offset { get; set; }
        public bool IsClipped { get; set; }
        public double ClipMin { get; set; }
        public double ClipMax { get; set; }
        public EncodingType EncodingType { get; set; }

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
            NullValue = props.dNullValue;
            IsDecimalsRestricted = props.bRestrictDecimals;
            DecimalPrecision = props.nMaxDecimals;
            IsTransformRequired = props.bTransform;
            Scale = props.dScale;
            Offset = props.dOffset;
            IsClipped = props.bClip;
            ClipMin = props.dClipMin;
            ClipMax = props.dClipMax;
            EncodingType = props.nPredictiveEncoding;
        }
    }
}
