/*
 * Defines the abstract base for every code-generating back end. It declares one abstract Gen
 * overload for each kind of node: the whole tree, modules, callables and blocks, statements and
 * commands, clauses, expression operands and operators, text styles, dialog controls, aggregations
 * and subqueries. Nodes drive generation by calling back into the target;
 * TerminateApplicationCommand.Gen, for example, does target.Gen(this), so C# overload resolution
 * on the node's own type picks the matching handler. A concrete target must implement every
 * overload plus Write, which emits the result to a file path. The only state here is a protected
 * parse tree that derived types assign and ParseTree exposes.
 */
using System;
using TeltaTro.MapBasic.Program;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Targets {
	/// <summary>
	/// Base Type for all generating targets.
	/// </summary>
	public abstract class Target {
		/// <summary>
		/// Write the ParseTree to outputStream.
		/// </summary>
		/// <param name="targetName">The path and name of the file to write.</param>
		public abstract void Write(String targetName);

		/// <summary>
		/// Generate Code into parseTree.
		/// </summary>
		/// <param name="parseTree">The parseTree for the generated Code.</param>
		public abstract void Gen(ParseTree parseTree);
    /// <summary>
    /// Module-level handler, between the whole-tree Gen(ParseTree) and the per-callable
    /// Gen(Callable). Like every method here it is abstract, so adding a node type to this class
    /// forces each concrete derived target to implement a handler before it compiles.
    /// </summary>
    public abstract void Gen(Module module);
		/// <summary>
		/// Generate the code for a callable definition.
		/// </summary>
		/// <param name="proc">The Procedure the code will be a part of.</param>
		public abstract void Gen(Callable proc);

		/// <summary>
		/// Generate the code for a block definition.
		/// </summary>
		/// <param name="block">The block of code to generate into.</param>
		public abstract void Gen(Block block);

		/// <summary>
		/// Generate an Assignment statement
		/// </summary>
		/// <param name="assign"></param>
		public abstract void Gen(Assignment assign);

		/// <summary>
		/// Generate the call to an Internal function.
		/// </summary>
		/// <param name="call">The Internal function called.</param>
		public abstract void Gen(CallInternalFct call);

		/// <summary>
		/// Generate the call to a defined function.
		/// </summary>
		/// <param name="call">The call to generate the code for.</param>
		public abstract void Gen(CallDefinedFct call);

		/// <summary>
		/// Generate the call to a defined sub.
		/// </summary>
		/// <param name="call">The subroutine call.</param>
		public abstract void Gen(CallDefinedSub call);

		/// <summary>
		/// Generate the call to a external function.
		/// </summary>
		/// <param name="call">The External function called.</param>
		public abstract void Gen(CallExternalFct call);

		/// <summary>
		/// Generate the call to a external subroutine.
		/// </summary>
		/// <param name="call">the external subroutine call.</param>
		public abstract void Gen(CallExternalSub call);

		/// <summary>
		/// Generate a statement for a line number.
		/// </summary>
		/// <param name="statement">The LineNumber statement to generate.</param>
		public abstract void Gen(LineNumber statement);

		/// <summary>
		/// Generate a DoCase statement.
		/// </summary>
		/// <param name="statement">The DoCase statement to generate.</param>
		public abstract void Gen(DoCase statement);

		/// <summary>
		/// Generate the statement for a Do loop.
		/// </summary>
		/// <param name="statement">The Do loop statement.</param>
		public abstract void Gen(DoLoop statement);

		/// <summary>
		/// Generate the statement for a For-Next loop.
		/// </summary>
		/// <param name="statement">The For-Next loop to generate.</param>
		public abstract void Gen(ForNext statement);

		/// <summary>
		/// Generate the statement to exit a For loop.
		/// </summary>
		/// <param name="statement">The exit for statement to generate.</param>
		public abstract void Gen(ExitFor statement);

		/// <summary>
		/// Generate the statement to exit a Do loop.
		/// </summary>
		/// <param name="statement">The exit do statement to generate.</param>
		public abstract void Gen(ExitDo statement);

		/// <summary>
		/// Generate a goto statement.
		/// </summary>
		/// <param name="statement">The goto statement to generate.</param>
		public abstract void Gen(GoToStatement statement);

		/// <summary>
		/// Generate a label marker statement.
		/// </summary>
		/// <param name="statement">The label marker statement to generate.</param>
		public abstract void Gen(LabelMarker statement);

		/// <summary>
		/// Generate a return statement.
		/// </summary>
		/// <param name="statement">The return statement to generate.</param>
		public abstract void Gen(ReturnStatement statement);

		/// <summary>
		/// Generate an If-statement.
		/// </summary>
		/// <param name="statement">The If statement to generate.</param>
		public abstract void Gen(IfStatement statement);

		// generate statement code for the following commands -

		public abstract void Gen(AddCartographicFrameCommand statement);

		/// <summary>
		/// As with every command overload, the handler is chosen at compile time from the static
		/// type of the argument. A node's Gen override must therefore pass itself typed as its own
		/// class; passed through a base-typed variable, the call would resolve to a different
		/// overload or fail to compile.
		/// </summary>
		public abstract void Gen(AddColumnFromCommand statement);

		public abstract void Gen(AddColumnValuesCommand statement);

		/// <summary>
		/// Each command gets its own overload rather than sharing one handler that switches on the
		/// statement. A target therefore generates each command independently, and a new command
		/// needs both a node class and a new abstract method here.
		/// </summary>
		public abstract void Gen(AddMapCommand statement);

		public abstract void Gen(AlterButtonCommand statement);

		public abstract void Gen(AlterButtonPadCommand statement);

		public abstract void Gen(AlterCartographicFrameCommand statement);

		public abstract void Gen(AlterControlCommand statement);

		public abstract void Gen(AlterMenuCommand statement);

		public abstract void Gen(AlterMenuBarCommand statement);

		public abstract void Gen(AlterMenuItemCommand statement);

		public abstract void Gen(AlterObjectGeographyCommand statement);

		public abstract void Gen(AlterObjectNodeAddCommand statement);

		public abstract void Gen(AlterObjectNodeSetCommand statement);

		public abstract void Gen(AlterObjectNodeRemoveCommand statement);

		public abstract void Gen(AlterObjectInfoCommand statement);

		public abstract void Gen(AlterTableCommand statement);

		public abstract void Gen(AutoLabelCommand statement);

		public abstract void Gen(BrowseCommand statement);

		public abstract void Gen(BeepCommand statement);

    /// <summary>
    /// Indented differently but declared the same way as its neighbours. The order of this list is
    /// loosely alphabetical and has no effect, since dispatch depends only on the parameter type.
    /// </summary>
    public abstract void Gen(CloseAllCommand statement);

		public abstract void Gen(CloseFileCommand statement);

		public abstract void Gen(CloseTableCommand statement);

		public abstract void Gen(CloseWindowCommand statement);

		public abstract void Gen(CommitTableCommand statement);

		public abstract void Gen(CreateArcCommand statement);

		public abstract void Gen(CreateButtonPadCommand statement);

		/// <summary>
		/// CreateButtonPadCommand and CreateButtonPadsCommand are distinct parameter types, so each
		/// has its own handler; a node of one type never reaches the other's overload.
		/// </summary>
		public abstract void Gen(CreateButtonPadsCommand statement);

		public abstract void Gen(CreateCartographicLegendCommand statement);

		public abstract void Gen(CreateCollectionCommand statement);

		public abstract void Gen(CreateCutterCommand statement);

		public abstract void Gen(CreateEllipseCommand statement);

		public abstract void Gen(CreateFrameCommand statement);

		public abstract void Gen(CreateGridCommand statement);

		public abstract void Gen(CreateIndexCommand statement);

		public abstract void Gen(CreateLegendCommand statement);

		public abstract void Gen(CreateLineCommand statement);

		public abstract void Gen(CreateMapCommand statement);

		public abstract void Gen(CreateMap3DCommand statement);

		public abstract void Gen(CreateMenuBarCommand statement);

		public abstract void Gen(CreateMenuCommand statement);

		public abstract void Gen(CreateMultipointCommand statement);

		public abstract void Gen(CreateObjectCommand statement);

		public abstract void Gen(CreatePlineCommand statement);

		public abstract void Gen(CreatePointCommand statement);

		public abstract void Gen(CreatePrismMapCommand statement);

		public abstract void Gen(CreateRangesCommand statement);

		public abstract void Gen(CreateRectCommand statement);

		public abstract void Gen(CreateRedistricterCommand statement);

		public abstract void Gen(CreateRegionCommand statement);

		public abstract void Gen(CreateReportCommand statement);

		public abstract void Gen(CreateRoundRectCommand statement);

		public abstract void Gen(CreateStylesCommand statement);

		public abstract void Gen(CreateTableCommand statement);

		public abstract void Gen(CreateTextCommand statement);

		/// <summary>
		/// The DDE commands (Execute, Poke, Terminate, TerminateAll) are four separate types, so a
		/// target must supply all four handlers even if it treats them alike.
		/// </summary>
		public abstract void Gen(DDEExecuteCommand statement);

		public abstract void Gen(DDEPokeCommand statement);

		public abstract void Gen(DDETerminateCommand statement);

		public abstract void Gen(DDETerminateAllCommand statement);

		public abstract void Gen(DeleteCommand statement);

		public abstract void Gen(DialogCommand statement);

		public abstract void Gen(DialogPreserveCommand statement);

		public abstract void Gen(DialogRemoveCommand statement);

		public abstract void Gen(DimCommand statement);

		public abstract void Gen(DropIndexCommand statement);

		public abstract void Gen(DropMapCommand statement);

		public abstract void Gen(DropTableCommand statement);

		/// <summary>
		/// Clause types such as this one are mixed into the command group. Their position has no
		/// effect; only the parameter name clause marks the difference from the statements around
		/// them.
		/// </summary>
		public abstract void Gen(DXFPreserveClause clause);

		public abstract void Gen(DXFTransformClause clause);

		public abstract void Gen(EndTeltaTroCommand statement);

		public abstract void Gen(EndProgramCommand statement);

		public abstract void Gen(ErrorCommand statement);

		public abstract void Gen(ExportDXFClause clause);

		public abstract void Gen(ExportDXFPreserveClause clause);

		public abstract void Gen(ExportCommand statement);

		public abstract void Gen(FetchCommand statement);

		public abstract void Gen(FileIOClause clause);

		public abstract void Gen(FindCommand statement);

		public abstract void Gen(FindUsingCommand statement);

		public abstract void Gen(GetCommand statement);

		public abstract void Gen(GraphCommand statement);

		public abstract void Gen(ImportCommand statement);

		public abstract void Gen(ImportDXFClause clause);

		public abstract void Gen(ImportDXFLayerClause clause);

		public abstract void Gen(InputCommand statement);

		public abstract void Gen(InsertCommand statement);

		public abstract void Gen(KillCommand statement);

		public abstract void Gen(LayoutClause clause);

		public abstract void Gen(LayoutCommand statement);

		public abstract void Gen(LineInputCommand statement);

		/// <summary>
		/// MapCommand, CreateMapCommand, AddMapCommand, RemoveMapCommand and SetMapCommand are
		/// unrelated overloads as far as this class shows, each reached only by a node of exactly
		/// its parameter type.
		/// </summary>
		public abstract void Gen(MapCommand statement);

		public abstract void Gen(MenuBarCommand statement);

		public abstract void Gen(MetadataTableCommand statement);

		public abstract void Gen(MetadataTraverseCommand statement);

		public abstract void Gen(NoteCommand statement);

		public abstract void Gen(ObjectsCheckCommand statement);

		public abstract void Gen(ObjectsCleanCommand statement);

		public abstract void Gen(ObjectsCombineCommand statement);

		public abstract void Gen(ObjectsDisaggregateCommand statement);

		public abstract void Gen(ObjectsEncloseCommand statement);

		public abstract void Gen(ObjectsEraseCommand statement);

		public abstract void Gen(ObjectsIntersectCommand statement);

		public abstract void Gen(ObjectsOverlayCommand statement);

		public abstract void Gen(ObjectsSnapCommand statement);

		public abstract void Gen(ObjectsSplitCommand statement);

		public abstract void Gen(ObjectsDataClause clause);

		public abstract void Gen(ObjectsDataIntoTargetClause clause);

		public abstract void Gen(OpenFileCommand statement);

		public abstract void Gen(OpenReportCommand statement);

		public abstract void Gen(OpenTableCommand statement);

		public abstract void Gen(OpenWindowCommand statement);

		public abstract void Gen(OnErrorCommand statement);

		public abstract void Gen(PackTableCommand statement);

		public abstract void Gen(PrintCommand statement);

		public abstract void Gen(PrintSharpCommand statement);

		public abstract void Gen(PrintWinCommand statement);

		public abstract void Gen(ProgressBarCommand statement);

		public abstract void Gen(PutCommand statement);

		public abstract void Gen(RandomizeCommand statement);

		public abstract void Gen(RedimCommand statement);

		public abstract void Gen(ResumeCommand statement);

		// Table type statements.

		public abstract void Gen(RegisterTableCommand statement);

		/// <summary>
		/// Each table-type variant is its own node type with its own handler, so a target generates
		/// ASCII, Access, native or DBF, ODBC, worksheet, raster or grid and shapefile table types
		/// separately.
		/// </summary>
		public abstract void Gen(TableTypeASCIICommand statement);

		public abstract void Gen(TableTypeAccessCommand statement);

		public abstract void Gen(TableTypeNativeOrDBFCommand statement);

		public abstract void Gen(TableTypeODBCCommand statement);

		public abstract void Gen(TableTypeWKSOrXLSCommand statement);

		public abstract void Gen(TableTypeRasterOrGridCommand statement);

		public abstract void Gen(TableTypeShapefileCommand statement);

		// End Table Type.

		public abstract void Gen(UndimCommand statement);

		/// <summary>
		/// UndimCommand, just above, sits outside the alphabetical run, after the table-type group;
		/// placement does not matter for dispatch.
		/// </summary>
		public abstract void Gen(ReliefShadeCommand statement);

		public abstract void Gen(ReloadSymbolsCommand statement);

		public abstract void Gen(RemoveCartographicFrameCommand statement);

		public abstract void Gen(RemoveMapCommand statement);

		public abstract void Gen(RenameFileCommand statement);

		public abstract void Gen(RenameTableCommand statement);

		public abstract void Gen(ReprojectCommand statement);

		public abstract void Gen(RollbackCommand statement);

		/// <summary>
		/// RunApplicationCommand, RunCommandCommand, RunMenuCommand and RunProgramCommand are
		/// separate types, so each way of running something has its own generated form.
		/// </summary>
		public abstract void Gen(RunApplicationCommand statement);

		public abstract void Gen(RunCommandCommand statement);

		public abstract void Gen(RunMenuCommand statement);

		public abstract void Gen(RunProgramCommand statement);

		public abstract void Gen(SaveFileCommand statement);

		public abstract void Gen(SaveWindowCommand statement);

		public abstract void Gen(SaveWorkspaceCommand statement);

		public abstract void Gen(SeekCommand statement);

		public abstract void Gen(SelectClause clause);

		public abstract void Gen(SelectCommand statement);

		public abstract void Gen(ServerBeginTransactionCommand statement);

		public abstract void Gen(ServerBindColumnCommand statement);

		public abstract void Gen(ServerCloseCommand statement);

		public abstract void Gen(ServerCommitCommand statement);

		public abstract void Gen(ServerCreateMapCommand statement);

		public abstract void Gen(ServerCreateTableCommand statement);

		public abstract void Gen(ServerDisconnectCommand statement);

		public abstract void Gen(ServerFetchCommand statement);

		public abstract void Gen(ServerLinkTableCommand statement);

		public abstract void Gen(ServerRefreshCommand statement);

		public abstract void Gen(ServerRollbackCommand statement);

		public abstract void Gen(ServerSetMapCommand statement);

		/// <summary>
		/// The Set commands are all separate overloads. A change that affects how settings are
		/// generated may need to be repeated across each of these handlers in every concrete
		/// target.
		/// </summary>
		public abstract void Gen(SetApplicationWindowCommand statement);

		public abstract void Gen(SetAreaUnitsCommand statement);

		public abstract void Gen(SetBrowseCommand statement);

		public abstract void Gen(SetCartographicLegendCommand statement);

		public abstract void Gen(SetCommandInfoCommand statement);

		public abstract void Gen(SetCoordSysCommand statement);

		public abstract void Gen(SetDateWindowCommand statement);

		public abstract void Gen(SetDigitizerCommand statement);

		public abstract void Gen(SetDistanceUnitsCommand statement);

		public abstract void Gen(SetDragThresholdCommand statement);

		public abstract void Gen(SetEventProcessingCommand statement);

		public abstract void Gen(SetFileTimeoutCommand statement);

		public abstract void Gen(SetFormatCommand statement);

		public abstract void Gen(SetGraphCommand statement);

		public abstract void Gen(SetHandlerCommand statement);

		public abstract void Gen(SetLayoutCommand statement);

		public abstract void Gen(SetLegendCommand statement);

		public abstract void Gen(SetMapCommand statement);

		public abstract void Gen(SetNextDocumentCommand statement);

		public abstract void Gen(SetPaperUnitsCommand statement);

		public abstract void Gen(SetPrismOr3DMapCommand statement);

		public abstract void Gen(SetProgressBarsCommand statement);

		public abstract void Gen(SetRedistricterCommand statement);

		public abstract void Gen(SetResolutionCommand statement);

		/// <summary>
		/// SetStyleCommand is a command node; the TextStyle group further down is dispatched
		/// through its own overloads, not through this one.
		/// </summary>
		public abstract void Gen(SetStyleCommand statement);

		public abstract void Gen(SetTableCommand statement);

		public abstract void Gen(SetTargetCommand statement);

		public abstract void Gen(SetWindowCommand statement);

		public abstract void Gen(ShadeDensityCommand statement);

		public abstract void Gen(ShadeRangesCommand statement);

		public abstract void Gen(ShadeValuesCommand statement);

		public abstract void Gen(ShadeGraduatedCommand statement);

		public abstract void Gen(ShadeBarCommand statement);

		public abstract void Gen(ShadePieCommand statement);

		public abstract void Gen(StatusBarCommand statement);

		public abstract void Gen(StopCommand statement);

    /// <summary>
    /// Reached from TerminateApplicationCommand.Gen, which passes itself. The handler can read the
    /// statement's App_Name expression, documented as evaluating to the name of the application to
    /// terminate. The statement only stores and exposes that expression, so generating code that
    /// evaluates it falls to the target.
    /// </summary>
    public abstract void Gen(TerminateApplicationCommand statement);

		public abstract void Gen(UnlinkCommand statement);

		public abstract void Gen(UpdateTableCommand statement);

		public abstract void Gen(UpdateWindowCommand statement);

		/// <summary>
		/// Last of the command overloads; the operand and operator overloads that follow are for
		/// expression nodes rather than statements.
		/// </summary>
		public abstract void Gen(WriteCommand statement);

		// generate for expression operands as follows -

		public abstract void Gen(FrameFromLayer ffl);
		/// <summary>
		/// Operand overloads cover the leaves of expressions: field and element references,
		/// variable references, constants and font-bearing strings.
		/// </summary>
		public abstract void Gen(FieldRef op);

		public abstract void Gen(ElementRef op);

    /// <summary>
    /// Global, local and module variable references are three separate types, so a target can
    /// generate each scope differently; the overload called fixes the scope.
    /// </summary>
    public abstract void Gen(GlobalVarRef op);

				public abstract void Gen(LocalVarRef op);

		    public abstract void Gen(ModuleVarRef op);

		/// <summary>
		/// FloatConst, IntegerConst and StringConst are distinct types, so the kind of a literal is
		/// settled by which overload runs, not by inspecting a value inside the handler.
		/// </summary>
		public abstract void Gen(FloatConst op);

		public abstract void Gen(IntegerConst op);

		public abstract void Gen(StringConst op);

		public abstract void Gen(IdentifierConst op);

		public abstract void Gen(FontConst op);

		public abstract void Gen(BrushConst op);

		public abstract void Gen(PenConst op);

		/// <summary>
		/// FontConst, BrushConst, PenConst, LineConst and the three symbol constants are style
		/// literals, each with a separate handler.
		/// </summary>
		public abstract void Gen(LineConst op);

		public abstract void Gen(SymbolConst op);

		public abstract void Gen(SymbolTrueTypeConst op);

		public abstract void Gen(SymbolBitmapConst op);

		public abstract void Gen(StringWithFont swf);

		// Generate for expression operators as follows -

		public abstract void Gen(AddOp op);

		/// <summary>
		/// Operator overloads. Each comparison has its own type (EquOp, NeqOp, GtrOp, GteOp, LssOp,
		/// LseOp) beside the general CompareOp, so a change to how comparisons are generated may
		/// have to be made in each of these handlers.
		/// </summary>
		public abstract void Gen(AndOp op);

		public abstract void Gen(BetweenOp op);

		public abstract void Gen(CompareOp op);

		public abstract void Gen(ConcatOp op);

		public abstract void Gen(ContainsEntireOp op);

		public abstract void Gen(ContainsOp op);

		public abstract void Gen(ContainsPartOp op);

		/// <summary>
		/// DivOp and IntDivOp are separate types, so a target tells real from integer division by
		/// which overload is called; ModOp is separate again.
		/// </summary>
		public abstract void Gen(DivOp op);

		public abstract void Gen(EntirelyWithinOp op);

		public abstract void Gen(EquOp op);

		public abstract void Gen(ExpOp op);

		/// <summary>
		/// Beside GeoOp, each spatial test (Contains, ContainsEntire, ContainsPart, EntirelyWithin,
		/// Intersects, PartlyWithin, Within) has a dedicated overload.
		/// </summary>
		public abstract void Gen(GeoOp op);

		public abstract void Gen(GteOp op);

		public abstract void Gen(GtrOp op);

		public abstract void Gen(IntDivOp op);

		public abstract void Gen(IntersectsOp op);

		public abstract void Gen(LikeOp op);

		public abstract void Gen(LseOp op);

		public abstract void Gen(LssOp op);

		public abstract void Gen(ModOp op);

		public abstract void Gen(MulOp op);

		public abstract void Gen(NegOp op);

		public abstract void Gen(NeqOp op);

		public abstract void Gen(NotOp op);

		public abstract void Gen(OrOp op);

		public abstract void Gen(PartlyWithinOp op);

		public abstract void Gen(SubOp op);

		/// <summary>
		/// Last operator overload; the text style handlers follow.
		/// </summary>
		public abstract void Gen(WithinOp op);

		// Generate Text Styles as follows -

		public abstract void Gen(TextStyleLine style);

		public abstract void Gen(TextStyleRegion style);

		public abstract void Gen(TextStyleSymbol style);

		/// <summary>
		/// The TextStyle base declares an abstract Gen(Target) and carries StyleId, StyleName and
		/// an InCollection flag that starts false and can be set after construction. Whether a
		/// style is in a collection is therefore data a handler reads, not something fixed when the
		/// style is built.
		/// </summary>
		public abstract void Gen(TextStyleCollectionElement style);

		// Generate Clauses -

		public abstract void Gen(ActivateClause clause);

		/// <summary>
		/// Clause overloads, each for a sub-part of a larger statement.
		/// </summary>
		public abstract void Gen(AffineClause clause);

		public abstract void Gen(BoundsClause clause);

		public abstract void Gen(ClippingClause clause);

		public abstract void Gen(CoordSysClause clause);

		public abstract void Gen(HiddenShadeClause clause);

		public abstract void Gen(InflectClause clause);

		public abstract void Gen(LabelClause clause);

		public abstract void Gen(LabelObjectClause clause);

		public abstract void Gen(LayerClause clause);

		public abstract void Gen(LegendLayerClause clause);

		public abstract void Gen(LegendLayerRangeClause clause);

		public abstract void Gen(LightClause clause);

		public abstract void Gen(CallingClause clause);

		public abstract void Gen(HandlerClause clause);

		public abstract void Gen(CameraClause clause);

		public abstract void Gen(CoordinateClause clause);

		/// <summary>
		/// ExportClause is separate from ExportDXFClause and ExportDXFPreserveClause among the
		/// commands above, so each form has its own handler.
		/// </summary>
		public abstract void Gen(ExportClause clause);

		public abstract void Gen(MarginsClause clause);

		public abstract void Gen(TransparencyClause clause);

		public abstract void Gen(DitherClause clause);

		/// <summary>
		/// From here some parameters are named after their type, such as onOffClause; the name has
		/// no effect on dispatch.
		/// </summary>
		public abstract void Gen(OnOffClause onOffClause);

		public abstract void Gen(PrinterClause printerClause);

		public abstract void Gen(RelativePositionClause relativePositionClause);

		public abstract void Gen(HeightClause clause);

		public abstract void Gen(WidthClause clause);

		public abstract void Gen(PositionClause positionClause);

	   public abstract void Gen(MultipointClause multipointClause);

		public abstract void Gen(RegionClause regionClause);

		public abstract void Gen(PointCollectionClause pointCollectionClause);

		public abstract void Gen(PlineClause plineClause);

		public abstract void Gen(CenterClause centerClause);

		/// <summary>
		/// IntoWinOrVarClause is one type, so a single handler covers both the window and the
		/// variable case and must tell them apart itself.
		/// </summary>
		public abstract void Gen(IntoWinOrVarClause intoWinOrVarClause);

		public abstract void Gen(InterpolateClause interpolate);

		/// <summary>
		/// NameValuePair and NameValuePairColon are separate types, so the form of a pair is fixed
		/// by which node type the tree holds, and each needs its own handler.
		/// </summary>
		public abstract void Gen(NameValuePair pair);

		public abstract void Gen(NameValuePairColon pair);

		public abstract void Gen(UsingClause usingClause);

		// Dialog elements -

		public abstract void Gen(CursorClause cursor);

		/// <summary>
		/// Dialog element overloads for cursors, icons, separators, buttons and menu items.
		/// </summary>
		public abstract void Gen(IconClause icon);

		/// <summary>
		/// The parameter is named button, but Separator is its own type; only the type decides
		/// which overload runs.
		/// </summary>
		public abstract void Gen(Separator button);

		public abstract void Gen(ButtonDef button);

		public abstract void Gen(PushButtonDef button);

		public abstract void Gen(ToggleButtonDef button);

		public abstract void Gen(ToolButtonDef button);

		/// <summary>
		/// MenuItemDef closes the dialog element group; the dialog controls come later, after
		/// ParseTree.
		/// </summary>
		public abstract void Gen(MenuItemDef item);

		// Aggregations -

		public abstract void Gen(AvgAggregation aggr);

		/// <summary>
		/// Aggregation overloads; ProportionDisaggregation is grouped here despite its name.
		/// </summary>
		public abstract void Gen(CountAggregation aggr);

		public abstract void Gen(MaxAggregation aggr);

		public abstract void Gen(MinAggregation aggr);

		public abstract void Gen(SumAggregation aggr);

		public abstract void Gen(WtAvgAggregation aggr);

		public abstract void Gen(ProportionDisaggregation aggr);

		// Subqueries -

		public abstract void Gen(SubQuery expr);

		/// <summary>
		/// AnyOp, AllOp and InOp are grouped with SubQuery, and each gets its own handler.
		/// </summary>
		public abstract void Gen(AnyOp op);

		public abstract void Gen(AllOp op);

		public abstract void Gen(InOp op);

    /// <summary>
    /// Read-only view of the protected _parseTree field. Nothing in this base class assigns it, so
    /// it returns null until a derived type sets the field.
    /// </summary>
    public ParseTree ParseTree
    {
      get { return _parseTree; }
    }

		// controls called for statements -

		public abstract void Gen(Button control);

		/// <summary>
		/// Dialog control overloads. OkButton and CancelButton are distinct types, so when a node
		/// passes itself as one of them, the more specific overload is chosen over Gen(Button).
		/// </summary>
		public abstract void Gen(OkButton control);

		public abstract void Gen(CancelButton control);

		public abstract void Gen(CheckBox control);

		public abstract void Gen(DocumentWindow control);

		public abstract void Gen(EditText control);

		public abstract void Gen(GroupBox control);

		public abstract void Gen(ListBox control);

		public abstract void Gen(MultiListBox control);

		/// <summary>
		/// The four picker controls (pen, brush, symbol, font) each have their own handler.
		/// </summary>
		public abstract void Gen(PenPicker control);

		public abstract void Gen(BrushPicker control);

		public abstract void Gen(SymbolPicker control);

		public abstract void Gen(FontPicker control);

		public abstract void Gen(PopupMenu control);

		public abstract void Gen(RadioGroup control);

		/// <summary>
		/// Last ordinary control overload. The conditional gotos that follow are documented as
		/// leaving the stack unchanged, so a target implementing them must not pop the tested
		/// value.
		/// </summary>
		public abstract void Gen(StaticText control);

		// Generate 'special' statements as follows -

		/// <summary>
		/// Generate a goto if top is zero statement, leaves stack the same.
		/// </summary>
		/// <param name="statement">Statement to generate.</param>
		public abstract void Gen(GoToIfZero statement);

		/// <summary>
		/// Generate a goto if top is not zero statement, leaves stack the same.
		/// </summary>
		/// <param name="statement">Statement to generate.</param>
		public abstract void Gen(GoToIfNotZero statement);

		/// <summary>
		/// Generate an Assignment statement that is forced.
		/// </summary>
		/// <param name="statement">Statement to generate.</param>
		public abstract void Gen(ForceAssignment statement);

		// Protected constructor, only allow creation from derived types.

		/// <summary>
		/// Protected constructor, this is the base class.
		/// </summary>
		protected Target() {
		}

		/// <summary>
		/// Protected so derived targets can assign and build on it directly. The base constructor
		/// leaves it unset, and ParseTree returns whatever a derived type has stored here.
		/// </summary>
		protected ParseTree _parseTree;

	}

}
