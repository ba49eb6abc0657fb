using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	/*
	*	Defines the CallSub class
	*/

	public abstract class  CallSub : Statement {
		private Procedure  _called;
		private ActualParameterList  actuals = new ActualParameterList();
		private bool  _useRelativeOffset = true;
		public Procedure Procedure {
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
		public CallSub( Procedure  called ) {
			_called = called;
		}
	}

	public class  CallDefinedSub : CallSub {
		// Constructors
		public CallDefinedSub( DefinedSub  called ) : base( called ) {}

		// Operations

		public override void  Gen( Target  target ) {
			target.Gen( this );
		}
	}

	public class  CallExternalFct : CallFunction {
		// Constructors
		public CallExternalFct( ExternalFct  called ) : base( called ) {}

		// Operations

		public override void  Gen( Target  target ) {
			target.Gen( this );
		}
	}

	/*
	*	Defines the CallingClause class
	*/
	public class  CallingClause {
		private Expression  _handler;
		private Expression  _topic;
		private bool  _oleSeen = false;
		private bool  _ddeSeen = false;
		private Expression  _menuName;

		public Expression Handler {
			get {
				return  _handler;
			}

			set {
				_handler = value;
			}
		}

		public bool OleSeen {
			get {
				return  _oleSeen;
			}

			set {
				_oleSeen = value;
			}
		}

		public bool DdeSeen {
			get {
				return  _ddeSeen;
			}

			set {
				_ddeSeen = value;
			}
		}

		public Expression Topic {
			get {
				return  _topic;
			}

			set {
				_topic = value;
			}
		}

		public Expression MenuName {
			get {
				return  _menuName;
			}

			set {
				_menuName = value;
			}
		}

		// Constructors
		public CallingClause() {}

		public void  Gen( Target target ) {
			target.Gen( this );
		}
	}
}
