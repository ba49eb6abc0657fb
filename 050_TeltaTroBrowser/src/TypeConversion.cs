/*
 * Converts between the data layer's column type enum and .NET types in both directions, and gives
 * each column type a size. The two conversion switches are not exact inverses: Object and
 * RasterTableRef both map to RasterInfo, and SByte and Byte both map back to Byte. Unmapped types
 * throw NotImplementedException.
 */
using System;

using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Raster;
using TeltaTro.Styles;

namespace TeltaTro.Browser
{
	/// <summary>
	/// Maps between TeltaTro column types and .NET types and gives each column type a display size.
	/// </summary>
	internal class TypeConversion
	{
		/// <summary>
		/// Reads the type and width from the column, so the column must not be null.
		/// </summary>
		public static int DetermineSize(Column column)
		{
			return DetermineSize(column.DataType, column.Width);
		}

		/// <summary>
		/// Numeric, date and logical types get fixed sizes, while Char, Byte and any unlisted type
		/// use the given width; for example, a Char of width 30 gives 30, but an Integer of width
		/// 30 gives 4.
		/// </summary>
		public static int DetermineSize(MIDbType dataType, int width)
		{
			switch (dataType)
			{
				case MIDbType.SmallInt:
                case MIDbType.Logical:
					return 2;
				case MIDbType.Integer:
                case MIDbType.Date:
					return 4;
				case MIDbType.Float:
                case MIDbType.Decimal:
					return 8;
				case MIDbType.Char:
				case MIDbType.Byte:
					return width;
				// Geometry, key and style values get a fixed 128 whatever the width.
				case MIDbType.FeatureGeometry:
				case MIDbType.Key:
				case MIDbType.Style:
					return 128;
				default:
					return width;
			}
		}

		/// <summary>
		/// Any enum value not listed here throws NotImplementedException.
		/// </summary>
		static public Type FromMIDbType(MIDbType type)
		{
			switch (type)
			{
				case MIDbType.Byte:
					return typeof (byte);
				case MIDbType.Logical:
					return typeof (bool);
				case MIDbType.Date:
					return typeof (DateTime);
				case MIDbType.Decimal:
					return typeof (decimal);
				case MIDbType.Float:
					return typeof (double);
				case MIDbType.Integer:
					return typeof (int);
				case MIDbType.SmallInt:
					return typeof (short);
				case MIDbType.Char:
					return typeof (string);
				case MIDbType.CoordSys:
					return typeof (CoordSys);
				case MIDbType.FeatureGeometry:
					return typeof (FeatureGeometry);
				case MIDbType.Key:
					return typeof (Key);
				case MIDbType.Style:
					return typeof (Style);
				case MIDbType.GridTableRef:
					return typeof (GridInfo);
				// Object shares RasterInfo with RasterTableRef, so converting back yields
				// RasterTableRef, not Object.
				case MIDbType.Object:
				case MIDbType.RasterTableRef:
					return typeof (RasterInfo);
				default:
					throw new NotImplementedException();
			}
		}

		static internal MIDbType ToMIDbType(Type type)
		{
			// This switches on the TypeCode, so an enum type maps by its underlying type (an
			// int-based enum gives Integer), and a null type gives TypeCode.Empty and throws.
			switch (Type.GetTypeCode(type))
			{
				case TypeCode.Byte:
				// SByte shares Byte's mapping, so the round trip returns typeof(byte).
				case TypeCode.SByte:
					return MIDbType.Byte;
				case TypeCode.Boolean:
					return MIDbType.Logical;
				case TypeCode.DateTime:
					return MIDbType.Date;
				case TypeCode.Decimal:
					return MIDbType.Decimal;
				case TypeCode.Double:
					return MIDbType.Float;
				case TypeCode.Int32:
					return MIDbType.Integer;
				case TypeCode.Int16:
					return MIDbType.SmallInt;
				case TypeCode.String:
					return MIDbType.Char;
				case TypeCode.Object:
					// These checks use exact type equality, so a subclass of any listed type does
					// not match.
					if (type == typeof (RasterInfo))
					{
						return MIDbType.RasterTableRef;
					}
					if (type == typeof (GridInfo))
					{
						return MIDbType.GridTableRef;
					}
					if (type == typeof (CoordSys))
					{
						return MIDbType.CoordSys;
					}
					if (type == typeof (FeatureGeometry))
					{
						return MIDbType.FeatureGeometry;
					}
					if (type == typeof (Key))
					{
						return MIDbType.Key;
					}
					// Only these five object types are recognised; any other, Style included,
					// throws.
					throw new NotImplementedException();
				default:
					throw new NotImplementedException();
			}
		}
	}
}
