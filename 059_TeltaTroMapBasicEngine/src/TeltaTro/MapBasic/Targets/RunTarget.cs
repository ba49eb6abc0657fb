/*
 * Runs an already parsed program by walking its statement list and calling back into the matching
 * Gen overload here for each node. Gen(ParseTree) builds variable frames for the globals, for each
 * module and for the main routine, then Run steps through statements with _now and _next, so any
 * statement can change control flow just by overwriting _next; calls to subs and functions save
 * and restore frame and error-handler state on the _return stack. Expressions are not computed
 * where they appear: each expression node's Gen leaves a tree in the shared _mbExpression field,
 * and EvalExpression turns that tree into a value. Commands that build geometry, windows or themes
 * create a task from the engine, point slot fields such as _pen, _brush, _font or _symbolTask at
 * parts of that task, let the style and clause nodes write into those slots, and then call
 * Execute. Numbered text files are tracked by the nested File class in a static table keyed by
 * file number.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using CharSet = System.Runtime.InteropServices.CharSet;
using System.Security.Permissions;
using System.Text;

using TeltaTro.ExprPacketWrapper;
using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Geometry;
using CoordSys = TeltaTro.Geometry.CoordSys;
using TeltaTro.Windows;
using TeltaTro.Windows.Application;

using TeltaTro.MapBasic.Program;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Engine;
using TeltaTro.MapBasic.MBEncoding;

namespace TeltaTro.MapBasic.Targets
{
	/// <summary>
	/// Holds the whole run state of one program in instance fields: frames, call stack, error state
	/// and style slots. The Gen overloads pass results through these fields rather than return
	/// values, so the order in which a method sets a field and then generates a child node matters
	/// throughout the class.
	/// </summary>
	public class RunTarget: Target, IRunTarget
	{
		private Hashtable _fileByNumber = new Hashtable();
		/// <summary>
		/// Turns expression nodes into query text instead of values; used wherever the engine
		/// receives an expression it evaluates per row, such as browse columns, theme expressions,
		/// quantile expressions and label text.
		/// </summary>
		private MISQLTarget _miSqlTarget;
		private IMbEngine _engine;
		internal string _appPath;
		/// <summary>
		/// Set by GetVariable to the root slot and then narrowed in place by FieldRef and
		/// ElementRef nodes while QualifyVariable walks a reference chain, so it only holds a
		/// meaningful slot directly after one of those calls.
		/// </summary>
		private MbVariable _mbVariable;  // lvalue
		/// <summary>
		/// Each expression node's Gen replaces this field with the node it built, so a caller must
		/// read it straight after calling Gen on a child and before generating anything else.
		/// </summary>
		private MbExpression _mbExpression; // rvalue

		/// <summary>
		/// Host application object; Run Application and Run Command hand their argument to its
		/// interface.
		/// </summary>
		private TeltaTro.Windows.Application.Application _miPro = null;
		/// <summary>
		/// Table catalog captured once from the current session at construction; table commands,
		/// TableInfo and Close All use it.
		/// </summary>
		private Catalog _catalog;
		/// <summary>
		/// Set by each successful Open Table; TableInfo falls back to it when its table argument is
		/// not a string.
		/// </summary>
		private TeltaTro.Data.Table _lastOpenedTable;
		/// <summary>
		/// Set by the Browse, Layout and Map commands before they generate their layout clause,
		/// because Gen(LayoutClause) positions and sizes whatever task this field holds.
		/// </summary>
		private IWindowTask _currentWindowTask;


        /// <summary>
        /// Updated by every LineNumber statement as execution passes it.
        /// </summary>
        int _lineNumber = 0;
		/// <summary>
		/// Err() returns _errorCode and ErrMsg$() returns _errorMsg; Run sets both when it routes
		/// an exception to a handler, and Resume resets them to 0 and an empty string.
		/// </summary>
		int _errorCode = 0;
		string _errorMsg = "";
        Stack _return = new Stack();  // since no generator, store Statement reference on stack

		
		/// <summary>
		/// Run copies _next into _now and advances _next to _now.Next before executing _now, so a
		/// statement that jumps (GoTo, conditional jumps, Resume, a sub call, Return, End Program)
		/// only has to overwrite _next.
		/// </summary>
		Statement _now;
		Statement _next;
		/// <summary>
		/// Current frame. Slot 0 holds a function's result and a variable whose Order is n lives at
		/// slot n + 1; for example Order 0 is slot 1.
		/// </summary>
		MbVariable[] _locals;
        /// <summary>
        /// Frame prepared for the next call: GenParameters, or Gen(ParseTree) for the main routine,
        /// fills it and Call installs it as _locals.
        /// </summary>
        MbVariable[] _newLocals;
		/// <summary>
		/// Global frame, built once by Gen(ParseTree) with the same slot 0 plus Order + 1 layout.
		/// </summary>
		MbVariable[] _globals;
		MbVariable[] _moduleVars;  // Shortcut to _allModuleVars[n] for module whose sub is executing
		/// <summary>
		/// One frame per module, indexed by Module.Order; Call switches _moduleVars to the callee's
		/// entry.
		/// </summary>
		MbVariable[][] _allModuleVars;

		/// <summary>
		/// Statement that raised the error now being handled; Resume Next continues after it and a
		/// plain Resume runs it again.
		/// </summary>
		Statement _errorSource;
		/// <summary>
		/// First statement after the label named by On Error, or null when no handler is active.
		/// Each call starts with null and the caller's value comes back on Return.
		/// </summary>
		Statement _errorHandler;
		/// <summary>
		/// True from the moment Run jumps to the handler until Resume, or a Return out of the
		/// routine, clears it; a second exception raised while it is true is not handled again and
		/// propagates out of Run.
		/// </summary>
		bool _handlingError = false;
		/// <summary>
		/// Holds a failure caught by EvalMbObject until the enclosing EvalExpression rethrows it
		/// after the tree is built.
		/// </summary>
		Exception _pendingException = null;
		
		/// <summary>
		/// Resource strings used to compose map window titles.
		/// </summary>
		private static TeltaTro.Windows.Resources _resources = 
			new TeltaTro.Windows.Resources(Assembly.GetExecutingAssembly());

		/// <summary>
		/// Slots that a command fills with a part of its current task just before generating a
		/// style or geometry clause; the clause node writes into the slot and does nothing when it
		/// is null. Most commands set the slot back to null afterwards, while _symbolTask,
		/// _mapLayerLabels and _mapLayerLabel keep their last value until they are assigned again.
		/// </summary>
		private IFont _font;
        private IBrush _brush;
        private IPen _pen;
        private ICreateSymbolTask _symbolTask;
        private CoordSys _coordSys;
        private IThemeHiddenOptions _hiddenOptions;
        private IMapLayerLabels _mapLayerLabels;
        private IMapLayerLabel _mapLayerLabel;
        private IMapLayer _mapLayer;
        /// <summary>
        /// Written by Gen(RelativePositionClause) and read by the caller directly after that call.
        /// </summary>
        private TeltaTro.Text.Alignment _relativePosition;
        private IMultiPoint _multipoint;
        private IRegion _region;
        private IPline _pline;
		
		#region Platform Invokes

		// Windows message beep API

		[DllImport("user32.dll", CharSet=CharSet.Unicode)] 
		internal static extern int MessageBeep(int uType);

		#endregion
			
		/// <summary>
		/// Passes straight through to the engine's coordinate system; Set CoordSys writes it and
		/// GetOption$(1) reads its string form.
		/// </summary>
		public TeltaTro.Geometry.CoordSys CoordSys
		{
			get
			{
				return _engine.CoordSys;
			}
			set
			{
				_engine.CoordSys = value;
			}
		}

		/// <summary>
		/// Maps the runtime Type of each built-in DataType to the value type code handed to
		/// expressions; filled once by InitializeTypeCodes and read by TypeCode.
		/// </summary>
		private System.Collections.Hashtable typeCode = new System.Collections.Hashtable();


		/// <summary>
		/// The engine supplies windows, tasks and unit settings; appPath is the host executable's
		/// path, whose directory DirectoryPath$() and GetFolderPath$(-2) return.
		/// </summary>
		public RunTarget(IMbEngine engine, 
			TeltaTro.Windows.Application.Application miPro, string appPath)
		{
			_engine = engine;
			_miPro = miPro;
			_appPath = appPath;
			_catalog = Session.Current.Catalog;
			// Until Gen(ParseTree) replaces it, a one-entry module table with a single-slot frame
			// keeps _moduleVars non-null, so a Dim run in the implicit module has an array to
			// grow.
			_allModuleVars = new MbVariable[1][];
			_allModuleVars[0] = new MbVariable[1]; // dummy variable for implicit module only
			_moduleVars = _allModuleVars[0];  // normal case: implicit module executing
			InitializeTypeCodes();
            // The query-text converter is given this runtime so it can reach run state while
            // converting.
            _miSqlTarget = new MISQLTarget(this);
		}

		/// <summary>
		/// Pushes the caller's continuation, frame, module frame and error state, then points _next
		/// at the first statement of the routine. Call executes nothing itself; the body runs as
		/// Run's loop keeps going. _newLocals must already hold the callee's frame when this is
		/// called.
		/// </summary>
		private void Call(Callable sub)
		{
			_return.Push(_next);
            _return.Push(_locals);
			_return.Push(_moduleVars);
			_return.Push(_errorSource);
			_return.Push(_errorHandler);
			// Clearing the handler scopes On Error to one routine: an exception in the callee is
			// not sent to the caller's label while the callee's statements run, and Return brings
			// the caller's handler back.
			_errorHandler = null;
			_next = sub.Block.Statements[0];
            _locals = _newLocals;
			// Module-level variables referenced in the callee resolve against the callee's own
			// module frame, not the caller's.
			_moduleVars = _allModuleVars[sub.Module.Order];
		}

		/// <summary>
		/// Pops in exactly the reverse order that Call pushed, so the two methods must change
		/// together if the saved state changes.
		/// </summary>
		private void Return()
		{
			_errorHandler = (Statement)_return.Pop();
			_errorSource = (Statement)_return.Pop();
			_moduleVars = (MbVariable[])_return.Pop();
            _locals = (MbVariable[])_return.Pop();
			_next = (Statement)_return.Pop();
			// Leaving a routine while its handler is running ends error handling as Resume would,
			// so Err() reads 0 again in the caller.
			if (_handlingError)
			{
				Resume();
			}
		}

		private void Resume()
		{
			// Only the error state is reset here; where execution continues is decided by the
			// Resume statement or by Return.
			_handlingError = false;
			_errorCode = 0;
			_errorMsg = "";
		}

		/// <summary>
		/// Runs one routine to completion in its own loop, which stops when _next becomes null. For
		/// the main routine the null _next that Call pushed is popped by the final Return, ending
		/// the loop; EvalDefinedFct sets _next to null before calling Run for the same reason.
		/// </summary>
		private void Run(Callable main)
		{
			Call(main);
			while (_next != null)
			{
				// _next is advanced before the statement executes so that a jump inside Gen
				// replaces it.
				_now = _next;
				_next = _now.Next;
				try
				{
					_now.Gen(this);
				}
				catch(Exception ex)
				{
					// With no handler, or with an error raised inside a handler, the exception
					// leaves Run and unwinds through every nested Run started for function calls
					// above it.
					if (_handlingError || _errorHandler == null)
					{
						throw ex;
					}
					else
					{
						// The handler is entered only by changing _next; frames stay those of the
						// routine where the error happened.
						_handlingError = true;
						_errorSource = _now;
						_next = _errorHandler;
						_errorMsg = ex.Message;
						// A RunTimeException carries its program-level number directly and an
						// InvalidCastException gets a fixed number; any other exception type is
						// written to the console and rethrown, so it never reaches a program
						// handler even when one is set.
						if (ex is RunTimeException)
						{
							_errorCode = ((RunTimeException)ex).ErrorCode;
						}
						else if (ex is InvalidCastException)
						{
							_errorCode = 854; // 2.0 says invalid data type, don't know what
							// old error code was
						}
						else
						{
							_errorCode = 478; // and this is the only other error we can catch,
							// tell user, then rethrow exception
							Console.WriteLine("An exception not known to MB RunTarget was thrown: " + ex.Message);
							throw ex;
						}
					}
				}
				catch
				{
				}
			}
		}

		public override void Write(string targetName)
		{
			// Do nothing
		}


		/// <summary>
		/// Entry point for executing a whole program: frames are built first, then the main routine
		/// runs through Run until it returns or End Program clears _next.
		/// </summary>
		public override void Gen(ParseTree parseTree)
		{
			_parseTree = parseTree;
			_globals = CreateFrame(parseTree.Globals.VariableList);
			// Replaces the constructor's placeholder table with one frame per module, indexed by
			// Module.Order.
			_allModuleVars = new MbVariable[parseTree.ModuleList.Length][];
			foreach (TeltaTro.MapBasic.Program.Module module in parseTree.ModuleList)
			{
				_allModuleVars[module.Order] = CreateFrame(module.Symbols.VariableList);
			}
			// The main routine's frame goes through _newLocals because Call installs whatever that
			// field holds.
			_newLocals = CreateFrame(parseTree.MainSub.Symbols.VariableList);
			Run(parseTree.MainSub);
		}

		public override void Gen(TeltaTro.MapBasic.Program.Module module)
		{
			
		}

		public override void Gen(Callable proc)
		{
		}

		public override void Gen(Block block)
		{
			
		}

		/// <summary>
		/// Each GetValue overload resolves the reference, including field and element qualifiers,
		/// and reads the final slot's value.
		/// </summary>
		public MbValue GetValue(GlobalVarRef var)
		{
			return GetVariable(var).Value;
		}

		public MbValue GetValue(ModuleVarRef var)
		{
			return GetVariable(var).Value;
		}

		public MbValue GetValue(LocalVarRef var)
		{
			return GetVariable(var).Value;
		}

		// _mbVariable contains the element that "drills" into _mbVariable.
		internal MbVariable QualifyVariable(VariableRef varRef)
		{
            // Walks the qualifier chain from the root reference outward, and each qualifier's Gen
            // replaces _mbVariable with a child of the current slot. For a(2).x the root slot is
            // a, the ElementRef narrows it to element index 1, and the FieldRef then picks the
            // field whose Order matches x. A reference with no qualifier returns the root slot
            // unchanged.
            while (varRef.Qualifier != null)
            {
                varRef.Qualifier.Gen(this);
                varRef = varRef.Qualifier;
            }
            return _mbVariable;
		}

		/// <summary>
		/// Dispatches on the reference's runtime type; a reference of any other kind yields null.
		/// </summary>
		internal MbVariable GetVariable(VariableRef varRef)
		{
			MbVariable var = null;
			if (varRef is GlobalVarRef)
				var = GetVariable((GlobalVarRef)varRef);
			if (varRef is ModuleVarRef)
				var = GetVariable((ModuleVarRef)varRef);
			if (varRef is LocalVarRef)
				var = GetVariable((LocalVarRef)varRef);
			return var;
		}

		internal MbVariable GetVariable(GlobalVarRef varRef)
		{
			// The + 1 skips slot 0, which each frame reserves for a function result.
			_mbVariable = _globals[varRef.Variable.Order + 1];
			return QualifyVariable(varRef);
		}

		internal MbVariable GetVariable(ModuleVarRef varRef)
		{
			_mbVariable = _moduleVars[varRef.Variable.Order + 1];
			return QualifyVariable(varRef);
		}

		internal MbVariable GetVariable(LocalVarRef varRef)
		{
			_mbVariable = _locals[varRef.Variable.Order + 1];
			return QualifyVariable(varRef);
		}

		/// <summary>
		/// Evaluates an expression and returns an MbValue.  If the expression
		/// is not proper, an exception is thrown. (RunTimeExcpetion from callee)
		/// </summary>
		/// <param name="expr">An expression needing to be evaluate</param>
		/// <returns>An MbValue object</returns>
		internal MbValue EvalExpression(Expression expr)
		{
			// EvalMbObject may run during expr.Gen and stores a failure here rather than throwing.
			// It is cleared first so that only this evaluation's failure is rethrown, and an
			// enclosing evaluation's stored failure is put back afterwards.
			Exception outerPending = _pendingException;
			_pendingException = null;
			// Generating the expression leaves its tree in _mbExpression.
			expr.Gen(this);
			// The tree is wrapped right away, since any later Gen call would overwrite
			// _mbExpression.
			MbValue result = new MbValue(_mbExpression);
			if (_pendingException != null)
			{
				throw _pendingException;
			}
			_pendingException = outerPending;
			return result;
		}

		/// <summary>
		/// The right side is evaluated before the target is resolved, so expressions in the target
		/// such as an array index are evaluated second.
		/// </summary>
		public override void Gen(Assignment assign)
		{
			MbValue value = EvalExpression(assign.RHS);
            if (assign.LHS.Variable.Order == -1) // local return value, not in any Frame
            {
                // Slot 0 is replaced rather than assigned; EvalDefinedFct keeps a reference to the
                // callee's frame and reads slot 0 after the body returns, so a body containing F =
                // 3 makes the call yield 3.
                _locals[0] = new MbVariable(value);
                return;
            }
			MbVariable mbVariable = GetVariable(assign.LHS);
			// Assign goes through the existing variable object, so a slot shared with a caller by
			// reference sees the new value too.
			mbVariable.Assign(value);
		}
		
		/// <summary>
		/// evaluation of the expression passed as an argument to the Ubound builtin function
		/// </summary>
		/// <param name="dimension">the raw expression to be evaluated</param>
		/// <returns>an MbExpression</returns>
		/// <exception cref="RunTimeException">thrown if the expression is not a one-dimentional array</exception>
		private MbExpression UBound(Expression dimension)
		{
		    // The argument must be a variable reference node, otherwise the cast throws. The
		    // declared Dimension is returned as a number, for example 10 for an array dimensioned
		    // to 10; a non-array raises 305.
		    VariableRef varRef = (VariableRef)dimension;
		    if (varRef.Variable.IsAnArray)
				return new MbExpression((double)varRef.Variable.Dimension);
			throw new RunTimeException(305, "UBound", 1);
		}
		
		/// <summary>
		/// The implementation of the TableInfo function
		/// </summary>
		/// <param name="tabExpr"> an expression indicating the name of the target table</param>
		/// <param name="attribute"> an expression indicating the the type of information requested</param>
		/// <returns>MbExpression holding a string with the information requested</returns>
		/// <exception cref="RunTimeException">thrown if there is no table associated with the name</exception>
		private MbExpression TableInfo(Expression tabExpr, Expression attribute)
		{
			MbValue targetTable = EvalExpression(tabExpr);
			TeltaTro.Data.Table table;
			// A string argument is looked up by table name in the catalog; any other value means
			// the table most recently opened by Open Table.
			if (targetTable.IsString)
				table = _catalog.GetTable(targetTable.GetString());
			else
				table = _lastOpenedTable;
			if (table == null)
				throw new RunTimeException(311, targetTable.GetString());

			// Only attribute 1 is handled, returning the table alias; any other attribute number
			// yields a null node.
			switch (EvalExpression(attribute).GetInteger())
			{
				case 1:
					return (new MbExpression(table.Alias));
				default:
					return null;
			}
		}

		/// <summary>
		/// Ensures a path points to a directory and has a trailing separator 
		/// </summary>
		/// <param name="path">a path to any directory (relative or not)</param>
		/// <returns>a string with the extra trailing separator</returns>
		internal static string TerminatePathWithSeparator(string path)
		{
			// Uses the platform separator: "C:\data" becomes "C:\data\", "C:\data\" is returned as
			// it is, and an empty path becomes a lone separator.
			return path.EndsWith(new String(System.IO.Path.DirectorySeparatorChar,1))
				? path : path + System.IO.Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// A handful of numbered functions are answered directly from runtime and engine state;
		/// every other number goes to the default branch, which builds an expression packet for the
		/// engine to evaluate later.
		/// </summary>
		public override void Gen(CallInternalFct call)
		{
			// Most cases read only the first argument; TableInfo also reads the second through
			// Next.
			Actual actual = call.Actuals.FirstActual;
			switch (call.Number)
			{
				case 18:// function Err()
					_mbExpression = new MbExpression((double)_errorCode); break;
				case 19:// function ErrMsg$()
					_mbExpression = new MbExpression(_errorMsg); break;
				case 21: // function FrontWindow()
					// The front window handle is returned as a number so the program can store it
					// and pass it back to window commands.
					_mbExpression = new MbExpression((double)_engine.FrontWindow.ToInt32()); break;
				case 28: // function Ubound()
					_mbExpression = UBound(actual.Expr); break;
				case 57:// function Eof()  
				{
					// Eof() reports the flag that Line Input sets on reaching end of file, not the
					// state of the stream.
					RunTarget.File file = GetRequiredFile(actual.Expr);
					_mbExpression = new MbExpression(file.EOF); 
					break;
				}
				case 59:// function Loc()
				{
					RunTarget.File file = GetRequiredFile(actual.Expr);
					// Loc() is 1-based; File.Position shows how it is derived.
					_mbExpression = new MbExpression((double)file.Position); 
					break;
				}

				case 64:// function TableInfo()
					_mbExpression = TableInfo(actual.Expr, actual.Next.Expr); break;
				case 65:// function NumWindows()
					_mbExpression = new MbExpression((double)_engine.NumWindows); break;

				case 89: // function WindowsDir$() This function has been changed into a call to GetFolderPath($);          
						_mbExpression = new MbExpression(Win32.GetFolderPath(36)); // CSIDL_WINDOWS
						break;
				case 93: // function WindowID()
					try
					{
						// The engine maps a window number to a handle; an unknown number is
						// reported as error 648 together with that number.
						_mbExpression = new MbExpression((double)_engine.WindowID(EvalExpression(actual.Expr).GetInteger()).ToInt64());
					}
					catch(InvalidWindowNumber ex)
					{
						throw new RunTimeException(648, "WindowID", ex.WindowNumber);
					}
					break;
				
                case 102: // DirectoryPath$()
                    // Returns the same folder as GetFolderPath$(-2): the host executable's
                    // directory with a trailing separator.
                    _mbExpression = new MbExpression(TerminatePathWithSeparator(Path.GetDirectoryName(_appPath)));       
                    break; 
				case 112: // function FileExists()
					// FileExists() evaluates its argument as a path string and returns the result
					// of File.Exists.
					_mbExpression = new MbExpression(System.IO.File.Exists(EvalExpression(actual.Expr).GetString())); break;
				case 115: // function TempFileName$()
				{
					// we can get away with this because we know TempFileName() only has one parameter (null or initial directory)
					string tempDirRoot = EvalExpression(actual.Expr).GetString();  // current doc. says optional, but tests say not
					// An empty argument means the system temp directory, which is created if
					// missing; a directory given by the program is used as typed and needs its own
					// trailing separator, since the name is appended directly.
					if (tempDirRoot == "")
					{
						tempDirRoot = Path.GetTempPath();
						if (!System.IO.Directory.Exists(tempDirRoot))
						{
							System.IO.Directory.CreateDirectory(tempDirRoot);
						}
					}
					// Draws random 32-bit values formatted as 8 hex digits until the name is not
					// taken: root "C:\tmp\" with value 0x1A2B3C4D gives "C:\tmp\1A2B3C4D.TMP".
					// Only existence is checked; the file is not created here. A new Random is
					// made on each call.
					Random randomGen = new Random();
					string tempFilePath;
					do
					{
						tempFilePath = tempDirRoot + randomGen.Next().ToString("X8") + ".TMP";  
						
					}
					while (System.IO.File.Exists(tempFilePath));
					_mbExpression = new MbExpression(tempFilePath);
					break;
				}
				case 182:// function GetFolderPath$() modified for PM
				{
					// Negative values select folders built here; any other value goes to the
					// system special-folder lookup.
					int path = EvalExpression(actual.Expr).GetInteger();
					
					switch (path)
					{
						case -1:
							// directory path to PM 60 user Data
							string localApplicationData = Win32.GetFolderPath(26); // CSIDL_APPDATA
							// The executing assembly's major and minor version form the last
							// folder, so version 6.0 gives a path ending in "Professional\6.0\".
							// Plain concatenation works because Win32.GetFolderPath returns its
							// folder with a trailing separator.
							Version pmVersion = Assembly.GetExecutingAssembly().GetName().Version;

							// Build a string for the PM version dependent folder "TeltaTro\Professional\X.X"
							_mbExpression = new MbExpression(localApplicationData
								+ @"TeltaTro\Professional\" + pmVersion.Major + @"." + pmVersion.Minor + @"\");
							break;
						case -2:
							// the installation directory of TeltaTroPro.exe
							_mbExpression = new MbExpression(TerminatePathWithSeparator(Path.GetDirectoryName(_appPath)));
							break;
						case -3:
							// version independent folder under the user application data
							string local = Win32.GetFolderPath(26); // CSIDL_APPDATA
							Version v = Assembly.GetExecutingAssembly().GetName().Version;
							// Gives the same folder as -1 without the version part.
							_mbExpression = new MbExpression(local + @"TeltaTro\Professional\");
							break;
						case -4:
							// directory path to PM 60 data shared by all users
							string user_roamingAppData = Win32.GetFolderPath(35); // CSIDL_COMMON_APPDATA
							// Builds the same version-dependent folder as -1, but under the folder
							// shared by all users.
							Version roamVersion = Assembly.GetExecutingAssembly().GetName().Version;

							// Build a string for the PM version dependent folder "TeltaTro\Professional\X.X"
							_mbExpression = new MbExpression(user_roamingAppData
								+ @"TeltaTro\Professional\" + roamVersion.Major + @"." + roamVersion.Minor + @"\");
							break;       


						// Any other number is passed as it is to SHGetFolderPath; a failed lookup
						// raises 644 there.
						default:
							// PM handles path -2 differently. It doesn't return the arc folder, 
							// it returns the location of Teltatrow.dll. 
							// We need the arc folder for MB programs in this environment.
							
							// Value of -2 already handled above.
							
							_mbExpression = new MbExpression(Win32.GetFolderPath(path));
							break;

					}
					
					break;
				}
				case 186:// function GetOption$()
				{
					// Options 1 to 4 return the current coordinate system string and the distance,
					// area and paper unit names; any other option raises 644.
					int option = EvalExpression(call.Actuals.FirstActual.Expr).GetInteger();
					switch (option)
					{
						case 1:
							_mbExpression = new MbExpression(CoordSys.MapBasicString); break;
						case 2:
							_mbExpression = new MbExpression(_engine.DistanceUnit); break;
						case 3:
							_mbExpression = new MbExpression(_engine.AreaUnit); break;
						case 4:
							_mbExpression = new MbExpression(_engine.PaperUnit); break;
						default:
							throw new RunTimeException(644, call.ToString(), actual.ToString());
					}
					break;
				}
				default:
				{
					// The packet is built from the function number; when the expression wrapper
					// has no valid packet for it, the FunctionNotImplemented error is raised with
					// the function's name.
					MbExpression result = new MbExpression(call.Number);
					if (!result.PacketIsValid)
						throw new RunTimeException("RunTime.FunctionNotImplemented", call.Name);

                    Actual anActual = call.Actuals.FirstActual;
					// Arguments are generated, not evaluated, and appended in source order, so the
					// packet's children line up with parameter positions.
					while (anActual != null)
					{
						anActual.Expr.Gen(this);
						result.AddChild(_mbExpression);

						anActual = anActual.Next;						
					}

					// Functions that need a coordinate system receive the engine's current one as
					// an extra last child.
					if (call.RequiresCoordSys)
					{
						result.AddChild(new MbExpression(_engine.CoordSys, "MapBasic Global CoordSys"));
					}
					_mbExpression = result;
					break;
				}
			}
		}
		
		/// <summary>
		/// Runs a user function to completion in a nested Run loop and returns its result value.
		/// </summary>
		private MbValue EvalDefinedFct(CallDefinedFct call)
		{
            // Arguments are evaluated here, in the caller's frame, before any state is switched.
            GenParameters(call.Actuals, call.Function);
            // Slot 0 gets a variable typed from the function's result declaration, so an
            // assignment to the function name inside the body has a target of the right type.
            _newLocals[0] = new MbVariable(call.Function.LHS, this);
            // The frame is held in a local because Call swaps _locals and Return restores the
            // caller's; afterwards slot 0 can only be reached through this reference.
            MbVariable[] frame = _newLocals;
            Statement caller = _next;
            // Call pushes this null as the continuation, so the function's final Return pops null
            // and the nested Run stops; the caller's next statement is put back afterwards.
            _next = null;
            Run(call.Function);
            _next = caller;
            return frame[0].Value;
		}
        
		public override void Gen(CallDefinedFct call)
		{
			// Builds a deferred node that holds the call; the function body runs later, through
			// EvalMbObject, when the node is evaluated, which is why EvalExpression collects
			// failures via _pendingException.
			_mbExpression = new MbExpression(this, call);
		}

		/// <summary>
		/// constructor for a MBVariable array
		/// </summary>
		/// <param name="varList">an array of mb.Variable's, allows empty elements to exist</param>
		/// <returns>A MbVariable[]</returns>
		private MbVariable[] CreateFrame(TeltaTro.MapBasic.Symbols.Variable[] varList)
		{
            // Three variables with Order 0, 1 and 2 give an array of length 4 with slots 1 to 3
            // filled; slot 0 and any gap in Order values stay null.
            MbVariable[] frame = new MbVariable[varList.Length + 1];
            // +1 for "function result" that's not in any Frame
			foreach(TeltaTro.MapBasic.Symbols.Variable variable in varList)
			{
				frame[variable.Order + 1] = new MbVariable(variable, this);
			}
			return frame;
		}

        /// <summary>
        /// Builds the callee's frame and binds each actual argument to its formal parameter,
        /// walking both lists in step.
        /// </summary>
        private void GenParameters (ActualParameterList actuals, Callable callable)
        {
            MbVariable[] frame = CreateFrame(callable.Symbols.VariableList);
            
            TeltaTro.MapBasic.Symbols.Variable formal = callable.FirstParameter;
            Actual actual = actuals.FirstActual;
            // The loop is driven by the actual arguments, and formal advances with each one.
            while (actual != null) // they should be equal count
            {
                if (actual.IsByVal)
                {
                    // By value: the argument is evaluated in the caller's frame and copied into
                    // the callee's own fresh variable.
                    frame[formal.Order + 1].Assign(EvalExpression(actual.Expr));
                }
                else
                {
                    // By reference: the callee's slot holds the caller's MbVariable object itself,
                    // so assignments in the callee change the caller's variable. The argument must
                    // be a variable reference node.
                    frame[formal.Order + 1] = GetVariable((VariableRef)actual.Expr);  // index from one thru next frame
                }
                actual = actual.Next;
                formal = formal.Next;
            }
            // Published only after every argument is done, since evaluating an argument can call
            // another function that sets _newLocals for its own frame.
            _newLocals = frame;
        }
        
		/// <summary>
		/// Unlike a function call, the sub body runs in the current Run loop: the statement after
		/// the call runs only once the sub's Return restores _next.
		/// </summary>
		public override void Gen(CallDefinedSub call)
		{
            GenParameters(call.Actuals, call.Procedure); // create the new frame and fill in the parameter values
            Call(call.Procedure); // remember call stack variables & prepare to execute sub
		}

		public override void Gen(CallExternalFct call)
		{
		}

		public override void Gen(CallExternalSub call)
		{
		}
			
		/// <summary>
		/// Creates runtime variables for a Dim statement in the current module frame, growing the
		/// array when a variable's slot lies past its end.
		/// </summary>
		public override void Gen(DimCommand statement)
		{
			int framesize  = _moduleVars.Length;
			foreach (TeltaTro.MapBasic.Symbols.Variable variable in statement.Variables)
			{
				// A variable of Order n needs length n + 2, slot 0 plus slots up to n + 1. The
				// array doubles once per variable: from the placeholder length 1, Order 0 needs 2
				// and the frame becomes length 2.
				if (variable.Order + 1 + 1 > framesize)  // expand it
				{
					framesize *= 2;
					MbVariable[] newframe = new MbVariable[framesize];
					// Copying keeps the variables already created; the new array then replaces
					// _moduleVars.
					_moduleVars.CopyTo(newframe,0);
					_moduleVars = newframe;
				}
				_moduleVars[variable.Order + 1] = new MbVariable(variable, this);
			}
			_allModuleVars[0] = _moduleVars; // don't forget we kept a separate reference
		}
		public override void Gen(LineNumber statement)
		{
			_lineNumber = statement.Line;
		}
		public override void Gen(DoCase statement)
		{
			
		}

		public override void Gen(DoLoop statement)
		{
			
		}
		public override void Gen(ForNext statement)
		{
			
		}

		public override void Gen(ExitFor statement)
		{
			
		}

		public override void Gen(ExitDo statement)
		{
			
		}

		public override void Gen(GoToStatement statement)
		{
			// Jumps to the label's marker statement, which Run executes next.
			_next = statement.Label.Marker;
		}

		public override void Gen(LabelMarker statement)
		{
		
		}

		public override void Gen(ReturnStatement statement)
		{
            // Restores the caller's frame, handler and continuation; the loop then carries on at
            // the caller's next statement.
            Return();
		}

		public override void Gen(IfStatement statement)
		{
		}

		public override void Gen(AddCartographicFrameCommand statement)
		{
			
		}

		public override void Gen(AddColumnFromCommand statement)
		{
			
		}

		public override void Gen(AddColumnValuesCommand statement)
		{
			
		}

		public override void Gen(AddMapCommand statement)
		{
			
		}

		public override void Gen(AlterButtonCommand statement)
		{
			
		}

		public override void Gen(AlterButtonPadCommand statement)
		{
			
		}

		public override void Gen(AlterCartographicFrameCommand statement)
		{
		}

		public override void Gen(AlterControlCommand statement)
		{
			
		}

		public override void Gen(AlterMenuCommand statement)
		{
			
		}

		public override void Gen(AlterMenuBarCommand statement)
		{
			
		}

		public override void Gen(AlterMenuItemCommand statement)
		{
			
		}

		public override void Gen(AlterObjectGeographyCommand statement)
		{
			
		}

		public override void Gen(AlterObjectNodeAddCommand statement)
		{
			
		}

		public override void Gen(AlterObjectNodeSetCommand statement)
		{
			
		}

		public override void Gen(AlterObjectNodeRemoveCommand statement)
		{
			
		}

		public override void Gen(AlterObjectInfoCommand statement)
		{
			
		}

		public override void Gen(AlterTableCommand statement)
		{
			
		}

		public override void Gen(AutoLabelCommand statement)
		{
			
		}

		/// <summary>
		/// Opens a browse window on the named table, with the given columns and optional start row
		/// and column; engine errors are turned into runtime errors.
		/// </summary>
		public override void Gen(BrowseCommand statement)
		{
			IBrowseTask browse = null;
		    try
		    {
					browse = _engine.CreateBrowseTask(EvalExpression(statement.Table).GetString());
					// the next two setposition and setwidth require currenttask, so
					_currentWindowTask = browse;
					// Position and size from the layout clause go to the browse task through
					// _currentWindowTask.
					statement.LayoutClause.Gen(this);
		        string searchResult;
		        string alias;
		        foreach (ColumnExpression column in statement.ColumnExpressions)
		        {

		            // Column expressions are passed to the browser as TeltaTro SQL text, not as
		            // evaluated values.
		            searchResult = _miSqlTarget.MiSql(column.Column);
		            // Without an alias the column header is the expression's own text.
		            if (column.Alias != null) 
		            {
		                alias = EvalExpression(column.Alias).GetString();
		            }
		            else
		            {
		                alias = column.Column.ToString();
		            }

		            // Each column is added in source order with its header and query text.
		            browse.AddColumnExpression(alias, searchResult);
		        }
				// Row and column, when given, set the browser's starting cell before it opens.
				if (statement.Row != null)
					browse.Row = EvalExpression(statement.Row).GetInteger();		
				if (statement.Column != null)
					browse.Column = EvalExpression(statement.Column).GetInteger();

				browse.Execute();

			}
		    catch (InvalidTableException ex)
		    {
					// The task is aborted before the engine error is turned into runtime error 311
					// or 414.
					if (browse != null)
						browse.Abort();	
		        throw new RunTimeException(311, ex.Table);
		    }
		    catch (InvalidExpressionException ex)
		    {
					if (browse != null)
						browse.Abort();	
		        throw new RunTimeException(414, ex.Expression);
		    }

		}

		/// <summary>
		/// This method is a wrapper on the unmanaged code for making noise on the computer.
		/// </summary>
		public static void Beep()
		{
			// Demands the sub-window UI permission and falls back to the top-level one; when code
			// access security denies both, the method returns without sound.
			try
			{
				new UIPermission(UIPermissionWindow.SafeSubWindows).Demand();
			}
			catch (Exception)
			{
				try
				{
					new UIPermission(UIPermissionWindow.SafeTopLevelWindows).Demand();
				}
				catch (Exception)
				{
					// if we don't have this permission don't play any sounds
					return;
				}
			}
			// if we try and do this without the required permission, we get a warning that the
			// code does not have unmanaged code permission and so cannot call external libraries
			MessageBeep(0);
		}

		/// <summary>
		/// Beeps and also writes "Beep!!!" to the console.
		/// </summary>
		public override void Gen(BeepCommand statement)
		{
		    Beep();
		    System.Console.WriteLine("Beep!!!");
		}

		public override void Gen(CloseAllCommand statement)
		{
            bool interactive = statement.Interactive;
		    // at the moment we are not interactive , we always close all tables
		    _catalog.CloseAll();

		}

		public override void Gen(CloseFileCommand statement)
		{
            // An unknown number raises 367 in GetRequiredFile; closing frees the number for a
            // later Open File.
            File file = GetRequiredFile(statement.File);
		    file.Close();
		}

		public override void Gen(CloseTableCommand statement)
		{
			
		}

		public override void Gen(CloseWindowCommand statement)
		{
			
		}

		public override void Gen(CommitTableCommand statement)
		{
			
		}

		/// <summary>
		/// The map or layout window that an Into Window clause names; null for a handle of any
		/// other window.
		/// </summary>
		private ICreateGeometryWindow GetCreateGeometryWindow(Expression windowId)
		{
			// The integer is taken as a window handle; a map window with that handle is used in
			// preference to a layout window.
			IntPtr handle = new IntPtr(EvalExpression(windowId).GetInteger());
			return (ICreateGeometryWindow)_engine.GetMapWindow(handle) ?? _engine.GetLayoutWindow(handle);
		}

		/// <summary>
		/// Without an Into clause the target is the front window, which must exist (error 590) and
		/// accept new geometry (error 458); with a window id the target is the window that handle
		/// names.
		/// </summary>
		public override void Gen(CreateArcCommand statement)
		{
			// if no windowid or variable has been passed, get the front window
			ICreateGeometryWindow createGeometryTarget = null;
			if (statement.WindowId == null && statement.Variable == null)
			{
				object windowTarget = _engine.GetFrontWindow();
				if (windowTarget == null)
					throw new RunTimeException(590, 0);
				createGeometryTarget = windowTarget as ICreateGeometryWindow;
				if (createGeometryTarget == null)
					throw new RunTimeException(458);
			}
			else if (statement.WindowId != null)
				createGeometryTarget = GetCreateGeometryWindow(statement.WindowId);
			
			ICreateArcTask task = createGeometryTarget.CreateCreateArcTask();
			// The bounding rectangle comes from X1,Y1 and X2,Y2, and the arc runs from the start
			// angle to the end angle.
			task.Rectangle = new DRect(EvalExpression(statement.X1).GetDouble(),
				EvalExpression(statement.Y1).GetDouble(),
				EvalExpression(statement.X2).GetDouble(),
				EvalExpression(statement.Y2).GetDouble());
			task.StartAngle = EvalExpression(statement.StartAngle).GetDouble();
			task.EndAngle = EvalExpression(statement.EndAngle).GetDouble();
			if (statement.Pen != null)
			{
				// Slot pattern: _pen points at the task's pen, the pen node writes into it, and
				// the slot is cleared so later pen nodes do not touch this task.
				_pen = task.Pen;
				statement.Pen.Gen(this);
				_pen = null;
			}
			task.Execute();
		}


		public override void Gen(CreateButtonPadCommand statement)
		{
			
		}

		public override void Gen(CreateButtonPadsCommand statement)
		{
			
		}

		public override void Gen(CreateCartographicLegendCommand statement)
		{
			
		}

		/// <summary>
		/// A collection gets up to three parts on one task; each clause present fills its own part
		/// through its slot before the single Execute.
		/// </summary>
		public override void Gen(CreateCollectionCommand statement)
		{
			// if no windowid or variable has been passed, get the front window
			ICreateGeometryWindow createGeometryTarget = null;
			if (statement.IntoWinOrVar == null)
			{
				object windowTarget = _engine.GetFrontWindow();
				if (windowTarget == null)
					throw new RunTimeException(590, 0);
				createGeometryTarget = windowTarget as ICreateGeometryWindow;
				if (createGeometryTarget == null)
					throw new RunTimeException(458);
			}
			else if (statement.IntoWinOrVar.WindowId != null)
				createGeometryTarget = GetCreateGeometryWindow(statement.IntoWinOrVar.WindowId);
			
			ICreateCollectionTask task = createGeometryTarget.CreateCreateCollectionTask();
			
			if (statement.Multipoint != null)
			{
				_multipoint = task.MultiPoint;
				statement.Multipoint.Gen(this);
				_multipoint = null;
			}
			if (statement.Pline != null)
			{
				_pline = task.Pline;
				statement.Pline.Gen(this);
				_pline = null;
			}
			if (statement.Region != null)  
			{
				_region = task.Region;
				statement.Region.Gen(this);
				_region = null;
			}
			task.Execute();
			
		}

		public override void Gen(CreateCutterCommand statement)
		{
			
		}

		public override void Gen(CreateEllipseCommand statement)
		{
			// if no windowid or variable has been passed, get the front window
			ICreateGeometryWindow createGeometryTarget = null;
			if (statement.IntoWinOrVar == null)
			{
				object windowTarget = _engine.GetFrontWindow();
				if (windowTarget == null)
					throw new RunTimeException(590, 0);
				createGeometryTarget = windowTarget as ICreateGeometryWindow;
				if (createGeometryTarget == null)
					throw new RunTimeException(458);
			}
			else if (statement.IntoWinOrVar.WindowId != null)
				createGeometryTarget = GetCreateGeometryWindow(statement.IntoWinOrVar.WindowId);
			
			ICreateEllipseTask task = createGeometryTarget.CreateCreateEllipseTask();
			task.Bounds = new DRect(EvalExpression(statement.Point1.X).GetDouble(),
				EvalExpression(statement.Point1.Y).GetDouble(),
				EvalExpression(statement.Point2.X).GetDouble(),
				EvalExpression(statement.Point2.Y).GetDouble());
			if (statement.Pen != null)
			{
				_pen = task.Pen;
				statement.Pen.Gen(this);
				_pen = null;
			}
			if (statement.Brush != null)
			{
				_brush = task.Brush;
				statement.Brush.Gen(this);
				_brush = null;
			}
			task.Execute();
		}

		public override void Gen(CreateFrameCommand statement)
		{
			// Frames go into layout windows only; a window id is looked up as a layout window, and
			// without Into the front window must accept geometry.
			ICreateGeometryWindow createGeometryTarget = null;
			if (statement.IntoWinOrVar != null)
			{
				if (statement.IntoWinOrVar.WindowId != null)
					createGeometryTarget = _engine.GetLayoutWindow((IntPtr)EvalExpression(statement.IntoWinOrVar.WindowId).GetInteger());
				else if (statement.IntoWinOrVar.Variable != null)
				{
				}
			}
			else
			{
				object windowTarget = _engine.GetFrontWindow();
				if (windowTarget == null)
					throw new RunTimeException(590, 0);
				createGeometryTarget = windowTarget as ICreateGeometryWindow;
				if (createGeometryTarget == null)
					throw new RunTimeException(458);
			}
			
			ICreateFrameTask task = createGeometryTarget.CreateCreateFrameTask();
			task.Bounds = new DRect(EvalExpression(statement.Point1.X).GetDouble(),
				EvalExpression(statement.Point1.Y).GetDouble(),
				EvalExpression(statement.Point2.X).GetDouble(),
				EvalExpression(statement.Point2.Y).GetDouble());
			
			// The title of the window shown in the frame is optional.
			if (statement.Title != null) {
			    task.ContentsWindowTitle = EvalExpression(statement.Title).GetString();
			}
			
			task.Execute();
		}

		public override void Gen(CreateGridCommand statement)
		{
			
		}

		public override void Gen(CreateIndexCommand statement)
		{
			
		}

		public override void Gen(CreateLegendCommand statement)
		{
		}

		public override void Gen(CreateLineCommand statement)
		{
			// if no windowid or variable has been passed, get the front window
			ICreateGeometryWindow createGeometryTarget = null;
			if (statement.Into == null)
			{
				object windowTarget = _engine.GetFrontWindow();
				if (windowTarget == null)
					throw new RunTimeException(590, 0);
				createGeometryTarget = windowTarget as ICreateGeometryWindow;
				if (createGeometryTarget == null)
					throw new RunTimeException(458);
			}
			else if (statement.Into.WindowId != null)
				createGeometryTarget = GetCreateGeometryWindow(statement.Into.WindowId);
			
			ICreateLineTask task = createGeometryTarget.CreateCreateLineTask();
			// Start and end points are evaluated X before Y.
			task.StartPoint = new DPoint(EvalExpression(statement.StartPoint.X).GetDouble(),
				EvalExpression(statement.StartPoint.Y).GetDouble());
			task.EndPoint = new DPoint(EvalExpression(statement.EndPoint.X).GetDouble(),
				EvalExpression(statement.EndPoint.Y).GetDouble());
			if (statement.Pen != null)
			{
				_pen = task.Pen;
				statement.Pen.Gen(this);
				_pen = null;
			}
			task.Execute();
		}

		public override void Gen(CreateMapCommand statement)
		{
			
		}

		public override void Gen(CreateMap3DCommand statement)
		{
			
		}

		public override void Gen(CreateMenuBarCommand statement)
		{
			
		}

		public override void Gen(CreateMenuCommand statement)
		{
			
		}

		public override void Gen(CreateMultipointCommand statement)
		{
			// if no windowid or variable has been passed, get the front window
			ICreateGeometryWindow createGeometryTarget = null;
			if (statement.Into == null)
			{
				object windowTarget = _engine.GetFrontWindow();
				if (windowTarget == null)
					throw new RunTimeException(590, 0);
				createGeometryTarget = windowTarget as ICreateGeometryWindow;
				if (createGeometryTarget == null)
					throw new RunTimeException(458);
			}
			else if (statement.Into.WindowId != null)
				createGeometryTarget = GetCreateGeometryWindow(statement.Into.WindowId);
			
			ICreateMultiPointTask task = createGeometryTarget.CreateCreateMultiPointTask();
			if (statement.Multipoint != null)
			{
				// The multipoint clause adds its points and optional symbol to the task's
				// multipoint part.
				_multipoint = task.MultiPoint;
				statement.Multipoint.Gen(this);
				_multipoint = null;
			}
			task.Execute();
			
		}

		public override void Gen(CreateObjectCommand statement)
		{
			
		}

		public override void Gen(CreatePlineCommand statement)
		{
			// if no windowid or variable has been passed, get the front window
			ICreateGeometryWindow createGeometryTarget = null;
			if (statement.Into == null)
			{
				object windowTarget = _engine.GetFrontWindow();
				if (windowTarget == null)
					throw new RunTimeException(590, 0);
				createGeometryTarget = windowTarget as ICreateGeometryWindow;
				if (createGeometryTarget == null)
					throw new RunTimeException(458);
			}
			else if (statement.Into.WindowId != null)
				createGeometryTarget = GetCreateGeometryWindow(statement.Into.WindowId);
			
			ICreatePlineTask task = createGeometryTarget.CreateCreatePlineTask();
			if (statement.Pline != null)
			{
				// The polyline clause adds its sections, smoothing and pen to the task's polyline
				// part.
				_pline = task.Pline;
				statement.Pline.Gen(this);
				_pline = null;
			}
			task.Execute();
		}

		public override void Gen(CreatePointCommand statement)
		{
			// if no windowid or variable has been passed, get the front window
			ICreateGeometryWindow createGeometryTarget = null;
			if (statement.Into == null)
			{
				object windowTarget = _engine.GetFrontWindow();
				if (windowTarget == null)
					throw new RunTimeException(590, 0);
				createGeometryTarget = windowTarget as ICreateGeometryWindow;
				if (createGeometryTarget == null)
					throw new RunTimeException(458);
			}
			else if (statement.Into.WindowId != null)
				createGeometryTarget = GetCreateGeometryWindow(statement.Into.WindowId);
			
			ICreatePointTask task = createGeometryTarget.CreateCreatePointTask();
			// The position is evaluated X before Y.
			task.Position = new DPoint(EvalExpression(statement.Point.X).GetDouble(),
				EvalExpression(statement.Point.Y).GetDouble());
			if (statement.Symbol != null)
			{
				// The task itself is the symbol target; this slot is not cleared afterwards.
				_symbolTask = task;
				statement.Symbol.Gen(this);
			}
			task.Execute();
		}

		public override void Gen(CreatePrismMapCommand statement)
		{
			
		}

		public override void Gen(CreateRangesCommand statement)
		{
			
		}

		public override void Gen(CreateRectCommand statement)
		{
			// if no windowid or variable has been passed, get the front window
			ICreateGeometryWindow createGeometryTarget = null;
			if (statement.Into == null)
			{
				object windowTarget = _engine.GetFrontWindow();
				if (windowTarget == null)
					throw new RunTimeException(590, 0);
				createGeometryTarget = windowTarget as ICreateGeometryWindow;
				if (createGeometryTarget == null)
					throw new RunTimeException(458);
			}
			else if (statement.Into.WindowId != null)
				createGeometryTarget = GetCreateGeometryWindow(statement.Into.WindowId);
			
			ICreateRectTask task = createGeometryTarget.CreateCreateRectTask();
			// Bounds come from the start corner and the opposite corner.
			task.Bounds = new DRect(EvalExpression(statement.Start.X).GetDouble(),
				EvalExpression(statement.Start.Y).GetDouble(),
				EvalExpression(statement.Opposite.X).GetDouble(),
				EvalExpression(statement.Opposite.Y).GetDouble());
			if (statement.Pen != null)
			{
				_pen = task.Pen;
				statement.Pen.Gen(this);
				_pen = null;
			}
			if (statement.Brush != null)
			{
				_brush = task.Brush;
				statement.Brush.Gen(this);
				_brush = null;
			}
			task.Execute();
		}

		public override void Gen(CreateRedistricterCommand statement)
		{
			
		}

		public override void Gen(CreateRegionCommand statement)
		{
			// if no windowid or variable has been passed, get the front window
			ICreateGeometryWindow createGeometryTarget = null;
			if (statement.Into == null)
			{
				object windowTarget = _engine.GetFrontWindow();
				if (windowTarget == null)
					throw new RunTimeException(590, 0);
				createGeometryTarget = windowTarget as ICreateGeometryWindow;
				if (createGeometryTarget == null)
					throw new RunTimeException(458);
			}
			else if (statement.Into.WindowId != null)
				createGeometryTarget = GetCreateGeometryWindow(statement.Into.WindowId);
			
			ICreateRegionTask task = createGeometryTarget.CreateCreateRegionTask();
			if (statement.Region != null)
			{
				// The region clause adds its polygons, pen, brush and center to the task's region
				// part.
				_region =  task.Region;
				statement.Region.Gen(this);
				_region = null;
			}
			task.Execute();
		}

		public override void Gen(CreateReportCommand statement)
		{
			
		}

		public override void Gen(CreateRoundRectCommand statement)
		{
			// if no windowid or variable has been passed, get the front window
			ICreateGeometryWindow createGeometryTarget = null;
			if (statement.Into == null)
			{
				object windowTarget = _engine.GetFrontWindow();
				if (windowTarget == null)
					throw new RunTimeException(590, 0);
				createGeometryTarget = windowTarget as ICreateGeometryWindow;
				if (createGeometryTarget == null)
					throw new RunTimeException(458);
			}
			else if (statement.Into.WindowId != null)
				createGeometryTarget = GetCreateGeometryWindow(statement.Into.WindowId);
			
			ICreateRoundRectTask task = createGeometryTarget.CreateCreateRoundRectTask();
			task.Bounds = new DRect(EvalExpression(statement.Start.X).GetDouble(),
				EvalExpression(statement.Start.Y).GetDouble(),
				EvalExpression(statement.Opposite.X).GetDouble(),
				EvalExpression(statement.Opposite.Y).GetDouble());
			// Rounding is the corner rounding value passed to the task as a double.
			task.Rounding = EvalExpression(statement.Rounding).GetDouble();
			if (statement.Pen != null)
			{
				_pen = task.Pen;
				statement.Pen.Gen(this);
				_pen = null;
			}
			if (statement.Brush != null)
			{
				_brush = task.Brush;
				statement.Brush.Gen(this);
				_brush = null;
			}
			task.Execute();
		}

		public override void Gen(CreateStylesCommand statement)
		{
			
		}

		public override void Gen(CreateTableCommand statement)
		{
			
		}

		public override void Gen(CreateTextCommand statement)
		{
			// if no windowid or variable has been passed, get the front window
			ICreateGeometryWindow createGeometryTarget = null;
			if (statement.Into == null)
			{
				object windowTarget = _engine.GetFrontWindow();
				if (windowTarget == null)
					throw new RunTimeException(590, 0);
				createGeometryTarget = windowTarget as ICreateGeometryWindow;
				if (createGeometryTarget == null)
					throw new RunTimeException(458);
			}
			else if (statement.Into.WindowId != null)
				createGeometryTarget = GetCreateGeometryWindow(statement.Into.WindowId);
			
			ICreateTextTask task = createGeometryTarget.CreateCreateTextTask();
			// Text comes first, then the bounding rectangle from the corner and the opposite
			// corner.
			task.Text = EvalExpression(statement.TextString).GetString();
			task.Bounds = new DRect(EvalExpression(statement.RectCorner.X).GetDouble(),
				EvalExpression(statement.RectCorner.Y).GetDouble(),
				EvalExpression(statement.RectOpposite.X).GetDouble(),
				EvalExpression(statement.RectOpposite.Y).GetDouble());
			if (statement.Font != null)
			{
				this._font = task.Font;
				statement.Font.Gen(this);
				this._font = null;
			}
			// Callout line type: arrow gives 2, simple gives 1, neither gives 0; arrow is tested
			// first, so it wins when both flags are set.
			task.CalloutLineType = (CalloutLineType)
				(statement.ArrowLabel ? 2 : statement.SimpleLabel ? 1 : 0);
			if (statement.LabelPosition != null)
			{
				task.CalloutPosition = new DPoint(EvalExpression(statement.LabelPosition.X).GetDouble(),
					EvalExpression(statement.LabelPosition.Y).GetDouble());
			}
			if (statement.Spacing != null)
			{
				task.Spacing = EvalExpression(statement.Spacing).GetDouble();
			}
			// Justification: center gives 1, left 2, right 3, none 0; the tests run in that order,
			// so center wins over left and left over right.
			task.Justification = (Justification)
				(statement.CenterJustify ? 1 : statement.LeftJustify ? 2 : statement.RightJustify ? 3 : 0);
			if (statement.TextAngle != null)
			{
				task.Angle = EvalExpression(statement.TextAngle).GetDouble();
			}
			task.Execute();
		}

		public override void Gen(DDEExecuteCommand statement)
		{
			
		}

		public override void Gen(DDEPokeCommand statement)
		{
			
		}

		public override void Gen(DDETerminateCommand statement)
		{
			
		}

		public override void Gen(DDETerminateAllCommand statement)
		{
			
		}

		public override void Gen(DeleteCommand statement)
		{
			
		}

		public override void Gen(DialogCommand statement)
		{
			
		}

		public override void Gen(DialogPreserveCommand statement)
		{
			
		}

		public override void Gen(DialogRemoveCommand statement)
		{
			
		}

		public override void Gen(DropIndexCommand statement)
		{
			
		}

		public override void Gen(DropMapCommand statement)
		{
			
		}

		public override void Gen(DropTableCommand statement)
		{
			
		}

		public override void Gen(DXFPreserveClause clause)
		{
			
		}

		public override void Gen(DXFTransformClause clause)
		{
			
		}

		public override void Gen(EndTeltaTroCommand statement)
		{
			
		}

		public override void Gen(EndProgramCommand statement)
		{
			// A null _next ends the Run loop that is executing this statement.
			_next = null;
		}

		public override void Gen(ErrorCommand statement)
		{

            // Raises a runtime error with the program's own number, so Run routes it to an On
            // Error handler like any other and Err() then returns that number.
            int errorCode = EvalExpression(statement.ErrNumber).GetInteger();
		    throw new RunTimeException(errorCode);
			
		}

		public override void Gen(ExportDXFClause clause)
		{
			
		}

		public override void Gen(ExportDXFPreserveClause clause)
		{
			
		}

		public override void Gen(ExportCommand statement)
		{
			
		}

		public override void Gen(FetchCommand statement)
		{
			
		}

		public override void Gen(FileIOClause clause)
		{
			
		}

		public override void Gen(FindCommand statement)
		{
			
		}

		public override void Gen(FindUsingCommand statement)
		{
			
		}

		public override void Gen(GetCommand statement)
		{
			
		}

		public override void Gen(GraphCommand statement)
		{
			
		}

		public override void Gen(ImportCommand statement)
		{
			
		}

		public override void Gen(ImportDXFClause clause)
		{
			
		}

		public override void Gen(ImportDXFLayerClause clause)
		{
			
		}

		public override void Gen(InputCommand statement)
		{
			
		}

		public override void Gen(InsertCommand statement)
		{
			
		}

		public override void Gen(KillCommand statement)
		{
            // The path is passed to File.Delete and its exceptions are not translated.
            string filename = EvalExpression(statement.FileSpec).GetString();
            System.IO.File.Delete(filename);
		}

		public override void Gen(LayoutClause clause)
		{ // exceptions if the "Set PaperUnits" is wrong, no other error cases
			try
			{
				// Requires _currentWindowTask to be set by the calling command; each of position,
				// width and height is passed with units only when a units expression is given.
				if (clause.PositionClause != null)
				{
					double x = EvalExpression(clause.PositionClause.X).GetDouble();
					double y = EvalExpression(clause.PositionClause.Y).GetDouble();
					if (clause.PositionUnits != null)
					{
						string units = EvalExpression(clause.PositionUnits).GetString();
						_currentWindowTask.SetPosition(x, y, units );
					}
					else
					{
						_currentWindowTask.SetPosition(x, y);
					}
				}
				if (clause.WidthClause != null)
				{
					double width = EvalExpression(clause.WidthClause.Width).GetDouble();
					if (clause.WidthClause.Units != null)
					{
						string units = EvalExpression(clause.WidthClause.Units).GetString();
						_currentWindowTask.SetWidth(width, units );
					}
					else
					{
						_currentWindowTask.SetWidth(width);
					}
				}
				if (clause.HeightClause != null)
				{
					double height = EvalExpression(clause.HeightClause.Height).GetDouble();
					if (clause.HeightClause.Units != null)
					{
						string units = EvalExpression(clause.HeightClause.Units).GetString();
						_currentWindowTask.SetHeight(height, units );
					}
					else
					{
						_currentWindowTask.SetHeight(height);
					}
				}
				// Maximize and Minimize are both applied when both flags are set, in that order.
				if (clause.Max)
				{
					_currentWindowTask.Maximize();
				}
				if (clause.Min)
				{
					_currentWindowTask.Minimize();
				}
			}
			catch (InvalidPaperUnitException ex)
			{
				_currentWindowTask.Abort();
				throw new RunTimeException(606, ex.PaperUnit);
			}
		}

		public override void Gen(LayoutCommand statement)
		{
			// The task is stored before the layout clause is generated, because the clause sizes
			// whatever _currentWindowTask holds.
			_currentWindowTask = _engine.CreateLayoutTask();
			statement.Layout.Gen(this);
			_currentWindowTask.Execute();
		}

		public override void Gen(LineInputCommand statement)
		{
			RunTarget.File file = GetRequiredFile(statement.FileNumber);
			// The Reader property raises 681 when the file was not opened for input.
			string line = file.Reader.ReadLine();
			// At end of input the target variable keeps its old value and only the EOF flag
			// changes, which Eof() then reports.
			if (line == null)
			{
				file.EOF = true;
			}
			else
			{
				GetVariable(statement.VarRef).Assign(new MbValue(line));
			}
		}

		public override void Gen(MapCommand statement)
		{
			// The window title is built from the table names while the table list is filled.
			string title = null;
			int count = 0;
			UITable[] tables = new UITable[statement.Tables.Count];
			foreach (Expression table in statement.Tables)
			{
				string tablename = EvalExpression(table).GetString();
				if (count == 0)
				{
					title = tablename;
				}
				else
				{
					// With tables A, B and C the title starts as A, becomes the TitleSeparator
					// resource applied to A and B, then to that text and C; the MapTitle resource
					// wraps the result.
					title = _resources.GetString("TitleSeparator", new object[] {title, tablename});
				}
				// A name not found in the catalog raises error 311 with that name.
				TeltaTro.Data.Table teltaTroTable = Session.Current.Catalog[tablename];
				if (teltaTroTable == null)
					throw new RunTimeException("RunTime.311", tablename);
				tables[count++] = new UITable(teltaTroTable);
			}
			if (title != null)
			{
				title = _resources.GetString("MapTitle", new object[] {title});
			}
			// The map task receives the tables in source order; the layout clause then sizes it
			// through _currentWindowTask before Execute.
			IMapTask map = _engine.CreateMapTask(tables, title);
			_currentWindowTask = map;
			statement.Layout.Gen(this);
			map.Execute();
		}

		public override void Gen(MenuBarCommand statement)
		{
			
		}

		public override void Gen(MetadataTableCommand statement)
		{
			
		}

		public override void Gen(MetadataTraverseCommand statement)
		{
			
		}

		public override void Gen(NoteCommand statement)
		{
			
		}

		public override void Gen(ObjectsCheckCommand statement)
		{
			
		}

		public override void Gen(ObjectsCleanCommand statement)
		{
			
		}

		public override void Gen(ObjectsCombineCommand statement)
		{
			
		}

		public override void Gen(ObjectsDisaggregateCommand statement)
		{
			
		}

		public override void Gen(ObjectsEncloseCommand statement)
		{
			
		}

		public override void Gen(ObjectsEraseCommand statement)
		{
			
		}

		public override void Gen(ObjectsIntersectCommand statement)
		{
			
		}

		public override void Gen(ObjectsOverlayCommand statement)
		{
			
		}

		public override void Gen(ObjectsSnapCommand statement)
		{
			
		}

		public override void Gen(ObjectsSplitCommand statement)
		{
			
		}

		public override void Gen(ObjectsDataClause clause)
		{
			
		}

		public override void Gen(ObjectsDataIntoTargetClause clause)
		{
			
		}

		
		public override void Gen(OpenFileCommand statement)
		{
			String filespec = EvalExpression(statement.FileSpec).GetString();
			int fileNum = EvalExpression(statement.FileNum).GetInteger();
			// A number already in use raises 672; the program has to close it first.
			if (File.GetFile(fileNum) != null)
			{
				throw new RunTimeException(672, filespec);
			}
			// retrieve codepage either from user or default value
			string codepage = statement.CharSet == null 
				? "" : EvalExpression(statement.CharSet).GetString();

			// Without a CharSet clause an empty codepage name is passed to AppEncoding.
			AppEncoding appEncoding = new AppEncoding(codepage);
			try
			{
				switch (statement.OpenFor)
				{
					// Input opens an existing file for reading; the File constructor registers the
					// object under fileNum, so no reference is kept here.
					case FileOpenFor.InputOpen:
						FileStream fsInput 
							= new FileStream(filespec, FileMode.Open, FileAccess.Read);
						StreamReader infile = 
							new StreamReader(fsInput, appEncoding.GetEncoding());
						File file = new File(fileNum, filespec, fsInput, infile); 
						break;
					// Output creates the file or truncates an existing one.
					case FileOpenFor.OutputOpen:
						FileStream fsOutput 
							= new FileStream(filespec, FileMode.Create, FileAccess.Write);
						StreamWriter outfile = 
							new StreamWriter(fsOutput, appEncoding.GetEncoding());
						file = new File(fileNum, filespec, fsOutput, outfile);
						break;
					// Append opens the file for writing at its end, creating it if needed.
					case FileOpenFor.AppendOpen:
						FileStream fsAppend 
							= new FileStream(filespec, FileMode.Append, FileAccess.Write);
						StreamWriter appendFile = 
							new StreamWriter(fsAppend, appEncoding.GetEncoding());
						file = new File(fileNum, filespec, fsAppend, appendFile);
						break;
					case FileOpenFor.BinaryOpen:
						break;
					case FileOpenFor.RandomOpen:
						break;
					case FileOpenFor.InputOutputOpen:
						break;
				}
			}
			catch (ArgumentException ex)
			{
				// An ArgumentException becomes 825; a missing file becomes 370 with the path;
				// too-long paths, missing directories and any other failure also become 370 and
				// carry the original exception.
				throw new RunTimeException("OpenFailed", 825, ex);
			}
			catch (FileNotFoundException)
			{
				throw new RunTimeException(370, filespec);
			}
			catch (PathTooLongException ex)
			{
				throw new RunTimeException("OpenFailed", 370, ex);
			}
			catch (DirectoryNotFoundException ex)
			{
				throw new RunTimeException("OpenFailed", 370, ex);
			}
			catch (Exception ex)
			{
				throw new RunTimeException("OpenFailed", 370, ex);
			}
		}

		public override void Gen(OpenReportCommand statement)
		{
			
		}

		public override void Gen(OpenTableCommand statement)
		{
			string tableSpec = EvalExpression(statement.Filespec).GetString();
			// Compared case-insensitively: "roads" and "roads.dat" get ".tab" appended, while
			// "roads.TAB" is kept as it is.
			if (string.Compare(Path.GetExtension(tableSpec),".tab",true) != 0)
				tableSpec += ".tab";

			try
			{
				if (statement.Alias != null)
				{
					string alias = EvalExpression(statement.Alias).GetString();
					// The table is recorded as last opened so TableInfo can use it without a name.
					_lastOpenedTable = _catalog.OpenTable(tableSpec, alias); 
				}
				else
				{
					_lastOpenedTable = _catalog.OpenTable(tableSpec);
				}
			}
			catch (Exception ex)
			{
				// Any failure while opening becomes 370 carrying the original exception.
				throw new RunTimeException(370, ex);
			}
		}

		public override void Gen(OpenWindowCommand statement)
		{
			
		}

		public override void Gen(OnErrorCommand statement)
		{
			// The handler is the statement after the label's marker; without a label, handling is
			// switched off for the current routine.
			if (statement.GoToOnError != null)
				_errorHandler = statement.GoToOnError.Label.Marker.Next;
			else
				_errorHandler = null;
		}

		public override void Gen(PackTableCommand statement)
		{
			
		}

		public override void Gen(PrintCommand statement)
		{
			// The message is evaluated as a string and shown by the engine.
			_engine.Print(EvalExpression(statement.Message).GetString());
		}

		public override void Gen(PrintSharpCommand statement)
		{
			RunTarget.File file = GetRequiredFile(statement.FileNumber);
			// The Writer property raises 682 when the file was opened for input.
			file.Writer.WriteLine(EvalExpression(statement.Expr).GetString());
		}

		public override void Gen(PrintWinCommand statement)
		{
			
		}

		public override void Gen(ProgressBarCommand statement)
		{
			
		}

		public override void Gen(PutCommand statement)
		{
			
		}

		public override void Gen(RandomizeCommand statement)
		{
			
		}

		public override void Gen(RedimCommand statement)
		{
			ElementRef element;
            foreach (VariableRef var in statement.Variables)
            {
                // The new size comes from the reference's element qualifier; it is stored on the
                // shared symbol Variable and then applied to the runtime variable in the frame
                // matching the reference kind.
                element = (ElementRef)var.Qualifier;
                var.Variable.Dimension = EvalExpression(element.Index).GetInteger();
                if (var is GlobalVarRef)
                {
                    _globals[var.Variable.Order + 1].Redim(var.Variable);
                }
                else if (var is ModuleVarRef)
                {
                	_moduleVars[var.Variable.Order + 1].Redim(var.Variable);
                }
                else if (var is LocalVarRef)  // possible - this is in the spec
                {
                    _locals[var.Variable.Order + 1].Redim(var.Variable);
                }
            }
		}

		public override void Gen(UndimCommand statement)
		{
			// Each listed variable's slot becomes null in the frame that matches its kind; later
			// references to it resolve to a null slot.
			foreach (TeltaTro.MapBasic.Symbols.Variable variable in statement.Variables)
			{
                if (variable is GlobalVar)
                {
                    _globals[variable.Order + 1] = null;
                }
                else if (variable is ModuleVar)
                {
                    _moduleVars[variable.Order + 1] = null;
                }
                else if (variable is LocalVar) // not possible, but...
                {
                    _locals[variable.Order + 1] = null;
                }
            }
	    }

		public override void Gen(ResumeCommand statement)
		{
		    // Error state is cleared first, whatever resume type follows.
		    Resume();
		    switch(statement.ResumeType)
		    {
		        // Any other type leaves _next alone, so execution continues after the Resume
		        // statement itself.
		        default: // base class case, ignore
                    break; 
		        case 1: // next
		            // Resume Next continues with the statement after the one that failed.
		            _next = _errorSource.Next;
		            break;
		        case 2: // line
		            // Resume without a target runs the failing statement again.
		            _next = _errorSource;
		            break;
		        case 3: // label
		            // Resume with a label continues with the statement after that label's marker.
		            _next = statement.GoToOnError.Label.Marker.Next;
		            break;
		    }
		}

		public override void Gen(RegisterTableCommand statement)
		{
			
		}

		public override void Gen(TableTypeASCIICommand statement)
		{
			
		}

		public override void Gen(TableTypeAccessCommand statement)
		{
			
		}

		public override void Gen(TableTypeNativeOrDBFCommand statement)
		{
			
		}

		public override void Gen(TableTypeODBCCommand statement)
		{
			
		}

		public override void Gen(TableTypeWKSOrXLSCommand statement)
		{
			
		}

		public override void Gen(TableTypeRasterOrGridCommand statement)
		{
			
		}

		public override void Gen(TableTypeShapefileCommand statement)
		{
			
		}

		public override void Gen(ReliefShadeCommand statement)
		{
			
		}

		public override void Gen(ReloadSymbolsCommand statement)
		{
			
		}

		public override void Gen(RemoveCartographicFrameCommand statement)
		{
			
		}

		public override void Gen(RemoveMapCommand statement)
		{
			
		}

		public override void Gen(RenameFileCommand statement)
		{
		    string oldName = EvalExpression(statement.OldFile).GetString();
            string newName = EvalExpression(statement.NewFile).GetString();
            // FileNotFound, PathTooLong and DirectoryNotFound derive from IOException, so they are
            // caught first: a missing source reports 370 with the old name, path problems 370,
            // argument and access problems 859, and any other IOException, such as a target that
            // already exists, 859 with the new name.
            try
            {
                System.IO.File.Move(oldName, newName);
            }
            catch (ArgumentException ex)
            {
                throw new RunTimeException("Failed", 859, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new RunTimeException("Failed", 859, ex);
            }
            catch (FileNotFoundException)
            {
                throw new RunTimeException(370, oldName);
            }
            catch (PathTooLongException ex)
            {
                throw new RunTimeException("RenameFailed", 370, ex);
            }
            catch (DirectoryNotFoundException ex)
            {
                throw new RunTimeException("RenameFailed", 370, ex);
            }
            catch (IOException)
            {
                throw new RunTimeException(859, newName);
            }
		}

		public override void Gen(RenameTableCommand statement)
		{
			
		}

		public override void Gen(ReprojectCommand statement)
		{
			
		}

		public override void Gen(RollbackCommand statement)
		{
		}

		public override void Gen(RunApplicationCommand statement)
		{
            string filename = EvalExpression(statement.File).GetString();
            // The host application runs the named file.
            _miPro.MapBasicInterface.RunMbx(filename);
		}

        
        public override void Gen(RunCommandCommand statement)
        {
            string filename = EvalExpression(statement.Command).GetString();
            // The host application runs the command text.
            _miPro.MapBasicInterface.RunCommand(filename);
        }

        public override void Gen(RunMenuCommand statement)
		{
			
		}

		public override void Gen(RunProgramCommand statement)
		{
			
		}

		public override void Gen(SaveFileCommand statement)
		{
			
		}

		public override void Gen(SaveWindowCommand statement)
		{
			
		}

		public override void Gen(SaveWorkspaceCommand statement)
		{
			
		}

		public override void Gen(SeekCommand statement)
		{
            File file = GetRequiredFile(statement.File);
		    int position = EvalExpression(statement.Position).GetInteger();
            // The Position setter flushes, moves the stream and clears EOF; position 1 is the
            // start of the file.
            file.Position = position;
		}

		public override void Gen(SelectClause clause)
		{
			// Builds a select expression object rather than running a query: where and into are
			// generated as expression nodes, table names are evaluated to strings, and columns,
			// group-by and order-by entries are generated and added in source order.
			clause.Where.Gen(this);
			// Read straight away, since the next Gen call overwrites _mbExpression.
			MbExpression where = this._mbExpression;
			clause.Into.Gen(this);
			MbExpression output = this._mbExpression;
			MbSelectExpression expr = new MbSelectExpression(Session.Current.Catalog, where, output, clause.NoSelect);
			foreach (Expression columnExpr in clause.ColumnExpressions)
			{
				columnExpr.Gen(this);
				expr.AddColumn(this._mbExpression);
			}
			foreach (Expression fromExpr in clause.FromList)
			{
				expr.AddTable(this.EvalExpression(fromExpr).GetString());
			}
			foreach (Expression groupExpr in clause.GroupBy)
			{    
				groupExpr.Gen(this);
				expr.AddGroupBy(this._mbExpression);
			}
			foreach (OrderByExpression orderExpr in clause.OrderBy)
			{
				orderExpr.Column.Gen(this);
				// Each order-by column is added with its descending flag.
				expr.AddOrderBy(this._mbExpression, orderExpr.Desc);
			}
            
			_mbExpression = expr;
		}

		public override void Gen(SelectCommand statement)
		{
			
		}

		public override void Gen(SubQuery expr)
		{
			
		}

		public override void Gen(ServerBeginTransactionCommand statement)
		{
			
		}

		public override void Gen(ServerBindColumnCommand statement)
		{
			
		}

		public override void Gen(ServerCloseCommand statement)
		{
			
		}

		public override void Gen(ServerCommitCommand statement)
		{
			
		}

		public override void Gen(ServerCreateMapCommand statement)
		{
			
		}

		public override void Gen(ServerCreateTableCommand statement)
		{
			
		}

		public override void Gen(ServerDisconnectCommand statement)
		{
			
		}


		public override void Gen(ServerFetchCommand statement)
		{
			
		}

		public override void Gen(ServerLinkTableCommand statement)
		{
			
		}

		public override void Gen(ServerRefreshCommand statement)
		{
			
		}

		public override void Gen(ServerRollbackCommand statement)
		{
			
		}

		public override void Gen(ServerSetMapCommand statement)
		{
			
		}

		public override void Gen(SetApplicationWindowCommand statement)
		{
			
		}

		public override void Gen(SetAreaUnitsCommand statement)
		{
			try
			{
				// An unknown unit name is reported as error 606 with that name.
				_engine.AreaUnit = EvalExpression(statement.Unit).GetString();
			}
			catch (InvalidAreaUnitException ex)
			{
				throw new RunTimeException(606, ex.AreaUnit);
			}
		}

		public override void Gen(SetBrowseCommand statement)
		{       
			IBrowserWindow browser;
			// A given id must name a browser window (error 312 otherwise); without one the front
			// browser window is used, with error 590 when there is none.
			if (statement.WindowID != null)
			{
				browser = _engine.GetBrowserWindow(new IntPtr(EvalExpression(statement.WindowID).GetInteger()));
				if (browser == null)
					throw new RunTimeException(312);
			} 
			else 
			{
				browser = _engine.GetFrontBrowserWindow();
				if (browser == null)
					throw new RunTimeException(590,0);
			} 
			if (statement.Row != null) {
				int row = EvalExpression(statement.Row).GetInteger();
				browser.Row = row;
			}
			if (statement.Column != null)  
			{
				int column = EvalExpression(statement.Column).GetInteger();
				browser.Column = column;
			} 
			if (statement.Grid != null) {
				// Grid On sets true and Off sets false; with neither flag the grid setting is left
				// unchanged.
				if (statement.Grid.OnSet)
					browser.Grid = true;
				if (statement.Grid.OffSet)
					browser.Grid = false;
			}
		}

		public override void Gen(SetCartographicLegendCommand statement)
		{
			
		}

		public override void Gen(SetCommandInfoCommand statement)
		{
			
		}

		public override void Gen(SetCoordSysCommand statement)
		{
			statement.Csys.Gen(this);
			CoordSys = this._coordSys;
		}

		public override void Gen(SetDateWindowCommand statement)
		{
			
		}

		public override void Gen(SetDigitizerCommand statement)
		{
			
		}

		public override void Gen(SetDistanceUnitsCommand statement)
		{
			try
			{
				_engine.DistanceUnit = EvalExpression(statement.Unit).GetString();
			}
			catch (InvalidDistanceUnitException ex)
			{
				throw new RunTimeException(606, ex.DistanceUnit);
			}
			
		}

		public override void Gen(SetDragThresholdCommand statement)
		{
			
		}

		public override void Gen(SetEventProcessingCommand statement)
		{
			
		}

		public override void Gen(SetFileTimeoutCommand statement)
		{
			
		}

		public override void Gen(SetFormatCommand statement)
		{
			
		}

		public override void Gen(SetGraphCommand statement)
		{
			
		}

		public override void Gen(SetHandlerCommand statement)
		{
			
		}

		public override void Gen(SetLayoutCommand statement)
		{
			ILayoutWindow window;
			if (statement.WindowID != null)
			{
				window = _engine.GetLayoutWindow(new IntPtr(EvalExpression(statement.WindowID).GetInteger()));
				if (window == null)
					throw new RunTimeException(315);
			} 
			else 
			{
				window = _engine.GetFrontLayoutWindow();
				if (window == null)
					throw new RunTimeException(590,0);
			} 
			// ExtentsToFit is always copied, so a statement without it turns it off.
			window.ExtentsToFit = statement.ExtentsToFit;
			if (statement.PagesAcross != null) 
			{
				window.PagesAcross = EvalExpression(statement.PagesAcross).GetInteger();
			}
			if (statement.PagesDown != null) 
			{
				window.PagesDown = EvalExpression(statement.PagesDown).GetInteger();
			}
			if (statement.Pagebreaks != null) 
			{
				if (statement.Pagebreaks.OnSet)
					window.ShowPagebreaks = true;
				if (statement.Pagebreaks.OffSet)
					window.ShowPagebreaks = false;
			}	    
			// The frame-contents flags are applied in order On, Off, Active, so the last one set
			// wins.
			if (statement.FrameContentsOn) 
			{
				window.FrameContents = TeltaTro.MapBasic.Engine.FrameContents.On;
			}
			if (statement.FrameContentsOff) 
			{
				window.FrameContents = TeltaTro.MapBasic.Engine.FrameContents.Off;
			}
			if (statement.FrameContentsActive) 
			{                
				window.FrameContents = TeltaTro.MapBasic.Engine.FrameContents.Active;
			}
			if (statement.Ruler != null) 
			{
				if (statement.Ruler.OnSet)
					window.ShowRuler = true;
				if (statement.Ruler.OffSet)
					window.ShowRuler = false;
			}
			if (statement.ZoomToFit) {
				window.ZoomToFit = statement.ZoomToFit;
			}            
			if (statement.ZoomPercent != null) 
			{
				window.ZoomPercent = EvalExpression(statement.ZoomPercent).GetDouble();
			}
			if (statement.CenterX != null && statement.CenterY != null) 
			{
				window.SetCenter(EvalExpression(statement.CenterX).GetDouble(), 
					EvalExpression(statement.CenterY).GetDouble());
			}
		}

		public override void Gen(SetLegendCommand statement)
		{
			
		}

		public override void Gen(SetMapCommand statement)
		{
			IMapWindow window;
			if (statement.WindowID != null )
			{
				window = _engine.GetMapWindow(new IntPtr(EvalExpression(statement.WindowID).GetInteger()));
				if (window == null)
					throw new RunTimeException(313);
			}
			else
			{
				window = _engine.GetFrontMapWindow();
				if (window == null)
					throw new RunTimeException(590,0);
			}
			// The Csys clause fills _coordSys, which is then given to the window.
			if (statement.Csys != null)
			{
				statement.Csys.Gen(this);
				window.CoordSys = _coordSys;
			}
			if (statement.CenterX != null && statement.CenterY != null)
			{
				window.SetCenter(EvalExpression(statement.CenterX).GetDouble(), 
					EvalExpression(statement.CenterY).GetDouble());
			}
			if (statement.ZoomValue != null)
			{
				if(statement.ZoomUnits !=null)
				{
					window.SetZoom(EvalExpression(statement.ZoomValue).GetDouble(), 
						EvalExpression(statement.ZoomUnits).GetString());
				} else {
					window.SetZoom(EvalExpression(statement.ZoomValue).GetDouble());
				}
			}
			// Preserve selects scale or zoom as the resize method; without Preserve the method is
			// unchanged.
			if (statement.Preserve)
			{
				window.ResizeMethod = statement.PreserveScale ? TeltaTro.Mapping.ResizeMethod.PreserveScale : TeltaTro.Mapping.ResizeMethod.PreserveZoom;
			}
			if (statement.AreaUnits != null)
			{
				window.AreaUnits = EvalExpression(statement.AreaUnits).GetString();
			}
			if (statement.DistanceUnits != null)
			{
				window.DistanceUnits = EvalExpression(statement.DistanceUnits).GetString();
			}
			if (statement.XYUnits != null)
			{
				window.XYUnits = EvalExpression(statement.XYUnits).GetString();
			}			
			// Cartesian is tested first, so it wins if both distance types are set.
			if (statement.DistanceCartesian)
			{
                window.DistanceType = TeltaTro.Geometry.DistanceType.Cartesian;
			}
			else if (statement.DistanceSpherical)
			{
			    window.DistanceType = TeltaTro.Geometry.DistanceType.Spherical;
			}
			// Only a true default flag is written; a false one leaves the window's setting
			// unchanged.
			if (statement.MoveNodesDefault)
			{
                window.UseDefaultMoveNodes = statement.MoveNodesDefault;
			}
			if (statement.MoveNodesValue != null)
			{
				int val = EvalExpression(statement.MoveNodesValue).GetInteger();
				window.MoveNodes = (val == 1) ? true : false; //one means enabled. others will default to disabled
			}
			try
			{
				if (statement.LayersList != null)
				{
					// Each layer clause looks up its layer by integer index and parks it in
					// _mapLayer while Gen(LayerClause) applies the settings; an out-of-range index
					// raises the RunTime.600.WithIndex error.
					foreach (LayerClause clause in statement.LayersList)
					{
						_mapLayer = window.GetLayer(EvalExpression(clause.LayerID).GetInteger());
						clause.Gen(this);
						_mapLayer = null;
					}
				}
			}
			catch (InvalidMapLayerIndexException ex)
			{
				throw new RunTimeException("RunTime.600.WithIndex", ex.Index);
			}
		}

		public override void Gen(SetNextDocumentCommand statement)
		{
			
		}

		public override void Gen(SetPaperUnitsCommand statement)
		{
			try
			{
				this._engine.PaperUnit = EvalExpression(statement.Unit).GetString();
			}
			catch (InvalidPaperUnitException ex)
			{
				throw new RunTimeException(606, ex.PaperUnit);
			}
		}

		public override void Gen(SetPrismOr3DMapCommand statement)
		{
			
		}

		public override void Gen(SetProgressBarsCommand statement)
		{
			
		}

		public override void Gen(SetRedistricterCommand statement)
		{
			
		}

		public override void Gen(SetResolutionCommand statement)
		{
			
		}

		public override void Gen(SetStyleCommand statement)
		{
			
		}

		public override void Gen(SetTableCommand statement)
		{
			
		}

		public override void Gen(SetTargetCommand statement)
		{
			
		}

		public override void Gen(SetWindowCommand statement)
		{
			// Only map windows are handled: an id that names no map window, or no id at all, makes
			// this statement do nothing.
			if (statement.WindowID != null)
			{
				IMapWindow window = _engine.GetMapWindow(new IntPtr(EvalExpression(statement.WindowID).GetInteger()));
				if (window != null)
				{
					if (statement.Max)
					{
						window.Maximize();
					}
					if (statement.Min)
					{
						window.Minimize();
					}
				}
			}
		}

		/// <summary>
		/// Shared by the Shade commands: a given id must name a map window (error 313); without one
		/// the front map window is used, with error 590 when there is none.
		/// </summary>
		private IMapWindow GetMapWindow(Expression windowID)
		{
			IMapWindow window;
			if (windowID != null )
			{
				window = _engine.GetMapWindow(new IntPtr(EvalExpression(windowID).GetInteger()));
				if (window == null)
					throw new RunTimeException(313);
			}
			else
			{
				window = _engine.GetFrontMapWindow();
				if (window == null)
					throw new RunTimeException(590,0);
			}
			return window;
		}

		private IMapLayer GetMapLayer(IMapWindow mapWindow, Expression layerIdOrName)
		{
			IMapLayer layer;
			try
			{
				// The layer is tried as a number first; when GetInteger raises
				// InvalidCastException the expression is evaluated again as a string and the layer
				// looked up by name. For example 2 picks layer 2 and a layer name picks that
				// layer; an unknown name raises 600 with the name.
				int layerId = EvalExpression(layerIdOrName).GetInteger();
				layer = mapWindow.GetLayer(layerId);
			}
			catch (InvalidMapLayerIndexException ex)
			{
				throw new RunTimeException("RunTime.600.WithIndex", (object)ex.Index);
			}
			catch (InvalidCastException)
			{
				string layerName = EvalExpression(layerIdOrName).GetString();
				try
				{
					layer = mapWindow.GetLayer(layerName);
				}
				catch (InvalidMapLayerException ex)
				{
					throw new RunTimeException(600, ex.Name);
				}
			}
			return layer;
		}

		public override void Gen(ShadeDensityCommand statement)
		{
			IMapWindow window = GetMapWindow(statement.WindowID);		
			IMapLayer layer = GetMapLayer(window, statement.Layer_id_or_name);
			if (layer != null)
			{
				ICreateDensityThemeTask task = layer.CreateDensityThemeTask();
				if (statement.ExprList != null && statement.ExprList.Count > 0)
				{
					// Only the first expression is used, as query text for both the theme
					// expression and its alias.
					string misql = _miSqlTarget.MiSql(statement.ExprList[0] as Expression);
					task.Expression = misql;
					task.Alias = String.Format("Rages by {0}", misql);
				}
				if (statement.Color!=null)
				{
					task.Color = EvalExpression(statement.Color).GetInteger();
				}
				if (statement.DotSize!=null)
				{
					task.DotSize = EvalExpression(statement.DotSize).GetInteger();
				}
				if (statement.DotValue!=null)
				{
					task.DotValue = EvalExpression(statement.DotValue).GetDouble();
				}
				// IsCircle is always copied from the statement.
				task.IsCircle = statement.IsCircle;
				if (statement.Value_to_ignore!=null)
				{
					task.IgnoreValue = EvalExpression(statement.Value_to_ignore).GetDouble();
				}
				task.Execute();
			}
		}

		public override void Gen(ShadeRangesCommand statement)
		{
			IMapWindow window = GetMapWindow(statement.WindowID);		
			IMapLayer layer = GetMapLayer(window, statement.Layer_id_or_name);
			if (layer != null)
			{
				ICreateRangedThemeTask task = layer.CreateRangedThemeTask();
				if (statement.ExprList != null && statement.ExprList.Count > 0)
				{
					string misql = _miSqlTarget.MiSql(statement.ExprList[0] as Expression);
					task.Expression = misql;
					task.Alias = String.Format("Rages by {0}", misql);
				}
				// Minimum, Maximum, Symbol, Line, Pen and Brush are parallel lists: entry i of
				// each describes range i, and a style entry of another node type becomes null
				// through the as-cast and is skipped.
				if (statement.Minimum.Count>0)
				{
					task.RangeCount = statement.Minimum.Count; // yeah, jamming ideally both go in together,
					// but since no copy-by-value we'll just iterate
					for (int i = 0; i < statement.Minimum.Count; i++)
					{
						task.Ranges[i].Minimum = EvalExpression(statement.Minimum[i] as Expression).GetDouble();
						task.Ranges[i].Maximum = EvalExpression(statement.Maximum[i] as Expression).GetDouble();
						SymbolConst symbol = statement.Symbol[i] as SymbolConst;
						LineConst line = statement.Line[i] as LineConst;
						PenConst pen = statement.Pen[i] as PenConst;
						BrushConst brush = statement.Brush[i] as BrushConst;
						if (symbol != null)
						{
							// The range's style is the symbol target; the slot stays set
							// afterwards.
							_symbolTask = task.Ranges[i].Style;
							symbol.Gen(this);
						}
						if (line != null)
						{
							// Line and Pen clauses both go through _pen but write into the style's
							// Line and Pen parts respectively.
							_pen = task.Ranges[i].Style.Line;
							line.Gen(this);
							_pen = null;
						}
						if (pen != null)
						{
							_pen = task.Ranges[i].Style.Pen;
							pen.Gen(this);
							_pen = null;
						}
						if (brush != null)
						{
							_brush = task.Ranges[i].Style.Brush;
							brush.Gen(this);
							_brush = null;

						}
					}
				}
				// The default style is filled through the same slots as the per-range styles.
				if (statement.DefaultSeen)
				{
					SymbolConst symbol = statement.DefaultSymbol as SymbolConst;
					LineConst line = statement.DefaultLine as LineConst;
					PenConst pen = statement.DefaultPen as PenConst;
					BrushConst brush = statement.DefaultBrush as BrushConst;
					if (symbol != null)
					{
						_symbolTask = task.DefaultStyle;
						symbol.Gen(this);
					}
					if (line != null)
					{
						_pen = task.DefaultStyle.Line;
						line.Gen(this);
						_pen = null;
					}
					if (pen != null)
					{
						_pen = task.DefaultStyle.Pen;
						pen.Gen(this);
						_pen = null;
					}
					if (brush != null)
					{
						_brush = task.DefaultStyle.Brush;
						brush.Gen(this);
						_brush = null;

					}			
				}
				if (statement.UseSet)
				{
					// The Use setting maps Symbol and Line to their own parts and Area to the Pen
					// part.
					switch (statement.UseSetting)
					{
						case ShadingSetting.Symbol:
							task.UseStylePart = TeltaTro.Mapping.Thematics.SpreadByPart.Symbol;
							break;
						case ShadingSetting.Line:
							task.UseStylePart = TeltaTro.Mapping.Thematics.SpreadByPart.Line;
							break;
						case ShadingSetting.Area:
							task.UseStylePart = TeltaTro.Mapping.Thematics.SpreadByPart.Pen;
							break;
					}
					SymbolConst symbol = statement.SymbolClauseUse as SymbolConst;
					LineConst line = statement.LineClauseUse as LineConst;
					BrushConst brush = statement.BrushClauseUse as BrushConst;
					if (symbol != null)
					{
						// The Use style's symbol, line and brush are filled through the slots;
						// this block has no pen clause.
						_symbolTask = task.UseStyle;
						symbol.Gen(this);
					}
					if (line != null)
					{
						_pen = task.UseStyle.Line;
						line.Gen(this);
						_pen = null;
					}
					if (brush != null)
					{
						_brush = task.UseStyle.Brush;
						brush.Gen(this);
						_brush = null;

						
					}			
				}
				if (statement.ApplySet)
				{
					// The Apply setting maps Area to every part except line colour.
					switch (statement.ApplySetting)
					{
						case ShadingSetting.Symbol:	
							task.ApplyStylePart = TeltaTro.Mapping.Thematics.StylePart.Symbol;
							break;
						case ShadingSetting.Line:
							task.ApplyStylePart = TeltaTro.Mapping.Thematics.StylePart.Line;
							break;
						case ShadingSetting.Area:
							task.ApplyStylePart = TeltaTro.Mapping.Thematics.StylePart.AllExceptLineColor;
							break;
					} 
				}
				if (statement.Value_to_ignore!=null)
				{
					task.IgnoreValue = EvalExpression(statement.Value_to_ignore).GetDouble();
				}
				if (statement.HiddenClause != null)
				{
					// Hidden options are filled through their slot by Gen(HiddenShadeClause), then
					// the slot is cleared.
					_hiddenOptions = task.HiddenOptions;
					statement.HiddenClause.Gen(this);
					_hiddenOptions = null;
				}
				task.Execute();
			}
		}

		public override void Gen(ShadeValuesCommand statement)
		{
			IMapWindow window = GetMapWindow(statement.WindowID);		
			IMapLayer layer = GetMapLayer(window, statement.Layer_id_or_name);
			if (layer != null)
			{
				ICreateValuesThemeTask task = layer.CreateValuesThemeTask();
				if (statement.ExprList != null && statement.ExprList.Count > 0)
				{
					string misql = _miSqlTarget.MiSql(statement.ExprList[0] as Expression);
					task.Expression = misql;
					task.Alias = String.Format("Ind. Value with {0}", misql);
				}
				// ValuesCount is set first so the task exposes that many Values entries, which are
				// then filled by index from parallel lists.
				if (statement.ConstExpr.Count>0)
				{
					task.ValuesCount = statement.ConstExpr.Count; // yeah, jamming ideally both go in together,
					// but since no copy-by-value we'll just iterate
					for (int i = 0; i < statement.ConstExpr.Count; i++)
					{
						// GetValue keeps the constant's own type rather than converting to a
						// number or string.
						task.Values[i].Value = EvalExpression(statement.ConstExpr[i] as Expression).GetValue();
						SymbolConst symbol = statement.Symbol[i] as SymbolConst;
						LineConst line = statement.Line[i] as LineConst;
						PenConst pen = statement.Pen[i] as PenConst;
						BrushConst brush = statement.Brush[i] as BrushConst;
						if (symbol != null)
						{
							_symbolTask = task.Values[i].Style;
							symbol.Gen(this);
						}
						if (line != null)
						{
							_pen = task.Values[i].Style.Line;
							line.Gen(this);
							_pen = null;
						}
						if (pen != null)
						{
							_pen = task.Values[i].Style.Pen;
							pen.Gen(this);
							_pen = null;
						}
						if (brush != null)
						{
							_brush = task.Values[i].Style.Brush;
							brush.Gen(this);
							_brush = null;

						}
					}
				}
				if (statement.DefaultSeen)
				{
					SymbolConst symbol = statement.DefaultSymbol as SymbolConst;
					LineConst line = statement.DefaultLine as LineConst;
					PenConst pen = statement.DefaultPen as PenConst;
					BrushConst brush = statement.DefaultBrush as BrushConst;
					if (symbol != null)
					{
						_symbolTask = task.DefaultStyle;
						symbol.Gen(this);
					}
					if (line != null)
					{
						_pen = task.DefaultStyle.Line;
						line.Gen(this);
						_pen = null;
					}
					if (pen != null)
					{
						_pen = task.DefaultStyle.Pen;
						pen.Gen(this);
						_pen = null;
					}
					if (brush != null)
					{
						_brush = task.DefaultStyle.Brush;
						brush.Gen(this);
						_brush = null;

					}			
				}
				if (statement.ApplySet)
				{
					switch (statement.ApplySetting)
					{
						case ShadingSetting.Symbol:
							task.ApplyStylePart = TeltaTro.Mapping.Thematics.StylePart.Symbol;
							break;
						case ShadingSetting.Line:
							task.ApplyStylePart = TeltaTro.Mapping.Thematics.StylePart.Line;
							break;
						case ShadingSetting.Area:
							task.ApplyStylePart = TeltaTro.Mapping.Thematics.StylePart.AllExceptLineColor;
							break;
					} 
				}
				if (statement.Value_to_ignore!=null)
				{
					// A numeric ignore value sets IgnoreValue; any other value turns on
					// IgnoreEmptyStrings instead, so Ignore 0 ignores zero and Ignore "" ignores
					// empty strings.
					MbValue wierdValue = EvalExpression(statement.Value_to_ignore);
					if (wierdValue.IsNumber)
						task.IgnoreValue = wierdValue.GetDouble();
					else
						task.IgnoreEmptyStrings = true;
				}
				if (statement.HiddenClause != null)
				{
					_hiddenOptions = task.HiddenOptions;
					statement.HiddenClause.Gen(this);
					_hiddenOptions = null;
				}
				task.Execute();
			}
		}

		public override void Gen(ShadeGraduatedCommand statement)
		{
			IMapWindow window = GetMapWindow(statement.WindowID);		
			IMapLayer layer = GetMapLayer(window, statement.Layer_id_or_name);
			if (layer != null)
			{
				ICreateGraduatedThemeTask task = layer.CreateGraduatedThemeTask();
				if (statement.ExprList != null && statement.ExprList.Count > 0)
				{
					string misql = _miSqlTarget.MiSql(statement.ExprList[0] as Expression);
					task.Expression = misql;
					task.Alias = String.Format("Graduated by {0}", misql);
				}
				if (statement.MaxValue != null)
				{
					task.MaxValue = EvalExpression(statement.MaxValue).GetDouble();
				}
				// The graduated symbol and the inflection symbol each fill their own part through
				// _symbolTask, which is not cleared afterwards.
				if (statement.Symbol != null)
				{
					_symbolTask = task.Symbol;
					statement.Symbol.Gen(this);
				}
				if (statement.InflectSymbol != null)
				{
					_symbolTask = task.InflectSymbol;
					statement.InflectSymbol.Gen(this);
				}
				if (statement.VarySet)
				{
					// The size variation is passed as a string.
					task.VarySizeBy = EvalExpression(statement.VarySizeBy).GetString();
				}
				if (statement.Value_to_ignore!=null)
				{
					task.IgnoreValue = EvalExpression(statement.Value_to_ignore).GetDouble();
				}
				task.Execute();
			}
		}

		public override void Gen(ShadeBarCommand statement)
		{
			IMapWindow window = GetMapWindow(statement.WindowID);		
			IMapLayer layer = GetMapLayer(window, statement.Layer_id_or_name);
			if (layer != null)
			{
				ICreateBarThemeTask task = layer.CreateBarThemeTask();
				if (statement.ExprList != null)
				{
					// Every expression is converted, one per bar, and the alias joins them with
					// commas, for example "Bars with Pop,Area".
					int currIndex = 0;
					string []exprArray = new String[statement.ExprList.Count];
					foreach (Expression expr in statement.ExprList)
					{
						exprArray[currIndex++] = _miSqlTarget.MiSql(expr);
					}
					task.Expressions = exprArray;
					task.Alias = String.Format("Bars with {0}", String.Join(",", exprArray));
				}
				task.Stacked = statement.Stacked;
				task.Normalized = statement.Normalized;
				task.Fixed = statement.Fixed;
				if (statement.BorderPen != null)
				{
					_pen = task.BorderPen;
					statement.BorderPen.Gen(this);
					_pen = null;
				}
				if (statement.FrameBrush != null)
				{
					_brush = task.FrameBrush;
					statement.FrameBrush.Gen(this);
					_brush = null;
				}
				if (statement.Position != null)
				{
					// The position clause fills _relativePosition, which is copied to the task
					// straight away.
					statement.Position.Gen(this);
					task.RelativePosition = _relativePosition;
				}
				if (statement.ChartSize != null)
				{
					// Chart size and width are each passed with a unit name only when one is
					// given.
					if (statement.UnitNameForChart != null)
						task.SetChartSize(EvalExpression(statement.ChartSize).GetDouble(),
							EvalExpression(statement.UnitNameForChart).GetString());
					else
						task.SetChartSize(EvalExpression(statement.ChartSize).GetDouble());
				}
				if (statement.Width != null)
				{
					if (statement.UnitNameForWidth != null)
						task.SetWidth(EvalExpression(statement.Width).GetDouble(),
							EvalExpression(statement.UnitNameForWidth).GetString());
					else
						task.SetWidth(EvalExpression(statement.Width).GetDouble());
				}
				if (statement.MaxValue != null)
				{
					// The maximum value is passed to the task's AtValue.
					task.AtValue = EvalExpression(statement.MaxValue).GetDouble();
				}
				if (statement.VarySet)
				{
					task.VarySizeBy = EvalExpression(statement.VarySizeBy).GetString();
				}
				if (statement.Brush != null && statement.Brush.Count>0)
				{
					int index = 0;
					// BrushCount sizes the task's brush list before the loop fills it entry by
					// entry in source order.
					task.BrushCount = statement.Brush.Count;
					foreach (BrushConst brush in statement.Brush)
					{
						_brush = task.Brush[index++];
						brush.Gen(this);
						_brush = null;
					}
				}
				if (statement.Value_to_ignore!=null)
				{
					task.IgnoreValue = EvalExpression(statement.Value_to_ignore).GetDouble();
				}
				if (statement.HiddenClause != null)
				{
					_hiddenOptions = task.HiddenOptions;
					statement.HiddenClause.Gen(this);
					_hiddenOptions = null;
				}
				task.Execute();
			}
		}

		public override void Gen(ShadePieCommand statement)
		{
			IMapWindow window = GetMapWindow(statement.WindowID);		
			IMapLayer layer = GetMapLayer(window, statement.Layer_id_or_name);
			if (layer != null)
			{
				ICreatePieThemeTask task = layer.CreatePieThemeTask();
				if (statement.ExprList != null)
				{
					int currIndex = 0;
					string []exprArray = new String[statement.ExprList.Count];
					foreach (Expression expr in statement.ExprList)
					{
						exprArray[currIndex++] = _miSqlTarget.MiSql(expr);
					}
					task.Expressions = exprArray;
					task.Alias = String.Format("Pies with {0}", String.Join(",", exprArray));
				}
				if (statement.Angle != null)
				{
					// The start angle is converted to a small integer.
					task.Angle = EvalExpression(statement.Angle).GetSmallInt();
				}
				if (statement.BorderPen != null)
				{
					_pen = task.BorderPen;
					statement.BorderPen.Gen(this);
					_pen = null;
				}
				if (statement.Brush != null && statement.Brush.Count>0)
				{
					int index = 0;
					task.BrushCount = statement.Brush.Count;
					foreach (BrushConst brush in statement.Brush)
					{
						_brush = task.Brush[index++];
						brush.Gen(this);
						_brush = null;
					}
				}
				task.Fixed = statement.Fixed;
				if (statement.Position != null)
				{
					statement.Position.Gen(this);
					task.RelativePosition = _relativePosition;
				}
				if (statement.ChartSize != null)
				{
					if (statement.UnitName != null)
						task.SetChartSize(EvalExpression(statement.ChartSize).GetDouble(),
							EvalExpression(statement.UnitName).GetString());
					else
						task.SetChartSize(EvalExpression(statement.ChartSize).GetDouble());
				}
				// Counter and Half are always copied from the statement.
				task.Counter = statement.Counter;
				task.Half = statement.Half;
				if (statement.MaxValue != null)
				{
					task.AtValue = EvalExpression(statement.MaxValue).GetDouble();
				}
				if (statement.VarySet)
				{
					task.VarySizeBy = EvalExpression(statement.VarySizeBy).GetString();
				}
				if (statement.Value_to_ignore!=null)
				{
					task.IgnoreValue = EvalExpression(statement.Value_to_ignore).GetDouble();
				}
				if (statement.HiddenClause != null)
				{
					_hiddenOptions = task.HiddenOptions;
					statement.HiddenClause.Gen(this);
					_hiddenOptions = null;
				}
				task.Execute();
			}
		}

		public override void Gen(StatusBarCommand statement)
		{
		}

		public override void Gen(StopCommand statement)
		{
			
		}

		public override void Gen(TerminateApplicationCommand statement)
		{
			
		}

		public override void Gen(UnlinkCommand statement)
		{
			
		}

		public override void Gen(UpdateTableCommand statement)
		{
			
		}

		public override void Gen(UpdateWindowCommand statement)
		{
			
		}

		public override void Gen(WriteCommand statement)
		{
			
		}
		
		public override void Gen(FrameFromLayer ffl)
		{
			
		}

		public override void Gen(FieldRef op)
		{
            // Picks the field whose index is the type member's Order from the slot QualifyVariable
            // is narrowing.
            _mbVariable = _mbVariable.GetElement(op.TypeField.Order); 
		}

		public override void Gen(ElementRef op)
		{
            // Program indices start at 1, so a(1) maps to element 0.
            int index = EvalExpression(op.Index).GetInteger() ;
            _mbVariable = _mbVariable.GetElement(index - 1);
		}

		public override void Gen(GlobalVarRef op)
		{
			// Global and module references become deferred nodes that read the variable later
			// through this runtime, while a local reference is read at once and becomes a value
			// node.
			_mbExpression = new MbExpression(this, op);
		}

		public override void Gen(ModuleVarRef op)
		{
			_mbExpression = new MbExpression(this, op);
		}

		public override void Gen(LocalVarRef op)
		{
            _mbExpression = new MbExpression(GetValue(op));
		}

		public override void Gen(FloatConst op)
		{
            // Both numeric constant kinds become double-valued nodes.
            _mbExpression = new MbExpression((double)op.Value);
		}

		public override void Gen(IntegerConst op)
		{
            _mbExpression = new MbExpression((double)op.Value);
		}

		public override void Gen(StringConst op)
		{
            _mbExpression = new MbExpression(op.Value);
		}

        
		public override void Gen(IdentifierConst op)
		{
            // The true flag marks the text as an identifier rather than a string literal.
            _mbExpression = new MbExpression(op.Value, true);
		}

		public override void Gen(FontConst op)
		{
            // Only the parts given in the clause overwrite the font in the slot; the others keep
            // their current values.
            if (this._font != null)
            {
                if (op.FontName != null) 
                {
                    _font.FontName = EvalExpression(op.FontName).GetString();
                    
                }
                if (op.Foreground != null) 
                {
                    _font.ForegroundColor = EvalExpression(op.Foreground).GetInteger();
                    
                }
                if (op.Background != null) 
                {
                    _font.BackgroundColor = EvalExpression(op.Background).GetInteger();
                    
                }
                if (op.Size != null) 
                {
                    _font.Size = EvalExpression(op.Size).GetInteger();
                }
                if (op.Style != null)
                {
                    _font.Style = EvalExpression(op.Style).GetInteger();
                }
                
            }
		}

		public override void Gen(BrushConst op)
		{
            if (this._brush != null)
            {
                // Pattern, foreground and background go to the slot; by the transparency rule
                // below pattern 2 stays opaque, pattern 5 without a background is transparent, and
                // pattern 5 with a background is opaque.
                int pattern = EvalExpression(op.Pattern).GetInteger();
                _brush.Pattern = pattern;
                _brush.ForegroundColor = EvalExpression(op.Foreground).GetInteger();
                if (op.Background != null) 
                {
                    _brush.BackgroundColor = EvalExpression(op.Background).GetInteger();
                    
                }
                // patterns greater than 2 are new with Brush Transparency, also need to check that background wasn't assigned
                _brush.Transparent = ((pattern >= 3) && (op.Background == null)); 
            }
		}

		public override void Gen(PenConst op)
		{
            if (this._pen != null)
            {
                // Pattern, width and color are all evaluated as integers and written to the pen
                // slot.
                _pen.Pattern = EvalExpression(op.Pattern).GetInteger();
                _pen.Width = EvalExpression(op.Width).GetInteger();
                _pen.Color = EvalExpression(op.Color).GetInteger();
            }
		}

		public override void Gen(LineConst op)
		{
            if (this._pen != null)
            {
                // A Line clause writes the same three values as a Pen clause, into whatever _pen
                // holds.
                _pen.Pattern = EvalExpression(op.Pattern).GetInteger();
                _pen.Width = EvalExpression(op.Width).GetInteger();
                _pen.Color = EvalExpression(op.Color).GetInteger();
            }
		}

		public override void Gen(SymbolConst op)
		{
            if (this._symbolTask != null)
            {
                // A new symbol is created from the symbol task, filled, and then set as that
                // task's symbol; with no slot nothing is evaluated.
                ITeltaTroSymbol symbol = _symbolTask.CreateTeltaTroSymbol();
             
                symbol.Shape = EvalExpression(op.Shape).GetInteger();
                symbol.Color = EvalExpression(op.Color).GetInteger();
                symbol.Size = EvalExpression(op.Size).GetInteger();
                _symbolTask.Symbol = symbol;
            }
		}

		public override void Gen(SymbolTrueTypeConst op)
		{
            if (this._symbolTask != null)
            {
                ITrueTypeSymbol symbol = _symbolTask.CreateTrueTypeSymbol();
             
                // A TrueType symbol also carries font name, font style and rotation.
                symbol.Shape = EvalExpression(op.Shape).GetInteger();
                symbol.Color = EvalExpression(op.Color).GetInteger();
                symbol.Size = EvalExpression(op.Size).GetInteger();
                symbol.Fontname = EvalExpression(op.FontName).GetString();
                symbol.Fontstyle = EvalExpression(op.FontStyle).GetInteger();
                symbol.Rotation = EvalExpression(op.Rotation).GetDouble();
                _symbolTask.Symbol = symbol;
            }
		}

		public override void Gen(SymbolBitmapConst op)
		{
            if (this._symbolTask != null)
            {
                IBitmapSymbol symbol = _symbolTask.CreateBitmapSymbol();
             
                // A bitmap symbol takes a file name and a custom style besides color and size.
                symbol.Filename = EvalExpression(op.FileName).GetString();
                symbol.CustomStyle = EvalExpression(op.CustomStyle).GetInteger(); 
                symbol.Color = EvalExpression(op.Color).GetInteger();
                symbol.Size = EvalExpression(op.Size).GetInteger();
                _symbolTask.Symbol = symbol;
            }

		}

		public override void Gen(StringWithFont swf)
		{
			
		}

		private void UnaryOp(TeltaTro.ExprPacketWrapper.OPCODE opcode, UnaryOp op)
		{
            // The operator node is created first and each operand's result is taken from
            // _mbExpression straight after its Gen, because generating the next operand overwrites
            // the field.
            MbExpression mb = new MbExpression(opcode);
            op.Operand.Gen(this);
            mb.AddChild(this._mbExpression);
            _mbExpression = mb;
		}

		private void BinaryOp (TeltaTro.ExprPacketWrapper.OPCODE opcode, BinaryOp op)
		{
            // For a + b * c the result is an MB_ADD node whose children are a and then an MB_MUL
            // node with children b and c; left is always added before right.
            MbExpression mb = new MbExpression(opcode);
            op.LHS.Gen(this);
            mb.AddChild(this._mbExpression);
            op.RHS.Gen(this);
            mb.AddChild(this._mbExpression);
            _mbExpression = mb;
		}

		private void TernaryOp(TeltaTro.ExprPacketWrapper.OPCODE opcode, TernaryOp op)
		{
            // Three operands are added in source order; Between and Like use this form.
            MbExpression mb = new MbExpression(opcode);
            op.Operand1.Gen(this);
            mb.AddChild(this._mbExpression);
            op.Operand2.Gen(this);
            mb.AddChild(this._mbExpression);
            op.Operand3.Gen(this);
            mb.AddChild(this._mbExpression);
            _mbExpression = mb;
		}

		public override void Gen(AddOp op)
		{
            BinaryOp(OPCODE.MB_ADD, op);
		}

		public override void Gen(AndOp op)
		{
            BinaryOp(OPCODE.MB_AND, op);
		}

		public override void Gen(BetweenOp op)
		{
            TernaryOp(OPCODE.MB_BETWEEN, op);
		}

		public override void Gen(CompareOp op)
		{
		}

		public override void Gen(ConcatOp op)
		{
            // Concatenation uses the same opcode as addition.
            BinaryOp(OPCODE.MB_ADD, op);
		}

		public override void Gen(ContainsEntireOp op)
		{
            BinaryOp(OPCODE.MB_CONTAINSENTIRE, op);
		}

		public override void Gen(ContainsOp op)
		{
            BinaryOp(OPCODE.MB_CONTAINS, op);
		}

		public override void Gen(ContainsPartOp op)
		{
            // InvalidOperationException is neither a RunTimeException nor an InvalidCastException,
            // so Run rethrows it even when an On Error handler is set.
            throw new InvalidOperationException("ContainsPartOp operator is not implemented.");
		}

		public override void Gen(DivOp op)
		{
            BinaryOp(OPCODE.MB_DIV, op);
		}

		public override void Gen(EntirelyWithinOp op)
		{
            BinaryOp(OPCODE.MB_ENTIRELYWITHIN, op);
		}

		public override void Gen(EquOp op)
		{
            BinaryOp(OPCODE.MB_EQU, op);
		}
		
		public override void Gen(ExpOp op)
		{
            BinaryOp(OPCODE.MB_EXP, op);
		}

		public override void Gen(GeoOp op)
		{
		}

		public override void Gen(GteOp op)
		{
            BinaryOp(OPCODE.MB_GTE, op);
		}

		public override void Gen(GtrOp op)
		{
            BinaryOp(OPCODE.MB_GT, op);
		}

		public override void Gen(IntDivOp op)
		{
            BinaryOp(OPCODE.MB_INTDIV, op);
		}

		public override void Gen(IntersectsOp op)
		{
            BinaryOp(OPCODE.MB_INTERSECTS, op);
		}

		public override void Gen(LikeOp op)
		{
            TernaryOp(OPCODE.MB_LIKE, op);
		}

		public override void Gen(LseOp op)
		{
            // Less-or-equal maps to MB_LTE and less-than to MB_LT.
            BinaryOp(OPCODE.MB_LTE, op);
		}

		public override void Gen(LssOp op)
		{
            BinaryOp(OPCODE.MB_LT, op);
		}

		public override void Gen(ModOp op)
		{
            BinaryOp(OPCODE.MB_MOD, op);
		}

		public override void Gen(MulOp op)
		{
            BinaryOp(OPCODE.MB_MUL, op);
		}

		public override void Gen(NegOp op)
		{
            UnaryOp(OPCODE.MB_NEG, op);
		}

		public override void Gen(NeqOp op)
		{
            BinaryOp(OPCODE.MB_NEQ, op);
		}

		public override void Gen(NotOp op)
		{
            UnaryOp(OPCODE.MB_NOT, op);
		}

		public override void Gen(OrOp op)
		{
            BinaryOp(OPCODE.MB_OR, op);
		}

		public override void Gen(PartlyWithinOp op)
		{
            throw new InvalidOperationException("PartlyWithinOp operator is not implemented.");
		}

		public override void Gen(SubOp op)
		{
            BinaryOp(OPCODE.MB_SUB, op);
		}


		public override void Gen(WithinOp op)
		{
            BinaryOp(OPCODE.MB_WITHIN, op);
		}

		public override void Gen(TextStyleLine style)
		{
			
		}

		public override void Gen(TextStyleRegion style)
		{
			
		}

		public override void Gen(TextStyleSymbol style)
		{
			
		}

		public override void Gen(TextStyleCollectionElement style)
		{
			
		}
		

		public override void Gen(ActivateClause clause)
		{
			
		}

		public override void Gen(AffineClause clause)
		{
			
		}

		public override void Gen(BoundsClause clause)
		{
			
		}

		public override void Gen(ClippingClause clause)
		{
			
		}
		

		private string GenAffineClauseString(AffineClause clause)
		{
			// With unit "m" and values 1,0,0,0,1,0 this yields  Affine Units "m",1,0,0,0,1,0 with
			// each number formatted in the current culture.
			StringBuilder sb = new StringBuilder(" Affine Units \"");
			sb.Append(EvalExpression(clause.Unitname).GetString());
			sb.Append("\"");
			sb.Append(",");
			sb.Append(EvalExpression(clause.A).GetDouble().ToString());
			sb.Append(",");
			sb.Append(EvalExpression(clause.B).GetDouble().ToString());
			sb.Append(",");
			sb.Append(EvalExpression(clause.C).GetDouble().ToString());
			sb.Append(",");
			sb.Append(EvalExpression(clause.D).GetDouble().ToString());
			sb.Append(",");
			sb.Append(EvalExpression(clause.E).GetDouble().ToString());
			sb.Append(",");
			sb.Append(EvalExpression(clause.F).GetDouble().ToString());
			return sb.ToString();
		}
		
		private string GenBoundsClauseString(BoundsClause clause)
		{
			// With 0, 0, 100 and 50 this yields  Bounds(0,0)(100,50).
			StringBuilder sb = new StringBuilder(" Bounds(");
			sb.Append(EvalExpression(clause.MinX).GetDouble().ToString());
			sb.Append(",");
			sb.Append(EvalExpression(clause.MinY).GetDouble().ToString());
			sb.Append(")(");
			sb.Append(EvalExpression(clause.MaxX).GetDouble().ToString());
			sb.Append(",");
			sb.Append(EvalExpression(clause.MaxY).GetDouble().ToString());
			sb.Append(")");
			return sb.ToString();
		}
		
		public override void Gen(CoordSysClause clause)
		{
			// Reset first so the callers see only this clause's result.
			_coordSys = null;
			StringBuilder sb = new StringBuilder("CoordSys");
			switch (clause.ClauseType)
			{
				case CoordSysClauseType.Earth :
				{
					sb.Append(" Earth");
					// Without Projection the text is just "CoordSys Earth".
					if (clause.Projection)
					{
						sb.Append(" Projection ");
						sb.Append(EvalExpression(clause.Type).GetInteger().ToString());
						sb.Append(",");
						sb.Append(EvalExpression(clause.Datum).GetInteger().ToString());
						foreach (Expression expr in clause.Parameters)
						{
							// String parameters are quoted and numbers are written in the
							// invariant culture, so type 1, datum 33 and parameters 0 and 2.5 give
							// CoordSys Earth Projection 1,33,0,2.5.
							sb.Append(",");
							MbValue value = EvalExpression(expr);
							if (value.IsString)
							{
								sb.Append("\"");
								sb.Append(value.GetString());
								sb.Append("\"");
							}
							else
							{
								sb.Append(value.GetDouble().ToString(System.Globalization.CultureInfo.InvariantCulture));
							}
						}
						if (clause.Affine != null)
						{
							sb.Append(GenAffineClauseString(clause.Affine));
						}
						if (clause.Bounds != null)
						{
							sb.Append(GenBoundsClauseString(clause.Bounds));
						}
					}
					// The factory returning null for text it cannot build a system from raises 888
					// with the text.
					_coordSys = Session.Current.CoordSysFactory.CreateFromMapBasicString(sb.ToString());
					if (_coordSys == null)
						throw new RunTimeException(888, sb);
					break;
				}
				case CoordSysClauseType.NonEarth :
				{
					// Affine comes before units and bounds after, e.g. CoordSys Nonearth  Units
					// "m" Bounds(0,0)(100,100), with two spaces after Nonearth.
					sb.Append(" Nonearth ");
					if (clause.Affine != null)
					{
						sb.Append(GenAffineClauseString(clause.Affine));
					}
					sb.Append(" Units \"");
					sb.Append(EvalExpression(clause.Unitname).GetString());
					sb.Append("\"");
					if (clause.Bounds != null)
					{
						sb.Append(GenBoundsClauseString(clause.Bounds));
					}
					_coordSys = Session.Current.CoordSysFactory.CreateFromMapBasicString(sb.ToString());
					if (_coordSys == null)
						throw new RunTimeException(888, sb);
					break;
				}
				case CoordSysClauseType.Layout :
				{
					// Gives text such as CoordSys Layout Units "in".
					sb.Append(" Layout Units \"");
					sb.Append(EvalExpression(clause.PaperUnitName).GetString());
					sb.Append("\"");
					_coordSys = Session.Current.CoordSysFactory.CreateFromMapBasicString(sb.ToString());
					if (_coordSys == null)
						throw new RunTimeException(888, sb);
					break;
				}
				case CoordSysClauseType.Table :
				{
					// The table must exist (error 311) and be mappable (error 318); the coordinate
					// system of its first geometry column is used, and 888 is raised when none is
					// found.
					string tableName = EvalExpression(clause.TableName).GetString();
					TeltaTro.Data.Table table = Session.Current.Catalog[tableName];
					if (table == null)
						throw new RunTimeException(311, tableName);
					if (!table.IsMappable)
						throw new RunTimeException(318, tableName);
					foreach (TeltaTro.Data.Column column in table.TableInfo.Columns)
					{
						if (column.DataType == TeltaTro.Data.MIDbType.Geometry)
						{
							TeltaTro.Data.GeometryColumn geomCol =
								column as TeltaTro.Data.GeometryColumn;
							_coordSys = geomCol.CoordSys;
							break;
						}
					}
					if (_coordSys == null)
						throw new RunTimeException(888, "CoordSys Table " + tableName);
					break;
				}
				case CoordSysClauseType.Window :
				{
					// The id is taken as a handle and must name a map window, otherwise 648; that
					// window's coordinate system is used.
					int windowId = EvalExpression(clause.WindowID).GetInteger();
					TeltaTro.MapBasic.Engine.IMapWindow mapWindow = 
						_engine.GetMapWindow(new System.IntPtr(windowId));
					if (mapWindow == null)
						throw new RunTimeException(648, "CoordSys Window", windowId);
					_coordSys = mapWindow.CoordSys;
					break;
				}
			}
			
		}

		public override void Gen(HiddenShadeClause clause)
		{
			if (_hiddenOptions != null)
			{
				// Each option is written only when its clause is present; with no hidden-options
				// slot the clause does nothing.
				if (clause.Use != null)
				{
					_hiddenOptions.Distribution = EvalExpression(clause.Use).GetInteger();
				}
				if (clause.Quantile != null)
				{
					string misql = _miSqlTarget.MiSql(clause.Quantile);
					_hiddenOptions.QuantileExpression = misql;
				}
				if (clause.Inflect != null)
				{
					// Inflection is on unless the clause explicitly says Off.
					_hiddenOptions.Inflect = !clause.Inflect.OffSet;
				}
				if (clause.At != null)
				{
					_hiddenOptions.InflectionIndex = EvalExpression(clause.At).GetInteger();
				}
				SymbolConst symbol = clause.Symbol as SymbolConst;
				LineConst line = clause.Line as LineConst;
				PenConst pen = clause.Pen as PenConst;
				BrushConst brush = clause.Brush as BrushConst;
				FontConst font = clause.Font as FontConst;
				if (symbol != null)
				{
					// The inflection style receives symbol, line, pen and brush through the slots
					// in that order.
					_symbolTask = _hiddenOptions.InflectionStyle;
					symbol.Gen(this);
				}
				if (line != null)
				{
					_pen = _hiddenOptions.InflectionStyle.Line;
					line.Gen(this);
					_pen = null;
				}
				if (pen != null)
				{
					_pen = _hiddenOptions.InflectionStyle.Pen;
					pen.Gen(this);
					_pen = null;
				}
				if (brush != null)
				{
					_brush = _hiddenOptions.InflectionStyle.Brush;
					brush.Gen(this);
					_brush = null;
				}
				if (clause.Round != null)
				{
					_hiddenOptions.Round = EvalExpression(clause.Round).GetDouble();
				}
				if (clause.Max != null)
				{
					_hiddenOptions.Max = EvalExpression(clause.Max).GetDouble();
				}
				if (clause.By != null)
				{
					_hiddenOptions.SpreadByPart = EvalExpression(clause.By).GetInteger();
				}
			}
		}

		public override void Gen(InflectClause clause)
		{

		}

		public override void Gen(LabelClause clause)
		{
			if (_mapLayerLabels != null)
			{
				// On/off settings become true unless the clause explicitly says Off.
				if (clause.Auto != null)
				{
					_mapLayerLabels.Auto = !clause.Auto.OffSet;
				}
				if (clause.Duplicates != null)
				{
					_mapLayerLabels.Duplicates = !clause.Duplicates.OffSet;
				}
				if (clause.Font != null)
				{
					_font = _mapLayerLabels.Font;
					clause.Font.Gen(this);
					_font = null;
				}
				if (clause.Pen != null)
				{
					_pen = _mapLayerLabels.Pen;
					clause.Pen.Gen(this);
					_pen = null;
				}
				if (clause.LabelExpression != null)
				{
					// The label expression is stored as query text, not as a value.
					_mapLayerLabels.LabelExpression = _miSqlTarget.MiSql(clause.LabelExpression);
				}
				if (clause.LineTypeSet)
				{
					// Same line type codes as Create Text: arrow 2, simple 1, otherwise 0.
					_mapLayerLabels.LineType = (CalloutLineType)
						(clause.LineType == LabelLineType.Arrow ? 2 :
						clause.LineType == LabelLineType.Simple ? 1 : 0);
				}
				// A maximum is applied only when both the keyword was seen and a number is given.
				if (clause.MaxSeen && clause.MaxNumberOflabels != null)
				{
					_mapLayerLabels.MaximumNumberOfLabels = EvalExpression(clause.MaxNumberOflabels).GetInteger();
				}
				if (clause.Offset != null)
				{
					_mapLayerLabels.Offset = EvalExpression(clause.Offset).GetInteger();
				}
				if (clause.Overlap != null)
				{
					_mapLayerLabels.Overlap = !clause.Overlap.OffSet;
				}
				if (clause.Parallel != null)
				{
					_mapLayerLabels.Parallel = !clause.Parallel.OffSet;
				}
				if (clause.PartialSegments != null)
				{
					_mapLayerLabels.PartialSegments = !clause.PartialSegments.OffSet;
				}
				if (clause.Position != null)
				{
					clause.Position.Gen(this);
					_mapLayerLabels.RelativePosition = this._relativePosition;
				}
				if (clause.Visibility != null)
				{
					// Visibility is On, Off, or a zoom range; the range is used only when neither
					// On nor Off is set and both bounds are given, with units when present.
					if (clause.Visibility.OnSet)
					{
						_mapLayerLabels.SetVisibility(true);
					}
					else if (clause.Visibility.OffSet)
					{
						_mapLayerLabels.SetVisibility(false);
					}
					else if (clause.MaxZoom != null && clause.MinZoom != null)
					{
						if (clause.ZoomUnits != null)
						{
							_mapLayerLabels.SetVisibilityWithZoom(EvalExpression(clause.MinZoom).GetDouble(),
								EvalExpression(clause.MaxZoom).GetDouble(),
								EvalExpression(clause.ZoomUnits).GetString());
						}
						else
						{
							_mapLayerLabels.SetVisibilityWithZoom(EvalExpression(clause.MinZoom).GetDouble(),
								EvalExpression(clause.MaxZoom).GetDouble());
						}
					}
				}
			}
		}

		public override void Gen(LabelObjectClause clause)
		{
			if (_mapLayerLabel != null)
			{
				// The label text is stored as query text; anchor and callout each need both
				// coordinates.
				if (clause.Text != null)
				{
					_mapLayerLabel.Text = _miSqlTarget.MiSql(clause.Text);
				}
				if (clause.AnchorX != null && clause.AnchorY != null)
				{
					_mapLayerLabel.Anchor = new DPoint(EvalExpression(clause.AnchorX).GetDouble(),
						EvalExpression(clause.AnchorY).GetDouble());
				}
				if (clause.CalloutX != null && clause.CalloutY != null)
				{
					_mapLayerLabel.Callout = new DPoint(EvalExpression(clause.CalloutX).GetDouble(),
						EvalExpression(clause.CalloutY).GetDouble());
				}
				if (clause.Angle != null)
				{
					_mapLayerLabel.Angle = EvalExpression(clause.Angle).GetDouble();
				}
				if (clause.Font != null)
				{
					_font = _mapLayerLabel.Font;
					clause.Font.Gen(this);
					_font = null;
				}
				if (clause.LineTypeSet)
				{
					_mapLayerLabel.LineType = (CalloutLineType)
						(clause.LineType == LabelLineType.Arrow ? 2 :
						clause.LineType == LabelLineType.Simple ? 1 : 0);
				}
				if (clause.Offset != null)
				{
					_mapLayerLabel.Offset = EvalExpression(clause.Offset).GetInteger();
				}
				if (clause.Pen != null)
				{
					_pen = _mapLayerLabel.Pen;
					clause.Pen.Gen(this);
					_pen = null;
				}
				if (clause.Position != null)
				{
					clause.Position.Gen(this);
					_mapLayerLabel.RelativePosition = this._relativePosition;
				}
				if (clause.Visibility != null)
				{
					// A label object is visible unless its clause says Off.
					_mapLayerLabel.Visibility = !clause.Visibility.OffSet;
				}
			}
		}

		public override void Gen(LayerClause clause)
		{
			if (_mapLayer != null)
			{
				if (clause.Editable != null)
				{
					_mapLayer.Editable = !clause.Editable.OffSet;
				}
				// Visibility is always written, so a clause without Display Off makes the layer
				// visible.
				_mapLayer.Visibility = !clause.DisplayOff;
				if (clause.MaxZoom != null && clause.MinZoom != null)
				{
					// With both zoom bounds given, zoom layering is on unless explicitly Off.
					_mapLayer.ZoomLayering = (clause.ZoomLayering !=null) ? (!clause.ZoomLayering.OffSet) : true;
					if (clause.ZoomUnits != null)
					{
						
						_mapLayer.SetZoom(EvalExpression(clause.MinZoom).GetDouble(),
							EvalExpression(clause.MaxZoom).GetDouble(),
							EvalExpression(clause.ZoomUnits).GetString());
					}
					else
					{
						_mapLayer.SetZoom(EvalExpression(clause.MinZoom).GetDouble(),
							EvalExpression(clause.MaxZoom).GetDouble());
					}
				}
				if (clause.GlobalLine != null)
				{
					// Global style overrides are filled through the slots; line, pen, brush and
					// font slots are cleared after use, the symbol slot is not.
					_pen = _mapLayer.StyleOverrides.Line;
					clause.GlobalLine.Gen(this);
					_pen = null;
				}
				if (clause.GlobalPen != null)
				{
					_pen = _mapLayer.StyleOverrides.Pen;
					clause.GlobalPen.Gen(this);
					_pen = null;
				}
				if (clause.GlobalBrush != null)
				{
					_brush = _mapLayer.StyleOverrides.Brush;
					clause.GlobalBrush.Gen(this);
					_brush = null;
				}
				if (clause.GlobalSymbol != null)
				{
					_symbolTask = _mapLayer.StyleOverrides;
					clause.GlobalSymbol.Gen(this);
				}
				if (clause.GlobalFont != null)
				{
					_font = _mapLayer.StyleOverrides.Font;
					clause.GlobalFont.Gen(this);
					_font = null;
				}
				// UseStyleOverride is always written from DisplayGlobal, so a clause without
				// Display Global turns overrides off.
				_mapLayer.StyleOverrides.UseStyleOverride = clause.DisplayGlobal;
				if (clause.Selectable != null)
				{
					_mapLayer.Selectable = !clause.Selectable.OffSet;
				}
				if (clause.Arrows != null)
				{
					_mapLayer.ShowLineDirection = !clause.Arrows.OffSet;
				}
				if (clause.Centroids != null)
				{
					_mapLayer.ShowCentroids = !clause.Centroids.OffSet;
				}
				if (clause.Nodes != null)
				{
					_mapLayer.ShowNodes = !clause.Nodes.OffSet;
				}
				if (clause.Label != null)
				{
					// The labels object stays in _mapLayerLabels after this clause.
					_mapLayerLabels = _mapLayer.Labels;
					clause.Label.Gen(this);
				}
				if (clause.LabelObjectList != null)
				{
					foreach (LabelObjectClause obj in clause.LabelObjectList)
					{
						// Each label object is opened for editing by its evaluated ID and then
						// filled by Gen(LabelObjectClause).
						_mapLayerLabel = _mapLayer.Labels.EditLabel(EvalExpression(obj.ID).GetInteger());
						obj.Gen(this);
					}
				}
			}
		}

		public override void Gen(LegendLayerClause clause)
		{
			
		}

		public override void Gen(LegendLayerRangeClause clause)
		{
			
		}

		public override void Gen(LightClause clause)
		{
			
		}

		public override void Gen(CallingClause clause)
		{
			
		}

		public override void Gen(HandlerClause clause)
		{
			
		}

		public override void Gen(CameraClause clause)
		{
			
		}

		public override void Gen(CoordinateClause clause)
		{
			
		}

		public override void Gen(ExportClause clause)
		{
			
		}

		public override void Gen(MarginsClause clause)
		{
			
		}

		public override void Gen(TransparencyClause clause)
		{
			
		}

		public override void Gen(DitherClause clause)
		{
			
		}

		public override void Gen(OnOffClause onOffClause)
		{
		}
		public override void Gen(PrinterClause printerClause)
		{
		}

		public override void Gen(RelativePositionClause relativePositionClause)
		{
			bool hasCenter = false;
			bool hasSeries = false;
			bool hasBefore = false;
			bool hasProcess = false;

			foreach (RelativePosition pos in relativePositionClause.Positions)
			{
				// Flags are collected first, so the order of the positions in the clause does not
				// matter.
				switch (pos)
				{
					case RelativePosition.Center :
						hasCenter = true; break;
					case RelativePosition.Series :
						hasSeries = true; break;
					case RelativePosition.Preceeding :
						hasBefore = true; break;
					case RelativePosition.Process :
						hasProcess = true; break;
				}
			}
			// Preceeding takes priority over Process: Preceeding with Center gives Center, Process
			// alone gives ProcessPreceeding, Center alone gives SeriesCenter, Series alone gives
			// SeriesPreceeding, and no position gives Default.
			if (hasBefore)
			{
				if (hasCenter)
				{
					_relativePosition = TeltaTro.Text.Alignment.Center;
				}
				else if (hasSeries)
				{
					_relativePosition = TeltaTro.Text.Alignment.Series;
				}
				else
				{
					_relativePosition = TeltaTro.Text.Alignment.Preceeding;
				}
			}
			else if (hasProcess)
			{
				if (hasCenter)
				{
					_relativePosition = TeltaTro.Text.Alignment.ProcessCenter;
				}
				else if (hasSeries)
				{
					_relativePosition = TeltaTro.Text.Alignment.ProcessSeries;
				}
				else
				{
					_relativePosition = TeltaTro.Text.Alignment.ProcessPreceeding;
				}
			}
			else
			{
				if (hasCenter)
				{
					_relativePosition = TeltaTro.Text.Alignment.SeriesCenter;
				}
				else if (hasSeries)
				{
					_relativePosition = TeltaTro.Text.Alignment.SeriesPreceeding;
				}
                else
                {
                    _relativePosition = TeltaTro.Text.Alignment.Default;
                }
			}
		}

		public override void Gen(HeightClause clause)
		{
			
		}

		public override void Gen(WidthClause clause)
		{
			
		}

		public override void Gen(PositionClause positionClause)
		{
			
		}

		public override void Gen(MultipointClause multipointClause)
		{
			if (_multipoint != null)
			{
				if (multipointClause.Points != null)
				{
					// Points are added in listed order, X evaluated before Y.
					foreach (CoordinateClause coord in multipointClause.Points.Points)
					{
						_multipoint.AddPoint(new DPoint(EvalExpression(coord.X).GetDouble(),
							EvalExpression(coord.Y).GetDouble()));
					}
				}
				if (multipointClause.Symbol != null)
				{
					// The multipoint part is the symbol target; the slot stays set afterwards.
					_symbolTask = _multipoint;
					multipointClause.Symbol.Gen(this);
				}
			}
		}

		public override void Gen(PlineClause plineClause)
		{
			if (_pline != null)
			{
				// Each point collection is one section of the polyline.
				foreach (PointCollectionClause points in plineClause.PointCollections)
				{
					_pline.AddPline(EvalPoints(points));
				}
				// Smooth is always copied from the clause.
				_pline.Smooth = plineClause.Smooth;
				if (plineClause.Pen != null)
				{
					_pen = _pline.Pen;
					plineClause.Pen.Gen(this);
					_pen = null;
				}
			}
		}

		public override void Gen(RegionClause regionClause)
		{
			if (_region != null)
			{
				// Each point collection is one polygon of the region.
				foreach (PointCollectionClause points in regionClause.PointCollections)
				{
					_region.AddPolygon(EvalPoints(points));
				}
				if (regionClause.Pen != null)
				{
					_pen = _region.Pen;
					regionClause.Pen.Gen(this);
					_pen = null;
				}
				if (regionClause.Brush != null)
				{
					_brush = _region.Brush;
					regionClause.Brush.Gen(this);
					_brush = null;
				}
				// An explicit center, when given, is evaluated X before Y.
				if (regionClause.Center != null)
				{
					CoordinateClause center = regionClause.Center.CenterCoordinate;
					_region.Center = new DPoint(EvalExpression(center.X).GetDouble(),
						EvalExpression(center.Y).GetDouble());
				}
			}
		}

		private DPoint[] EvalPoints(PointCollectionClause pointCollectionClause)
		{
			// Returns one point per coordinate in listed order, X evaluated before Y; an empty
			// collection gives an empty array.
			DPoint[] points = new DPoint[pointCollectionClause.Points.Count];
			for (int i = 0; i < points.Length; i++)
			{
				CoordinateClause coord = (CoordinateClause)pointCollectionClause.Points[i];
				points[i] = new DPoint(EvalExpression(coord.X).GetDouble(),
					EvalExpression(coord.Y).GetDouble());
			}
			return points;
		}

		public override void Gen(PointCollectionClause pointCollectionClause)
		{
			
		}

		public override void Gen(CenterClause centerClause)
		{
			
		}

		public override void Gen(IntoWinOrVarClause intoWinOrVarClause)
		{
			
		}

		public override void Gen(InterpolateClause interpolate)
		{
			
		}

		public override void Gen(NameValuePair pair)
		{
			
		}

		public override void Gen(NameValuePairColon pair)
		{
			
		}

		public override void Gen(UsingClause usingClause)
		{
			
		}

		public override void Gen(CursorClause cursor)
		{
			
		}

		public override void Gen(IconClause icon)
		{
			
		}

		public override void Gen(Separator button)
		{
			
		}

		public override void Gen(ButtonDef button)
		{
			
		}

		public override void Gen(PushButtonDef button)
		{
			
		}

		public override void Gen(ToggleButtonDef button)
		{
			
		}

		public override void Gen(ToolButtonDef button)
		{
			
		}

		public override void Gen(MenuItemDef item)
		{
			
		}

		public override void Gen(AvgAggregation aggr)
		{
			
		}

		public override void Gen(CountAggregation aggr)
		{
			
		}

		public override void Gen(MaxAggregation aggr)
		{
			
		}

		public override void Gen(MinAggregation aggr)
		{
			
		}

		public override void Gen(SumAggregation aggr)
		{
			
		}

		public override void Gen(WtAvgAggregation aggr)
		{
			
		}

		public override void Gen(ProportionDisaggregation aggr)
		{
			
		}

		public override void Gen(AnyOp op)
		{
			
		}

		public override void Gen(AllOp op)
		{
			
		}

		public override void Gen(InOp op)
		{
			
		}

		public override void Gen(Button control)
		{
			
		}

		public override void Gen(OkButton control)
		{
			
		}

		public override void Gen(CancelButton control)
		{
			
		}

		public override void Gen(CheckBox control)
		{
			
		}

		public override void Gen(DocumentWindow control)
		{
			
		}

		public override void Gen(EditText control)
		{
			
		}

		public override void Gen(GroupBox control)
		{
			
		}

		public override void Gen(ListBox control)
		{
			
		}

		public override void Gen(MultiListBox control)
		{
			
		}

		public override void Gen(PenPicker control)
		{
			
		}

		public override void Gen(BrushPicker control)
		{
			
		}

		public override void Gen(SymbolPicker control)
		{
			
		}

		public override void Gen(FontPicker control)
		{
			
		}

		public override void Gen(PopupMenu control)
		{
			
		}

		public override void Gen(RadioGroup control)
		{
			
		}

		public override void Gen(StaticText control)
		{
			
		}

		
		public override void Gen(GoToIfZero statement)
		{
            // Jumps to the label when the condition is false and falls through when it is true.
            bool value = EvalExpression(statement.Condition).GetLogical();
            if (!value) _next = statement.Label.Marker;
		}

		public override void Gen(GoToIfNotZero statement)
		{
			// The opposite test: jumps when the condition is true.
			bool value = EvalExpression(statement.Condition).GetLogical();
            if (value) _next = statement.Label.Marker;
		}

		public override void Gen(ForceAssignment statement)
		{
            // Executes exactly as a plain assignment.
            this.Gen((Assignment)statement);
		}
		
		private void InitializeTypeCodes()
		{
			// Each built-in type class maps to one value type code; user types are handled
			// separately by TypeCode.
			typeCode[typeof(SmallIntType)] = MB_TYPE.MB_TYPE_INTEGER;
			typeCode[typeof(IntegerType)] = MB_TYPE.MB_TYPE_LONG;
			typeCode[typeof(DecimalType)] = MB_TYPE.MB_TYPE_DECIMAL;
			typeCode[typeof(FloatType)] = MB_TYPE.MB_TYPE_DOUBLE;
			typeCode[typeof(StringType)] = MB_TYPE.MB_TYPE_STRING;
			typeCode[typeof(LogicalType)] = MB_TYPE.MB_TYPE_LOGICAL;
			typeCode[typeof(DateType)] = MB_TYPE.MB_TYPE_DATE;
			typeCode[typeof(ObjectType)] = MB_TYPE.MB_TYPE_OBJECT;
			typeCode[typeof(AliasType)] = MB_TYPE.MB_TYPE_COLUMN;
			typeCode[typeof(PenType)] = MB_TYPE.MB_TYPE_PEN;
			typeCode[typeof(BrushType)] = MB_TYPE.MB_TYPE_BRUSH;
			typeCode[typeof(FontType)] = MB_TYPE.MB_TYPE_FONT;
			typeCode[typeof(SymbolType)] = MB_TYPE.MB_TYPE_SYMBOL;
			typeCode[typeof(FixedStringType)] = MB_TYPE.MB_TYPE_FIXEDSTRING;
		}

		public MB_TYPE TypeCode(DataType type)
		{
			// User types are tested first; any other type missing from the table unboxes null and
			// throws NullReferenceException.
			return type is UserType ? MB_TYPE.MB_TYPE_USERTYPE : (MB_TYPE)typeCode[type.GetType()];
		}

		public object Resolve(string name)
		{
			// Names compare case-insensitively, and locals are searched before module variables
			// and module variables before globals, so a local named Count hides a global COUNT.
			string key = name.ToUpper();
			// _locals is null until the first Call.
			if (_locals != null)
			{
				foreach (MbVariable var in _locals)
				{
					if (var != null && var.Name.ToUpper() == key)
						return var;
				}
			}
			foreach (MbVariable var in _moduleVars)
			{
				if (var != null && var.Name.ToUpper() == key)
					return var;
			}
			foreach (MbVariable var in _globals)
			{
				if (var != null && var.Name.ToUpper() == key)
					return var;
			}
			return null;
		}

		public TeltaTro.MapBasic.IMbValue EvalMbObject(object mbObject)
		{
			try
			{
				// Called back during expression evaluation for a function call, a variable
				// reference or a runtime variable.
				if (mbObject is CallDefinedFct)
				{
					return EvalDefinedFct(mbObject as CallDefinedFct);
				}
				else if (mbObject is VariableRef)
				{
					return GetVariable(mbObject as VariableRef).Value;
				}
				else if (mbObject is MbVariable)
				{
					return (mbObject as MbVariable).Value;
				}
			}
			catch (Exception ex)
			{
				// The failure is stored instead of thrown; the enclosing EvalExpression rethrows
				// it once the tree is built.
				_pendingException = ex;
			}
			// An empty value is returned after a failure or for any other object kind.
			return new MbValue();
		}

		public TeltaTro.MapBasic.MB_TYPE GetMbObjectType(object mbObject)
		{
			// The object must be an expression node; its declared type is mapped through TypeCode.
			return TypeCode(((Expression)mbObject).Type);
		}

		private File GetRequiredFile(Expression expr)
		{
            // The number is evaluated as an integer; a number with no open file raises 367.
            int fileNum = EvalExpression(expr).GetInteger();
            File file = File.GetFile(fileNum);
            if (file == null)
                throw new RunTimeException(367, fileNum);
		    return file;
		}

        /// <summary>
        /// Some Win32 API calls needed
        /// </summary>
        protected class Win32
        {
            /// <summary>
            /// retrieves the path of a special folder
            /// </summary>
            [DllImport("shell32.dll", CharSet = CharSet.Auto)]
            private static extern int SHGetFolderPath(IntPtr hWnd, int folder, IntPtr hToken, uint flags,
                                              StringBuilder path);

            /// <summary>
            /// method to retrieve exact path from system.
            /// </summary>
            public static string GetFolderPath(int folder)
            {
                // A 4096-character buffer receives the folder path.
                StringBuilder path = new StringBuilder(4096);
                // SHGetFolderPath returns an HRESULT, 0 on success; any other result raises 644.
                int err = SHGetFolderPath(IntPtr.Zero, folder, IntPtr.Zero, 0, path);
                if (err != 0)
                    throw new RunTimeException(
                        644, 
                        "GetFolderPath$",
                        1);
                // The trailing separator lets callers append folder names directly.
                return TerminatePathWithSeparator(path.ToString());
            }
        }

        /// <summary>
        /// This is a new incapsulation of file access.  Routines
        /// are ignorant of how things work at a lower level (Stream.Length pain)
        /// </summary>
        protected sealed class File
        {
            /// <summary>
            /// Static, so open files are shared by every runtime instance in the process; the key
            /// is the program's file number.
            /// </summary>
            private static Hashtable _fileByNumber = new Hashtable();

            /// <summary>
            /// file coming in from MB
            /// </summary>
            internal static File GetFile(int fileNum)
            {
                // The as-cast yields null both for a number never opened and for one freed by
                // Close.
                return _fileByNumber[fileNum] as File;
            }

            private int _fileNum;
            private string _fileSpec;
            private FileStream _fs;
            private StreamReader _reader;
            private StreamWriter _writer;
            /// <summary>
            /// Set by Line Input at end of input and cleared by the Position setter.
            /// </summary>
            private bool _eof = false;
            /// <summary>
            /// Positions are counted in records of this many bytes; with the default of 1 they are
            /// byte offsets plus 1.
            /// </summary>
            private int _recordSize = 1;

            internal bool EOF
            {
                get { return _eof; }
                set { _eof = value; }
            }

            /// <summary>
            /// amount of data in file
            /// </summary>
            internal int Length
            {
                get
                {
                    // The stream length is narrowed to int.
                    long length = _fs.Length;
                    return (int)length;
                }
            }

            /// <summary>
            /// file position
            /// </summary>
            internal int Position
            {
                get
                {
                    // The position is the byte offset in the file. A reader buffers ahead, so what
                    // it has not handed out yet is read, counted back from the file length, and the
                    // reader is put back there. A writer is flushed first. At EOF the file length is
                    // used. The result is 1-based: offset 0 with record size 1 gives 1.
                    int charPos;  // MapBasic doesn't have a low-level read with positioning ability
                    if (_reader != null)
                    {
                        if (EOF)
                        {
                            charPos = Length;
                        }
                        else
                        {
                            // For a 100-byte file whose reader still holds "abc\r\n" unread in a
                            // single-byte encoding, 5 bytes are counted back, the offset is 95 and
                            // Loc() gives 96. The stream is moved back to that offset so the next
                            // read returns the same text.
                            string rest = _reader.ReadToEnd();
                            charPos = Length - _reader.CurrentEncoding.GetByteCount(rest);
                            _fs.Position = charPos;
                            _reader.DiscardBufferedData();
                        }
                    }
                    else
                    {
                        // Flushing makes buffered text count in the stream position.
                        _writer.Flush();
                        charPos = (int)_fs.Position;
                    }
                    // Record size 1 and offset 10 give 11.
                    return charPos / _recordSize + 1;
                }
                set
                {
                    if (_writer != null)
                        _writer.Flush();
                    // Position 11 moves to offset 10; 0 or a negative value moves to the start.
                    _fs.Position = Math.Max(value-1,0) * _recordSize;
                    // Discarding the buffer makes the next read start at the new offset.
                    if (_reader != null)
                        _reader.DiscardBufferedData();
                    // EOF is cleared so Eof() is false after a seek.
                    _eof = false;
                }
            }

            /// <summary>
            /// get a StreamReader.
            /// </summary>
            internal StreamReader Reader
            {
                get
                {
                    // A file opened for output has no reader, and reading from it raises 681.
                    if (_reader == null)
                    {
                        throw new RunTimeException(681, _fileSpec);
                    }
                    return _reader;
                }
            }

            /// <summary>
            /// get A StreamWriter.
            /// </summary>
            internal StreamWriter Writer
            {
                get
                {
                    // A file opened for input has no writer, and writing to it raises 682.
                    if (_writer == null)
                    {
                        throw new RunTimeException(682, _fileSpec);
                    }
                    return _writer;
                }
            }

            internal int RecordSize
            {
                get { return _recordSize; }
                set { _recordSize = value; }
            }
			
            internal File(int fileNum, string fileSpec, 
                FileStream fs, StreamReader reader, StreamWriter writer)
            {
                // Registers this object under its number, replacing any entry already there.
                _fileByNumber[fileNum] = this;
                _fileNum = fileNum;
                _fileSpec = fileSpec;
                _fs = fs;
                _reader = reader;
                _writer = writer;
            }

            /// <summary>
            /// Used for input files, which have a reader and no writer.
            /// </summary>
            internal File(int fileNum, string fileSpec, FileStream fs, StreamReader reader) 
                : this(fileNum, fileSpec, fs, reader, null)
            {
            }

            /// <summary>
            /// Used for output and append files, which have a writer and no reader.
            /// </summary>
            internal File(int fileNum, string fileSpec, FileStream fs, StreamWriter writer) 
                : this(fileNum, fileSpec, fs, null, writer)
            {
            }

            internal void Close()
            {
                // Closing the reader or writer also closes the underlying stream; a second Close
                // finds both null and only clears the table entry again.
                if (_reader != null)
                {
                    _reader.Close();
                    _reader = null;
                }
                if (_writer != null)
                {
                    _writer.Close();
                    _writer = null;
                }
                _fs = null;
                // free the file number for reuse
                _fileByNumber[_fileNum] = null;
            }
        }
    }

}
