/*
 * Turns a wrapped AllType value into a managed object by switching on its ALLTYPE_TYPE tag.
 * GetValue is the central dispatcher. Scalar tags are read into a typed local through the matching
 * AllTypeTo... call and then boxed. Object, style, raster info, grid info and WMS tags go to the
 * Get... helpers, and each helper re-checks the tag and returns null on a mismatch.
 * GetFeatureGeometry passes the extracted geometry and its coordinate system to
 * FeatureGeometryFromMGeoObject. GetValues applies GetValue item by item to fill an array the
 * caller supplies, and all methods are static.
 */
using System;
using TeltaTro.AllTypeWrapper;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.CoordSysWrapper;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Engine;
using TeltaTro.Styles;
using TeltaTro.StylesWrapper;
using TeltaTro.RasterWrapper;
using TeltaTro.Raster;
using TeltaTro.Wms;
using TeltaTro.UtilityWrapper;
using AllType = TeltaTro.AllTypeWrapper.AllType;

namespace TeltaTro.Engine
{
    /// <summary>
    /// AllTypeToObject provides methods to convert an mAllType to a .NET type
    /// such as an int or a string.
    /// </summary>
    /// <remarks>
    /// <para>An .NET object obtained from AllTypeToObject retains information
    /// that allows it to be associated with an instance of an <see cref="TeltaTro.Data.FeatureGeometry"/>. </para>
    /// <para>An .NET object obtained from  AllTypeToObject retains
    /// information that allows it to be associated with an instance of
    /// an <see cref="TeltaTro.Data.Column"/>.</para>
    /// <para>AllTypeToObject provides
    /// access to bulk conversions of an array of mAllType to a collection
    /// of objects.</para>
    /// </remarks>
    internal class AllTypeToObject
    {
        /// <summary>
        /// Private so that no instance can be created; every method is called through the type.
        /// </summary>
        private AllTypeToObject()
        {
            //For FXCop - should not have public ctor with only statics
        }
        /// <summary>
        /// Convert MIAPI mGeoObject to FeatureGeometry 
        /// It uses the coordinate system of the source.
        /// </summary>
        internal static FeatureGeometry FeatureGeometryFromMGeoObject(mGeoObject wrappedGeoObj, mCoordSys wrappedCSys)
        {
            // A null geometry or a null coordinate system gives a null result rather than an
            // exception, so GetFeatureGeometry can pass on whatever the AllType produced.
            if (wrappedGeoObj == null)
                return null;

            if (wrappedCSys == null)
                return null;

            // The geometry is created in a CoordSys built from the source's own coordinate system,
            // so the result keeps the source's coordinate system.
            CoordSys coordSys = new CoordSys(wrappedCSys);
            if (coordSys == null)
                return null;

            FeatureGeometry feature = null;
            try
            {
                // An object of type mObjNone carries no geometry, so feature stays null and
                // nothing is built.
                if (wrappedGeoObj.Type() != eObjectType.mObjNone)
                    feature = FeatureGeometry.CreateFeatureGeometry(coordSys, wrappedGeoObj, false);
            }
            catch (NotImplementedException)
            {
                // A geometry kind that CreateFeatureGeometry does not implement raises
                // NotImplementedException, which is caught here so the conversion returns null.
                feature = null;
            }
            return feature;
        }


        internal static FeatureGeometry GetFeatureGeometry(AllType allt)
        {
            FeatureGeometry value = null;

            // Only an ALLTYPE_OBJECT tag is converted and any other tag returns null, so callers
            // need not check the type first.
            if (allt.Type == ALLTYPE_TYPE.ALLTYPE_OBJECT)
            {
                mGeoObject geoObj=null;
                mCoordSys csys=null;
                // Both outputs start as null and are filled by reference; if either one stays
                // null, FeatureGeometryFromMGeoObject returns null.
                allt.AllTypeToGeoObject(ref geoObj, ref csys);

                value = FeatureGeometryFromMGeoObject(geoObj, csys);
            }
            return value;
        }

        internal static Style GetStyle(AllType allt)
        {
            Style value = null;

            if (allt.Type == ALLTYPE_TYPE.ALLTYPE_STYLE)
            {
                mAllStyle AllStyle=null;
                // AllStyle starts as null and stays null when the conversion yields nothing, and
                // in that case the method returns null.
                allt.AllTypeToStyle(ref AllStyle);

                if (AllStyle != null)
                {
                    // All sub-styles are fetched first; the pattern of which ones are non-null
                    // decides the concrete Style class below.
                    mAreaStyle AreaStyle = AllStyle.GetAreaStyle();
                    mPen LineStyle = AllStyle.GetLineStyle();
                    mTextStyle TextStyle = AllStyle.GetTextStyle();
                    mRasterStyle RasterStyle = AllStyle.GetRasterStyle();
                    mGridStyle GridStyle = AllStyle.GetGridStyle();
                    ISymbol PointStyle = AllStyle.GetPntStyle();

                    mVectorSymbol VecSymbolStyle = AllStyle.GetVecSymbolStyle(); 
                    mFontSymbol FontSymbolStyle = AllStyle.GetFontSymbolStyle();
                    mEffSymbol EffSymbolStyle = AllStyle.GetEffSymbolStyle();
                    
                    // SymbolType is read only when the point style is the one non-null part, and
                    // it then chooses between the vector, font and bitmap point styles.
                    mSymbolType SymbolType = AllStyle.SymbolType();

                    // The branches test six parts: area, line, text, raster, grid and point. The
                    // vector, font and effect symbol objects are not part of this test. When all
                    // six parts are null the result is null.
                    if (AreaStyle == null && LineStyle == null && TextStyle == null
                        && RasterStyle == null && GridStyle == null && PointStyle == null)
                    {
                        value = null;
                    }
                    else if (AreaStyle == null && LineStyle == null && TextStyle == null &&
                        RasterStyle != null && GridStyle == null && PointStyle == null)
                    {
                        // A raster part with nothing else becomes a RasterStyle.
                        value = new RasterStyle(RasterStyle);
                    }
                    else if (AreaStyle == null && LineStyle == null && TextStyle == null &&
                        RasterStyle != null && GridStyle != null && PointStyle == null)
                    {
                        // Grid plus raster, with no other part, becomes a GridStyle that keeps
                        // both. A grid part without a raster part matches no single-part branch
                        // and ends in CompositeStyle.
                        value = new GridStyle(GridStyle, RasterStyle);
                    }
                    else if (AreaStyle != null && LineStyle == null && TextStyle == null &&
                        RasterStyle == null && GridStyle == null && PointStyle == null)
                    {                     
                        value = new AreaStyle(AreaStyle);
                    }
                    else if (AreaStyle == null && LineStyle != null && TextStyle == null &&
                        RasterStyle == null && GridStyle == null && PointStyle == null)
                    {                        
                        value =  new SimpleLineStyle(LineStyle);
                    }
                    else if (AreaStyle == null && LineStyle == null && TextStyle != null &&
                        RasterStyle == null && GridStyle == null && PointStyle == null)
                    {
                        value = new TextStyle(TextStyle);
                    }
                    else if (AreaStyle == null && LineStyle == null && TextStyle == null &&
                        RasterStyle == null && GridStyle == null && PointStyle != null)
                    {
                        // The point-style subclass follows the symbol type, and each is built from
                        // the matching symbol object fetched above.
                        if (SymbolType == mSymbolType.mSymbolTypeVector)
                        {
                            value = new SimpleVectorPointStyle(VecSymbolStyle);
                        }
                        else  if (SymbolType == mSymbolType.mSymbolTypeFont)
                        {
                            value = new FontPointStyle(FontSymbolStyle);

                        }
                        else if (SymbolType == mSymbolType.mSymbolTypeBitmap)
                        {
                            value = new BitmapPointStyle(EffSymbolStyle);
                        }
                        else
                        {
                            // An unknown symbol type throws instead of returning null, so the
                            // ArgumentException travels out through GetStyle and GetValue.
                            throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Styles.Composite.UnknownSymbolType"));
                        }
                    }
                    else
                    {
                        // Any other mix, for example area and line both non-null, is wrapped whole
                        // as a CompositeStyle built from the mAllStyle.
                        value = new CompositeStyle(AllStyle);
                    }
                }
            }
            return value;
        }

        internal static RasterInfo GetRasterInfo(AllType allt)
        {
            RasterInfo value = null;

            if (allt.Type == ALLTYPE_TYPE.ALLTYPE_RASTERIMAGEINFO)
            {
                mRasterImageInfo RasterInfo = null;
                allt.AllTypeToRasterImageInfo(ref RasterInfo);
                // The wrapper is created only when the conversion produced an info object;
                // otherwise the result stays null.
                if (RasterInfo != null)
                    value = new RasterInfo(RasterInfo);
            }
            return value;
        }

        internal static GridInfo GetGridInfo(AllType allt)
        {
            GridInfo value = null;

            if (allt.Type == ALLTYPE_TYPE.ALLTYPE_GRIDIMAGEINFO)
            {
                mGridImageInfo GridInfo = null;
                allt.AllTypeToGridImageInfo(ref GridInfo);
                // The GridInfo wrapper is created only when the conversion produced an info
                // object.
                if (GridInfo != null)
                    value = new GridInfo(GridInfo);
            }
            return value;
        }

        internal static WmsClient GetWmsClient(AllType allt)
        {
            WmsClient value = null;

            if (allt.Type == ALLTYPE_TYPE.ALLTYPE_WMSIMAGEINFO)
            {
                mWMSImageInfo WMSInfo = null;
                allt.AllTypeToWMSImageInfo(ref WMSInfo);
                // The client held by the info object is not returned directly; the caller gets the
                // result of its Copy().
                if (WMSInfo != null && WMSInfo.GetWmsClient() != null)
                    value = WMSInfo.GetWmsClient().Copy();
            }
            return value;
        }

        /// <summary>
        /// This method converts an AllType into a .NET object
        /// such as int, short, long, double, bool, DateTime, or string,
        /// or into a geometry, style, raster, grid, WMS or key object.
        /// </summary>
        /// <param name="allt">An mwrapper AllType</param>
        /// <returns>E.g. An object having a type, typed as a .NET object.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal static Object GetValue(AllType allt)
        {
            Object value = null;

            // Structured tags are handed to the helpers above. Scalar tags are read into a typed
            // local and boxed into value.
            switch (allt.Type)
            {
                case ALLTYPE_TYPE.ALLTYPE_DATE:
                    mmiDATE myDate = new mmiDATE();
                    allt.AllTypeToDate(ref myDate);

                    int year = myDate.y;
                    int month = myDate.m;
                    int day = myDate.d;

                    try
                    {
                        // A year, month or day of zero marks an empty date and gives null. If the
                        // Date constructor raises ArgumentOutOfRangeException, the result is also
                        // null.
                        if (year != 0 && month != 0 && day != 0)
                        {
                            value = new TeltaTro.Data.Date(myDate);
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        value = null;
                    }
                    break;
                case ALLTYPE_TYPE.ALLTYPE_DATETIME:

                    mmiDateTime myDateTime = null;
                    allt.AllTypeToDateTime(ref myDateTime);
                    try
                    {
                        if (myDateTime != null)
                        {
                            // TotalHundredNanoseconds is used as DateTime ticks, where one tick is
                            // 100 ns. For example, 864000000000 gives one day after
                            // DateTime.MinValue. A count outside DateTime's range throws, and the
                            // catch turns it into null.
                            value = new DateTime(myDateTime.TotalHundredNanoseconds());
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        value = null;
                    }
                    break;
                case ALLTYPE_TYPE.ALLTYPE_TIME:

                    mmiTime myTime = null;
                    allt.AllTypeToTime(ref myTime);

                    try
                    {
                        if (myTime != null)
                        {
                            // The same count of 100-ns units builds a Time; values out of range
                            // give null through the catch.
                            value = new TeltaTro.Data.Time(myTime.TotalHundredNanoseconds());
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        value = null;
                    }
                    break;
                case ALLTYPE_TYPE.ALLTYPE_OBJECT:
                    value = GetFeatureGeometry(allt);
                    break;
                case ALLTYPE_TYPE.ALLTYPE_STYLE:
                    value = GetStyle(allt);
                    break;

                case ALLTYPE_TYPE.ALLTYPE_RASTERIMAGEINFO:
                    value = GetRasterInfo(allt);
                    break;

                case ALLTYPE_TYPE.ALLTYPE_GRIDIMAGEINFO:
                    value = GetGridInfo(allt);
                    break;

                case ALLTYPE_TYPE.ALLTYPE_WMSIMAGEINFO:
                    value = GetWmsClient(allt);
                    break;

                case ALLTYPE_TYPE.ALLTYPE_MIDATAKEY:
                    mMIDataKey myKey = null;
                    allt.AllTypeToKey(ref myKey);
                    // The key from AllTypeToKey is wrapped in a Key object.
                    Key k = new Key(myKey);
                    value = k;
                    break;
                case ALLTYPE_TYPE.ALLTYPE_NONE:
                    value = null;
                    break;

                case ALLTYPE_TYPE.ALLTYPE_CHAR:
                case ALLTYPE_TYPE.ALLTYPE_TEXT:
                    // CHAR and TEXT both come back as a string.
                    value = allt.AllTypeToString(AllType.ALLTYPE_PRECISION.CSMAP_MI_PREC_DOUBLE,
                                                 true);
                    break;

                case ALLTYPE_TYPE.ALLTYPE_INT:
                case ALLTYPE_TYPE.ALLTYPE_FLOAT:
                    // INT and FLOAT are both returned as a boxed double, so an INT of 7 arrives as
                    // 7.0 and cannot be unboxed as int. A boxed Int32 comes only from
                    // ALLTYPE_LONG.
                    double doubleValue = 0.0;
                    allt.AllTypeToDouble(ref doubleValue);
                    value = doubleValue;
                    break;

                case ALLTYPE_TYPE.ALLTYPE_LPVOID:
                    // The bytes are read in two passes. The first call, with a null buffer and a
                    // zero count, returns the size; the second fills a buffer of that size. For
                    // example, a 16-byte value gives numBytes 16 and a 16-element array.
                    int numBytes = allt.AllTypeToBytes(0, null, 0, 0);
                    byte[] bytes1 = new byte[numBytes];
                    allt.AllTypeToBytes(0, bytes1, 0, numBytes);

                    value = bytes1;
                    break;

                case ALLTYPE_TYPE.ALLTYPE_LONG:
                    int intValue = 0;
                    allt.AllTypeToInt32(ref intValue);
                    value = intValue;
                    break;

                // INT64 is boxed as long and needs a long cast to unbox.
                case ALLTYPE_TYPE.ALLTYPE_INT64:
                    long longValue = 0;
                    allt.AllTypeToInt64(ref longValue);
                    value = longValue;
                    break;
                case ALLTYPE_TYPE.ALLTYPE_LOGICAL:
                    bool boolValue = false;
                    allt.AllTypeToBool(ref boolValue);
                    value = boolValue;
                    break;
                case ALLTYPE_TYPE.ALLTYPE_SHORT:
                    // SHORT stays Int16 when boxed, so callers must unbox it as short, not int.
                    Int16 intt = 0;
                    allt.AllTypeToInt16(ref intt);
                    value = intt;
                    break;

                case ALLTYPE_TYPE.ALLTYPE_HWND:
                case ALLTYPE_TYPE.ALLTYPE_UNSIGNED:
                case ALLTYPE_TYPE.ALLTYPE_SAMECMD:
                case ALLTYPE_TYPE.ALLTYPE_BITSET:
                case ALLTYPE_TYPE.ALLTYPE_PFFBLK:
                case ALLTYPE_TYPE.ALLTYPE_BROWSER:
                case ALLTYPE_TYPE.ALLTYPE_LAYER:
                case ALLTYPE_TYPE.ALLTYPE_MAP:
                case ALLTYPE_TYPE.ALLTYPE_ROWID:
                // Handle, unsigned, layer, map, row id, bitset and any unlisted tags are not
                // converted and return null.
                default:
                    break;
            }
            return value;
        }
        /// <summary>
        /// This method invokes <see cref="GetValue"/>.
        /// </summary>
        /// <param name="alltypes">An array of mwrapper AllTypes</param>
        /// <param name="values">An array that will be populated by one object for each AllType.</param>
        /// <returns>The number of objects converted.</returns>
        internal static int GetValues(AllType[] alltypes, Object[] values)
        {
            // Converts only as many items as both arrays can hold. For example, 5 AllTypes and a
            // 3-slot values array convert the first 3 and return 3. With 3 AllTypes and 5 slots,
            // slots 3 and 4 are left as they were.
            int length = alltypes.Length;
            if(length>values.Length)
                length=values.Length;

            for(int i=0;i<length;++i)
                values[i]=GetValue(alltypes[i]);

            return length;
        }
    }
}
