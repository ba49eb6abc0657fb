/*
 * Recursive-descent routines that turn MapBasic command text into statement nodes from
 * TeltaTro.MapBasic.Program. Each routine consumes its leading token with Expect, then peeks at
 * lookahead.kind and calls Get for optional keywords, building a node and handing it back through
 * the out parameter. Several routines only dispatch: they consume one keyword and pass control to
 * a sub-parser that reads the rest and assigns the statement. Syntax problems go to Error with a
 * numbered code and semantic ones to SemErr; parsing then continues, so a routine may hand back
 * null or a partly filled node.
 */
using System;

namespace TeltaTro.MapBasic
{
	public partial class MBParser : IParser
	{
		void ImportCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			statement = null;
			Expect(389);
			TeltaTro.MapBasic.Program.ImportCommand ic = null;
			TeltaTro.MapBasic.Program.Expression filePath = null;
			TeltaTro.MapBasic.Program.Expression tableName = null;
			string fileType = ""; 

			// The table name comes first, and the node is created at once so that each optional
			// clause below can set a property on it.
			StringExpression(out tableName);
			ic = new TeltaTro.MapBasic.Program.ImportCommand(tableName);
			// The type clause is optional; without it fileType stays empty, so neither the GML
			// layer clause nor the DXF clause can apply later.
			if (lookahead.kind == 12) {
				Get();
				TeltaTro.MapBasic.Program.Expression format = null; 

				Expression(out format);
				// The name is upper-cased before comparison, so "mif" matches "MIF". An unlisted
				// type only raises a semantic error and Format stays unset, while fileType keeps
				// the bad name and matches neither later check.
				fileType = format.Name.ToUpper();
				if ("MIF" == fileType || "DXF" == fileType || "PICT" == fileType || "MBI" == fileType || "MMI" == fileType || "IMG" == fileType || "GML" == fileType) {
					ic.Format = format;
				} else {
					this.SemErr(format.Name + " is not a valid type."); 
				}
			}
			// The layer clause is recognised only after a GML type; for any other type token 113
			// is left in lookahead for the caller.
			if (lookahead.kind == 113 && "GML" == fileType) {
				TeltaTro.MapBasic.Program.Expression layerName = null;
				Get();
				StringExpression(out layerName);
				ic.LayerName = layerName;
			}
			// The string after token 188 is stored in ic.Table, not in a path property.
			if (lookahead.kind == 188) {
				Get();
				StringExpression(out filePath);
				ic.Table = filePath;
			}
			if (lookahead.kind == 363) {
				Get();
				ic.Overwrite = true; 
			}
			// For DXF the DXF clause is parsed unconditionally after all other options, so in the
			// source it must follow them.
			if ("DXF" == fileType) {
				TeltaTro.MapBasic.Program.ImportDXFClause ic_dxf = null;
				ImportDXFClause(out ic_dxf);
				ic.DXF = ic_dxf;
			}
			statement = ic;
		}

		void InputCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			statement = null;
			Expect(397);
			TeltaTro.MapBasic.Program.InputCommand ic = null;
			TeltaTro.MapBasic.Program.Expression expr = null;
			TeltaTro.MapBasic.Program.VariableRef v = null;

			// A handle, separator token 11, then at least one variable; the first variable goes to
			// the constructor and each further one, separated by 11, is appended with AddVariable
			// in source order.
			Expect(86);
			IntegerExpression(out expr);
			Expect(11);
			VariableName(out v);
			ic = new TeltaTro.MapBasic.Program.InputCommand(expr, v);
			while (lookahead.kind == 11) {
				Get();
				VariableName(out v);
				ic.AddVariable(v);
			}

			statement = ic;
		}

		void InsertCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			statement = null;
			Expect(398);
			TeltaTro.MapBasic.Program.InsertCommand ic = null;
			TeltaTro.MapBasic.Program.Expression table = null;
			Expect(188);
			// The table expression is required; the node is built before the optional column list
			// so AddColumn can fill it.
			IdentifierExpression(out table);
			ic = new TeltaTro.MapBasic.Program.InsertCommand(table);
			// Optional column list between tokens 9 and 10, for example three names separated by
			// 11 give three AddColumn calls in that order.
			if (lookahead.kind == 9) {
				Get();
				TeltaTro.MapBasic.Program.Expression col = null;

				IdentifierExpression(out col);
				ic.AddColumn(col);
				while (lookahead.kind == 11) {
					Get();
					IdentifierExpression(out col);
					ic.AddColumn(col);
				}
				Expect(10);
			}
			// Exactly one data source must follow: a delimited value list or a select clause.
			// Otherwise Error(583) is reported, yet ic is still returned with its table and
			// columns.
			if (lookahead.kind == 206) {
				Get();
				TeltaTro.MapBasic.Program.Expression colvalue = null;

				Expect(9);
				Expression(out colvalue);
				// Values are appended in source order, matching the order of the columns above.
				ic.AddColumnValue(colvalue);
				while (lookahead.kind == 11) {
					Get();
					Expression(out colvalue);
					ic.AddColumnValue(colvalue);
				}
				Expect(10);
			} else if (lookahead.kind == 399) {
				TeltaTro.MapBasic.Program.SelectClause s = null;

				Get();
				// The select body is parsed by the same SelectClause routine that SelectCommand
				// uses.
				SelectClause(out s);
				ic.Select= s;
			} else {
				Error(583);
			}
			statement = ic;
		}

		void KillCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			statement = null;
			Expect(400);
			TeltaTro.MapBasic.Program.Expression expr = null;

			// The single string expression is the whole argument of the command.
			StringExpression(out expr);
			statement = new TeltaTro.MapBasic.Program.KillCommand(expr);
		}

		void LayoutCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			statement = null;
			Expect(83);
			TeltaTro.MapBasic.Program.LayoutClause l = null;

			// The body is left entirely to LayoutClause, which MapCommand also calls.
			LayoutClause(out l);
			statement = new TeltaTro.MapBasic.Program.LayoutCommand(l);
		}

		void LineInputCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			statement = null;
			// Two leading tokens are consumed, then the same handle and variable shape as
			// InputCommand, except that only one variable is accepted.
			Expect(54);
			Expect(397);
			TeltaTro.MapBasic.Program.Expression handle = null;
			TeltaTro.MapBasic.Program.VariableRef v = null;

			Expect(86);
			IntegerExpression(out handle);
			Expect(11);
			VariableName(out v);
			statement = new TeltaTro.MapBasic.Program.LineInputCommand(handle, v);
		}

		void MapCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			statement = null;
			Expect(212);
			TeltaTro.MapBasic.Program.MapCommand m = null;
			TeltaTro.MapBasic.Program.LayoutClause l = null;
			TeltaTro.MapBasic.Program.Expression expr = null;

			// The first table goes to the constructor and each further one, separated by 11, goes
			// through AddTable.
			Expect(196);
			IdentifierExpression(out expr);
			m = new TeltaTro.MapBasic.Program.MapCommand(expr);
			while (lookahead.kind == 11) {
				Get();
				IdentifierExpression(out expr);
				m.AddTable(expr);
			}
			// LayoutClause is called unconditionally after the table list, so every map statement
			// gets its layout from it.
			LayoutClause(out l);
			m.Layout = l;

			statement = m;
		}

		void MenuBarCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			statement = null;
			Expect(241);
			Expect(242);
			// The chosen token becomes the constructor flag: 235 gives true, 236 gives false. With
			// neither, Error(584) is reported and statement stays null.
			if (lookahead.kind == 235) {
				Get();
				statement = new TeltaTro.MapBasic.Program.MenuBarCommand(true); 
			} else if (lookahead.kind == 236) {
				Get();
				statement = new TeltaTro.MapBasic.Program.MenuBarCommand(false); 
			} else {
				Error(584);
			}
		}

		void MetadataCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			statement = null;
			Expect(401);
			// The tested token is not consumed here; the chosen sub-parser reads it itself.
			if (lookahead.kind == 84) {
				MetadataTableCommand(out statement);
			} else if (lookahead.kind == 406) {
				MetadataTraverseCommand(out statement);
			} else {
				Error(585);
			}
		}

		void ObjectsCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			statement = null;
			Expect(66);
			// The token in lookahead is not consumed before dispatch; each sub-parser expects it
			// itself. Both 412 and 413 lead to the disaggregate parser, and an unmatched token
			// leaves statement null after Error(586).
			switch (lookahead.kind) {
			case 217: {
				ObjectsCheckCommand(out statement);
				break;
			}
			case 410: {
				ObjectsCleanCommand(out statement);
				break;
			}
			case 411: {
				ObjectsCombineCommand(out statement);
				break;
			}
			case 412: case 413: {
				ObjectsDisaggregateCommand(out statement);
				break;
			}
			case 414: {
				ObjectsEncloseCommand(out statement);
				break;
			}
			case 415: {
				ObjectsEraseCommand(out statement);
				break;
			}
			case 300: {
				ObjectsIntersectCommand(out statement);
				break;
			}
			case 78: {
				ObjectsOverlayCommand(out statement);
				break;
			}
			case 416: {
				ObjectsSnapCommand(out statement);
				break;
			}
			case 422: {
				ObjectsSplitCommand(out statement);
				break;
			}
			default: Error(586); break;
			}
		}

		void NoteCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			statement = null;
			Expect(351);
			TeltaTro.MapBasic.Program.Expression expr = null; 
			// Any expression is accepted as the note text.
			Expression(out expr);
			statement = new TeltaTro.MapBasic.Program.NoteCommand(expr); 
		}

		void OpenCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			statement = null;
			Expect(423);
			// Dispatch on the next token without consuming it; an unmatched token reports
			// Error(587) and leaves statement null.
			if (lookahead.kind == 220) {
				OpenFileCommand(out statement);
			} else if (lookahead.kind == 317) {
				OpenReportCommand(out statement);
			} else if (lookahead.kind == 84) {
				OpenTableCommand(out statement);
			} else if (lookahead.kind == 85) {
				OpenWindowCommand(out statement);
			} else {
				Error(587);
			}
		}

		void PackTableCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(436);
			Expect(84);
			statement = null;
			TeltaTro.MapBasic.Program.Expression tableName = null;

			IdentifierExpression(out tableName);
			TeltaTro.MapBasic.Program.PackTableCommand packtable = new TeltaTro.MapBasic.Program.PackTableCommand(tableName); 
			// Tokens 116 and 306 may appear in any order and any number of times; repeating one
			// only sets the same flag again.
			while (lookahead.kind == 116 || lookahead.kind == 306) {
				if (lookahead.kind == 116) {
					Get();
					packtable.Graphic = true; 
				} else {
					Get();
					packtable.Data = true; 
				}
			}
			// The interactive flag is accepted only after the graphic and data options.
			if (lookahead.kind == 250) {
				Get();
				packtable.Interactive = true; 
			}
			statement = packtable;
		}

		void PrintCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(437);
			// lookahead is passed to ChangeKeywordToIdentifier before StartOf(7) tests it, so that
			// call affects which branch is taken.
			ChangeKeywordToIdentifier(lookahead); 
			statement = null;
			TeltaTro.MapBasic.Program.Expression expr = null;
			TeltaTro.MapBasic.Program.Expression strexpr = null;
			TeltaTro.MapBasic.Program.Expression doubleexpr = null;

			// StartOf(7) picks the plain form; token 86 picks the handle form, where the text
			// after separator 11 is optional, so strexpr can reach PrintSharpCommand as null.
			if (StartOf(7)) {
				Expression(out expr);
				statement = new TeltaTro.MapBasic.Program.PrintCommand(expr); 
			} else if (lookahead.kind == 86) {
				Get();
				IntegerExpression(out doubleexpr);
				if (lookahead.kind == 11) {
					Get();
					Expression(out strexpr); 
				}
				TeltaTro.MapBasic.Program.PrintSharpCommand psc = new TeltaTro.MapBasic.Program.PrintSharpCommand(doubleexpr, strexpr); 
				statement = psc;
			} else {
				Error(588);
			}
		}

		void PrintWinCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(438);
			statement = null;
			bool interactive = false;
			TeltaTro.MapBasic.Program.Expression w = null; 

			// Both parts are optional; when absent, w stays null and interactive stays false.
			if (lookahead.kind == 85) {
				Get();
				IntegerExpression(out w);
			}
			if (lookahead.kind == 250) {
				Get();
				interactive = true; 
			}
			statement = new TeltaTro.MapBasic.Program.PrintWinCommand(w, interactive); 
		}

		void ProgressBarCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(439);
			// The node is created before branching so either form fills the same object; after
			// Error(589) an empty node is still returned.
			TeltaTro.MapBasic.Program.ProgressBarCommand pbc = new TeltaTro.MapBasic.Program.ProgressBarCommand();
			statement = null;
			TeltaTro.MapBasic.Program.Expression expr = null;

			// The form after token 26 sets only Val; the string form sets StatusMessage, then
			// requires token 223 and a handler name, and may add a Range.
			if (lookahead.kind == 26) {
				Get();
				IntegerExpression(out expr);
				pbc.Val =  expr;
			} else if (StartOf(14)) {
				StringExpression(out expr);
				pbc.StatusMessage = expr;
				Expect(223);
				ProcedureName(out expr);
				pbc.Handler = expr;
				if (lookahead.kind == 440) {
					Get();
					IntegerExpression(out expr);
					pbc.Range = expr;
				}
			} else {
				Error(589);
			}
			statement = pbc;
		}

		void RandomizeCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(443);
			statement = null;
			TeltaTro.MapBasic.Program.Expression expr = null;

			// The seed is optional, and null is passed to the constructor when it is missing.
			if (lookahead.kind == 97) {
				Get();
				IntegerExpression(out expr);
			}
			statement = new TeltaTro.MapBasic.Program.RandomizeCommand(expr);
		}

		void RegisterTableCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(451);
			Expect(84);
			statement = null;
			TeltaTro.MapBasic.Program.Expression source = null;
			TeltaTro.MapBasic.Program.Expression tableType = null;
			TeltaTro.MapBasic.Program.Expression into = null;

			// The source expression, token 12 and the type string come before any type-specific
			// clauses.
			Expression(out source);
			Expect(12);
			StringExpression(out tableType);
			// The sub-parser is chosen by the upper-cased type name, for example "dbf" becomes
			// "DBF" and selects the native/DBF parser. That parser creates the statement and reads
			// its own clauses; an unknown name only raises a semantic error and statement stays
			// null.
			if (tableType.Name.ToUpper() == "NATIVE" || tableType.Name.ToUpper() == "DBF") {
				RegisterTableTypeNativeOrDBFCommand(out statement); 
			} else if (tableType.Name.ToUpper() == "ASCII") {
				RegisterTableTypeASCIICommand(out statement); 
			} else if (tableType.Name.ToUpper() == "WKS" || tableType.Name.ToUpper() == "XLS") {
				RegisterTableTypeWKSOrXLSCommand(out statement); 
			} else if (tableType.Name.ToUpper() == "ACCESS") {
				RegisterTableTypeAccessCommand(out statement); 
			} else if (tableType.Name.ToUpper() == "ODBC") {
				RegisterTableTypeODBCCommand(out statement); 
			} else if (tableType.Name.ToUpper() == "RASTER" || tableType.Name.ToUpper() == "GRID") {
				RegisterTableTypeRasterOrGridCommand(out statement); 
			} else if (tableType.Name.ToUpper() == "SHAPEFILE") {
				RegisterTableTypeShapefileCommand(out statement); 
			} else {
				this.SemErr(string.Format("{0} is not a valid table type.", tableType.Name)); 
			}
			// Source and type are attached after the sub-parser returns, through a cast to
			// RegisterTableCommand shared by every branch.
			if (statement != null) {
				(statement as TeltaTro.MapBasic.Program.RegisterTableCommand).SourceFile = source; 
				(statement as TeltaTro.MapBasic.Program.RegisterTableCommand).Table.Type = tableType; 
			}
			// The optional into clause is consumed even when statement is null so that parsing
			// stays in step; its value is stored only when a node exists.
			if (lookahead.kind == 188) {
				Get();
				StringExpression(out into);
				if (statement != null) {
					(statement as TeltaTro.MapBasic.Program.RegisterTableCommand).Into = into; 
				}
			}
		}

		void ReliefShadeCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(128);
			Expect(452);
			statement = null;
			TeltaTro.MapBasic.Program.Expression srcTab = null;
			TeltaTro.MapBasic.Program.Expression dirlight = null;
			TeltaTro.MapBasic.Program.Expression angle = null;
			TeltaTro.MapBasic.Program.Expression shadeClassCnt = null;

			// All four parts are required in this fixed order, each after its own token.
			Expect(289);
			IdentifierExpression(out srcTab);
			Expect(453);
			NumericExpression(out dirlight);
			Expect(454);
			NumericExpression(out angle);
			Expect(184);
			NumericExpression(out shadeClassCnt);
			statement = new TeltaTro.MapBasic.Program.ReliefShadeCommand(srcTab, dirlight, angle, shadeClassCnt);
		}

		void ReloadSymbolsCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(455);
			TeltaTro.MapBasic.Program.ReloadSymbolsCommand r = new TeltaTro.MapBasic.Program.ReloadSymbolsCommand();
			statement = null;
			TeltaTro.MapBasic.Program.Expression expr = null;

			// Either the bare form or the form with a directory string; in the bare form Directory
			// stays null.
			if (lookahead.kind == 151) {
				Get();
			} else if (lookahead.kind == 163) {
				Get();
				Expect(151);
				Expect(196);
				StringExpression(out expr); 
				r.Directory = expr; 
			} else {
				Error(590);
			}
			statement = r;
		}

		void RemoveCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(233);
			statement = null;
			// The tested token is left for the sub-parser; an unmatched token reports Error(591)
			// and statement stays null.
			if (lookahead.kind == 212) {
				RemoveMapCommand(out statement);
			} else if (lookahead.kind == 198) {
				RemoveCartographicFrameCommand(out statement);
			} else {
				Error(591);
			}
		}

		void RenameCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(249);
			statement = null;
			// Dispatch between the file and table forms; anything else reports Error(592).
			if (lookahead.kind == 220) {
				RenameFileCommand(out statement);
			} else if (lookahead.kind == 84) {
				RenameTableCommand(out statement);
			} else {
				Error(592);
			}
		}

		void ReprojectCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(456);
			TeltaTro.MapBasic.Program.ReprojectCommand r = new TeltaTro.MapBasic.Program.ReprojectCommand();
			statement = null;
			TeltaTro.MapBasic.Program.Expression expr = null;
			TeltaTro.MapBasic.Program.Expression alias = null;
			TeltaTro.MapBasic.Program.Expression table = null;

			// At least one column expression is required, each optionally followed by an alias
			// when the next token can start an expression; for example "a x, b" yields the pairs
			// (a, x) and (b, null).
			Expression(out expr);
			alias = null; 
			if (StartOf(7)) {
				Expression(out alias);
			}
			// alias is reset before each optional parse so that a value from the previous column
			// is never carried into the next pair.
			r.AddColumnExpression(expr, alias); 
			while (lookahead.kind == 11) {
				Get();
				Expression(out expr);
				alias = null; 
				if (StartOf(7)) {
					Expression(out alias);
				}
				r.AddColumnExpression(expr, alias); 
			}
			// The target table follows the column list after token 196 and is stored separately
			// from the columns.
			Expect(196);
			IdentifierExpression(out table);
			r.Table = table;

			statement = r;
		}

		void RollbackCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(457);
			Expect(84);
			statement = null;
			TeltaTro.MapBasic.Program.Expression expr = null;

			// Any expression is accepted as the table to roll back.
			Expression(out expr);
			statement = new TeltaTro.MapBasic.Program.RollbackCommand(expr);
		}

		void RunCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(458);
			statement = null;
			// Dispatch on four sub-command tokens; the chosen parser consumes the token it was
			// chosen by.
			if (lookahead.kind == 459) {
				RunApplicationCommand(out statement);
			} else if (lookahead.kind == 460) {
				RunCommandCommand(out statement);
			} else if (lookahead.kind == 241) {
				RunMenuCommand(out statement);
			} else if (lookahead.kind == 361) {
				RunProgramCommand(out statement);
			} else {
				Error(593);
			}
		}

		void SaveCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(461);
			statement = null;
			// Dispatch between file, window and workspace saving; anything else reports
			// Error(594).
			if (lookahead.kind == 220) {
				SaveFileCommand(out statement);
			} else if (lookahead.kind == 85) {
				SaveWindowCommand(out statement);
			} else if (lookahead.kind == 462) {
				SaveWorkspaceCommand(out statement);
			} else {
				Error(594);
			}
		}

		void SeekCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(463);
			statement = null;
			TeltaTro.MapBasic.Program.Expression handle = null; 
			TeltaTro.MapBasic.Program.Expression position = null;
			bool pos = false; 

			// The optional leading token 86 only sets the pos flag; handle and position are both
			// required and separated by token 11.
			if (lookahead.kind == 86) {
				Get();
				pos = true; 
			}
			IntegerExpression(out handle);
			Expect(11);
			IntegerExpression(out position);
			statement = new TeltaTro.MapBasic.Program.SeekCommand(handle, position, pos); 
		}

		void SelectCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(399);
			statement = null;
			TeltaTro.MapBasic.Program.SelectClause s = null;

			// The select body comes from SelectClause, shared with InsertCommand.
			SelectClause(out s);
			statement = new TeltaTro.MapBasic.Program.SelectCommand(s); 
		}

		void ServerCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(466);
			statement = null;
			TeltaTro.MapBasic.Program.Expression expr = null;

			// The optional leading expression is parsed before the sub-command is known and
			// attached afterwards as Number.
			if (StartOf(7)) {
				Expression(out expr);
			}
			switch (lookahead.kind) {
			case 257: {
				ServerCloseCommand(out statement);
				break;
			}
			case 264: {
				ServerCommitCommand(out statement);
				break;
			}
			// Unlike the other cases, this one consumes its own token and then chooses between the
			// map and table creation parsers.
			case 278: {
				Get();
				if (lookahead.kind == 212) {
					ServerCreateMapCommand(out statement);
				} else if (lookahead.kind == 84) {
					ServerCreateTableCommand(out statement);
				} else {
					Error(595);
				}
				break;
			}
			case 372: {
				ServerFetchCommand(out statement);
				break;
			}
			case 388: {
				ServerLinkTableCommand(out statement);
				break;
			}
			case 207: {
				ServerSetMapCommand(out statement);
				break;
			}
			case 467: {
				ServerBeginTransactionCommand(out statement);
				break;
			}
			case 469: {
				ServerBindColumnCommand(out statement);
				break;
			}
			case 481: {
				ServerDisconnectCommand(out statement);
				break;
			}
			case 482: {
				ServerRefreshCommand(out statement);
				break;
			}
			case 457: {
				ServerRollbackCommand(out statement);
				break;
			}
			default: Error(596); break;
			}
			// Number is set through a cast to ServerCommand, and only when a sub-parser produced a
			// node.
			if (statement != null) {
				(statement as TeltaTro.MapBasic.Program.ServerCommand).Number = expr; 
			}
		}

		void SetCommand(out TeltaTro.MapBasic.Program.Statement statement)
		{
			Expect(207);
			statement = null;
			// Dispatch on the token after the set keyword; the sub-parser reads that token itself.
			switch (lookahead.kind) {
			case 220: {
				SetFileTimeoutCommand(out statement);
				break;
			}
			case 452: {
				// ShadeCommand is also reachable by another path, so SetStatement is set here to
				// mark the node as coming from this route.
				ShadeCommand(out statement);
				(statement as TeltaTro.MapBasic.Program.ShadeCommand).SetStatement = true; 
				break;
			}
			case 85: {
				SetWindowCommand(out statement);
				break;
			}
			case 286: {
				SetTargetCommand(out statement);
				break;
			}
			case 84: {
				SetTableCommand(out statement);
				break;
			}
			case 155: {
				SetStyleCommand(out statement);
				break;
			}
			case 296: {
				SetResolutionCommand(out statement);
				break;
			}
			case 316: {
				SetRedistricterCommand(out statement);
				break;
			}
			case 309: {
				// Both token 309 and token 294 lead to the same prism/3D map parser.
				SetPrismOr3DMapCommand(out statement);
				break;
			}
			case 354: {
				SetNextDocumentCommand(out statement);
				break;
			}
			case 79: {
				SetCoordSysCommand(out statement);
				break;
			}
			case 212: {
				SetMapCommand(out statement);
				break;
			}
			case 261: {
				SetLegendCommand(out statement);
				break;
			}
			case 83: {
				SetLayoutCommand(out statement);
				break;
			}
			case 385: {
				SetGraphCommand(out statement);
				break;
			}
			case 514: {
				SetProgressBarsCommand(out statement);
				break;
			}
			case 513: {
				SetPaperUnitsCommand(out statement);
				break;
			}
			case 489: {
				SetEventProcessingCommand(out statement);
				break;
			}
			case 498: {
				SetHandlerCommand(out statement);
				break;
			}
			case 487: {
				SetDragThresholdCommand(out statement);
				break;
			}
			case 384: {
				SetDistanceUnitsCommand(out statement);
				break;
			}
			case 485: {
				SetDigitizerCommand(out statement);
				break;
			}
			case 204: {
				SetDateWindowCommand(out statement);
				break;
			}
			case 492: {
				SetFormatCommand(out statement);
				break;
			}
			case 460: {
				SetCommandInfoCommand(out statement);
				break;
			}
			case 198: {
				SetCartographicLegendCommand(out statement);
				break;
			}
			case 459: {
				SetApplicationWindowCommand(out statement);
				break;
			}
			case 294: {
				SetPrismOr3DMapCommand(out statement);
				break;
			}
			case 254: {
				SetBrowseCommand(out statement);
				break;
			}
			case 421: {
				SetAreaUnitsCommand(out statement);
				break;
			}
			// An unmatched token reports Error(597) and leaves statement null.
			default: Error(597); break;
			}
		}
	}
}
