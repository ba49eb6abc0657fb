using System;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Keyword enumerations; most begin with Undefined or None, so the default value means not
	/// given.
	/// </summary>
	public enum RelativePosition 
	{
		Left, Right, Center, Above, Below
	}
	public enum OrderOption 
	{
		None, Ascending, Descending, Custom
	}
	public enum ObjectOperations 
	{
		Undefined, Buffer, Union, Intersect, Merge, ConvexHull, Voronoi
	}
	/// <summary>
	/// Here Undefined is last, so the default value is North rather than Undefined.
	/// </summary>
	public enum MapDirection
	{
		North, South, East, West, Undefined
	}
	public enum ShadingSetting
	{
		None, Color, Size, All
	}
	public enum ServerObjectType
	{
		None, Point, Line, Region, All
	}
	public enum StyleSize 
	{
		None, Small, Large
	}
	public enum MetadataAction 
	{
		Undefined, SetKey, DropKey, SetTraverse
	}
	public enum MIWindowName 
	{
		Undefined, MapBasic, Statistics, Legend, Info, Ruler, Help, 
		Message, TeltaTro, PenPicker, SymbolPicker, ToolPicker
	}
	public enum FileOpenFor 
	{
		Undefined, Input, Output, Append, Random, Binary
	}
	public enum MBFileAccess
	{
		Undefined, Read, Write, ReadWrite
	}
	public enum FileByteOrder
	{
		Undefined, LowHigh, HighLow
	}
	public enum CreateStyleType
	{
		Undefined, Pen, Brush, Symbol
	}
	public enum LinkedTableType
	{
		Undefined, MICODE, XYINDEX, SPATIALWARE, ORA_SP, SQS, DB2_SW, IUS_SW
	}
	/// <summary>
	/// Here Undefined is last, so the default value is Earth rather than Undefined.
	/// </summary>
	public enum CoordSysClauseType
	{
		Earth, NonEarth, Layout, Table, Window, Undefined
	}
	public enum FetchType
	{
		Undefined, First, Last, Next, Prev, Rec
	}
	/// <summary>
	/// Same members as FetchType in another order, so their numeric values differ.
	/// </summary>
	public enum FetchInstruction
	{
		Undefined, Next, Prev, First, Last, Rec
	}
	public enum LabelLineType 
	{
		Undefined, Simple, Arrow, None
	}
	public enum DXFExportFormat
	{
		Undefined, Binary, ASCII 
	}
	public enum SetRedistricterMode
	{
		Undefined, Change, Add, Remove, Order
	}
	/// <summary>
	/// Starts at 1, so the default value 0 matches no member.
	/// </summary>
	public enum RedistricterExpressionType 
	{
		Sum = 1, Percent
	}
}
