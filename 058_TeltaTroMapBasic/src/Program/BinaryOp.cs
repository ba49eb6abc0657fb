using System;
using System.Text;

using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program {

/** Node for a binary operator.
*/
public abstract class BinaryOp : Expression {

	//Consructors
	public BinaryOp( Expression lhs ) : base( ((lhs == null)? null: lhs.Type) ) {
		this.lhs = lhs;
		} //end ==

	/// <summary>
	/// RHS is assigned through the property so that ResultDataType runs once both operands are
	/// present.
	/// </summary>
	public BinaryOp( Expression lhs, Expression rhs ) : this( lhs ) {
		RHS = rhs;
		} //end ==
	//End of constructors


	//Public methods
	public void CheckLHS( IParser parser ) {
		// Checks nothing when there is no operand, when any type is allowed (null list), or when
		// the operand's type is unknown.
		if (( lhs != null )
		 && ( TypesForLHS != null )
		) {
			DataType dataTypeOfLHS = lhs.Type;
			if ( dataTypeOfLHS != null ) {
				// The operand passes if its type can become any listed type; the first match
				// returns at once.
				foreach ( DataType dataType in TypesForLHS ) {
					if ( dataTypeOfLHS.CanBecome( dataType ))
						return;
					}
				// Records the defect and reports it, but keeps the node so parsing can continue.
				NoteDefect();
				parser.SemErr( string.Format(
					"The {0} operator cannot be used with a left operand of type {1}.",
					Name, dataTypeOfLHS.Name ));
				}
			}
		} //end CheckLHS


	/// <summary>
	/// Mirrors CheckLHS for the right operand.
	/// </summary>
	public void CheckRHS( IParser parser ) {
		if( ( rhs != null )
		 && ( TypesForRHS != null )
		) {
			DataType dataTypeOfRHS = RHSType;
			if ( dataTypeOfRHS != null ) {
				foreach ( DataType dataType in TypesForRHS )
					if ( dataTypeOfRHS.CanBecome( dataType ))
						return;
				NoteDefect();
				parser.SemErr( string.Format(
					"The {0} operator cannot be used with a right operand of type {1}.",
					Name, dataTypeOfRHS.Name ));
				}
			}
		} //end CheckRHS

	/// <summary>
	/// For example "a + b"; a null operand appends nothing, so that side of the text is empty.
	/// </summary>
	public override string ToString() {
		StringBuilder b = new StringBuilder();

		b.Append( LHS );
		b.Append( " " );
		b.Append( Name );
		b.Append( " " );
		b.Append( RHS );
		return b.ToString();
		} //end
	//End of public methods


	//Accessors and mutators
	public Expression LHS {
		get{ return lhs; }
		} //end LHS

	/** RHS operand.  This implmentation also calls ResultDataType() to set a type. */
	public Expression RHS {
		get{ return rhs; }
		// Setting RHS also overwrites Type with ResultDataType().
		set{ rhs = value; Type = ResultDataType();}
		} //end RHS

	protected DataType LHSType{
		get{
			return ((LHS == null )? null: LHS.Type);
			} //end get
		} //end LHSType

	protected DataType RHSType{
		get{
			return ((RHS == null)? null: RHS.Type);
			} //end get
		} //end RHSType

	/// <summary>
	/// A null list means any left operand type is allowed.
	/// </summary>
	protected virtual DataType[] TypesForLHS{
		get{ return null; }
		} //end TypesForLHs

	/// <summary>
	/// A null list means any right operand type is allowed.
	/// </summary>
	protected virtual DataType[] TypesForRHS{
		get{ return null; }
		} //end TypesForRHs
		//End of accessors and mutators

	//Implementation
	private Expression lhs;
	private Expression rhs;
	} //end BinaryOp
} //end namespace
