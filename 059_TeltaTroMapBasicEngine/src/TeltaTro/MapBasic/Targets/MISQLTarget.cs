namespace TeltaTro.MapBasic.Targets {
  using System;
  using System.Globalization;
  using System.IO;
  using System.Text;
  using TeltaTro.Geometry;
  using TeltaTro.MapBasic.Program;

  /// <summary>
  /// Production of MISQL from MapBasic parsetree.
  /// </summary>
  public class MISQLTarget : Target {

		#region Target Members
    // Target code
    private RunTarget _runTarget;
    /// <summary>
    /// Set only by MiSql and read only when an unsupported function name is reported, so the error
    /// can quote the whole top-level expression rather than just the failing call.
    /// </summary>
    private Expression _expr;

    /// <summary>
    /// The MISQL expression produced last.
    /// </summary>
    internal string MISQLExpression {
      get {
        // Only meaningful right after MiSql returns; nested generation overwrites the same field
        // many times while one expression is being produced.
        return _miSqlExpression;
      }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="runTarget">Runtarget instance this instance lives with.</param>
    public MISQLTarget(RunTarget runTarget) {
      // The coordinate system is not copied here; every read goes through this run target, so a
      // later change to its CoordSys affects the next generated expression.
      _runTarget = runTarget;
    }

    /// <summary>
    /// CoordSys of the target instance
    /// </summary>
    private CoordSys CoordSys {
      get {
        // Read on each call, so calculation-type and coordinate-system arguments reflect the run
        // target's coordinate system at the moment of generation.
        return _runTarget.CoordSys;
      }
    }

    /// <summary>
    /// Acts as the single result register for the whole generator: every expression Gen writes its
    /// text here, and every parent reads it right after the child's Gen returns.
    /// </summary>
    private string _miSqlExpression = "";

    // Generating MISQL expression calls this function.
    // Param expr: mapbasic expression to produce misql from
    // returns: misql string for given expression
    /// <summary>
    /// Gen a MiSql statement from a MapBasic Expression.
    /// </summary>
    /// <param name="expr">Expression instance in mapbasic</param>
    /// <returns>A Teltatro SQL statement that evaluates a value</returns>
    public string MiSql(Expression expr) {
      // Kept so the default branch of Gen(CallInternalFct) can include the full source expression
      // in its error.
      _expr = expr;
      // Seeds the result so that a node whose Gen writes nothing still yields visible text; at top
      // level, such a node returns this marker instead of an empty string.
      _miSqlExpression = "<Not implemented/>";
      // The expression dispatches back to the matching Gen overload, which leaves its MISQL text
      // in _miSqlExpression.
      expr.Gen(this);
      return _miSqlExpression;
    }

    // output the result of the misql expression production
    /// <summary>
    /// Writes out the resulting target.
    /// </summary>
    /// <param name="targetName">Name or path of the target to write to.</param>
    public override void Write(string targetName) {
      // noop
    }

    /// <summary>
    /// Gen whole parse tree in MISQL. This is obviously impossible; does nothing.
    /// </summary>
    /// <param name="parseTree">Not implemented.</param>
    public override void Gen(Program.ParseTree parseTree) {
      // noop
    }

    /// <summary>
    /// Gen a module in MISQL. This is impossible; does nothing.
    /// </summary>
    /// <param name="module">Not implemented.</param>
    public override void Gen(Program.Module module) {
      // noop
    }

    /// <summary>
    /// Gen a callable in MISQL. This is impossible; does nothing.
    /// </summary>
    /// <param name="proc">Not implemented.</param>
    public override void Gen(Symbols.Callable proc) {
      // noop
    }

    /// <summary>
    /// Gen a block. This is impossible; does nothing.
    /// </summary>
    /// <param name="block">The not implemented.</param>
    public override void Gen(Program.Block block) {
      // noop
    }

    /// <summary>
    /// Gen an assignment statement in MISQL. This is impossible; does nothing.
    /// </summary>
    /// <param name="assign">Not implemented.</param>
    public override void Gen(Program.Assignment assign) {
      // noop
    }
    
    /// <summary>
    /// Begin a parameter list.
    /// </summary>
		/// <param name="call">The function that is to be gen'ed.</param>
		/// <param name="name">The name of the function.</param>
		/// <returns>A string builder that contains the whole function header.</returns>
    private StringBuilder BeginParameterList(CallInternalFct call, string name) {
      // Returns the builder without the closing parenthesis so callers can append extra arguments
      // before closing it. Example: name "MI_Area" and actuals a, b give "MI_Area(a,b".
      StringBuilder sb = new StringBuilder(name);
      sb.Append("(");
      // Actuals form a singly linked list; a call with no actuals yields just "name(".
      Actual actual = call.Actuals.FirstActual;
      while (actual != null) {
        // Each argument is generated into the shared result field, so it must be appended before
        // the next argument overwrites it.
        actual.Expr.Gen(this);
        sb.Append(_miSqlExpression);
        actual = actual.Next;
        // The comma goes only between arguments, so no trailing comma is left for the callers that
        // add a parameter of their own.
        if (actual != null) {
          sb.Append(",");
        }
      }
		  // The builder holds the name, the opening parenthesis and the comma-separated arguments,
		  // but no closing parenthesis.
		  return sb;
		}

    /// <summary>
    /// Gen rename an internal fction, because the names differ between TeltaTro and MISQL.
    /// </summary>
    /// <param name="call">The call of the internal function.</param>
    /// <param name="newName">The new name that the function has.</param>
    private void GenRenamedInternalFct(CallInternalFct call, string newName) {
      // Plain rename: only the function name changes, and the arguments keep their count and
      // order. Example: Sqr(x) becomes "Sqrt(x)".
      StringBuilder sb = this.BeginParameterList(call, newName);
	    sb.Append(")");
      _miSqlExpression = sb.ToString();
    }

    /// <summary>
    /// Gen an internal function with an added parameter.
    /// </summary>
    /// <param name="call">The call of the internal function.</param>
    /// <param name="newName">The new name that the function has.</param>
    /// <param name="parameter">The parameter to add.</param>
    private void GenRenamedInternalFctWithAddedParameter(CallInternalFct call, string newName, string parameter) {
      StringBuilder sb = this.BeginParameterList(call, newName);
      // The extra parameter always goes after all source arguments. Example: CartesianArea(obj)
      // with "'Cartesian'" becomes "MI_Area(MI_Geometry,'Cartesian')".
      sb.Append(",");
      // The parameter is inserted as raw SQL text, so callers pass it already quoted when it is a
      // string literal.
      sb.Append(parameter);
      sb.Append(")");
      _miSqlExpression = sb.ToString();
    }

    /// <summary>
    /// Gen an internal fction with API's spherical calculation parameter.
    /// </summary>
    /// <param name="call">The call of the internal function.</param>
    /// <param name="newName">The new name that the function has.</param>
    private void GenRenamedInternalFctWithAddedSphericalCalculationType(CallInternalFct call, string newName) {
      StringBuilder sb = this.BeginParameterList(call, newName);
      // Always spherical, whatever coordinate system the run target has.
      sb.Append(",'Spherical')");
      _miSqlExpression = sb.ToString();
    }

    /// <summary>
    /// Gen an internal fction with API's calculation parameter depending if we work with a spherical or cartesian coordinate system.
    /// </summary>
    /// <param name="call">The call of the internal function.</param>
    /// <param name="newName">The new name that the function has.</param>
    private void GenRenamedInternalFctWithAddedCalculationType(CallInternalFct call, string newName) {
      StringBuilder sb = this.BeginParameterList(call, newName);
      // Only a Cartesian coordinate system selects 'Cartesian'; every other CoordSysType falls
      // through to 'Spherical'. Example: Area(obj) in a Cartesian system gives
      // "MI_Area(MI_Geometry,'Cartesian')".
      if (this.CoordSys.Type == CoordSysType.Cartesian) 
        sb.Append(",'Cartesian')");
      else
        sb.Append(",'Spherical')");
      _miSqlExpression = sb.ToString();
    }

    /// <summary>
    /// Gen an internal function with a added coordinate system parameter.
    /// </summary>
    /// <param name="call">The call of the internal function.</param>
    /// <param name="newName">The new name that the function has.</param>
    private void GenRenamedInternalFctWithAddedCoordSysParameter(CallInternalFct call, string newName) {
      StringBuilder sb = this.BeginParameterList(call, newName);
      sb.Append(",'");
      // The coordinate system's ToString text becomes a quoted string argument. Example:
      // CreatePoint(x, y) gives "MI_Point(x,y,'<coordsys text>')".
      sb.Append(this.CoordSys.ToString());
      sb.Append("')");
      _miSqlExpression = sb.ToString();
    }

    /// <summary>
    /// Gen an internal function call.
    /// </summary>
    /// <param name="call">The call of the internal fction.</param>
    public override void Gen(CallInternalFct call) {
			Actual array = call.Actuals.FirstActual;
      // Matching is case-sensitive and includes the "$" suffix of string functions, so "Chr$"
      // matches but "chr$" or "Chr" falls to the default branch and throws.
      switch (call.Name) {
				// Area depends on the current coordinate system, while the Cartesian... and
				// Spherical... variants below fix the calculation type no matter what system is
				// active.
				case "Area":
          GenRenamedInternalFctWithAddedCalculationType(call,"MI_Area");
          break;
				case "Asc":
          GenRenamedInternalFct(call, "Ascii");
          break;
				case "ApplicationDirectory$":
          // Resolved once at generation time from the run target's application path and embedded
          // as a quoted literal, so the SQL carries a fixed directory rather than a runtime call.
          // The directory is terminated with a path separator before quoting.
          _miSqlExpression = "'" + RunTarget.TerminatePathWithSeparator(Path.GetDirectoryName(_runTarget._appPath)) + "'";
          break;
				case "CartesianArea":
          // These variants map onto the same MI_ functions as their unprefixed forms and differ
          // only in the fixed calculation-type argument.
          GenRenamedInternalFctWithAddedParameter(call, "MI_Area", "'Cartesian'");
          break;
				case "CartesianObjectLen":
          GenRenamedInternalFctWithAddedParameter(call, "MI_Length", "'Cartesian'");
          break;
				case "CartesianPerimeter":
          GenRenamedInternalFctWithAddedParameter(call, "MI_Perimeter", "'Cartesian'");
          break;
				case "Centroid":
          GenRenamedInternalFct(call, "MI_Centroid");
          break;
				case "CentroidX":
          GenRenamedInternalFct(call, "MI_CentroidX");
          break;
				case "CentroidY":
          GenRenamedInternalFct(call, "MI_CentroidY");
          break;
				case "Chr$":
          GenRenamedInternalFct(call, "Char");
          break;
				case "Combine":
          GenRenamedInternalFct(call, "MI_Union");
          break;
				case "CreatePoint":
          // The point's coordinate system is added as the last argument, after the source's x and
          // y arguments.
          GenRenamedInternalFctWithAddedCoordSysParameter(call, "MI_Point");
          break;
				case "CurDate":
          GenRenamedInternalFct(call, "Current_Date");
          break;
				case "Fix":
          GenRenamedInternalFct(call, "Trunc");
          break;
        case "Format$":
          // Built by hand instead of through GenRenamedInternalFct, because the second argument
          // needs post-processing. The function name is emitted exactly as the source name.
          StringBuilder sb = new StringBuilder(call.Name);
          sb.Append("(");
          // Only the first two actuals are read; any further actuals are not emitted.
          call.Actuals.FirstActual.Expr.Gen(this);
          sb.Append(_miSqlExpression);
          sb.Append(",");
          // The format argument is generated on its own so that the character mapping below
          // touches only its text and not the value being formatted.
          call.Actuals.FirstActual.Next.Expr.Gen(this);
          // Each '#' digit placeholder becomes '9', and each '$' becomes 'L'. Example: the
          // constant "$#,##0.00" generates "'$#,##0.00'", which becomes "'L9,990.00'".
          _miSqlExpression = _miSqlExpression.Replace ('#','9');
          // Replace runs over the generated text, so a non-constant format argument such as a
          // column name containing '$' is altered as well.
          _miSqlExpression = _miSqlExpression.Replace ('$','L');
          sb.Append(_miSqlExpression);
          sb.Append(")");
          _miSqlExpression = sb.ToString();
          break;
        case "FormatDate$":
          // The short date pattern of the culture current during generation is embedded as a
          // literal, so the output differs between machines or threads with different cultures.
          GenRenamedInternalFctWithAddedParameter(call, "DateToString", "'"+DateTimeFormatInfo.CurrentInfo.ShortDatePattern+"'");
          break;
        case "InStr":
          // All three actuals are read, so this case needs exactly three arguments, and each
          // result is saved before the next Gen overwrites the field.
          call.Actuals.FirstActual.Expr.Gen(this);
          string sSource = _miSqlExpression;
          call.Actuals.FirstActual.Next.Expr.Gen(this);
          string sInPart = _miSqlExpression;
          call.Actuals.FirstActual.Next.Next.Expr.Gen(this);
          string sStart = _miSqlExpression;
          // The arguments are reordered from (first, second, third) to (second, third, first).
          // Example: InStr(a, b, c) becomes "InStr(b,c,a)".
          StringBuilder reorderedCall = new StringBuilder(call.Name);
          reorderedCall.Append("(");
          reorderedCall.Append(sInPart);
          reorderedCall.Append(",");
          reorderedCall.Append(sStart);
          reorderedCall.Append(",");
          reorderedCall.Append(sSource);
          reorderedCall.Append(")");
          _miSqlExpression = reorderedCall.ToString();
				 break;
				case "Int":
					// Int maps to Floor, which rounds toward negative infinity, while Fix above
					// maps to Trunc, which rounds toward zero. Example: Int(-2.5) gives -3 and
					// Fix(-2.5) gives -2.
					GenRenamedInternalFct(call, "Floor");
					break;
				case "LCase$":
					GenRenamedInternalFct(call, "Lower");
					break;
				case "Left$":
					GenRenamedInternalFct(call, "Left");
					break;
				case "Len":
					GenRenamedInternalFct(call, "Char_Length");
					break;
				case "LTrim$":
					GenRenamedInternalFct(call, "LTrim");
					break;
				case "MBR":
					GenRenamedInternalFct(call, "MI_Envelope");
					break;
				case "Mid$":
					// Arguments pass through in their source order.
					GenRenamedInternalFct(call, "Substring");
					break;
				case "ObjectLen":
					// ObjectLen and Perimeter receive a calculation type as their added argument,
					// as Area does.
					GenRenamedInternalFctWithAddedCalculationType(call, "MI_Length");
					break;
				case "Overlap":
					GenRenamedInternalFct(call, "MI_Intersection");
					break;
				case "Perimeter":
					GenRenamedInternalFctWithAddedCalculationType(call, "MI_Perimeter");
					break;
				case "Right$":
					GenRenamedInternalFct(call, "Right");
					break;
				case "RTrim$":
					GenRenamedInternalFct(call, "RTrim");
					break;
				case "Sgn":
					GenRenamedInternalFct(call, "Sign");
					break;
				case "Space$":
					GenRenamedInternalFct(call, "Space");
					break;
				case "SphericalArea":
					GenRenamedInternalFctWithAddedParameter(call, "MI_Area", "'Spherical'");
					break;
				case "SphericalObjectLen":
					GenRenamedInternalFctWithAddedParameter(call, "MI_Length", "'Spherical'");
					break;
				case "SphericalPerimeter":
					GenRenamedInternalFctWithAddedParameter(call, "MI_Perimeter", "'Spherical'");
					break;
				case "Sqr":
					GenRenamedInternalFct(call, "Sqrt");
					break;
				case "StringToDate":
					// Like FormatDate$, this embeds the generation-time short date pattern as the
					// format for parsing the string.
					GenRenamedInternalFctWithAddedParameter(call, "StringToDate", "'" + DateTimeFormatInfo.CurrentInfo.ShortDatePattern + "'");
					break;
				case "UCase$":
					GenRenamedInternalFct(call, "Upper");
					break;
				// These names are identical in both dialects, so the source name is reused and
				// only the arguments are translated.
				case "Abs":
				case "Acos":
				case "Asin":
				case "Atn":
				case "Cos":
				case "Day":
				case "Exp":
				case "Log":
				case "Month":
				case "NumberToDate":
				case "Round":
				case "Sin":
				case "Tan":
				case "Weekday":
				case "Year":
          GenRenamedInternalFct(call, call.Name);
          break;
        default:
          // Any internal function not listed above stops generation with an error that names the
          // function and quotes the whole top-level expression. No partial text is returned.
          throw (new RunTimeException("FunctionNotSupported", call.Name, _expr.ToString()));
      }
    }

    /// <summary>
    /// Calls a defined Fct. This functionality is not available yet.
    /// </summary>
		/// <param name="call">CallDefineFct Object</param>
		public override void Gen(CallDefinedFct call) {
      // MISQL does neither currently offer a CALL, RUN statement or similar which may be needed to call a user-defined function
      // so we just ignore this for now
		}

    /// <summary>
    /// Calls a defined Sub. This functionality is not available yet.
    /// </summary>
		/// <param name="call">CallDefinedSub object</param>
		public override void Gen(CallDefinedSub call) {
      // see above.
		}

    /// <summary>
    /// Calls an external Fct The functionality may never be here.
    /// </summary>
    /// <param name="call">CallExternalFct Object</param>
    public override void Gen(CallExternalFct call) {
      // MISQL can not call external funcions
    }

    /// <summary>
    /// Calls an external Sub. The functionality may never be here.
    /// </summary>
    /// <param name="call">CallExternalSub object</param>
    public override void Gen(CallExternalSub call) {
      // MISQL can not call external subroutines
    }

    /// <summary>
    /// LineNumbers do not make sense in MISQL.
    /// </summary>
    /// <param name="statement">Statement for line number.</param>
    public override void Gen(LineNumber statement){
    }
    
    /// <summary>
    /// Tail comparisons do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement holding the tail comparison.</param>
    public override void Gen(DoCase statement){
    }

    /// <summary>
    /// Tail comparison do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement holding the tail comparison.</param>
    public override void Gen(DoLoop statement){
    }

    /// <summary>
    /// For loops do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement holding the loop.</param>
    public override void Gen(ForNext statement){
    }

    /// <summary>
    /// For loops do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement holding the loop.</param>
    public override void Gen(ExitFor statement){
    }

    /// <summary>
    /// There is no Do-While loop in MISQL.
    /// </summary>
    /// <param name="statement">Statement holding the loop.</param>
    public override void Gen(ExitDo statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for execution flow.</param>
    public override void Gen(GoToStatement statement){
    }

    /// <summary>
    /// Labels do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Label to mark some code.</param>
    public override void Gen(LabelMarker statement){
    }

    /// <summary>
    /// Returns do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Return statement.</param>
    public override void Gen(ReturnStatement statement){
    }

    /// <summary>
    /// Jumps do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Tail comparison do not make sense.</param>
    public override void Gen(IfStatement statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for assigning.</param>
    public override void Gen(AddCartographicFrameCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for modifying a value.</param>
    public override void Gen (AddColumnFromCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for adding a map.</param>
    public override void Gen(AddColumnValuesCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for adding a map.</param>
    public override void Gen(AddMapCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for button modification.</param>
    public override void Gen(AlterButtonCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for button pad modification.</param>
    public override void Gen(AlterButtonPadCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement converting geographical data.</param>
    public override void Gen(AlterCartographicFrameCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement controlling a control.</param>
    public override void Gen(AlterControlCommand statement){
    }

    /// <summary>
    /// Statement do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement modifying a menu.</param>
    public override void Gen(AlterMenuCommand statement){
    }

    /// <summary>
    /// Statement do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for menue modification.</param>
    public override void Gen(AlterMenuBarCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for menue item modification.</param>
    public override void Gen(AlterMenuItemCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for geometry changing.</param>
    public override void Gen(AlterObjectGeographyCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for node addition.</param>
    public override void Gen(AlterObjectNodeAddCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for node removal.</param>
    public override void Gen(AlterObjectNodeSetCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for removing a node.</param>
    public override void Gen(AlterObjectNodeRemoveCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for changing an object's info.</param>
    public override void Gen(AlterObjectInfoCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for modification of an alter table.</param>
    public override void Gen(AlterTableCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to generate labels.</param>
    public override void Gen(AutoLabelCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to browse on a table.</param>
    public override void Gen(BrowseCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Annoying statement to beep.</param>
    public override void Gen(BeepCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to close all statements.</param>
    public override void Gen(CloseAllCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement closing a file.</param>
    public override void Gen(CloseFileCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for closure of a table.</param>
    public override void Gen(CloseTableCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to close a window.</param>
    public override void Gen(CloseWindowCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to commit a table.</param>
    public override void Gen(CommitTableCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for arcs, where no drawing is available.</param>
    public override void Gen(CreateArcCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement creating button pads.</param>
    public override void Gen(CreateButtonPadCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement creating button pads.</param>
    public override void Gen(CreateButtonPadsCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for cartographic legends.</param>
    public override void Gen(CreateCartographicLegendCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement creating a collection.</param>
    public override void Gen(CreateCollectionCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for cutting.</param>
    public override void Gen(CreateCutterCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for ellipsis.</param>
    public override void Gen(CreateEllipseCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for frames.</param>
    public override void Gen(CreateFrameCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement creating a grid.</param>
    public override void Gen(CreateGridCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for indices.</param>
    public override void Gen(CreateIndexCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement creating legends.</param>
    public override void Gen(CreateLegendCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for lines.</param>
    public override void Gen(CreateLineCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for maps.</param>
    public override void Gen(CreateMapCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for 3D-maps.</param>
    public override void Gen(CreateMap3DCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statements for menue bars.</param>
    public override void Gen(CreateMenuBarCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statements for menues.</param>
    public override void Gen(CreateMenuCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement creating multiple points.</param>
    public override void Gen(CreateMultipointCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Entities.</param>
    public override void Gen(CreateObjectCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for polylines.</param>
    public override void Gen(CreatePlineCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for single point creation.</param>
    public override void Gen(CreatePointCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for prism maps.</param>
    public override void Gen(CreatePrismMapCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for forming ranges.</param>
    public override void Gen(CreateRangesCommand statement){
    }

    /// <summary>
    /// Statement do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for rectangles.</param>
    public override void Gen(CreateRectCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for redistracter.</param>
    public override void Gen(CreateRedistricterCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for regions.</param>
    public override void Gen(CreateRegionCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for reports.</param>
    public override void Gen(CreateReportCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for rounded rectangles.</param>
    public override void Gen(CreateRoundRectCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for styles.</param>
    public override void Gen(CreateStylesCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Create table statement.</param>
    public override void Gen(CreateTableCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement creating text.</param>
    public override void Gen(CreateTextCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for execute, aka as DDE.</param>
    public override void Gen(DDEExecuteCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for DDE stuff.</param>
    public override void Gen (DDEPokeCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to terminate DDE link.</param>
    public override void Gen(DDETerminateCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to terminate all DDE links.</param>
    public override void Gen(DDETerminateAllCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for deleting.</param>
    public override void Gen(DeleteCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for dialogs.</param>
    public override void Gen(DialogCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for preserving windows/dialogs.</param>
    public override void Gen(DialogPreserveCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for removing something.</param>
    public override void Gen(DialogRemoveCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for dimmensioning stuff.</param>
    public override void Gen(DimCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for dropping an index.</param>
    public override void Gen(DropIndexCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for drop a map.</param>
    public override void Gen(DropMapCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for removing a table.</param>
    public override void Gen(DropTableCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="clause">Clause for export into dxf.</param>
    public override void Gen(DXFPreserveClause clause){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="clause">Clause for symbol settings.</param>
    public override void Gen(DXFTransformClause clause){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for ending Teltatro.</param>
    public override void Gen(EndTeltaTroCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for ending program flow.</param>
    public override void Gen(EndProgramCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for error generation.</param>
    public override void Gen(ErrorCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="clause">Clause for export into dxf.</param>
    public override void Gen (ExportDXFClause clause){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="clause">Clause for export into dxf.</param>
    public override void Gen(ExportDXFPreserveClause clause){
    }
    
    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for exporting spatial data.</param>
    public override void Gen(ExportCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for iterating through a table.</param>
    public override void Gen(FetchCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="clause">Clause for file IO.</param>
    public override void Gen(FileIOClause clause){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for search.</param>
    public override void Gen(FindCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for finding stuff.</param>
    public override void Gen(FindUsingCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for getting data.</param>
    public override void Gen(GetCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for graph creation.</param>
    public override void Gen(GraphCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for importing.</param>
    public override void Gen(ImportCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="clause">Clause for dxf importing.</param>
    public override void Gen(ImportDXFClause clause){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="clause">Clause import Dxf layer.</param>
    public override void Gen(ImportDXFLayerClause clause){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for user input.</param>
    public override void Gen(InputCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for insertation.</param>
    public override void Gen(InsertCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for killing.</param>
    public override void Gen(KillCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="clause">Layout clause.</param>
    public override void Gen(LayoutClause clause){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Layout Command.</param>
    public override void Gen(LayoutCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for line inputs.</param>
    public override void Gen(LineInputCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Map command.</param>
    public override void Gen(MapCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for menue bar.</param>
    public override void Gen(MenuBarCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for metadata.</param>
    public override void Gen(MetadataTableCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for traversing metadata.</param>
    public override void Gen(MetadataTraverseCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for notes.</param>
    public override void Gen(NoteCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for object checking.</param>
    public override void Gen(ObjectsCheckCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for objects cleaning.</param>
    public override void Gen(ObjectsCleanCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement combining objects.</param>
    public override void Gen(ObjectsCombineCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for object disaggregation.</param>
    public override void Gen(ObjectsDisaggregateCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for object enclosure.</param>
    public override void Gen(ObjectsEncloseCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for erasing.</param>
    public override void Gen(ObjectsEraseCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for object intersection.</param>
    public override void Gen(ObjectsIntersectCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for object overlaying.</param>
    public override void Gen(ObjectsOverlayCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for snapping objects.</param>
    public override void Gen(ObjectsSnapCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for splitting objects.</param>
    public override void Gen(ObjectsSplitCommand statement){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="clause">Clause for data selection.</param>
    public override void Gen(ObjectsDataClause clause){
    }

    /// <summary>
    /// Statements do not make sense inMISQL.
    /// </summary>
    /// <param name="clause">Clause for data selection.</param>
    public override void Gen(ObjectsDataIntoTargetClause clause){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for opening a file.</param>
    public override void Gen(OpenFileCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for opening reports.</param>
    public override void Gen(OpenReportCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for opening a table.</param>
    public override void Gen(OpenTableCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for opening a window.</param>
    public override void Gen(OpenWindowCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for error handling.</param>
    public override void Gen(OnErrorCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to pack a table.</param>
    public override void Gen (PackTableCommand statement){
    }

    /// <summary>
    /// Writes the message and its MISQL translation to the console.
    /// </summary>
    /// <param name="statement">Statement that should print messages on the map.</param>
    public override void Gen(PrintCommand statement) {
      // MiSql replaces both the stored expression and the result field, so whatever MISQL text was
      // generated before is overwritten by this call.
      Console.WriteLine(statement.Message.ToString() + " => " + this.MiSql(statement.Message));
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement should print special characters.</param>
    public override void Gen(PrintSharpCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement that should print messages in a window.</param>
    public override void Gen(PrintWinCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement that shows a progress bar on the map.</param>
    public override void Gen(ProgressBarCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement that puts a char in a file it seams.</param>
    public override void Gen(PutCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement Randomizes stuff.</param>
    public override void Gen(RandomizeCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement should redimmension stuff.</param>
    public override void Gen(RedimCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for resume.</param>
    public override void Gen(ResumeCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement should register a table.</param>
    public override void Gen(RegisterTableCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Clause for specifying the type of the table.</param>
    public override void Gen(TableTypeASCIICommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Clause for specifying the type of the table.</param>
    public override void Gen(TableTypeAccessCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Clause for specifying the type of the table.</param>
    public override void Gen(TableTypeNativeOrDBFCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Clause for specifying the type of the table.</param>
    public override void Gen(TableTypeODBCCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Clause for specifying the type of the table.</param>
    public override void Gen(TableTypeWKSOrXLSCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Clause for specifying the type of the table.</param>
    public override void Gen(TableTypeRasterOrGridCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Clause for specifying the type of the table.</param>
    public override void Gen(TableTypeShapefileCommand statement){
    }
    
    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to undimension stuff.</param>
    public override void Gen(UndimCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement for relief shading.</param>
    public override void Gen (ReliefShadeCommand statement){
    }
    
    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to reload symbols.</param>
    public override void Gen(ReloadSymbolsCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to delete a cartographic frame.</param>
    public override void Gen(RemoveCartographicFrameCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to delete a map.</param>
    public override void Gen(RemoveMapCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to rename a file.</param>
    public override void Gen(RenameFileCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to rename a table.</param>
    public override void Gen(RenameTableCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to reproject a table.</param>
    public override void Gen(ReprojectCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to rollback.</param>
    public override void Gen(RollbackCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to run an application.</param>
    public override void Gen(RunApplicationCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to run a command.</param>
    public override void Gen(RunCommandCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to run a menu command.</param>
    public override void Gen(RunMenuCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to run a program.</param>
    public override void Gen(RunProgramCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to save a file.</param>
    public override void Gen(SaveFileCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to save a window.</param>
    public override void Gen(SaveWindowCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to save a workspace.</param>
    public override void Gen(SaveWorkspaceCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to seek a file.</param>
    public override void Gen(SeekCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="clause">Select clause.</param>
    public override void Gen(SelectClause clause){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to select a table.</param>
    public override void Gen(SelectCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL. This is server stuff.
    /// </summary>
    /// <param name="statement">Statement to begin a server transaction</param>
    public override void Gen(ServerBeginTransactionCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL. This is server stuff.
    /// </summary>
    /// <param name="statement">Statement to bind a server table.</param>
    public override void Gen(ServerBindColumnCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL. This is server stuff.
    /// </summary>
    /// <param name="statement">Statement to close a connection.</param>
    public override void Gen(ServerCloseCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL. This is server stuff.
    /// </summary>
    /// <param name="statement">Statement to commit a change.</param>
    public override void Gen(ServerCommitCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL. This is server stuff.
    /// </summary>
    /// <param name="statement">Statement to create a map on the server.</param>
    public override void Gen(ServerCreateMapCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL. This is server stuff.
    /// </summary>
    /// <param name="statement">Statement to create a table on the server.</param>
    public override void Gen(ServerCreateTableCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL. This is server stuff.
    /// </summary>
    /// <param name="statement">Statement to disconnect.</param>
    public override void Gen(ServerDisconnectCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL. This is server stuff.
    /// </summary>
    /// <param name="statement">Statement to fetch a record.</param>
    public override void Gen(ServerFetchCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL. This is server stuff.
    /// </summary>
    /// <param name="statement">Statement to link to a table.</param>
    public override void Gen(ServerLinkTableCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL. This is server stuff.
    /// </summary>
    /// <param name="statement">Statement to refresh a table.</param>
    public override void Gen(ServerRefreshCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL. This is server stuff.
    /// </summary>
    /// <param name="statement">Statement to rollback a transaction.</param>
    public override void Gen(ServerRollbackCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL. This is server stuff.
    /// </summary>
    /// <param name="statement">Statement to set a map.</param>
    public override void Gen(ServerSetMapCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set the application window.</param>
    public override void Gen(SetApplicationWindowCommand statement){       
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set area Units.</param>
    public override void Gen(SetAreaUnitsCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set browse settings.</param>
    public override void Gen(SetBrowseCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to modify a cartographic legend.</param>
    public override void Gen(SetCartographicLegendCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set CommandInfo.</param>
    public override void Gen(SetCommandInfoCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set a coordinate system.</param>
    public override void Gen(SetCoordSysCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set the preferred date format.</param>
    public override void Gen(SetDateWindowCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set the digitizer.</param>
    public override void Gen(SetDigitizerCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set the distance units.</param>
    public override void Gen(SetDistanceUnitsCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set drag threshold.</param>
    public override void Gen(SetDragThresholdCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set event processing stuff.</param>
    public override void Gen(SetEventProcessingCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set file timeout.</param>
    public override void Gen(SetFileTimeoutCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set the preferred data and time format.</param>
    public override void Gen(SetFormatCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set graph.</param>
    public override void Gen(SetGraphCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set handler.</param>
    public override void Gen(SetHandlerCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set the layout in TeltaTro.</param>
    public override void Gen(SetLayoutCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set the TeltaTro legend.</param>
    public override void Gen(SetLegendCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set the mouse mode.</param>
    public override void Gen(SetMapCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set the next document.</param>
    public override void Gen(SetNextDocumentCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set paper units.</param>
    public override void Gen(SetPaperUnitsCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set prism or 3D-map.</param>
    public override void Gen(SetPrismOr3DMapCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set progress bar.</param>
    public override void Gen(SetProgressBarsCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set redistricter.</param>
    public override void Gen(SetRedistricterCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set resolution.</param>
    public override void Gen(SetResolutionCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set TeltaTro's styles.</param>
    public override void Gen(SetStyleCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set table.</param>
    public override void Gen(SetTableCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set target.</param>
    public override void Gen(SetTargetCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set table activation.</param>
    public override void Gen(SetWindowCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set theme density.</param>
    public override void Gen(ShadeDensityCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set theme ranges.</param>
    public override void Gen(ShadeRangesCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set shade values.</param>
    public override void Gen(ShadeValuesCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set shade graduate.</param>
    public override void Gen(ShadeGraduatedCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set shade bar.</param>
    public override void Gen(ShadeBarCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to set shade pie.</param>
    public override void Gen(ShadePieCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to make a status bar visible.</param>
    public override void Gen(StatusBarCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement that stops execution.</param>
    public override void Gen(StopCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to terminate the TeltaTro application.</param>
    public override void Gen(TerminateApplicationCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to unlink a table.</param>
    public override void Gen(UnlinkCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to update a table.</param>
    public override void Gen(UpdateTableCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to update a window.</param>
    public override void Gen(UpdateWindowCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="statement">Statement to write.</param>
    public override void Gen(WriteCommand statement){
    }

    /// <summary>
    /// Statement does not make sense inMISQL.
    /// </summary>
    /// <param name="ffl">Statement to create a frame.</param>
    public override void Gen(FrameFromLayer ffl){
    }

    /// <summary>
    /// Generate an unary operator.
    /// </summary>
		/// <param name="op">Unary operator code.</param>
		/// <param name="spaceBetween">If true there will be a space between the operant and the operator.</param>
		private void UnaryOp(UnaryOp op, bool spaceBetween) {
      // The operand is generated first, because its text is read back from the shared field.
      op.Operand.Gen(this);
      // No parentheses are added around unary operators; only the optional space separates them.
      // Example: NegOp on x gives "-x", and NotOp gives "Not (a = b)" when the operand is a binary
      // operation.
      _miSqlExpression =  op.Name +((spaceBetween) ? " " : "") + _miSqlExpression;
    }
    
    /// <summary>
    /// Generate a binary operation.
    /// </summary>
		/// <param name="op">Binary operator code.</param>
		private void BinaryOp(BinaryOp op) {
      // Uses the operator's own source name as the SQL operator text.
      BinaryOp(op, op.Name);
    }

    /// <summary>
    /// Generate a binary operation.
    /// </summary>
		/// <param name="op">Binary operator code.</param>
    /// <param name="name">A String containing a different name.</param>
		private void BinaryOp(BinaryOp op, String name) {
      // The left side must be copied into a local before the right side is generated, because both
      // write to the same field.
      op.LHS.Gen(this);
      String lhs = _miSqlExpression;
      op.RHS.Gen(this);
      // Every binary operation is fully parenthesized, so the source tree's grouping is kept
      // whatever precedence the SQL dialect uses. Example: (a + b) * c gives "((a + b) * c)".
      _miSqlExpression = "(" + lhs + " " + name + " " + _miSqlExpression+")";
    }

    /// <summary>
    /// Generate a field reference.
    /// </summary>
    /// <param name="op">Field reference code.</param>
    public override void Gen(FieldRef op) {
      // Field, element, variable and numeric-constant references are emitted through their own
      // ToString text, with no conversion.
      _miSqlExpression = op.ToString();
    }

    /// <summary>
    /// Generate an element reference.
    /// </summary>
    /// <param name="op">Element reference code.</param>
    public override void Gen(ElementRef op) {
      _miSqlExpression = op.ToString();
    }

    /// <summary>
    /// Generate a global variable reference.
    /// </summary>
    /// <param name="op">Global variable reference code.</param>
    public override void Gen(GlobalVarRef op) {
      _miSqlExpression = op.ToString();
    }

    /// <summary>
    /// Generate a local variable reference.
    /// </summary>
    /// <param name="op">Local variable reference code.</param>
    public override void Gen(LocalVarRef op) {
      _miSqlExpression = op.ToString();
    }

    /// <summary>
    /// Generate a Module variable reference.
    /// </summary>
    /// <param name="op">Module variable reference code.</param>
    public override void Gen(ModuleVarRef op) {
      _miSqlExpression = op.ToString();
    }

    /// <summary>
    /// Generate a floating-point number constant.
    /// </summary>
    /// <param name="op">Floating-point constant code.</param>
    public override void Gen(FloatConst op) {
      // The text comes from the node's ToString, so the decimal format depends on that
      // implementation and not on this generator.
      _miSqlExpression = op.ToString();
    }

    /// <summary>
    /// Generate an integer number constant.
    /// </summary>
    /// <param name="op">Integer constant code.</param>
    public override void Gen (IntegerConst op){
      _miSqlExpression = op.ToString();
    }

    /// <summary>
    /// Generate a string constant.
    /// </summary>
    /// <param name="op">String constant code.</param>
    public override void Gen(StringConst op) {
      // String constants are emitted as single-quoted SQL literals.
      StringBuilder sb = new StringBuilder("'");
      // Embedded single quotes are doubled. Example: It's becomes 'It''s'.
      sb.Append(op.Value.Replace("'", "''"));
      sb.Append("'");
      _miSqlExpression = sb.ToString();
    }

    /// <summary>
    /// Generate an identifier constant.
    /// </summary>
    /// <param name="op">Identifier constant code.</param>
    public override void Gen(IdentifierConst op) {
      // OBJECT refers to the MI_Geometry column in tables
      if (String.Compare("OBJECT", op.Value, true) == 0)
        _miSqlExpression = "MI_Geometry";
      else
        _miSqlExpression = op.Value;
    }

    /// <summary>
    /// Generate a Font specifier.
    /// </summary>
    /// <param name="op">Font specifier code.</param>
    public override void Gen(FontConst op) {
    }

    /// <summary>
    /// Generate a Brush specifier.
    /// </summary>
    /// <param name="op">Brushspecifier code.</param>
    public override void Gen(BrushConst op) {
    }

    /// <summary>
    /// Generate a Pen specifier.
    /// </summary>
    /// <param name="op">Pen specifier code.</param>
    public override void Gen(PenConst op) {
    }

    /// <summary>
    /// Generate a Line specifier.
    /// </summary>
    /// <param name="op">Line specifier code.</param>
    public override void Gen(LineConst op) {
    }

    /// <summary>
    /// Generate a symbol specifier.
    /// </summary>
    /// <param name="op">Symbol specifier code.</param>
    public override void Gen(SymbolConst op) {
    }

    /// <summary>
    /// Generate a TrueType symbol specifier.
    /// </summary>
    /// <param name="op">TrueType symbol specifier code.</param>
    public override void Gen(SymbolTrueTypeConst op) {
    }

    /// <summary>
    /// Generate a Bitmap symbol specifier.
    /// </summary>
    /// <param name="op">Bitmap symbol specifier code.</param>
    public override void Gen(SymbolBitmapConst op) {
    }

    /// <summary>
    /// Generate a String with Font specifier.
    /// </summary>
    /// <param name="swf">String with Font code.</param>
    public override void Gen(StringWithFont swf) {
    }
		
    /// <summary>
    /// Generation of MISQL for an addition operator.
    /// </summary>
    /// <param name="op">addition operator code.</param>
    public override void Gen(AddOp op) {
      BinaryOp(op);
    }

    /// <summary>
    /// Generation of MISQL for an And operator.
    /// </summary>
    /// <param name="op">And operator code.</param>
    public override void Gen(AndOp op) {
      BinaryOp(op);
    }

    /// <summary>
    /// Generation of MISQL for a between expression.
    /// </summary>
    /// <param name="op">Between operator code.</param>
    public override void Gen(BetweenOp op) {
      // Each operand is saved before the next one is generated, because all three write to the
      // same field.
      op.Operand1.Gen(this);
      String op1 = _miSqlExpression;
      op.Operand2.Gen(this);
      String op2 = _miSqlExpression;
      op.Operand3.Gen(this);
      // The first operand's text appears twice in the output, so it is evaluated twice when the
      // SQL runs. Example: x Between 1 And 5 gives "((x >= 1) And (x <= 5))", with both bounds
      // inclusive.
      _miSqlExpression = "((" + op1 + " >= " + op2 + ") And (" + op1 + " <= " + _miSqlExpression+"))";
    }

    /// <summary>
    /// Generation of MISQL for a comparison operator.
    /// </summary>
    /// <param name="op">Comparison operator code.</param>
    public override void Gen(CompareOp op) {
      BinaryOp(op);
    }

    /// <summary>
    /// Generation of MISQL for a concatenation operator.
    /// </summary>
    /// <param name="op">Concat operator code.</param>
    public override void Gen(ConcatOp op) {
      BinaryOp(op);
    }

    /// <summary>
    /// Generation of MISQL for a Containsentirely operator.
    /// </summary>
    /// <param name="op"> operatorCode.</param>
    public override void Gen(ContainsEntireOp op) {
      // The spatial operators are renamed rather than passed through. ContainsEntire maps to
      // Contains, and the plain Contains maps to ContainsCentroid below.
      BinaryOp(op,"Contains");
    }

    /// <summary>
    /// Generation of MISQL for a Contains operator.
    /// </summary>
    /// <param name="op">Contains operator code.</param>
    public override void Gen(ContainsOp op) {
      // Here the source Contains becomes ContainsCentroid, so the plain word "Contains" in the
      // output always comes from ContainsEntireOp.
      BinaryOp(op,"ContainsCentroid");
    }

    /// <summary>
    /// Generation of MISQL for a ContainsPart operator.
    /// </summary>
    /// <param name="op">ContainsPart operator code.</param>
    public override void Gen(ContainsPartOp op) {
      // ContainsPart and PartlyWithin both map to Intersects, so both source forms produce the
      // same SQL.
      BinaryOp(op,"Intersects");
    }

    /// <summary>
    /// Generation of MISQL for a division operator.
    /// </summary>
    /// <param name="op">Division operator code.</param>
    public override void Gen(DivOp op) {
      BinaryOp(op);
    }

    /// <summary>
    /// Generation of MISQL for an EntirelyWithin operator.
    /// </summary>
    /// <param name="op">EntirelyWithin operator code.</param>
    public override void Gen(EntirelyWithinOp op) {
      // EntirelyWithin maps to Within, while the plain WithinOp maps to CentroidWithin further
      // down.
      BinaryOp(op,"Within");
    }

    /// <summary>
    /// Generation of MISQL for an equal comparison operator.
    /// </summary>
    /// <param name="op">Equal comparison operator code.</param>
    public override void Gen(EquOp op) {
      BinaryOp(op);
    }

    /// <summary>
    /// Generation of MISQL for an exponation operator.
    /// </summary>
    /// <param name="op">exponation operator code.</param>
    public override void Gen(ExpOp op) {
      BinaryOp(op);
   }

    /// <summary>
    /// Generation of MISQL for an geographic operator.
		/// <seealso cref="TeltaTro.MapBasic.Program.GeoOp" />
    /// </summary>
    /// <param name="op">geographic operator code.</param>
    public override void Gen(GeoOp op) {
      BinaryOp(op);
   }

    /// <summary>
    /// Generation of MISQL for an greater than or equal to operator.
    /// </summary>
    /// <param name="op">greater than or equal to operator code.</param>
    public override void Gen(GteOp op) {
      BinaryOp(op);         
   }

    /// <summary>
    /// Generation of MISQL for an greater than operator.
    /// </summary>
    /// <param name="op">greater than operator code.</param>
    public override void Gen(GtrOp op) {
      BinaryOp(op);
   }

    /// <summary>
    /// Generation of MISQL for floored division. There is a function Floor(exp/exp).
    /// </summary>
    /// <param name="op">Integer Division operator code.</param>
    public override void Gen(IntDivOp op) {
      // The left side is saved before the right side overwrites the shared field.
      op.LHS.Gen(this);
      String lhs = _miSqlExpression;
      op.RHS.Gen(this);
      // Integer division is expressed as flooring a real division, which rounds toward negative
      // infinity. Example: 7 \ 2 gives Floor(7/2) = 3, and -7 \ 2 gives Floor(-3.5) = -4. No
      // parentheses are added around the operands inside the division, so they rely on their own
      // generated grouping.
      _miSqlExpression = "Floor("+lhs+"/"+_miSqlExpression+")";
    }

    /// <summary>
    /// Generation of MISQL for an intersection operator.
    /// </summary>
    /// <param name="op">intersection operator code.</param>
    public override void Gen(IntersectsOp op) {
      BinaryOp(op);
      }

    /// <summary>
    /// Generation of MISQL for an like operator.
    /// </summary>
    /// <param name="op">like operator code.</param>
    public override void Gen(LikeOp op) {
      // The Escape operator is optional.
      op.Operand1.Gen(this);
      // The pattern and the optional escape operand are generated after the left side, so each
      // result is saved before the next Gen call.
      String lhs = _miSqlExpression;
      op.Operand2.Gen(this);
      String middle = _miSqlExpression;
      string result = "(" + lhs + " Like " + middle;
      // A null third operand means there is no escape clause. Example: a Like 'x%' gives "(a Like
      // 'x%')", and with an escape character it gives "(a Like 'x%' Escape '\')".
      if (op.Operand3 != null) { 
        op.Operand3.Gen(this);
        result = result + " Escape " + _miSqlExpression;
      }
      _miSqlExpression = result + ")";
    }

    /// <summary>
    /// Generation of MISQL for an less than or equal to operator.
    /// </summary>
    /// <param name="op">less than or equal to operator code.</param>
    public override void Gen(LseOp op) {
      BinaryOp(op);
   }

    /// <summary>
    /// Generation of MISQL for an less than operator.
    /// </summary>
    /// <param name="op">less than operator code.</param>
    public override void Gen(LssOp op) {
      BinaryOp(op);
    }

    /// <summary>
    /// Generation of MISQL for modularitip. (Uses function mod)
    /// </summary>
    /// <param name="op"> operatorCode.</param>
    public override void Gen(ModOp op) {
      // The operands are saved in order, because each Gen call overwrites the shared field.
      op.LHS.Gen(this);
      String dividend = _miSqlExpression;
      op.RHS.Gen(this);
      String divisor = _miSqlExpression;
      // Rendered as a function call, not an infix operator. Example: a Mod b gives "Mod(a,b)".
      _miSqlExpression = "Mod("+dividend+","+divisor+")";
    }

    /// <summary>
    /// Generation of MISQL for multiplication.
    /// </summary>
    /// <param name="op">multiplier operator code.</param>
    public override void Gen(MulOp op) {
      BinaryOp(op);
    }

    /// <summary>
    /// Generation of MISQL for a unary minus operator.
    /// </summary>
    /// <param name="op">uinary minus operator code.</param>
    public override void Gen(NegOp op) {
      // No space is inserted, so a negative constant operand gives a doubled sign, such as "--1".
      UnaryOp(op, false);
    }

    /// <summary>
    /// Generation of MISQL for a "not equal" comparison operator.
    /// </summary>
    /// <param name="op">"not equal" comparison operator code.</param>
    public override void Gen(NeqOp op) {
      BinaryOp(op);
    }

    /// <summary>
    /// Generation of MISQL for a "not" operator.
    /// </summary>
    /// <param name="op">not operator code.</param>
    public override void Gen(NotOp op) {
      // The space is required so the keyword does not merge with an identifier operand. Example:
      // Not flag gives "Not flag".
      UnaryOp(op, true);
    }

    /// <summary>
    /// Generation of MISQL for an "or" operator.
    /// </summary>
    /// <param name="op">or operator code.</param>
    public override void Gen(OrOp op) {
      BinaryOp(op);
    }

    /// <summary>
    /// Generation of MISQL for a PartlyWithin operator.
    /// </summary>
    /// <param name="op">PartlyWithin operator code.</param>
    public override void Gen(PartlyWithinOp op) {
      // Shares the Intersects mapping with ContainsPartOp.
      BinaryOp(op, "Intersects");
    }

    /// <summary>
    /// Generation of MISQL for a subtraction operator.
    /// </summary>
    /// <param name="op">subtraction operator code.</param>
    public override void Gen(SubOp op) {
      BinaryOp(op);
    }

    /// <summary>
    /// Generation of MISQL for a "centroid within" operator.
    /// </summary>
    /// <param name="op">"centroid within" operator code.</param>
    public override void Gen(WithinOp op) {
      // The source Within tests a centroid, which is why it maps to CentroidWithin and not to
      // Within. Within is the target of EntirelyWithinOp.
      BinaryOp(op, "CentroidWithin");
    }

    /// <summary>
    /// Generation of MISQL for a Line text style.
    /// </summary>
    /// <param name="style">Line text style code.</param>
    public override void Gen(TextStyleLine style) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a Region text style.
    /// </summary>
    /// <param name="style">Region text style code.</param>
    public override void Gen(TextStyleRegion style) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a text style for symbols.
    /// </summary>
    /// <param name="style">Symbol text style code.</param>
    public override void Gen(TextStyleSymbol style) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a text style for collection elements.
    /// </summary>
    /// <param name="style">Collection Element text style code.</param>
    public override void Gen(TextStyleCollectionElement style) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for an "Activate" clause.
    /// </summary>
    /// <param name="clause">Activate clause code.</param>
    public override void Gen(ActivateClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for an "affine" clause.
    /// </summary>
    /// <param name="clause">Affine clause code.</param>
    public override void Gen(AffineClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "bounds" clause.
    /// </summary>
    /// <param name="clause">Bounds clause code.</param>
    public override void Gen(BoundsClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "clipping" clause.
    /// </summary>
    /// <param name="clause">Clipping clause code.</param>
    public override void Gen(ClippingClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "coordinateSystem" clause.
    /// </summary>
    /// <param name="clause">CoordSys clause code.</param>
    public override void Gen(CoordSysClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "hiddenshade details" clause.
    /// </summary>
    /// <param name="clause">Hiddenshade details clause code.</param>
    public override void Gen(HiddenShadeClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for an "inflection" clause.
    /// </summary>
    /// <param name="clause">Inflection clause code.</param>
    public override void Gen(InflectClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "label" clause.
    /// </summary>
    /// <param name="clause">Label clause code.</param>
    public override void Gen(LabelClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "labelObject" clause.
    /// </summary>
    /// <param name="clause">labelObject clause code.</param>
    public override void Gen(LabelObjectClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "layer info" clause.
    /// </summary>
    /// <param name="clause">Layer info clause code.</param>
    public override void Gen(LayerClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "legend layer" clause.
    /// </summary>
    /// <param name="clause">Legend layer clause code.</param>
    public override void Gen(LegendLayerClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "legend layer range" clause.
    /// </summary>
    /// <param name="clause">Legend layer range clause code.</param>
    public override void Gen(LegendLayerRangeClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "light" clause.
    /// </summary>
    /// <param name="clause">Light clause code.</param>
    public override void Gen(LightClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "calling" clause.
    /// </summary>
    /// <param name="clause">Calling clause code.</param>
    public override void Gen(CallingClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "handler" clause.
    /// </summary>
    /// <param name="clause">Handler clause code.</param>
    public override void Gen(HandlerClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "camera" clause.
    /// </summary>
    /// <param name="clause">Camera clause code.</param>
    public override void Gen(CameraClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "coordinate" clause.
    /// </summary>
    /// <param name="clause">Coordinate clause code.</param>
    public override void Gen(CoordinateClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for an "export" clause.
    /// </summary>
    /// <param name="clause">Export clause code.</param>
    public override void Gen(ExportClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "margins" clause.
    /// </summary>
    /// <param name="clause">Margins clause code.</param>
    public override void Gen(MarginsClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "transparent" clause.
    /// </summary>
    /// <param name="clause">Transparent clause code.</param>
    public override void Gen(TransparencyClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "dithering" clause.
    /// </summary>
    /// <param name="clause">Dither clause code.</param>
    public override void Gen(DitherClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "on off" clause.
    /// </summary>
    /// <param name="onOffClause">On Off clause code.</param>
    public override void Gen(OnOffClause onOffClause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "printer" clause.
    /// </summary>
    /// <param name="printerClause">Printer clause code.</param>
    public override void Gen(PrinterClause printerClause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "relativePosition" clause.
    /// </summary>
    /// <param name="relativePositionClause">Relative position clause code.</param>
    public override void Gen(RelativePositionClause relativePositionClause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "height" clause.
    /// </summary>
    /// <param name="clause">Height clause code.</param>
    public override void Gen(HeightClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "width" clause.
    /// </summary>
    /// <param name="clause">Width clause code.</param>
    public override void Gen(WidthClause clause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "position" clause.
    /// </summary>
    /// <param name="positionClause">Position clause code.</param>
    public override void Gen(PositionClause positionClause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "multipoint" clause.
    /// </summary>
    /// <param name="multipointClause">Multipoint clause code.</param>
    public override void Gen(MultipointClause multipointClause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "region" clause.
    /// </summary>
    /// <param name="regionClause">Region clause code.</param>
    public override void Gen(RegionClause regionClause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "PointCollection" clause.
    /// </summary>
    /// <param name="pointCollectionClause">"PointCollection" clause code.</param>
    public override void Gen (PointCollectionClause pointCollectionClause){
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "PolyLine" clause.
    /// </summary>
    /// <param name="plineClause">"PolyLine" clause code.</param>
    public override void Gen(PlineClause plineClause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "center" clause.
    /// </summary>
    /// <param name="centerClause">Center clause code.</param>
    public override void Gen(CenterClause centerClause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "intoWinOrVar" clause.
    /// </summary>
    /// <param name="intoWinOrVarClause">"Into Window or Variable" clause code.</param>
    public override void Gen(IntoWinOrVarClause intoWinOrVarClause) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "interpolate" clause.
    /// </summary>
    /// <param name="interpolate">Interpolate clause code.</param>
    public override void Gen (InterpolateClause interpolate){
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "name value" pair.
    /// </summary>
    /// <param name="pair">Name-Value-Pair clause code.</param>
    public override void Gen (NameValuePair pair){
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "name value pair" clause with a colon.
    /// </summary>
    /// <param name="pair">"Name Value" pair with colon clause code.</param>
    public override void Gen (NameValuePairColon pair){
      // noop
    }

    /// <summary>
    /// Generation of MISQL for an "Using" clause.
    /// </summary>
    /// <param name="usingClause">Using clause code.</param>
    public override void Gen (UsingClause usingClause){
      // noop
    }

    /// <summary>
    /// Generation of MISQL for an "Cursor" clause.
    /// </summary>
    /// <param name="cursor">Cursor clause code.</param>
    public override void Gen (CursorClause cursor){
      // noop
    }

    /// <summary>
    /// Generation of MISQL for an "Icon" clause.
    /// </summary>
    /// <param name="icon">Icon clause code.</param>
    public override void Gen(IconClause icon) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for an Separator button.
    /// </summary>
    /// <param name="button">Separator button code.</param>
    public override void Gen(Separator button) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "control" button.
    /// </summary>
    /// <param name="button">Control button code.</param>
    public override void Gen(ButtonDef button) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "pushButton" button.
    /// </summary>
    /// <param name="button">Push button code.</param>
    public override void Gen(PushButtonDef button) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "Toggle Button" button.
    /// </summary>
    /// <param name="button">Toggle button code.</param>
    public override void Gen(ToggleButtonDef button) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "toolButton" button.
    /// </summary>
    /// <param name="button">Tool button code.</param>
    public override void Gen(ToolButtonDef button) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a Menu Item.
    /// </summary>
    /// <param name="item">Menu Item code.</param>
    public override void Gen(MenuItemDef item) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for an Avg aggregation.
    /// </summary>
    /// <param name="aggr">Avg aggregation code.</param>
    public override void Gen(AvgAggregation aggr){
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a Count aggregation.
    /// </summary>
    /// <param name="aggr">Count aggregation code.</param>
    public override void Gen (CountAggregation aggr){
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a Max aggregation.
    /// </summary>
    /// <param name="aggr">Max aggregation code.</param>
    public override void Gen(MaxAggregation aggr){
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a Min aggregation.
    /// </summary>
    /// <param name="aggr">Min aggregation code.</param>
    public override void Gen (MinAggregation aggr){
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a Sum aggregation.
    /// </summary>
    /// <param name="aggr">Sum aggregation code.</param>
    public override void Gen (SumAggregation aggr){
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a Wtd Avg aggregation.
    /// </summary>
    /// <param name="aggr">Sum aggregation code.</param>
    public override void Gen (WtAvgAggregation aggr){
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "proportion" disaggregation.
    /// </summary>
    /// <param name="aggr">proportion disaggregation code.</param>
    public override void Gen (ProportionDisaggregation aggr){
      // noop
    }

    /// <summary>
    /// Generation of MISQL for sub query expression.
    /// </summary>
    /// <param name="expr">subquery code.</param>
    public override void Gen(SubQuery expr){
      // noop
    }

    /// <summary>
    /// Generation of MISQL for an "Any" operator.
    /// </summary>
    /// <param name="op">Any operator code.</param>
    public override void Gen(AnyOp op) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for an "All" operator.
    /// </summary>
    /// <param name="op">All code.</param>
    public override void Gen(AllOp op) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for an "In" operator.
    /// </summary>
    /// <param name="op">In code.</param>
    public override void Gen(InOp op) {
      // noop
    }
          
    /// <summary>
    /// Generation of MISQL for a "Button Control".
    /// </summary>
    /// <param name="control">Button control code.</param>
    public override void Gen(Button control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for an "OkButton" control.
    /// </summary>
    /// <param name="control">OkButton control code.</param>
    public override void Gen(OkButton control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "CancelButton" control.
    /// </summary>
    /// <param name="control">CancelButton control code.</param>
    public override void Gen(CancelButton control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "CheckBox" control.
    /// </summary>
    /// <param name="control">CheckBox control code.</param>
    public override void Gen(CheckBox control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "DocumentWindow" control.
    /// </summary>
    /// <param name="control">DocumentWindow control code.</param>
    public override void Gen(DocumentWindow control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for an "EditText" control.
    /// </summary>
    /// <param name="control">EditText control code.</param>
    public override void Gen(EditText control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "GroupBox" control.
    /// </summary>
    /// <param name="control">GroupBox control code.</param>
    public override void Gen(GroupBox control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "ListBox" control.
    /// </summary>
    /// <param name="control">ListBox control code.</param>
    public override void Gen(ListBox control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "MultiListBox" control.
    /// </summary>
    /// <param name="control">MultiListBox control code.</param>
    public override void Gen(MultiListBox control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "PenPicker" control.
    /// </summary>
    /// <param name="control">PenPicker Box control code.</param>
    public override void Gen(PenPicker control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "BrushPicker" control.
    /// </summary>
    /// <param name="control">BrushPicker Box control code.</param>
    public override void Gen(BrushPicker control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "SymbolPicker" control.
    /// </summary>
    /// <param name="control">SymbolPicker Box control code.</param>
    public override void Gen(SymbolPicker control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "FontPicker" control.
    /// </summary>
    /// <param name="control">FontPicker Box control code.</param>
    public override void Gen(FontPicker control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "PopupMenu" control.
    /// </summary>
    /// <param name="control">PopupMenu control code.</param>
    public override void Gen(PopupMenu control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "RadioGroup" control.
    /// </summary>
    /// <param name="control">RadioGroup control code.</param>
    public override void Gen(RadioGroup control) {
      // noop
    }

    /// <summary>
    /// Generation of MISQL for a "StaticText" control.
    /// </summary>
    /// <param name="control">StaticText control code.</param>
    public override void Gen(StaticText control) {
      // noop
    }

    /// <summary>
    /// Statement does not make sense in MISQL.
    /// </summary>
    /// <param name="statement">Conditional jump statement.</param>
    public override void Gen(GoToIfZero statement) {
    }

    /// <summary>
    /// Statement does not make sense in MISQL.
    /// </summary>
    /// <param name="statement">Conditional jump statement.</param>
    public override void Gen (GoToIfNotZero statement){
    }

    /// <summary>
    /// Force assignemnt. Does not make sense in MISQL.
    /// </summary>
    /// <param name="statement">Forced assignment statement.</param>
    public override void Gen(ForceAssignment statement) {
    }

		#endregion
  }
}
