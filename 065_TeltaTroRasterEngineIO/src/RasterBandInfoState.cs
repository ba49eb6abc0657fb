/*
 * Records one value of T for each band property, covering name, metadata, units, data and storage
 * types, null handling, decimal precision, scale and offset, clipping and encoding. T is limited
 * to value types that implement IConvertible, which lets the same shape carry different kinds of
 * per-property state. Unlike RasterFieldInfoState, nothing here checks which T is used at runtime.
 * Every property has a private setter and is assigned only in the constructor, so an instance
 * cannot change after it is built.
 */
using System;
namespace TeltaTro.RasterEngine.IO
{
	public class RasterBandInfoState<T> where T: struct, IConvertible
	{
		public T BandType{ get; private set;}
		public T BandName{ get; private set;}
		public T XMLMetaData{ get; private set;}
        public T TeltaTroUnits { get; private set; }
        public T DataType { get; private set; }
        public T StoreDataType { get; private set; }
        public T DiscreteValue { get; private set; }
        public T NullValueType { get; private set; }
        public T NullValue { get; private set; }
        public T IsDecimalsRestricted { get; private set; }
        public T DecimalPrecision { get; private set; }
		public T IsTransformRequired{ get; private set;}
		public T Scale { get; private set;}
		public T Offset { get; private set;}
		public T IsClipped { get; private set;}
		public T ClipMin { get; private set;}
		public T ClipMax { get; private set;}
		public T EncodingType { get; private set;}

        /// <summary>
        /// Every parameter is optional, so callers name only the properties they care about. Each
        /// one left out gets default(T), which is the zero member when T is an enum.
        /// </summary>
        public RasterBandInfoState(
			T  bandType = default(T),
			T  bandName = default(T),
			T  xmlMetaData = default(T),
            T teltaTroUnits = default(T),
            T  dataType = default(T),
            T  storeDataType = default(T),
            T  discreteValue = default(T),
            T  nullValueType = default(T),
            T  nullValue = default(T),
            T isDecimalsRestricted = default(T),
            T  decimalPrecision = default(T),
            T  isTransformRequired = default(T),
            T  scale = default(T),
            T  offset = default(T),
            T  clip = default(T),
            T  clipMin = default(T),
            T  clipMax = default(T),
            T  encodingType = default(T))
		{
			BandType = bandType;
			BandName = bandName;
			XMLMetaData = xmlMetaData;
            TeltaTroUnits = teltaTroUnits;
            DataType = dataType;
			StoreDataType = storeDataType;
			DiscreteValue = discreteValue;
            NullValueType = nullValueType;
            NullValue = nullValue;
            IsDecimalsRestricted = isDecimalsRestricted;
			DecimalPrecision = decimalPrecision;
			IsTransformRequired = isTransformRequired;
			Scale = scale;
			Offset = offset;
			// The constructor parameter is named clip, and it is stored in IsClipped.
			IsClipped = clip;
			ClipMin = clipMin;
			ClipMax = clipMax;
			EncodingType = encodingType;
		}
	}
}
