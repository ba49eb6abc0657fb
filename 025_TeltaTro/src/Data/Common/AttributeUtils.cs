/*
 * Converts between plain .NET objects, as used with ADO.NET parameters and readers, and the
 * engine's attribute values, in both directions. AttributeFromObject reads the target value's
 * DataType and calls the matching typed setter. Numbers, booleans and strings are coerced with
 * Convert under the invariant culture, and other kinds are cast directly. AttributeAsObject reads
 * a value back through the matching typed getter. Null and DBNull map to a null attribute, and a
 * null attribute maps back to DBNull.Value; any data type outside the handled cases ends in a
 * FeatureException with TypeNotHandled.
 */
using System;
using System.Globalization;

namespace TeltaTro.Data.Common {
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Raster;
using TeltaTro.Wms;

/// <summary>
/// Class of class methods to convert object to and from AttributeValues.
///
/// Note, this does not do special "smart" conversions the way ADO.NET will for DateTime
/// and a few other simple setters and getters.
/// </summary>
public sealed class AttributeUtils
{
    /// <summary>
    /// Private constructor so the class is used only through its static members.
    /// </summary>
    private AttributeUtils() {}

    /// <summary>
    /// Internal static method to set an attribute value from the equivalent object.
    /// </summary>
    /// <param name="value">AttributeValue to set.</param>
    /// <param name="obj">Object to convert</param>
    internal static void AttributeFromObject( IAttributeValueExtended value, Object obj )
    {
        // Both null and DBNull mean no value, and the early return keeps a null obj from ever
        // reaching a cast or Convert call below.
        if ( obj == null || obj == System.DBNull.Value )
        {
            value.SetNull();
            return;
        }

        // The target's declared type, not obj's runtime type, picks the conversion; e.g. DataType
        // Int with obj "42" goes through Convert.ToInt32 and stores 42.
        switch( value.DataType )
        {
        case MIDbType.SmallInt:
            // Convert.ToInt16 throws OverflowException outside -32768..32767, e.g. for 40000, and
            // FormatException for an unparsable string; neither is caught here.
            value.SetShort( Convert.ToInt16( obj, CultureInfo.InvariantCulture ) );
            break;
        case MIDbType.Int:
            value.SetInt(Convert.ToInt32(obj, CultureInfo.InvariantCulture));
            break;
        case MIDbType.Int64:
            value.SetInt64(Convert.ToInt64(obj, CultureInfo.InvariantCulture));
            break;
        case MIDbType.Boolean:
            value.SetBoolean( Convert.ToBoolean( obj, CultureInfo.InvariantCulture ) );
            break;
        case MIDbType.Double:
            value.SetDouble(Convert.ToDouble(obj, CultureInfo.InvariantCulture));
            break;
        // dBaseDecimal is stored as a double, exactly like Double.
        case MIDbType.dBaseDecimal:
            value.SetDouble(Convert.ToDouble(obj, CultureInfo.InvariantCulture));
            break;
        case MIDbType.Key:
            {
            // Key input is tried in order: a string is wrapped in a new Key, an IKey is stored as
            // it is, and anything else is turned into its invariant-culture string and wrapped.
            string skey = obj as string;
            if ( skey != null )
            {
                value.SetKey( new Key( skey ) );
                break;
            }
            IKey key = obj as IKey;
            if ( key != null )
            {
                value.SetKey( key );
                break;
            }
            skey = Convert.ToString( obj, CultureInfo.InvariantCulture );
            if ( skey != null )
            {
                value.SetKey( new Key( skey ) );
                break;
            }
            break;
            }
        case MIDbType.String:
            value.SetString(Convert.ToString(obj, CultureInfo.InvariantCulture));
                break;
            case MIDbType.Binary:
                // This case and the DateTime, geometry, style, raster and grid cases cast
                // directly, so an obj of another runtime type throws InvalidCastException instead
                // of being converted.
                value.SetBinary( (byte[])obj );
                break;
            case MIDbType.Date:
            // Date and Time accept either a DateTime, wrapped in a new Date or Time, or an object
            // that is already of that engine type.
            if ( obj is DateTime )
                value.SetDate( new Date( (DateTime)obj ) );
            else
                value.SetDate( (Date)obj );
            break;
            case MIDbType.Time:
            if ( obj is DateTime )
                value.SetTime( new Time( (DateTime)obj ) );
            else
                value.SetTime( (Time)obj );
            break;
            case MIDbType.DateTime:
            value.SetDateTime((System.DateTime)obj);
            break;
            case MIDbType.FeatureGeometry:
            value.SetFeatureGeometry( (FeatureGeometry)obj );
            break;
            case MIDbType.Style:
            value.SetStyle((Style)obj);
            break;
            case MIDbType.Raster:
            value.SetRasterInfo( (RasterInfo)obj );
            break;
            case MIDbType.Grid:
            value.SetGridInfo( (GridInfo)obj );
            break;
            case MIDbType.Wms:
            {
            // A WmsClient is stored directly; otherwise obj must be a RasterInfo, which is set
            // through the concrete AttributeValue class.
            WmsClient client = obj as WmsClient;
            if ( client != null )
            {
                value.SetWmsClient( client );
            }
            else
            {
                try
                {
                    ((AttributeValue)value).SetWmsClientAsRasterInfo( (RasterInfo)obj );
                }
                catch( System.InvalidCastException )
                {
                    // An InvalidCastException from either cast (value not an AttributeValue, or
                    // obj not a RasterInfo) becomes the same TypeNotHandled exception as the
                    // default case.
                    throw new FeatureException( FeatureMessageKey.TypeNotHandled );
                }
            }
            break;
            }
        default:
            throw new FeatureException( FeatureMessageKey.TypeNotHandled );
        }
    }

    /// <summary>
    /// Convert an attribute value to an object formatted for use in ADO.NET calls.
    /// </summary>
    /// <param name="value">The attribute value</param>
    public static object AttributeAsObject( IAttributeValue value )
    {
        // DBNull.Value rather than null is returned, which is the form ADO.NET uses for a database
        // null.
        if ( value.IsNull )
            return System.DBNull.Value;

        return AttributeAsObjectUtil(value);
    }

    /// <summary>
    /// Convert an attribute value to an object formatted for use in ADO.NET calls.
    /// </summary>
    /// <param name="value">The attribute value</param>
    public static object AttributeAsObject( IAttributeValueExtended value )
    {
        if ( value.IsNull )
            return System.DBNull.Value;

        // The shared switch below has no Int64 case, so this overload returns Int64 values itself
        // before delegating.
        if ( value.DataType == MIDbType.Int64 )
            return value.GetInt64();

        return AttributeAsObjectUtil(value);
    }

    /// <summary>
    /// Used by both public overloads after their null checks; each case returns what the typed
    /// getter gives, boxed for value types, e.g. an Int attribute holding 7 comes back as a boxed
    /// int 7.
    /// </summary>
    private static object AttributeAsObjectUtil( IAttributeValue value )
    {
        switch( value.DataType )
        {
        case MIDbType.SmallInt:
            return value.GetShort();
        case MIDbType.Int:
            return value.GetInt();
        case MIDbType.Boolean:
            return value.GetBoolean();
        case MIDbType.Double:
            return value.GetDouble();
        case MIDbType.dBaseDecimal:
            return value.GetDouble();
        case MIDbType.Key:
            return value.GetKey();
        case MIDbType.String:
            return value.GetString();
        case MIDbType.Binary:
            return value.GetBinary();
        case MIDbType.Date:
            return value.GetDate();
        case MIDbType.Time:
            return value.GetTime();
        case MIDbType.DateTime:
            return value.GetDateTime();
        case MIDbType.FeatureGeometry:
            return value.GetFeatureGeometry();
        case MIDbType.Style:
            return value.GetStyle();
        case MIDbType.Raster:
            return value.GetRasterInfo();
        case MIDbType.Grid:
            return value.GetGridInfo();
        case MIDbType.Wms:
            return value.GetWmsClient();
        default:
            throw new FeatureException( FeatureMessageKey.TypeNotHandled );
        }
    }
}
}
