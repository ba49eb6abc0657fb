// Created by COMtoDotNet v3.1
namespace TeltaTro.MapBasic
{
	using System;
	public enum MB_TYPE
	{
		/// <summary>
		/// Members are out of order, but each keeps a fixed number, and 9 is Alias.
		/// </summary>
		Alias = 9,
		UserDefined = 15,
		FixedString = 14,
		Symbol = 13,
		Font = 12,
		Brush = 11,
		Pen = 10,
		Object = 8,
		Logical = 6,
		Float = 4,
		Decimal = 3,
		Integer = 2,
		SmallInt = 1,
		None = 0,
		Date = 7,
		String = 5,
		// Names by which the engine API and other parts call these values (aliases).
		MB_TYPE_INTEGER = SmallInt,
		MB_TYPE_LONG = Integer,
		MB_TYPE_DECIMAL = Decimal,
		MB_TYPE_DOUBLE = Float,
		MB_TYPE_STRING = String,
		MB_TYPE_LOGICAL = Logical,
		MB_TYPE_DATE = Date,
		MB_TYPE_OBJECT = Object,
		MB_TYPE_COLUMN = Alias,
		MB_TYPE_PEN = Pen,
		MB_TYPE_BRUSH = Brush,
		MB_TYPE_FONT = Font,
		MB_TYPE_SYMBOL = Symbol,
		MB_TYPE_FIXEDSTRING = FixedString,
		MB_TYPE_USERTYPE = UserDefined,
	}
}
