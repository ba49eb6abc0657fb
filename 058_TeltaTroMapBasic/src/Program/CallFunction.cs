using System;
using System.Text;

using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	public abstract class  CallFunction : Expression {
		// Private data
		private Function  _called;
		/// <summary>
		/// Calls to functions; the type is taken from the called function.
		/// </summary>
		private ActualParameterList  actuals = new ActualParameterList();
		private bool  _useRelativeOffset = true;

		// Public Properties
		public override String Name {
			get { return  _called.Name; }
		}
		public Function Function {
			get { return  _called; }
		}
		public ActualParameterList Actuals {
			get { return  actuals; }
		}
		public bool UseRelativeOffset {
			get { return  _useRelativeOffset; }
			set { _useRelativeOffset = value; }
		}

		// Constructors
		public CallFunction( Function  called ) : base( called.Type ) {
			_called = called;
		}

		// Operations

		public override DataType ResultDataType() {
			return  _called.Type;
		}
		/// <summary>
		/// Prints the call as name(a, b) with the arguments in order.
		/// </summary>
		public override String ToString() {
			StringBuilder  buffer = new StringBuilder( Name );

			buffer.Append( "(" );
			bool  first = true;
			foreach( Actual actual in actuals ) {
				if( first ) {
					buffer.Append( actual );
					first = false;
				} else {
					buffer.Append( ", " );
					buffer.Append( actual );
				}
			}
			buffer.Append( ")" );
			return  buffer.ToString();
		}
	}

	public class  CallDefinedFct : CallFunction {
		// Public Properties

		// Constructors
		public CallDefinedFct( DefinedFct  called ) : base( called ) {}

		// Operations

		public override void  Gen( Target target ) {
			target.Gen( this );
		}
	}
}
