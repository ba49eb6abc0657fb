/*
 * Converts a boxed .NET value into a new AllType. GetAllType matches the value's exact runtime
 * type against a fixed list and calls the matching ResetAllType overload. Types without their own
 * overload are widened first: byte and SByte to short, char and UInt16 to int, UInt32 to long, and
 * float, decimal and UInt64 to double. Strings and the date and time kinds are passed with
 * ALLTYPE_OWNS ownership.
 */
using System;
using TeltaTro.UtilityWrapper;
using TeltaTro.Mapping;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.AllTypeWrapper;
using AllType = TeltaTro.AllTypeWrapper.AllType;

namespace TeltaTro.Engine
{
	/// <summary>
	/// Summary description for ObjectToAllType.
	/// </summary>
	internal class ObjectToAllType
	{
		/// <summary>
		/// Private so the class cannot be instantiated; its only method is static.
		/// </summary>
		private ObjectToAllType()
		{
		}
		/// <summary>
		/// Matching uses ==, so enums, derived types and any unlisted type throw ArgumentException.
		/// A null obj throws NullReferenceException at GetType.
		/// </summary>
		internal static AllType GetAllType(object obj)
		{
			AllType alltype = null;

			Type t = obj.GetType();
			if (t == typeof(double))
			{
				double d = (double)obj;
				alltype = new AllType();
				alltype.ResetAllType(d);
			}
			else if (t == typeof(int))
			{
				int i = (int)obj;
				alltype = new AllType();
				alltype.ResetAllType(i);
			}
			else if (t == typeof(string))
			{
				string s = obj.ToString();
				alltype = new AllType();
				alltype.ResetAllType(s, ALLTYPE_OWNERSHIP.ALLTYPE_OWNS); 
			}
			else if (t == typeof(TeltaTro.Data.Date))
			{
				TeltaTro.Data.Date date = (TeltaTro.Data.Date)obj;
				mmiDATE d;
				// Convert.ToInt16 and Convert.ToSByte throw OverflowException when a part is out
				// of range, e.g. a year above 32767 or a month above 127.
				d.y = Convert.ToInt16(date.Year);
				d.m = Convert.ToSByte(date.Month);
				d.d = Convert.ToSByte(date.Day);

				alltype = new AllType();
				alltype.ResetAllType(ref d, ALLTYPE_OWNERSHIP.ALLTYPE_OWNS);
			}
			else if (t == typeof(TeltaTro.Data.Time))
			{
				TeltaTro.Data.Time time = (TeltaTro.Data.Time)obj;
				mmiTime d = new mmiTime(time.TotalHundredNanoseconds);

				alltype = new AllType();
				alltype.ResetAllType(d, ALLTYPE_OWNERSHIP.ALLTYPE_OWNS);
			}
			else if (t == typeof(System.DateTime))
			{
				System.DateTime dateTime = (System.DateTime)obj;
				// DateTime.Ticks counts 100-nanosecond intervals; only the tick count is passed
				// on, so the value's Kind is dropped.
				mmiDateTime d = new mmiDateTime(dateTime.Ticks);

				alltype = new AllType();
				alltype.ResetAllType(d, ALLTYPE_OWNERSHIP.ALLTYPE_OWNS);
			}
			else if (t == typeof(byte))
			{
				byte b = (byte)obj;
				alltype = new AllType();
				alltype.ResetAllType((short)b);
			}
			else if (t == typeof(bool))
			{
				bool b = (bool)obj;
				alltype = new AllType();
				alltype.ResetAllType(b);
			}
			else if (t == typeof(char))
			{
				char c = (char)obj;
				alltype = new AllType();
				alltype.ResetAllType((int)c);
			}
			else if (t == typeof(SByte))
			{
				SByte sb = (SByte)obj;
				alltype = new AllType();
				alltype.ResetAllType((short)sb);
			}
			else if (t == typeof(Int16))
			{
				Int16 sb = (Int16)obj;
				alltype = new AllType();
				alltype.ResetAllType(sb);
			}
			else if (t == typeof(UInt16))
			{
				UInt16 us = (UInt16)obj;
				alltype = new AllType();
				alltype.ResetAllType((int)us);
			}
			else if (t == typeof(UInt32))
			{
				UInt32 us = (UInt32)obj;
				alltype = new AllType();
				alltype.ResetAllType((long)us);
			}
			else if (t == typeof(float))
			{
				float f = (float)obj;
				alltype = new AllType();
				alltype.ResetAllType((double)f);
			}
			else if (t == typeof(decimal))
			{
				decimal dec = (decimal)obj;
				alltype = new AllType();
				alltype.ResetAllType((double)dec);
			}
			else if (t == typeof(Int64))
			{
				Int64 i64 = (Int64)obj;
				alltype = new AllType();
				alltype.ResetAllType(i64);
			}
			else if (t == typeof(UInt64))
			{
				UInt64 ui64 = (UInt64)obj;
				alltype = new AllType();
				// Converting UInt64 to double loses precision above 2^53, e.g. 2^53+1 comes out as
				// 2^53.
				alltype.ResetAllType((double)ui64);
			}
			else
				throw(new System.ArgumentException());

			return alltype;
		}
	}
}
