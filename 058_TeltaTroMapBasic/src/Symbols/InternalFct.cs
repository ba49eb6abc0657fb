/*
 * Builds a registry of the language's built-in functions. The static constructor creates each
 * function with its name, return type, numeric code, parameter list and flags. NewBuiltIn then
 * stores each one in a code-indexed array and in a shared name table. Name lookups through Table
 * and IsaBuiltin use the table, while GetInternalFct maps a code back to its function through the
 * array. Seven aggregation functions go only into the name table, so they can be found by name but
 * never by code. At code generation, a function hands itself to a Target and creates a
 * CallInternalFct for each call.
 */
using System;
using TeltaTro.MapBasic;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// Builtin Functions
	/// </summary>
	public class InternalFct:Function
	{
		#region Static Variable

		/// <summary>
		/// Lookup array indexed by the code passed to NewBuiltIn. Its length of 190 covers codes 0
		/// through 189, and the highest code registered below is 189 (TextSize). Registering a code
		/// of 190 or more would throw IndexOutOfRangeException inside the static constructor, and
		/// later use of the type would then raise TypeInitializationException. Codes no function
		/// claims, such as 98, 99 and 100, stay null.
		/// </summary>
		static InternalFct[] _fctByCode = new InternalFct[190];

		/// <summary>
		/// Name-keyed table holding every built-in, including the aggregation functions added at
		/// the end of the static constructor. C# runs this initializer before the static
		/// constructor body, so the table already exists when NewBuiltIn adds to it.
		/// </summary>
		private static SymbolTable bi = new SymbolTable("BuiltIns", null);

		/// <summary>
		/// Gets SymbolTable object that references an InternalFct object.
		/// </summary>
		public static SymbolTable Table
		{
			// Reading this property triggers the static constructor first, so the table is already
			// filled when a caller first gets it.
			get { return bi; }
		}

		#endregion

		#region Instance variables and Properties

		/// <summary>
		/// The unique id of the internal function (per MapBasic built-in function).
		/// </summary>
		private short _number;
		/// <summary>
		/// Gets the unique id of the internal function (per MapBasic built-in function).
		/// </summary>
		public short Number
		{
			// This is the same value that indexes _fctByCode. So GetInternalFct(f.Number) gives
			// back f, as long as no later registration reused that code.
			get { return _number; }
		}

		/// <summary>
		/// Gets or sets if function requires a coordsys clause.
		/// </summary>
		public bool RequiresCoordSys
		{
			get { return _requiresCoordSys; }
			// The setter is public, so the flag can be changed after registration. Any change is
			// seen through both lookups, because a name and its code lead to the one instance
			// NewBuiltIn stored.
			set { _requiresCoordSys = value; }
		}
		/// <summary>
		/// Defaults to false. The static constructor switches it on for nine functions:
		/// CartesianDistance, Centroid, CentroidX, CentroidY, CreatePoint, Distance, MBR,
		/// ObjectGeography and SphericalDistance.
		/// </summary>
		private bool _requiresCoordSys = false;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="InternalFct"/> class.
		/// </summary>
		/// <param name="name">Name of Function in SymbolTable</param>
		/// <param name="rtype">Return type of Function</param>
		/// <param name="number">Unique Id of InternalFct object (based on MapBasic built-in functions).</param>
		public InternalFct(string name, DataType rtype, short number):base(name,rtype)
		{
			// Only the code is kept here; the name and return type go to the Function base.
			// Creating an instance this way does not register it, because only NewBuiltIn puts a
			// function into _fctByCode and the table.
			_number = number;
		}

		#endregion

		#region Static methods

		/// <summary>
		/// Determines if the InternalFct object exists in the SymbolTable.
		/// </summary>
		/// <param name="name">The name to search for.</param>
		/// <returns>bool</returns>
		public static bool IsaBuiltin(string name)
		{
			// A name counts as built-in whenever Search finds anything under it. So the
			// aggregation names, such as Avg and Sum, also give true, although they were never
			// placed in _fctByCode.
			return bi.Search(name) != null;
		}

		/// <summary>
		/// Single registration point for numbered built-ins. It creates the function, stores it in
		/// its code slot, adds it to the name table, and returns it so the caller can attach
		/// parameters and flags. A repeated code overwrites the earlier array slot, but the earlier
		/// function stays in the table, since nothing here removes it.
		/// </summary>
		private static InternalFct NewBuiltIn(string name, DataType rtype, short number)
		{
			InternalFct fct = new InternalFct(name, rtype, number);
			// The only bounds check is the array's own, so a code outside 0..189 throws at this
			// line.
			_fctByCode[number] = fct;
			bi.Add(null, fct);

			// Returning the registered instance means later NewParameter calls and flag changes
			// affect the object reachable from both _fctByCode and the table.
			return fct;
		}

		/// <summary>
		/// Gets InternalFct object by its number.
		/// </summary>
		/// <param name="internalFctNumber">Id of InternalFct.</param>
		/// <returns>InternalFct object or null if not found.</returns>
		public static InternalFct GetInternalFct(short internalFctNumber)
		{
			// This is a direct array read. A code with no registered function, for example 98,
			// gives null. A negative code, or one of 190 or more, throws IndexOutOfRangeException
			// instead of returning null.
			return _fctByCode[internalFctNumber];
		}

		#endregion

		#region Instance methods

		/// <summary>
		/// Generate target code.
		/// </summary>
		/// <param name="target">Target to generate code for.</param>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			// The cast fixes, at compile time, which Target.Gen overload is chosen: the one taking
			// a Callable, whatever overloads exist for more derived types.
			target.Gen((Callable)this);
		}

		/// <summary>
		/// Gives each call a CallInternalFct bound to this shared instance. For example, every call
		/// to Abs refers to the single object registered under code 0.
		/// </summary>
		public override TeltaTro.MapBasic.Program.CallFunction NewCallFunction()
		{
			return new CallInternalFct(this);
		}

		#endregion

		/// <summary>
		/// Runs once, after the static field initializers and before the first use of any static
		/// member or the first instance is created, so _fctByCode and bi already exist. It
		/// registers all numbered built-ins first, then the aggregation functions. If any step
		/// throws, the type fails to initialize and every later use raises
		/// TypeInitializationException.
		/// </summary>
		static InternalFct()
		{
			// Reused for each registration. It always holds the function just created, so the
			// NewParameter and RequiresCoordSys lines that follow apply to that function.
			InternalFct fct;	/* used for parameter defs */

			// Each block follows the same order: NewBuiltIn with name, return type and code, then
			// one NewParameter per argument in the order listed, then any flags.
			fct = NewBuiltIn("Abs", FloatType.Ref, 0);
			// Every parameter in this file passes true, false as its last two arguments, except
			// UBound's parameter, which passes false, true.
			fct.NewParameter("num_expr", FloatType.Ref, true, false);
			// Codes need not follow the order of this list. Acos gets 4, while Asin, registered
			// later, gets 3. Only the code decides the _fctByCode slot.
			fct = NewBuiltIn("Acos", FloatType.Ref, 4);
			fct.NewParameter("num_expr", FloatType.Ref, true, false);

			// Functions like this one, with no NewParameter call, get no parameters from this
			// file.
			fct = NewBuiltIn("ApplicationDirectory$", StringType.Ref, 102);

			fct = NewBuiltIn("Area", FloatType.Ref, 49);
			fct.NewParameter("obj_expr", ObjectType.Ref, true, false);
			fct.NewParameter("unit_name", StringType.Ref, true, false);

			fct = NewBuiltIn("AreaOverlap", FloatType.Ref, 128);
			fct.NewParameter("object1", ObjectType.Ref, true, false);
			fct.NewParameter("object2", ObjectType.Ref, true, false);

			fct = NewBuiltIn("Asc", IntegerType.Ref, 46);
			fct.NewParameter("str_expr", StringType.Ref, true, false);

			fct = NewBuiltIn("Asin", FloatType.Ref, 3);
			fct.NewParameter("num_expr", FloatType.Ref, true, false);

			fct = NewBuiltIn("Ask", LogicalType.Ref, 95);
			fct.NewParameter("prompt", StringType.Ref, true, false);
			fct.NewParameter("ok_text", StringType.Ref, true, false);
			fct.NewParameter("cancel_text", StringType.Ref, true, false);

			fct = NewBuiltIn("Atn", FloatType.Ref, 5);
			fct.NewParameter("num_expr", FloatType.Ref, true, false);

			// Buffer and CartesianBuffer register identical parameter lists under different codes,
			// 129 and 177. Each is a separate InternalFct object with its own slot.
			fct = NewBuiltIn("Buffer", ObjectType.Ref, 129);
			fct.NewParameter("inputobject", ObjectType.Ref, true, false);
			fct.NewParameter("resolution", SmallIntType.Ref, true, false);
			fct.NewParameter("width", FloatType.Ref, true, false);
			fct.NewParameter("unit_name", StringType.Ref, true, false);

			// The return type names used here and below (FloIntStrType, LogSmlStrType,
			// FloLogStrType, IntLogStrType, IntStrType, DatStrType, NumStrType, AnyType) are
			// passed as they stand, like the plain types.
			fct = NewBuiltIn("ButtonPadInfo", FloIntStrType.Ref, 133);
			fct.NewParameter("pad_name", StringType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			// The Cartesian and Spherical pairs use codes 169 to 177, spread across this
			// alphabetical list: CartesianArea 169, SphericalArea 170, CartesianPerimeter 171,
			// SphericalPerimeter 172, and so on up to CartesianBuffer 177.
			fct = NewBuiltIn("CartesianArea", FloatType.Ref, 169);
			fct.NewParameter("obj_expr", ObjectType.Ref, true, false);
			fct.NewParameter("unit_name", StringType.Ref, true, false);

			fct = NewBuiltIn("CartesianBuffer", ObjectType.Ref, 177);
			fct.NewParameter("inputobject", ObjectType.Ref, true, false);
			fct.NewParameter("resolution", SmallIntType.Ref, true, false);
			fct.NewParameter("width", FloatType.Ref, true, false);
			fct.NewParameter("unit_name", StringType.Ref, true, false);

			fct = NewBuiltIn("CartesianDistance", FloatType.Ref, 175);
			fct.NewParameter("x1", FloatType.Ref, true, false);
			fct.NewParameter("y1", FloatType.Ref, true, false);
			fct.NewParameter("x2", FloatType.Ref, true, false);
			fct.NewParameter("y2", FloatType.Ref, true, false);
			fct.NewParameter("unit_name", StringType.Ref, true, false);
			// Of the Cartesian and Spherical functions, only the two Distance variants set
			// RequiresCoordSys. The Area, Perimeter, ObjectLen and Buffer variants leave it false.
			fct.RequiresCoordSys = true;

			fct = NewBuiltIn("CartesianObjectLen", FloatType.Ref, 173);
			fct.NewParameter("expr", ObjectType.Ref, true, false);
			fct.NewParameter("unit_name", StringType.Ref, true, false);

			fct = NewBuiltIn("CartesianPerimeter", FloatType.Ref, 171);
			fct.NewParameter("obj_expr", ObjectType.Ref, true, false);
			fct.NewParameter("unit_name", StringType.Ref, true, false);

			fct = NewBuiltIn("Centroid", ObjectType.Ref, 54);
			fct.NewParameter("obj_expr", ObjectType.Ref, true, false);
			fct.RequiresCoordSys = true;

			fct = NewBuiltIn("CentroidX", FloatType.Ref, 52);
			fct.NewParameter("obj_expr", ObjectType.Ref, true, false);
			fct.RequiresCoordSys = true;

			fct = NewBuiltIn("CentroidY", FloatType.Ref, 53);
			fct.NewParameter("obj_expr", ObjectType.Ref, true, false);
			fct.RequiresCoordSys = true;

			fct = NewBuiltIn("ChooseProjection$", StringType.Ref, 164);
			fct.NewParameter("initial_coordsys", StringType.Ref, true, false);
			fct.NewParameter("get_bounds", LogicalType.Ref, true, false);

			fct = NewBuiltIn("Chr$", StringType.Ref, 39);
			fct.NewParameter("num_expr", IntegerType.Ref, true, false);

			// ColumnInfo types its table argument as IntStrType, as TableInfo does further down.
			fct = NewBuiltIn("ColumnInfo", LogSmlStrType.Ref, 63);
			fct.NewParameter("table", IntStrType.Ref, true, false);
			fct.NewParameter("column", StringType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Combine", ObjectType.Ref, 124);
			fct.NewParameter("object1", ObjectType.Ref, true, false);
			fct.NewParameter("object2", ObjectType.Ref, true, false);

			fct = NewBuiltIn("CommandInfo", LogSmlStrType.Ref, 20);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("ConvertToPline", ObjectType.Ref, 126);
			fct.NewParameter("object", ObjectType.Ref, true, false);

			fct = NewBuiltIn("ConvertToRegion", ObjectType.Ref, 125);
			fct.NewParameter("object", ObjectType.Ref, true, false);

			fct = NewBuiltIn("ConvexHull", ObjectType.Ref, 180);
			fct.NewParameter("object", ObjectType.Ref, true, false);

			fct = NewBuiltIn("Cos", FloatType.Ref, 2);
			fct.NewParameter("num_expr", FloatType.Ref, true, false);

			fct = NewBuiltIn("CreateCircle", ObjectType.Ref, 86);
			fct.NewParameter("x", FloatType.Ref, true, false);
			fct.NewParameter("y", FloatType.Ref, true, false);
			fct.NewParameter("radius", FloatType.Ref, true, false);

			fct = NewBuiltIn("CreateLine", ObjectType.Ref, 87);
			fct.NewParameter("x1", FloatType.Ref, true, false);
			fct.NewParameter("y1", FloatType.Ref, true, false);
			fct.NewParameter("x2", FloatType.Ref, true, false);
			fct.NewParameter("y2", FloatType.Ref, true, false);

			fct = NewBuiltIn("CreatePoint", ObjectType.Ref, 85);
			fct.NewParameter("x", FloatType.Ref, true, false);
			fct.NewParameter("y", FloatType.Ref, true, false);
			// CreatePoint is flagged, but CreateCircle, CreateLine and CreateText, registered
			// nearby, are not.
			fct.RequiresCoordSys = true;

			fct = NewBuiltIn("CreateText", ObjectType.Ref, 155);
			fct.NewParameter("window_id", IntegerType.Ref, true, false);
			fct.NewParameter("x", FloatType.Ref, true, false);
			fct.NewParameter("y", FloatType.Ref, true, false);
			fct.NewParameter("text", StringType.Ref, true, false);
			fct.NewParameter("angle", FloatType.Ref, true, false);
			fct.NewParameter("anchor", IntegerType.Ref, true, false);
			fct.NewParameter("offset", IntegerType.Ref, true, false);

			fct = NewBuiltIn("CurDate", DateType.Ref, 29);

			// None of the Current... functions takes a parameter. CurrentBorderPen (187) and
			// CurrentLinePen (188) sit near the top of the code range, while CurrentPen is 76.
			fct = NewBuiltIn("CurrentBorderPen", PenType.Ref, 187);

			fct = NewBuiltIn("CurrentBrush", BrushType.Ref, 77);

			fct = NewBuiltIn("CurrentFont", FontType.Ref, 79);

			fct = NewBuiltIn("CurrentLinePen", PenType.Ref, 188);

			fct = NewBuiltIn("CurrentPen", PenType.Ref, 76);

			fct = NewBuiltIn("CurrentSymbol", SymbolType.Ref, 78);

			fct = NewBuiltIn("DateWindow", SmallIntType.Ref, 168);
			fct.NewParameter("context", SmallIntType.Ref, true, false);

			fct = NewBuiltIn("Day", SmallIntType.Ref, 30);
			fct.NewParameter("date_expr", DateType.Ref, true, false);

			fct = NewBuiltIn("DDEInitiate", IntegerType.Ref, 68);
			fct.NewParameter("appl_name", StringType.Ref, true, false);
			fct.NewParameter("topic_name", StringType.Ref, true, false);

			fct = NewBuiltIn("DDERequest$", StringType.Ref, 69);
			fct.NewParameter("channel", IntegerType.Ref, true, false);
			fct.NewParameter("itemname", StringType.Ref, true, false);

			fct = NewBuiltIn("DeformatNumber$", StringType.Ref, 140);
			fct.NewParameter("numeric_string", StringType.Ref, true, false);

			fct = NewBuiltIn("Distance", FloatType.Ref, 56);
			fct.NewParameter("x1", FloatType.Ref, true, false);
			fct.NewParameter("y1", FloatType.Ref, true, false);
			fct.NewParameter("x2", FloatType.Ref, true, false);
			fct.NewParameter("y2", FloatType.Ref, true, false);
			fct.NewParameter("unit_name", StringType.Ref, true, false);
			fct.RequiresCoordSys = true;

			fct = NewBuiltIn("EOF", LogicalType.Ref, 57);
			fct.NewParameter("filenum", IntegerType.Ref, true, false);

			// The table argument here is StrIdentType, as in GetMetaData$, GetSeamlessSheet,
			// LabelFindByID and NumCols, unlike the IntStrType used by ColumnInfo and TableInfo.
			fct = NewBuiltIn("EOT", LogicalType.Ref, 17);
			fct.NewParameter("table", StrIdentType.Ref, true, false);

			fct = NewBuiltIn("Erase", ObjectType.Ref, 122);
			fct.NewParameter("source_object", ObjectType.Ref, true, false);
			fct.NewParameter("eraser_object", ObjectType.Ref, true, false);

			// Err and the following Error$ are registered without parameters.
			fct = NewBuiltIn("Err", IntegerType.Ref, 18);

			fct = NewBuiltIn("Error$", StringType.Ref, 19);

			fct = NewBuiltIn("Exp", FloatType.Ref, 6);
			fct.NewParameter("num_expr", FloatType.Ref, true, false);

			fct = NewBuiltIn("ExtractNodes", ObjectType.Ref, 123);
			fct.NewParameter("object", ObjectType.Ref, true, false);
			fct.NewParameter("polygon_index", SmallIntType.Ref, true, false);
			fct.NewParameter("begin_node", SmallIntType.Ref, true, false);
			fct.NewParameter("end_node", SmallIntType.Ref, true, false);
			fct.NewParameter("b_region", LogicalType.Ref, true, false);

			fct = NewBuiltIn("FileAttr", IntegerType.Ref, 58);
			fct.NewParameter("filenum", IntegerType.Ref, true, false);
			fct.NewParameter("attrribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("FileExists", LogicalType.Ref, 112);
			fct.NewParameter("filespec", StringType.Ref, true, false);

			fct = NewBuiltIn("FileOpenDlg", StringType.Ref, 61);
			fct.NewParameter("path", StringType.Ref, true, false);
			fct.NewParameter("filename", StringType.Ref, true, false);
			fct.NewParameter("filetype", StringType.Ref, true, false);
			fct.NewParameter("prompt", StringType.Ref, true, false);

			fct = NewBuiltIn("FileSaveAsDlg", StringType.Ref, 62);
			fct.NewParameter("path", StringType.Ref, true, false);
			fct.NewParameter("filename", StringType.Ref, true, false);
			fct.NewParameter("filetype", StringType.Ref, true, false);
			fct.NewParameter("prompt", StringType.Ref, true, false);

			fct = NewBuiltIn("Fix", IntegerType.Ref, 12);
			fct.NewParameter("num_expr", FloatType.Ref, true, false);

			// Format$ takes its value as FloatType, while FormatNumber$ below takes NumStrType and
			// FormatDate$ takes IntStrType.
			fct = NewBuiltIn("Format$", StringType.Ref, 43);
			fct.NewParameter("value", FloatType.Ref, true, false);
			fct.NewParameter("pattern", StringType.Ref, true, false);

			fct = NewBuiltIn("FormatDate$", DatStrType.Ref, 163);
			fct.NewParameter("value", IntStrType.Ref, true, false);

			fct = NewBuiltIn("FormatNumber$", StringType.Ref, 147);
			fct.NewParameter("value", NumStrType.Ref, true, false);

			fct = NewBuiltIn("FrontWindow", IntegerType.Ref, 21);

			fct = NewBuiltIn("GetFolderPath$", StringType.Ref, 182);
			fct.NewParameter("value", IntegerType.Ref, true, false);

			fct = NewBuiltIn("GetMetaData$", StringType.Ref, 137);
			fct.NewParameter("table_name", StrIdentType.Ref, true, false);
			fct.NewParameter("key_name", StringType.Ref, true, false);

			fct = NewBuiltIn("GetSeamlessSheet", StringType.Ref, 149);
			fct.NewParameter("table_name", StrIdentType.Ref, true, false);

			fct = NewBuiltIn("HomeDirectory$", StringType.Ref, 89);

			fct = NewBuiltIn("InStr", IntegerType.Ref, 44);
			fct.NewParameter("position", IntegerType.Ref, true, false);
			fct.NewParameter("string", StringType.Ref, true, false);
			fct.NewParameter("substring", StringType.Ref, true, false);

			fct = NewBuiltIn("Int", IntegerType.Ref, 13);
			fct.NewParameter("position", FloatType.Ref, true, false);

			fct = NewBuiltIn("IntersectNodes", ObjectType.Ref, 120);
			fct.NewParameter("object1", ObjectType.Ref, true, false);
			fct.NewParameter("object2", ObjectType.Ref, true, false);
			fct.NewParameter("points_to_include", SmallIntType.Ref, true, false);

			fct = NewBuiltIn("IsPenWidthPixels", LogicalType.Ref, 162);
			fct.NewParameter("penwidth", SmallIntType.Ref, true, false);

			fct = NewBuiltIn("LabelFindByID", LogicalType.Ref, 153);
			fct.NewParameter("map_window_id", IntegerType.Ref, true, false);
			fct.NewParameter("layer_number", IntegerType.Ref, true, false);
			fct.NewParameter("row_id", IntegerType.Ref, true, false);
			fct.NewParameter("table", StrIdentType.Ref, true, false);
			fct.NewParameter("b_mapper", LogicalType.Ref, true, false);

			fct = NewBuiltIn("LabelFindFirst", LogicalType.Ref, 151);
			fct.NewParameter("map_window_id", IntegerType.Ref, true, false);
			fct.NewParameter("layer_number", IntegerType.Ref, true, false);
			fct.NewParameter("b_mapper", LogicalType.Ref, true, false);

			fct = NewBuiltIn("LabelFindNext", LogicalType.Ref, 152);
			fct.NewParameter("map_window_id", IntegerType.Ref, true, false);
			fct.NewParameter("layer_number", IntegerType.Ref, true, false);

			// LabelInfo, like LayerInfo, the Legend...Info functions, ObjectInfo,
			// ReadControlValue, Server_ColumnInfo and WindowInfo, is registered with AnyType as
			// its return type.
			fct = NewBuiltIn("LabelInfo", AnyType.Ref, 154);
			fct.NewParameter("map_window_id", IntegerType.Ref, true, false);
			fct.NewParameter("layer_number", IntegerType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("LayerInfo", AnyType.Ref, 113);
			fct.NewParameter("map_window_id", IntegerType.Ref, true, false);
			fct.NewParameter("layer_number", IntegerType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("LCase$", StringType.Ref, 35);
			fct.NewParameter("string_expr", StringType.Ref, true, false);

			fct = NewBuiltIn("Left$", StringType.Ref, 40);
			fct.NewParameter("string_expr", StringType.Ref, true, false);
			fct.NewParameter("num_expr", IntegerType.Ref, true, false);

			fct = NewBuiltIn("LegendFrameInfo", AnyType.Ref, 166);
			fct.NewParameter("window_id", IntegerType.Ref, true, false);
			fct.NewParameter("frame_id", IntegerType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("LegendInfo", AnyType.Ref, 165);
			fct.NewParameter("window_id", IntegerType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("LegendStyleInfo", AnyType.Ref, 167);
			fct.NewParameter("window_id", IntegerType.Ref, true, false);
			fct.NewParameter("frame_id", IntegerType.Ref, true, false);
			fct.NewParameter("style_id", IntegerType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			// Len returns SmallIntType, whereas InStr, registered above, returns IntegerType.
			fct = NewBuiltIn("Len", SmallIntType.Ref, 97);
			fct.NewParameter("expr", StringType.Ref, true, false);

			fct = NewBuiltIn("Like", LogicalType.Ref, 130);
			fct.NewParameter("string", StringType.Ref, true, false);
			fct.NewParameter("pattern_string", StringType.Ref, true, false);
			fct.NewParameter("escape_char", StringType.Ref, true, false);

			fct = NewBuiltIn("LocateFile$", StringType.Ref, 183);
			fct.NewParameter("file_id", IntegerType.Ref, true, false);

			fct = NewBuiltIn("LOF", IntegerType.Ref, 60);
			fct.NewParameter("filenum", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Log", FloatType.Ref, 7);
			fct.NewParameter("num_expr", FloatType.Ref, true, false);

			fct = NewBuiltIn("LTrim$", StringType.Ref, 36);
			fct.NewParameter("string_expr", StringType.Ref, true, false);

			fct = NewBuiltIn("MakeBrush", BrushType.Ref, 73);
			fct.NewParameter("pattern", IntegerType.Ref, true, false);
			fct.NewParameter("forecolor", IntegerType.Ref, true, false);
			fct.NewParameter("backcolor", IntegerType.Ref, true, false);

			fct = NewBuiltIn("MakeCustomSymbol", SymbolType.Ref, 148);
			fct.NewParameter("filename", StringType.Ref, true, false);
			fct.NewParameter("color", IntegerType.Ref, true, false);
			fct.NewParameter("size", IntegerType.Ref, true, false);
			fct.NewParameter("customstyle", IntegerType.Ref, true, false);

			fct = NewBuiltIn("MakeFont", FontType.Ref, 75);
			fct.NewParameter("fontname", StringType.Ref, true, false);
			fct.NewParameter("style", IntegerType.Ref, true, false);
			fct.NewParameter("size", IntegerType.Ref, true, false);
			fct.NewParameter("forecolor", IntegerType.Ref, true, false);
			fct.NewParameter("backcolor", IntegerType.Ref, true, false);

			fct = NewBuiltIn("MakeFontSymbol", SymbolType.Ref, 138);
			fct.NewParameter("shape", IntegerType.Ref, true, false);
			fct.NewParameter("color", IntegerType.Ref, true, false);
			fct.NewParameter("size", IntegerType.Ref, true, false);
			fct.NewParameter("fontname", StringType.Ref, true, false);
			fct.NewParameter("fontstyle", IntegerType.Ref, true, false);
			fct.NewParameter("rotation", FloatType.Ref, true, false);

			fct = NewBuiltIn("MakePen", PenType.Ref, 72);
			fct.NewParameter("width", IntegerType.Ref, true, false);
			fct.NewParameter("pattern", IntegerType.Ref, true, false);
			fct.NewParameter("color", IntegerType.Ref, true, false);

			fct = NewBuiltIn("MakeSymbol", SymbolType.Ref, 74);
			fct.NewParameter("shape", IntegerType.Ref, true, false);
			fct.NewParameter("color", IntegerType.Ref, true, false);
			fct.NewParameter("size", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Map3dInfo", FloLogStrType.Ref, 179);
			fct.NewParameter("window_id", IntegerType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("MapperInfo", FloLogStrType.Ref, 94);
			fct.NewParameter("window_id", IntegerType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Maximum", FloatType.Ref, 15);
			// Maximum and Minimum take NumericType arguments but declare a FloatType result.
			fct.NewParameter("num_expr1", NumericType.Ref, true, false);
			fct.NewParameter("num_expr2", NumericType.Ref, true, false);

			fct = NewBuiltIn("MBR", ObjectType.Ref, 55);
			fct.NewParameter("object", ObjectType.Ref, true, false);
			fct.RequiresCoordSys = true;

			fct = NewBuiltIn("MenuItemInfoByHandler", IntLogStrType.Ref, 141);
			fct.NewParameter("handler", IntStrType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("MenuItemInfoByID", IntLogStrType.Ref, 142);
			fct.NewParameter("menuitem_id", IntegerType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Mid$", StringType.Ref, 41);
			fct.NewParameter("string_expr", StringType.Ref, true, false);
			fct.NewParameter("position", IntegerType.Ref, true, false);
			fct.NewParameter("length", IntegerType.Ref, true, false);

			// MidByte$ repeats the three parameters of Mid$ under its own code, 114, versus 41 for
			// Mid$.
			fct = NewBuiltIn("MidByte$", StringType.Ref, 114);
			fct.NewParameter("string_expr", StringType.Ref, true, false);
			fct.NewParameter("position", IntegerType.Ref, true, false);
			fct.NewParameter("length", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Minimum", FloatType.Ref, 14);
			fct.NewParameter("num_expr1", NumericType.Ref, true, false);
			fct.NewParameter("num_expr2", NumericType.Ref, true, false);

			fct = NewBuiltIn("Month", SmallIntType.Ref, 31);
			fct.NewParameter("date_expr", DateType.Ref, true, false);

			fct = NewBuiltIn("NumAllWindows", SmallIntType.Ref, 143);

			fct = NewBuiltIn("NumberToDate", DateType.Ref, 134);
			fct.NewParameter("numeric_date", IntegerType.Ref, true, false);

			fct = NewBuiltIn("NumCols", SmallIntType.Ref, 22);
			fct.NewParameter("table", StrIdentType.Ref, true, false);

			fct = NewBuiltIn("NumTables", SmallIntType.Ref, 23);

			fct = NewBuiltIn("NumWindows", SmallIntType.Ref, 65);

			fct = NewBuiltIn("ObjectGeography", FloatType.Ref, 81);
			fct.NewParameter("object", ObjectType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);
			fct.RequiresCoordSys = true;

			// ObjectInfo returns AnyType and is not flagged, unlike ObjectGeography just above,
			// which returns FloatType and requires a coordinate system.
			fct = NewBuiltIn("ObjectInfo", AnyType.Ref, 80);
			fct.NewParameter("object", ObjectType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("ObjectLen", FloatType.Ref, 51);
			fct.NewParameter("object", ObjectType.Ref, true, false);
			fct.NewParameter("unit_name", StringType.Ref, true, false);


			fct = NewBuiltIn("ObjectNodeX", FloatType.Ref, 82);
			fct.NewParameter("object", ObjectType.Ref, true, false);
			fct.NewParameter("polygon_num", IntegerType.Ref, true, false);
			fct.NewParameter("node_num", IntegerType.Ref, true, false);

			fct = NewBuiltIn("ObjectNodeY", FloatType.Ref, 83);
			fct.NewParameter("object", ObjectType.Ref, true, false);
			fct.NewParameter("polygon_num", IntegerType.Ref, true, false);
			fct.NewParameter("node_num", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Overlap", ObjectType.Ref, 121);
			fct.NewParameter("object1", ObjectType.Ref, true, false);
			fct.NewParameter("object2", ObjectType.Ref, true, false);

			fct = NewBuiltIn("OverlayNodes", ObjectType.Ref, 119);
			fct.NewParameter("object1", ObjectType.Ref, true, false);
			fct.NewParameter("object2", ObjectType.Ref, true, false);

			fct = NewBuiltIn("PathToDirectory$", StringType.Ref, 90);
			fct.NewParameter("filespec", StringType.Ref, true, false);

			fct = NewBuiltIn("PathToFileName$", StringType.Ref, 91);
			fct.NewParameter("filespec", StringType.Ref, true, false);

			fct = NewBuiltIn("PathToTableName$", StringType.Ref, 92);
			fct.NewParameter("filespec", StringType.Ref, true, false);

			fct = NewBuiltIn("PenWidthToPoints", FloatType.Ref, 161);
			fct.NewParameter("filespec", IntegerType.Ref, true, false);

			fct = NewBuiltIn("PointsToPenWidth", SmallIntType.Ref, 160);
			fct.NewParameter("filespec", FloatType.Ref, true, false);

			fct = NewBuiltIn("Perimeter", FloatType.Ref, 50);
			fct.NewParameter("obj_expr", ObjectType.Ref, true, false);
			fct.NewParameter("unit_name", StringType.Ref, true, false);

			fct = NewBuiltIn("PrismTeltaTro", FloLogStrType.Ref, 181);
			fct.NewParameter("window_id", IntegerType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("ProgramDirectory$", StringType.Ref, 88);

			fct = NewBuiltIn("Proper$", StringType.Ref, 38);
			fct.NewParameter("string_expr", StringType.Ref, true, false);

			fct = NewBuiltIn("ProportionOverlap", FloatType.Ref, 127);
			fct.NewParameter("object1", ObjectType.Ref, true, false);
			fct.NewParameter("object2", ObjectType.Ref, true, false);

			fct = NewBuiltIn("ReadControlValue", AnyType.Ref, 24);
			fct.NewParameter("id_num", IntegerType.Ref, true, false);

			fct = NewBuiltIn("RGB", IntegerType.Ref, 26);
			fct.NewParameter("red", IntegerType.Ref, true, false);
			fct.NewParameter("green", IntegerType.Ref, true, false);
			fct.NewParameter("blue", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Right$", StringType.Ref, 42);
			fct.NewParameter("string_expr", StringType.Ref, true, false);
			fct.NewParameter("num_expr", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Rnd", FloatType.Ref, 8);
			fct.NewParameter("list_type", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Rotate", ObjectType.Ref, 184);
			fct.NewParameter("object", ObjectType.Ref, true, false);
			fct.NewParameter("angle", FloatType.Ref, true, false);

			fct = NewBuiltIn("RotateAtPoint", ObjectType.Ref, 185);
			fct.NewParameter("object", ObjectType.Ref, true, false);
			fct.NewParameter("angle", FloatType.Ref, true, false);
			fct.NewParameter("anchor_point_object", ObjectType.Ref, true, false);

			// Round takes NumericType for both arguments, like Maximum and Minimum, and also
			// returns FloatType.
			fct = NewBuiltIn("Round", FloatType.Ref, 16);
			fct.NewParameter("num_expr", NumericType.Ref, true, false);
			fct.NewParameter("round_to", NumericType.Ref, true, false);

			fct = NewBuiltIn("RTrim$", StringType.Ref, 37);
			fct.NewParameter("string_expr", StringType.Ref, true, false);

			fct = NewBuiltIn("SearchInfo", IntStrType.Ref, 146);
			fct.NewParameter("sequence_num", IntegerType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("SearchPoint", IntegerType.Ref, 144);
			fct.NewParameter("window_id", IntegerType.Ref, true, false);
			fct.NewParameter("x", FloatType.Ref, true, false);
			fct.NewParameter("y", FloatType.Ref, true, false);

			fct = NewBuiltIn("SearchRect", IntegerType.Ref, 145);
			fct.NewParameter("window_id", IntegerType.Ref, true, false);
			fct.NewParameter("x1", FloatType.Ref, true, false);
			fct.NewParameter("y1", FloatType.Ref, true, false);
			fct.NewParameter("x2", FloatType.Ref, true, false);
			fct.NewParameter("y2", FloatType.Ref, true, false);

			fct = NewBuiltIn("Seek", IntegerType.Ref, 59);
			fct.NewParameter("filenum", IntegerType.Ref, true, false);

			fct = NewBuiltIn("SelectionInfo", IntStrType.Ref, 71);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			// All the Server_ functions pass their connection, statement and driver arguments as
			// IntegerType. Server_NumDrivers takes no argument at all.
			fct = NewBuiltIn("Server_ColumnInfo", AnyType.Ref, 105);
			fct.NewParameter("statement", IntegerType.Ref, true, false);
			fct.NewParameter("column", IntegerType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Server_Connect", IntegerType.Ref, 107);
			fct.NewParameter("toolkit", StringType.Ref, true, false);
			fct.NewParameter("connect_string", StringType.Ref, true, false);

			fct = NewBuiltIn("Server_ConnectInfo", StringType.Ref, 178);
			fct.NewParameter("connection", IntegerType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Server_DriverInfo", StringType.Ref, 110);
			fct.NewParameter("driver", IntegerType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Server_EOT", LogicalType.Ref, 111);
			fct.NewParameter("statement", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Server_Execute", IntegerType.Ref, 108);
			fct.NewParameter("connection", IntegerType.Ref, true, false);
			fct.NewParameter("server_string", StringType.Ref, true, false);

			fct = NewBuiltIn("Server_GetOdbcHConn", IntegerType.Ref, 157);
			fct.NewParameter("connection", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Server_GetOdbcHStmt", IntegerType.Ref, 158);
			fct.NewParameter("connection", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Server_NumCols", IntegerType.Ref, 106);
			fct.NewParameter("statement", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Server_NumDrivers", IntegerType.Ref, 109);

			fct = NewBuiltIn("SessionInfo", StringType.Ref, 186);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Sgn", FloatType.Ref, 11);
			fct.NewParameter("num_expr", FloatType.Ref, true, false);

			fct = NewBuiltIn("Sin", FloatType.Ref, 1);
			fct.NewParameter("num_expr", FloatType.Ref, true, false);

			fct = NewBuiltIn("Space$", StringType.Ref, 48);
			fct.NewParameter("num_expr", IntegerType.Ref, true, false);

			fct = NewBuiltIn("SphericalArea", FloatType.Ref, 170);
			fct.NewParameter("obj_expr", ObjectType.Ref, true, false);
			fct.NewParameter("unit_name", StringType.Ref, true, false);

			fct = NewBuiltIn("SphericalDistance", FloatType.Ref, 176);
			fct.NewParameter("x1", FloatType.Ref, true, false);
			fct.NewParameter("y1", FloatType.Ref, true, false);
			fct.NewParameter("x2", FloatType.Ref, true, false);
			fct.NewParameter("y2", FloatType.Ref, true, false);
			fct.NewParameter("unit_name", StringType.Ref, true, false);
			fct.RequiresCoordSys = true;

			fct = NewBuiltIn("SphericalObjectLen", FloatType.Ref, 174);
			fct.NewParameter("obj_expr", ObjectType.Ref, true, false);
			fct.NewParameter("unit_name", StringType.Ref, true, false);

			fct = NewBuiltIn("SphericalPerimeter", FloatType.Ref, 172);
			fct.NewParameter("obj_expr", ObjectType.Ref, true, false);
			fct.NewParameter("unit_name", StringType.Ref, true, false);

			fct = NewBuiltIn("Sqr", FloatType.Ref, 9);
			fct.NewParameter("num_expr", FloatType.Ref, true, false);

			// Str$ has one of only two AnyType parameters in this file; the other is UBound's.
			fct = NewBuiltIn("Str$", StringType.Ref, 45);
			fct.NewParameter("expr", AnyType.Ref, true, false);

			fct = NewBuiltIn("String$", StringType.Ref, 67);
			fct.NewParameter("num_expr", IntegerType.Ref, true, false);
			fct.NewParameter("string_expr", StringType.Ref, true, false);

			fct = NewBuiltIn("StringCompare", SmallIntType.Ref, 101);
			fct.NewParameter("string1", StringType.Ref, true, false);
			fct.NewParameter("string2", StringType.Ref, true, false);

			fct = NewBuiltIn("StringCompareIntl", SmallIntType.Ref, 104);
			fct.NewParameter("string1", StringType.Ref, true, false);
			fct.NewParameter("string2", StringType.Ref, true, false);

			fct = NewBuiltIn("StringToDate", DateType.Ref, 96);
			fct.NewParameter("datestring", StringType.Ref, true, false);

			fct = NewBuiltIn("StyleAttr", IntStrType.Ref, 84);
			fct.NewParameter("style", ObjectType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("SystemInfo", LogSmlStrType.Ref, 70);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("TableInfo", LogSmlStrType.Ref, 64);
			fct.NewParameter("table_id", IntStrType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			fct = NewBuiltIn("Tan", FloatType.Ref, 10);
			fct.NewParameter("num_expr", FloatType.Ref, true, false);

			fct = NewBuiltIn("TempFileName$", StringType.Ref, 115);
			fct.NewParameter("dir", StringType.Ref, true, false);

			// TextSize uses code 189, the last slot of the 190-element array. Any new code above
			// it requires enlarging _fctByCode first.
			fct = NewBuiltIn("TextSize", FloatType.Ref, 189);
			fct.NewParameter("window_id", IntegerType.Ref, true, false);
			fct.NewParameter("text_obj ", ObjectType.Ref, true, false);

			// Time returns StringType, whereas CurDate returns DateType.
			fct = NewBuiltIn("Time", StringType.Ref, 156);
			fct.NewParameter("format", IntegerType.Ref, true, false);

			// Timer and TriggerControl, registered next, take no arguments.
			fct = NewBuiltIn("Timer", IntegerType.Ref, 27);

			fct = NewBuiltIn("TriggerControl", IntegerType.Ref, 25);

			fct = NewBuiltIn("TrueFileName$", StringType.Ref, 103);
			fct.NewParameter("file_spec", StringType.Ref, true, false);

			fct = NewBuiltIn("UBound", SmallIntType.Ref, 28);
			// This is the only parameter registered with false, true in the last two positions.
			// What those flags mean is decided in Function.NewParameter.
			fct.NewParameter("array", AnyType.Ref, false, true);

			fct = NewBuiltIn("UCase$", StringType.Ref, 34);
			fct.NewParameter("string_expr", StringType.Ref, true, false);

			fct = NewBuiltIn("UnitAbbr$", StringType.Ref, 132);
			fct.NewParameter("unit_name", StringType.Ref, true, false);

			fct = NewBuiltIn("UnitName$", StringType.Ref, 131);
			fct.NewParameter("unit_name", StringType.Ref, true, false);

			fct = NewBuiltIn("Val", FloatType.Ref, 47);
			fct.NewParameter("string", StringType.Ref, true, false);

			fct = NewBuiltIn("WeekDay", SmallIntType.Ref, 33);
			fct.NewParameter("date_expr", DateType.Ref, true, false);

			fct = NewBuiltIn("WindowID", IntegerType.Ref, 93);
			fct.NewParameter("window", IntegerType.Ref, true, false);

			fct = NewBuiltIn("WindowInfo", AnyType.Ref, 66);
			fct.NewParameter("window_spec", IntegerType.Ref, true, false);
			fct.NewParameter("attribute", IntegerType.Ref, true, false);

			// Year is the last numbered built-in. After it, only the aggregation functions remain
			// to be added.
			fct = NewBuiltIn("Year", SmallIntType.Ref, 32);
			fct.NewParameter("date_expr", DateType.Ref, true, false);

			// Aggregation functions go straight into the name table without a code. So
			// GetInternalFct can never return them, while Table and IsaBuiltin still find them.
			// Their numeric arguments differ: Count passes 0, WtAvg 2 and the rest 1. Avg, Sum and
			// WtAvg pass true, the others false.
			bi.Add(null, new AggregationFct("Avg", 1, true));
			bi.Add(null, new AggregationFct("Count", 0, false));
			bi.Add(null, new AggregationFct("Max", 1, false));
			bi.Add(null, new AggregationFct("Min", 1, false));
			bi.Add(null, new AggregationFct("Sum", 1, true));
			bi.Add(null, new AggregationFct("WtAvg", 2, true));
			// Proportion is the last addition. Because the static constructor finishes before any
			// caller can reach bi, every name is present by the time the table is first used.
			bi.Add(null, new AggregationFct("Proportion", 1, false));
		}
	}
}
