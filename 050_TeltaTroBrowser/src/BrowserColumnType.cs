/*
 * Classifies a column's runtime Type as date-time, logical or numeric, and builds a numeric format
 * string that uses the current UI culture's digit grouping and a fixed count of decimals.
 */
using System;
using System.Globalization;
using System.Text;

namespace TeltaTro.Browser
{
	/// <summary>
	/// Summary description for BrowserColumnType.
	/// </summary>
	public class BrowserColumnType
	{
		public static bool IsDateTime(Type type)
		{
			return type == typeof(DateTime);
		}

		public static bool IsLogical(Type type)
		{
			return type == typeof(bool);
		}

		public static bool IsNumber(Type type)
		{
			// IsPrimitive also admits bool, IntPtr and UIntPtr, so those count as numbers here;
			// char is the one primitive excluded.
			return type == typeof(decimal) || (type.IsPrimitive && type != typeof(char));
		}

		public static string GetDecimalFormat(int decimals)
		{
			StringBuilder format = new StringBuilder();
			// The pattern is built right to left with a zero only in the units place: sizes {3}
			// give "##0", the leading "#," then makes "#,##0", and decimals 2 make "#,##0.00"; an
			// empty size array yields "#0".
			for (int groupSizesNo = 0; groupSizesNo < CultureInfo.CurrentUICulture.NumberFormat.NumberGroupSizes.Length; groupSizesNo++)
			{	
				if (groupSizesNo > 0) format.Insert(0, ",");
				for (int group = 0; group < CultureInfo.CurrentUICulture.NumberFormat.NumberGroupSizes[groupSizesNo]; group++)
				{
					if (groupSizesNo == 0 && group == 0)
					{
						format.Insert(0, "0");
					}
					else
					{
						format.Insert(0, "#");
					}
				}
			}
			if (format.Length == 0)
			{
				format.Append("#0");
			}
			else
			{
				format.Insert(0, "#,");
			}
			for (int i = 0; i < decimals; i++)
			{
				if (i == 0) format.Append(".");
				format.Append("0");
			}

			return format.ToString();
		}
	}
}
