using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
/** Node for the MapBasic Create Map "Affine" clause. */
public class AffineClause {

	//The constructor
	public AffineClause() {
		// Each coefficient is null until the parser sets it.
		_unitname = null;
		_a = null;
		_b = null;
		_c = null;
		_d = null;
		_e = null;
		_f = null;
		} //end ==
	//End of the constructor

	//Public methods
	public void Gen( Target target ) {
		target.Gen( this );
		} //end Gen
	//End of public methods

	//Accessors and mutators
	public Expression Unitname {
		get{ return _unitname; }
		set{ _unitname = value; }
		} //end Unitname

	public Expression A {
		get{ return _a; }
		set{ _a = value; }
		} //end A

	public Expression B {
		get{ return _b; }
		set{ _b = value; }
		} //end B

	public Expression C {
		get{ return _c; }
		set{ _c = value; }
		} //end C

	public Expression D {
		get{ return _d; }
		set{ _d = value; }
		} //end D

	public Expression E {
		get{ return _e; }
		set{ _e = value; }
		} //end E

	public Expression F {
		get{ return _f; }
		set{ _f = value; }
		} //end F
		//End of accessors and mutators

	//Implementation
	private Expression _unitname;
	private Expression _a;
	private Expression _b;
	private Expression _c;
	private Expression _d;
	private Expression _e;
	private Expression _f;
	} //end AffineClause
} //end namespace
