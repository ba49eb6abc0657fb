using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	public class  CallInternalFct : CallFunction {
		// Public Properties
		public short Number {
			get {
				return  ((TeltaTro.MapBasic.Symbols.InternalFct)Function).Number;
			}
		}
		public bool RequiresCoordSys {
			get {
				return  ((TeltaTro.MapBasic.Symbols.InternalFct)Function).RequiresCoordSys;
			}
		}

		// Constructors
		public CallInternalFct( TeltaTro.MapBasic.Symbols.InternalFct  called ) : base( called ) {}

		// Operations

		public override void  Gen( Target  target ) {
			target.Gen( this );
		}
	}
}
