using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// Call to a sub that is declared external.
	/// </summary>
	public class  CallExternalSub : CallSub {
		// Constructors
		public CallExternalSub( ExternalSub  called ) : base( called ) {}

		// Operations

		public override void  Gen( Target  target ) {
			target.Gen( this );
		}
	}
}
