using System;

using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program {
/** Node for an actual parameter. */
public class Actual {
	/// <summary>
	/// Next is left null; ActualParameterList links the nodes.
	/// </summary>
	public Actual( Expression expr, bool isByVal ) {
		this.expr = expr;
        _isByVal = isByVal;
	} //end ==
	public Actual Next {
		get{ return next; }
		set{ next = value; }
		} //end Next

	public Expression Expr {
		get{ return expr; }
		} //end Expr

	public DataType Type {
		// Reads the expression's type on each call, so a later change to the expression's type
		// shows here; throws if expr is null.
		get{ return expr.Type; }
		} //end Type

    public bool IsByVal
    {
        get { return _isByVal; }
    }
	/// <summary>
	/// Prints only the expression, not the by-value marker.
	/// </summary>
	public override string ToString() {
		return Expr.ToString();
		} //end ToString

	//Implementation
	private Actual next = null;
    private Expression expr;
    private bool _isByVal;
	} //end Actual
} //end namespace
