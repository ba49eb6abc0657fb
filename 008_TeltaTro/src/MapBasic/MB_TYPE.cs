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
		String = 5
	}
}
