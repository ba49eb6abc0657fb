/*
 * Parses expressions and the sub, function, call, assignment, IF and DO statements into program
 * tree nodes by recursive descent, reporting semantic errors as it goes. Expressions descend by
 * precedence: LogicalExpression calls GeologicalExpression, which calls ArithmeticExpression, then
 * Term, then Factor, and each level builds operator nodes from what the level below returns. Names
 * are resolved through _localSyms. SubStatement and FunctionStatement switch that table to the
 * callable's own table, and reset it and _currentCallable to module scope when the body's end
 * exception arrives. Errors go through Error and SemErr while parsing continues, often with
 * Default symbols standing in.
 */
using System;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Program;
using System.Globalization;

namespace TeltaTro.MapBasic{
public partial class MBParser: IParser {
	/// <summary>
	/// Top precedence level: an optional leading negation flag, a spatial-level operand, then a
	/// comparison, LIKE or IN applied to that operand. Comparison nodes take the current expr as
	/// their left side and are checked on each side against this parser through CheckLHS and
	/// CheckRHS.
	/// </summary>
	private void LogicalExpression( out Expression expr) {
		bool isNot = false; 
		BinaryOp binOp = null;
		Expression rhs = null;
		// The negation is only recorded here and wrapped around the finished expression at the
		// end, so for a comparison it covers the whole comparison, not just the left operand.
		if (lookahead.kind == 25) {
			Get();
			isNot = true; 
		}
		GeologicalExpression( out expr);
		while (StartOf(3)) {
			switch (lookahead.kind) {
			case 26: {
				Get();
				binOp = new TeltaTro.MapBasic.Program.EquOp( expr); 
				break;
			}
			case 27: {
				Get();
				binOp = new TeltaTro.MapBasic.Program.NeqOp( expr); 
				break;
			}
			case 28: {
				Get();
				binOp = new TeltaTro.MapBasic.Program.LssOp( expr); 
				break;
			}
			case 29: {
				Get();
				binOp = new TeltaTro.MapBasic.Program.GtrOp( expr); 
				break;
			}
			case 30: {
				Get();
				binOp = new TeltaTro.MapBasic.Program.LseOp( expr); 
				break;
			}
			case 31: {
				Get();
				binOp = new TeltaTro.MapBasic.Program.GteOp( expr); 
				break;
			}
			case 32: {
				Get();
				Expression pattern = null;
				ArithmeticExpression( out pattern);
				// After the pattern, only this optional operand is parsed at arithmetic level;
				// without it a string constant node is stored instead, so rhs is not left null.
				if (lookahead.kind == 33) {
					Get();
					ArithmeticExpression( out rhs);
				}
				if (rhs == null) rhs = new StringConst(""); 
				expr = new LikeOp( expr, pattern, rhs); 
				break;
			}
			// Kind 25 here is a negation in front of IN, the same token kind that serves as the
			// leading negation above. The value list needs at least one expression, with further
			// members separated by kind 11 tokens.
			case 25: 
			case 34: {
				InOp inExpr ;
				bool isNotIn = false;
				Expression member;
				if (lookahead.kind == 25) {
					Get();
					isNotIn = true; 
				}
				Expect(34);
				inExpr = new InOp( expr); 
				Expect(9);
				Expression( out member );
				inExpr.AddOperand(member); 
				while (lookahead.kind == 11) {
					Get();
					Expression( out member );
					inExpr.AddOperand(member); 
				}
				Expect(10);
				// IN returns straight from the method, so no further operator is taken at this
				// level after the closing token; a negated IN is wrapped in a NotOp that is type
				// checked before returning.
				if (isNotIn) {
					UnaryOp notOp;
					notOp = new NotOp(inExpr);
					notOp.CheckType(this);
					expr = notOp;
					return;
				} else {
					expr = inExpr;
						return;
				}
			}
			}
			// The right operand is parsed here only for plain comparisons. LIKE sets rhs to its
			// escape operand, so this is skipped and expr stays the LikeOp.
			if (rhs == null) {
				if (binOp != null) binOp.CheckLHS(this);
				// The right operand is parsed one level down, so in a = b + c the addition is
				// built first and becomes the RHS of the EquOp.
				GeologicalExpression( out rhs);
				if (binOp != null) {
					binOp.RHS = rhs;
					binOp.CheckRHS(this);
				}
				expr = binOp;
			} 
		}
		if (isNot) {
			UnaryOp notOp = new NotOp(expr);
			notOp.CheckType(this);
			expr = notOp;
		}
		return;
	}

	/// <summary>
	/// Handles spatial relations and the range form, each applied to the arithmetic operand on its
	/// left. Because expr is replaced by each new node, x op1 y op2 z builds op2(op1(x, y), z).
	/// </summary>
	private void GeologicalExpression( out Expression expr) {
		BinaryOp binOp = null;
		ArithmeticExpression( out expr);
		while (StartOf(4)) {
			if (StartOf(5)) {
				if (lookahead.kind == 35) {
					Get();
					binOp = new TeltaTro.MapBasic.Program.ContainsOp( expr); 
					// A contains operator may be narrowed by a following kind 36 or 37 token,
					// which replaces the plain ContainsOp with the part or entire variant on the
					// same left side.
					if (lookahead.kind == 36  ||  lookahead.kind == 37) {
						if (lookahead.kind == 36) {
							Get();
							binOp = new ContainsPartOp( expr); 
						} else {
							Get();
							binOp = new ContainsEntireOp( expr); 
						}
					}
				} else if (lookahead.kind == 38) {
					Get();
					binOp = new WithinOp( expr); 
				} else if (lookahead.kind == 39) {
					// Two-token forms: the kind 39 or 40 qualifier must be followed by the kind 38
					// token, which on its own means the plain within relation.
					Get();
					Expect(38);
					binOp = new PartlyWithinOp( expr); 
				} else if (lookahead.kind == 40) {
					Get();
					Expect(38);
					binOp = new EntirelyWithinOp( expr); 
				} else if (lookahead.kind == 41) {
					Get();
					binOp = new IntersectsOp( expr); 
				} else {
					Error(559);
				}
				Expression rhs;
				ArithmeticExpression( out rhs);
				if (binOp != null) {
					binOp.RHS = rhs;
					binOp.CheckRHS(this);
					expr = binOp;
				}

			} else {
				// Any other token that StartOf(4) admits opens the range form: that token, a low
				// bound, the kind 24 separator and a high bound, all at arithmetic level, become
				// one BetweenOp.
				Get();
				Expression low,high;
				ArithmeticExpression( out low);
				Expect(24);
				ArithmeticExpression( out high);
				expr = new BetweenOp(expr, low, high);
			}
		}
	}

	/// <summary>
	/// Additive level: addition, subtraction and concatenation share one precedence and associate
	/// to the left. Each new node takes the previous expr as its left side, so a - b - c builds
	/// SubOp(SubOp(a, b), c).
	/// </summary>
	private void ArithmeticExpression( out Expression expr) {
		BinaryOp binOp = null;
		Term( out expr);
		while (lookahead.kind == 43  ||  lookahead.kind == 44  ||  lookahead.kind == 45) {
			if (lookahead.kind == 43) {
				Get();
				binOp = new AddOp( expr);
			} else if (lookahead.kind == 44) {
				Get();
				binOp = new SubOp( expr);
			} else {
				Get();
				binOp = new ConcatOp( expr);
			}
			Expression rhs;
			Term( out rhs);
			if (binOp != null) {
				binOp.RHS = rhs;
				binOp.CheckRHS(this);
				expr = binOp;
			}
		}
	}

	/// <summary>
	/// Multiplicative level above Factor. Kinds 8, 549 and 550 select multiply, divide and modulo,
	/// and any other token admitted by StartOf(6) is taken as integer division. It nests leftward
	/// too, so a * b / c is DivOp(MulOp(a, b), c).
	/// </summary>
	private void Term( out Expression expr) {
		BinaryOp binOp = null;
		Factor( out expr);
		while (StartOf(6)) {
			if (lookahead.kind == 8) {
				Get();
				binOp = new MulOp( expr); 
			} else if (lookahead.kind == 549) {
				Get();
				binOp = new TeltaTro.MapBasic.Program.DivOp( expr); 
			} else if (lookahead.kind == 550) {
				Get();
				binOp = new TeltaTro.MapBasic.Program.ModOp( expr); 
			} else {
				Get();
				binOp = new TeltaTro.MapBasic.Program.IntDivOp( expr); 
			}
			if (binOp != null) binOp.CheckLHS(this);
			Expression rhs;
			Factor( out rhs);
			if (binOp != null) {
				binOp.RHS = rhs;
				binOp.CheckRHS(this);
				expr = binOp;
			}
		}
	}

	/// <summary>
	/// Operand level: an optional leading minus, a primary value and an optional power suffix. The
	/// exponent comes from a recursive Factor call, so powers group to the right: x P y P z, with P
	/// the kind 46 token, becomes ExpOp(x, ExpOp(y, z)). The minus is applied last, so -2 P 2 is
	/// NegOp(ExpOp(2, 2)).
	/// </summary>
	private void Factor( out Expression expr) {
		expr = null;
		bool isNeg = false;
		ChangeKeywordToIdentifier(lookahead);
		
		if (lookahead.kind == 44) {
			Get();
			isNeg = true;
		}
		switch (lookahead.kind) {
		case 1: {
			NamedFactor( out expr);
			break;
		}
		case 2: {
			Get();
			// Integer literals that do not fit Int32 fall back to a double: 3000000000 raises
			// OverflowException here and becomes a FloatConst.
			try {
				expr = new IntegerConst(Int32.Parse(token.val));
			} catch (OverflowException) {
				expr = new FloatConst(Double.Parse(token.val)); 
			}
			break;
		}
		case 4: {
			Get();
			expr = new FloatConst(Double.Parse(token.val, CultureInfo.InvariantCulture)); 
			break;
		}
		case 3: {
			Get();
			expr = new FloatConst(Double.Parse(token.val, CultureInfo.InvariantCulture)); 
			break;
		}
		case 5: {
			Get();
			// The first two characters, the prefix, are dropped, and the remaining digits are
			// parsed as hexadecimal.
			string hex = token.val.Substring(2);
			int hexvalue = int.Parse(hex, NumberStyles.AllowHexSpecifier);
			expr = new IntegerConst(hexvalue, true); 
			break;
		}
		case 6: {
			Get();
			expr = new StringConst(token.val); 
			break;
		}
		// A bracketed sub-expression restarts at the full Expression rule and then requires the
		// closing kind 10 token.
		case 9: {
			Get();
			Expression( out expr );
			Expect(10);
			break;
		}
		default: Error(560); break;
		}
		if (lookahead.kind == 46) {
			Get();
			Expression exponent;
			Factor( out exponent);
			expr = new ExpOp(expr, exponent);
		}
		if (isNeg) expr = new NegOp(expr);
		
	}

	/// <summary>
	/// Turns a name operand into a node by symbol kind. Unresolved names become identifier
	/// constants or ANY/ALL lists, functions become calls, variables become references with
	/// suffixes, and aggregation functions become aggregate nodes shaped by ParameterCount.
	/// </summary>
	private void NamedFactor( out Expression expr) {
		ChangeKeywordToIdentifier(lookahead);
		Expect(1);
		expr = null; 
		string name = token.val;
		ISymbol sym = _localSyms.SearchAll(name);
		// ANY and ALL are recognised, regardless of case, only when no symbol of that name is in
		// scope.
		if (sym == null) {
			Expression qualifier = null;
			if (token.val.ToUpper() == "ALL" ||
			    token.val.ToUpper() == "ANY") {
				AnyOrAll(out expr, token.val.ToUpper());
				return;
			}
			// A dotted name either takes a COL qualifier expression or joins the following token
			// into one name, so T, then ".", then Name gives the identifier T.Name.
			if (lookahead.val == ".") {
				Get();
				if (lookahead.val.ToUpper() == "COL") {
					Get();
					Expression( out qualifier);
				} else {
					Get();
					name = name + "." + token.val;
				}
			}
			expr = new IdentifierConst(name);
			if (qualifier != null) ((IdentifierConst)expr).Qualifier = qualifier;
			
		} else if (sym is TeltaTro.MapBasic.Symbols.Function) {
			CallFunction fcall;
			fcall = ((Function)sym).NewCallFunction();
			FunctionCall(fcall);
			expr = fcall;
		} else if (sym is TeltaTro.MapBasic.Symbols.Variable) {
			VariableRef varref;
			varref = ((Variable)sym).NewReference();
			VariableExpression(varref);
			expr = varref;
		} else if (sym is TeltaTro.MapBasic.Symbols.AggregationFct) {
			AggregationFct f = sym as AggregationFct;
			// ParameterCount chooses the shape. Zero requires the fixed three-token argument, one
			// takes a single expression, and any other count takes two expressions separated by
			// kind 11 for the weighted average.
			if (f.ParameterCount == 0) {        // Count(*)
				Expect(9);
				Expect(8);
				Expect(10);
				expr = new CountAggregation();
				return;
			}
			if (f.ParameterCount == 1) {        // Avg(), Max(), Min(), Sum(), Proportion()
				Expression factor = null;
				Expect(9);
				Expression(out factor);
				Expect(10);
				
				// The node class is chosen by an exact, case-sensitive match on the symbol's Name.
				switch (f.Name) {
					case "Avg":
						expr = new AvgAggregation(factor); return;
					case "Max":
						expr = new MaxAggregation(factor); return;
					case "Min":
						expr = new MinAggregation(factor); return;
					case "Sum":
						expr = new SumAggregation(factor); return;
					case "Proportion":
						expr = new ProportionDisaggregation(factor); return;
				}
			} else {                            // WtAvg()
				Expression column = null;
				Expression weightColumn = null;
				Expect(9);
				Expression(out column);
				Expect(11);
				Expression(out weightColumn);
				Expect(10);
				expr = new WtAvgAggregation(column, weightColumn);
			}
		} else {
			SemErr("Invalid Factor");
		}
	}

	/// <summary>
	/// Accepts only expressions whose node is one of the listed constant classes, so an operator
	/// result such as AddOp is rejected even when its operands are constants. IdentifierConst is
	/// included, so an unresolved name counts as a constant.
	/// </summary>
	private void ConstantValue( out Expression expr ) {
		Expression(out expr);
		if (expr is BrushConst ||
		    expr is FloatConst ||
		    expr is FontConst ||
		    expr is IdentifierConst ||
		    expr is IntegerConst ||
		    expr is PenConst ||
		    expr is StringConst ||
		    expr is SymbolBitmapConst ||
		    expr is SymbolConst ||
			expr is SymbolTrueTypeConst) {
			return;
		}
		SemErr("This expression must be a constant value.");
	}

	/// <summary>
	/// The typed-expression helpers here parse at arithmetic level, so comparisons and spatial
	/// operators are not taken, and then test the result type. A null result is not type checked.
	/// </summary>
	private void IntegerExpression( out Expression expr ) {
		ArithmeticExpression(out expr);
		if (expr != null  &&  !expr.Type.CanBecome(IntegerType.Ref)) {
			SemErr("This expression must be an integer expression.");
		}
	}

	private void NumericExpression( out Expression expr ) {
		ArithmeticExpression(out expr);
		if (expr != null  &&  !expr.Type.IsNumeric) {
			SemErr("This expression must be an numeric expression.");
		}
	}

	private void StringOrIntegerExpression( out Expression expr ) {
		ArithmeticExpression(out expr);
		if (expr != null  &&
		    ! expr.Type.CanBecome(IntegerType.Ref)  &&
			!expr.Type.CanBecome(StringType.Ref))
		{
			SemErr("This expression must be an integer expression or a string expression.");
		}
	}

	private void StringExpression( out Expression expr) {
		ArithmeticExpression(out expr);
		if (expr != null  &&  !expr.Type.CanBecome(StringType.Ref)) {
			SemErr("This expression must be a string expression.");
		}
	}

	private void IdentifierExpression( out Expression expr ) {
		ArithmeticExpression(out expr);
		if (expr != null  &&  !expr.Type.CanBecome(IdentifierType.Ref)) {
			SemErr("This expression must be an identifier.");
		}
	}

	private void AliasExpression( out Expression expr ) {
		ArithmeticExpression(out expr);
		if (expr != null  &&  !expr.Type.CanBecome(AliasType.Ref)) {
			SemErr("This expression must be an Alias expression.");
		}
	}

	/// <summary>
	/// Without the opening token the caller still receives the call node, with no actuals; only the
	/// error marks the missing list.
	/// </summary>
	private void FunctionCall( CallFunction fcall) {
		Function f = fcall.Function;
		bool foundParentheses = false;
		if (lookahead.kind == 9) {
			Get();
			foundParentheses = true;
			ActualParameters(f, fcall.Actuals);
			Expect(10);
		} 
		if (!foundParentheses) {
			SemErr(string.Format("{0}() is a function and requires a list of parameters even if empty.", f.Name));
		}
	}

	/// <summary>
	/// Walks the declared formals in step with the actuals: each kind 11 separator moves formal to
	/// its Next, and once the formals run out formal stays null. AddActual gets true when formal is
	/// null or by-value, so only a known by-reference formal gets false.
	/// </summary>
	private void ActualParameters( Callable proc, ActualParameterList actuals) {
		Expression expr;
		Parameter formal = null;
		if (proc != null) formal = proc.FirstParameter;

		ChangeKeywordToIdentifier(lookahead);
		if (StartOf(7)) {
			OneActualParameter(formal, out expr );
			actuals.AddActual(expr, formal == null || formal.IsByVal);
			while (lookahead.kind == 11) {
				Get();
				if (formal != null) formal = (Parameter)formal.Next;
				OneActualParameter(formal, out expr );
				actuals.AddActual(expr, formal == null || formal.IsByVal);
			}
		}
	}

	/// <summary>
	/// Builds an ANY or ALL node from one or more bracketed expressions; expr is reused for each
	/// operand and is finally replaced by the operation node.
	/// </summary>
	private void AnyOrAll( out Expression expr, string name) {
		AnyOp operation = null;
		if (name == "ANY") {
			operation = new AnyOp();
		} else {
			operation = new AllOp();
		}
		Expect(9);
		Expression(out expr);
		operation.AddOperand(expr);
		while (lookahead.kind == 11) {
			Get();
			Expression(out expr);
			operation.AddOperand(expr);
		}
		Expect(10);
		expr = operation;
	}

	/// <summary>
	/// Only a Variable symbol is accepted; any other lookup result leaves varref null after the
	/// error.
	/// </summary>
	private void VariableName( out VariableRef varref) {
		Expect(1);
		varref = null;
		string name = token.val;
		ISymbol sym = _localSyms.SearchAll(name);
		if (sym != null  &&   sym is TeltaTro.MapBasic.Symbols.Variable) {
			varref = ((TeltaTro.MapBasic.Symbols.Variable)sym).NewReference();
		} else {
			SemErr("Variable name expected.");
		}
	}

	/// <summary>
	/// The result is a plain IdentifierConst of the name, not a link to the Procedure symbol.
	/// </summary>
	private void ProcedureName( out Expression identConst) {
		Expect(1);
		identConst = null;
		string name = token.val;
		ISymbol sym = _localSyms.SearchAll(name);
		if (sym != null  &&   sym is Procedure) {
			identConst = new IdentifierConst(name);
		} else {
			SemErr("Procedure name expected.");
		}
	}

	/// <summary>
	/// Applies field and index suffixes from left to right. lastRef points at the innermost
	/// reference built so far, and each suffix hangs a new Qualifier on it and moves there: rec,
	/// field f, index 2 becomes rec qualified by FieldRef f, qualified by ElementRef 2. After each
	/// round, reaching an array without an index is an error.
	/// </summary>
	private void VariableExpression( VariableRef varref) {
		bool indexSeen = false;
		VariableRef lastRef = varref;
		while (lookahead.kind == 9  ||   lookahead.kind == 47) {
			if (lookahead.kind == 47) {
				FieldExpression(ref lastRef, ref indexSeen);
				if (lookahead.kind == 9) ArrayExpression(ref lastRef, ref indexSeen);
			} else {
				ArrayExpression(ref lastRef, ref indexSeen);
			}
			if (lastRef != null  &&   lastRef.IsAnArray  &&  !(lastRef is ElementRef)) {
				SemErr(string.Format("{0} is an array and exactly one element must be given", lastRef.Name));
			}
		}
	}

	/// <summary>
	/// Resolves a field of a user-defined type. indexSeen is cleared so the selected field may take
	/// its own index. An unknown field swaps the variable for Variable.Default and leaves varref
	/// where it was.
	/// </summary>
	private void FieldExpression( ref VariableRef varref, ref bool indexSeen) {
		Expect(47);
		ChangeKeywordToIdentifier(lookahead);
		Expect(1);
		indexSeen = false;
		if (varref != null  &&   varref.IsUserDefined) {
			UserType ut = (UserType) varref.Type;
			TypeField field = ut.GetField(token.val);
			if (field == null) {
				SemErr(string.Format("{0} is not a field of {1}.", token.val, varref.Name));
				varref.Variable = Variable.Default;
			} else {
				varref.Qualifier = new FieldRef(field);
				varref = varref.Qualifier;
			}
		} else {
			SemErr(string.Format("{0} is not a user defined type.", (varref == null) ? "<UNKNOWN>" : varref.Name));
		}
	}

	/// <summary>
	/// Allows one index per reference: a second index in a row reports an error but is still parsed
	/// and attached. The ElementRef pairs the index with the variable of the reference it
	/// qualifies.
	/// </summary>
	private void ArrayExpression( ref VariableRef varref, ref bool indexSeen) {
		Expression index;
		Expect(9);
		if (varref != null  &&   !varref.IsAnArray) {
			SemErr(string.Format("{0} is not an array.", varref.Name));
		}
		if (indexSeen) {
			SemErr(string.Format("Only one array index may be specified."));
		}
		indexSeen = true;
		ArithmeticExpression(out index);
		if (varref != null) {
			varref.Qualifier = new ElementRef(index, varref.Variable);
			varref = varref.Qualifier;
		}
		Expect(10);
	}

	/// <summary>
	/// Error 4 is reported when the actual is missing, has no matching formal, for example when
	/// more actuals than formals are given, or has a type the formal cannot accept. Error 7 is
	/// reported when a by-reference formal receives something that is not a variable.
	/// </summary>
	private void OneActualParameter( Parameter formal, out Expression actual) {
		Expression(out actual);
		if (actual == null   ||   formal == null   ||   !formal.Type.CanAccept(actual.Type)) {
			SemErr(4);
		}
		if (formal != null  &&  actual != null  &&  !formal.IsByVal  &&  !actual.IsaVariable) {
			SemErr(7);
		}
	}

	/// <summary>
	/// Opens the body of a sub that must already be in _globalSyms. The extra Function test rejects
	/// function names here even when they also pass as a Procedure. On success, the procedure's
	/// symbol table and callable become current while the body is parsed.
	/// </summary>
	private void SubStatement() {
		Parameter formal = null;
		Procedure newProc = null;
		Expect(18);
		ChangeKeywordToIdentifier(lookahead);
		Expect(1);
		ISymbol sym = _globalSyms.Search(token.val);
		if (sym != null) {
			if (!(sym is Procedure)  ||  sym is Function) {
				SemErr(string.Format("{0} is not a declared procedure.", token.val));
			} else {
				newProc = (Procedure)sym;
				newProc.BeginDefinition();
				_localSyms = newProc.Symbols;
				_currentCallable = newProc;
				formal = newProc.FirstParameter;
			}
		} else {
			SemErr(string.Format("{0} is not a declared procedure (or anything else).", token.val));
		}
		// With no known procedure, ParameterDeclarationList gets null and the body goes into a
		// throwaway Block, so parsing can go on.
		if (lookahead.kind == 9) ParameterDeclarationList(newProc, formal, false);
		Block block = new Block();
		if (newProc != null) block = newProc.Block;
		try {
		Block( block);
		} catch (MBParserEndSubException) {
			block.Add(new ReturnStatement());
			_localSyms = _moduleSyms;	// restore symbol table
			_currentCallable = _mainSub;
		} catch (MBParserException) {
			SemErr("End Sub not found");
		}

	}

	/// <summary>
	/// Follows the same flow as SubStatement for a declared function. It adds a return type, which
	/// must be the same type object declared earlier and must not be user-defined. Here the
	/// parameter list is parsed unconditionally.
	/// </summary>
	private void FunctionStatement() {
		Parameter formal = null;
		Function newFunc = null;
		DataType returnType =  null;
		Expect(17);
		ChangeKeywordToIdentifier(lookahead);
		Expect(1);
		ISymbol sym = _globalSyms.Search(token.val);
		if (sym != null) {
			if (!(sym is Function)) {
				SemErr(string.Format("{0} is not a declared function.", token.val));
			} else {
				newFunc = (Function)sym;
				newFunc.BeginDefinition();
				_localSyms = newFunc.Symbols;
				_currentCallable = newFunc;
				formal = newFunc.FirstParameter;
			}
		} else {
			SemErr(string.Format("{0} is not a declared function (or anything else).", token.val));
		}
		ParameterDeclarationList(newFunc, formal, false);
		Type(out returnType);
		if (newFunc != null) {
			// The return type is compared by reference, so it must be the same type instance as
			// the declared type. A type that failed to parse was already reported and is not compared.
			if (returnType != null  &&  newFunc.Type != null  &&  returnType != newFunc.Type) {
				SemErr(string.Format("This return type, {0}, does not match the declared type of {1}.", returnType.Name, newFunc.Type.Name));
			}
			if (returnType != null  &&  returnType.IsUserDefined) {
				SemErr("A function return type cannot be a user defined type.");
			}
		}
		Block block = new Block();
		if (newFunc != null) block = newFunc.Block;
		try {
		Block(block);
		} catch (MBParserEndFunctionException) {
			block.Add(new ReturnStatement());
			_localSyms = _moduleSyms;	// restore symbol table
			_currentCallable = _mainSub;
		} catch (MBParserException) {
			SemErr("End Function not found");
		}
	}

	private void CallStatement( out Statement statement) {
		// Procedure.Default stands in when the name is unknown or is not a procedure, so a CallSub
		// node is still built. The bracketed argument list is optional here.
		Procedure proc = Procedure.Default;
		Expect(341);
		ChangeKeywordToIdentifier(lookahead);
		Expect(1);
		ISymbol sym = _globalSyms.Search(token.val);
		if (sym != null) {
			if (!(sym is Procedure)) {
				SemErr(string.Format("{0} is not a declared subroutine.", token.val));
			} else {
				proc = (Procedure)sym;
			}
		} else {
			SemErr(string.Format("{0} is not a declared subroutine (or anything else).", token.val));
		}
		CallSub call = proc.NewCallSub();
		if (lookahead.kind == 9) {
			Get();
			ActualParameters(proc, call.Actuals);
			Expect(10);
		}
		statement = call;
	}

	private void Assignment( out Statement statement) {
		Expect(1);
		statement = null;
		string name = token.val;
		// Kind 51 after the name makes it a label of the current callable; kinds 9, 26 or 47 start
		// an assignment target with optional field and index suffixes.
		if (lookahead.kind == 51) {
			Get();
			_currentCallable.Label(name);
		} else if (lookahead.kind == 9  || lookahead.kind == 26  ||  lookahead.kind == 47) {
			// When the current callable yields a return variable for this name, it is used before
			// the local symbol lookup.
			Variable v = _currentCallable.ReturnVariable(name);
			if (v == null) {
				// Variable.Default replaces an unknown or non-variable name, so the rest of the
				// statement is still parsed and checked.
				ISymbol sym = _localSyms.SearchAll(name);
				if (sym == null) {
					SemErr(string.Format("{0} is not a declared variable (or anything else).", name));
					v = Variable.Default;
				} else if (sym is Variable) {
					v = (Variable)sym;
				} else {
					SemErr(string.Format("{0} is not a declared variable.", name));
					v = Variable.Default;
				}
			}
			VariableRef varRef = v.NewReference();
			VariableExpression(varRef);
			// Whole arrays and whole user-type variables cannot be targets; a Qualifier means a
			// field or element was selected.
			if (varRef.IsAnArray  &&   varRef.Qualifier == null) {
				SemErr(string.Format("Cannot assign to array variable {0}.", varRef.Name));
			}
			if (varRef.IsUserDefined  &&   varRef.Qualifier == null) {
				SemErr(string.Format("Cannot assign to type variable {0}.", varRef.Name));
			}
			Expression value = null;
			Expect(26);
			Expression( out value );
			// A mismatch is reported only when the target cannot accept the value type and the
			// value cannot become the target type; either direction is enough to allow it.
			if (value != null  &&  value.Type != null  &&  varRef != null   &&   varRef.Type != null  &&   ! varRef.Type.CanAccept( value.Type )  &&   ! value.Type.CanBecome(varRef.Type))
			{
				SemErr(string.Format("Cannot assign {0} to {1}.", value.Type.Name, varRef.Type.Name));
			}
			statement = new Assignment( varRef, value );
		} else {
			Error(561);
		}
	}

	/// <summary>
	/// Each branch body is parsed by Block until an end-if exception, which is swallowed as the
	/// normal end; any other parser exception means the end was not found. Kind 344 introduces
	/// further condition branches and kind 345 the else branch.
	/// </summary>
	private void IfStatement( out Statement statement) {
		IfStatement ifStat = null;
		Expression expr = null;
		Expect(342);
		Expression( out expr );
		RequireCondition(expr);
		ifStat = new IfStatement(expr);
		Expect(343);
		try {
			Block( ifStat.ThenBlock );
		} catch (MBParserEndIfException) { 
		} catch (MBParserException) {
			SemErr("End If not found");
		
		}
		while (lookahead.kind == 344) {
			Get();
			Expression( out expr );
			RequireCondition(expr);
			IfBlock elseIf = new IfBlock(expr);
			Expect(343);
			try {
				Block( elseIf );
			} catch (MBParserEndIfException) {
			} catch (MBParserException) {
				SemErr("End If not found");
			
			}
			ifStat.Add(elseIf);

		}
		if (lookahead.kind == 345) {
			Get();
			try {
				Block( ifStat.ElseBlock );
			} catch (MBParserEndIfException) {
			} catch (MBParserException) {
				SemErr("End If not found");
			
			}
		}
		statement = ifStat;
	}

	/// <summary>
	/// Three forms follow the kind 346 token: a case form when kind 347 comes next, a loop with its
	/// condition first, or a loop whose condition comes after the closing kind 350 token.
	/// </summary>
	private void DoStatement( out Statement statement) {
		statement = null;
		Expression expr = null;
		Expect(346);
		if (lookahead.kind == 347) {
			Get();
			Expression( out expr );
			DoCase doCase = new DoCase(_currentCallable, expr);
			try {
				// Each later kind 347 token opens either a CaseBlock with one or more match
				// expressions, or, with kind 345, the default branch, which is parsed straight
				// into doCase. The list ends only when Block raises the end-case exception.
				while (lookahead.kind == 347) {
					Get();
					if (StartOf(7)) {
						Expression( out expr );
						CaseBlock comparisons = new CaseBlock(expr);
						doCase.Add(comparisons);
						while (lookahead.kind == 11) {
							Get();
							Expression( out expr );
							comparisons.Add(expr); 
						}
						Block( comparisons );
					} else if (lookahead.kind == 345) {
						Get();
						Block( doCase );
					} else {
						Error(562);
					}
				}
			} catch (MBParserEndCaseException) {
			} catch (MBParserException) {
				SemErr("END CASE not found");
			}
			statement = doCase;
		} else if (lookahead.kind == 348  ||  lookahead.kind == 349) {
			DoLoop doLoop = new DoLoop();
			doLoop.ConditionFirst = true; 
			// _currentDoLoop is saved and restored around the body, so statements inside see this
			// loop and any enclosing loop is current again afterwards. StartLineNumber is the line
			// of the opening kind 346 token, the last one consumed.
			DoLoop oldLoop = _currentDoLoop;
			doLoop.StartLineNumber = token.line;
			_currentDoLoop = doLoop;
			if (lookahead.kind == 348) {
				Get();
				doLoop.Until = true; 
			} else {
				Get();
				doLoop.While = true; 
			}
			Expression( out expr );
			RequireCondition(expr);
			doLoop.Condition = expr;
			_currentDoLoop = doLoop;
			Block(doLoop);
			_currentDoLoop = oldLoop;
			statement = doLoop;
			Expect(350);
		} else if (StartOf(8)) {
			DoLoop doLoop = new DoLoop();
			doLoop.ConditionLast = true; 
			DoLoop oldLoop = _currentDoLoop;
			doLoop.StartLineNumber = token.line;
			_currentDoLoop = doLoop;
			Block(doLoop);
			Expect(350);
			// EndLineNumber is the line of the closing kind 350 token, and an Until or While
			// condition must follow it.
			doLoop.EndLineNumber = token.line;
			_currentDoLoop = oldLoop;
			if (lookahead.kind == 348) {
				Get();
				doLoop.Until = true; 
			} else if (lookahead.kind == 349) {
				Get();
				doLoop.While = true; 
			} else {
				Error(563);
			}
			Expression( out expr );
			RequireCondition(expr);
			doLoop.Condition = expr;
			statement = doLoop;
		} else {
			Error(564);
		}
	}


}
}
