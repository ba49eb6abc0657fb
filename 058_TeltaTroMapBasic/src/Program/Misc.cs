/*
 * Declares int-backed enums for keyword options. A member without an initializer takes the
 * previous member's value plus one, so a name placed after an alias keeps counting from that
 * alias.
 */
using System;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Keyword enumerations; most begin with Undefined or None, so the default value means not
	/// given. A member given as another member is a second name for the same keyword's value:
	/// the name the parser or a target uses where the keyword is read.
	/// </summary>
	public enum RelativePosition 
	{
		Left, Right, Center, Above, Below,
		/// <summary>
		/// The aliases TopLeft, TopRight, BottomLeft and BottomRight equal 0, 1, 3 and 4, so Series
		/// follows BottomRight and takes 5, then Preceeding takes 6 and Process takes 7.
		/// </summary>
		TopLeft = Left, TopRight = Right, BottomLeft = Above, BottomRight = Below, Series, Preceeding, Process
	}
	public enum OrderOption 
	{
		None, Ascending, Descending, Custom,
		ascending = Ascending, by_region = Descending, by_site = Custom
	}
	public enum ObjectOperations 
	{
		Undefined, Buffer, Union, Intersect, Merge, ConvexHull, Voronoi,
		Split = Buffer, Node = Union, NodeAdd = Intersect, NodeRep = Merge, NodeRem = ConvexHull, Area = Voronoi
	}
	public enum MapDirection
	{
		/// <summary>
		/// Undefined comes last here with the value 4, so a default MapDirection is North.
		/// CoordSysClauseType below likewise defaults to Earth.
		/// </summary>
		North, South, East, West, Undefined,
		Left = North, Right = South, Up = East, Down = West
	}
	public enum ShadingSetting
	{
		None, Color, Size, All,
		ShadeBoth = Color, ShadeTemporary = Size, ShadePermanent = All, Symbol, Line, Area
	}
	public enum ServerObjectType
	{
		None, Point, Line, Region, All,
		Pline = Region
	}
	public enum StyleSize 
	{
		None, Small, Large,
		/// <summary>
		/// SMALL and CustomStyles both equal Small (1). Because several names share one value,
		/// Enum.ToString on that value may return any of them.
		/// </summary>
		SMALL = Small, LARGE = Large, CustomStyles = Small, OriginalStyles = Large
	}
	public enum MetadataAction 
	{
		Undefined, SetKey, DropKey, SetTraverse
	}
	public enum MIWindowName 
	{
		Undefined, MapBasic, Statistics, Legend, Info, Ruler, Help, 
		Message, TeltaTro, PenPicker, SymbolPicker, ToolPicker,
		None = Undefined, InfoWindow = Info, Browse = MapBasic, Graph = Statistics, Commands = Info, Layout = Ruler,
		FrontWindow = Help, ProgVariables = TeltaTro, SQLSelect = PenPicker, SQLStatement = SymbolPicker, TopMost = ToolPicker
	}
	public enum FileOpenFor 
	{
		Undefined, Input, Output, Append, Random, Binary,
		InputOutputOpen, Read = Random, InputOpen = Input, OutputOpen = Output, AppendOpen = Append,
		BinaryOpen = Binary, RandomOpen = Random
	}
	public enum MBFileAccess
	{
		Undefined, Read, Write, ReadWrite,
		ReadOnly = Read
	}
	public enum FileByteOrder
	{
		Undefined, LowHigh, HighLow,
		LittleEndian = LowHigh, BigEndian = HighLow
	}
	public enum CreateStyleType
	{
		Undefined, Pen, Brush, Symbol,
		PenStyle = Pen, BrushStyle = Brush, SymbolStyle = Symbol
	}
	public enum LinkedTableType
	{
		Undefined, MICODE, XYINDEX, SPATIALWARE, ORA_SP, SQS, DB2_SW, IUS_SW,
		ODBC_X_Y_STYLE = MICODE, ODBC_X_Y = XYINDEX, ODBC_STYLE = ORA_SP, ODBC = SPATIALWARE,
		Access_X_Y_STYLE = IUS_SW, Access_X_Y = DB2_SW, Access_STYLE = SQS
	}
	public enum CoordSysClauseType
	{
		Earth, NonEarth, Layout, Table, Window, Undefined,
		Nonearth = NonEarth, DisplayWindow = Window
	}
	public enum FetchType
	{
		Undefined, First, Last, Next, Prev, Rec,
		Previous = Prev, Nth = Rec
	}
	public enum FetchInstruction
	{
		/// <summary>
		/// These are the same names as in FetchType but in a different order. Next is 1 here and 3
		/// in FetchType, so converting between the two by number changes the meaning.
		/// </summary>
		Undefined, Next, Prev, First, Last, Rec,
		Previous = Prev, Random = Rec
	}
	public enum LabelLineType 
	{
		Undefined, Simple, Arrow, None,
		simple = Simple, arrow = Arrow, none = None, fancy = None, Zigzag = None
	}
	public enum DXFExportFormat
	{
		Undefined, Binary, ASCII,
		DXFBinary = Binary, DXFText = ASCII
	}
	public enum SetRedistricterMode
	{
		Undefined, Change, Add, Remove, Order,
		Append = Change, Create = Add
	}
	public enum RedistricterExpressionType 
	{
		/// <summary>
		/// Counting starts at 1, so the default value 0 has no name in this enum.
		/// </summary>
		Sum = 1, Percent,
		Individual = Sum, Primary = Percent
	}
}
