using TeltaTro.MapBasic.Program;
namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// Subroutine declared in an external library. IsInternal is always false, which callers use
	/// when checking calls.
	/// </summary>
	public class ExternalSub : Symbols.DefinedSub
	{
		private Symbols.Library _lib;
		private int _alias;

		public Symbols.Library Lib
		{
			get {return _lib;}
		}

		public int Alias
		{
			get {return _alias;}
		}

		public override bool IsInternal  // Indicates whether this is defined internally or externally
		{								// to the module (used for error checking in call method).
			get { return false;}	 // The IsPublic property indicates whether it can be
		}								// accessed from outside the DLL.

		// Constructor: ExternalSub (Module module, string fctName, string libName, string aliasName)
		// Respnsibilities: 
		//		Create an external Sub based on passed info
		//		Queue up lib/alias records for Target Codegen
		public ExternalSub (Program.Module module, string fctName, string libName, string aliasName) : base(module, fctName)
		{
			// Gets the library record from the parse tree before registering the entry point.
			_lib = module.ParseTree.GetLibrary(libName);
			// Registers the alias, or the sub name when none is given, and keeps the index AddFcn
			// returns.
			_alias = _lib.AddFcn( (aliasName != null) ? aliasName : fctName);
		}
		// Constructor: ExternalSub (Module module, string fctName, string libName, int alias)
		// Respnsibilities: 
		//		Create an external Sub based on passed info
		public ExternalSub (Program.Module module, string fctName, string libName, int alias) : base(module, fctName)
		{
			// Index given by the caller; nothing is registered with the library, so it must
			// already exist there.
			this._alias = alias;
			_lib = module.ParseTree.GetLibrary(libName);
		}
		// Gen -- 
		// Responsibilites:
		// 	Instruct the code generator 
		//	to generate the proper code based on the current target
		public override void Gen(Targets.Target target)
		{
			// The cast picks the target's Callable overload, shared by every kind of callable.
			target.Gen((Callable)this);
		}
		// NewCallSub -- 
		// Resposibilties:	
		//	Create an instance of the function (Program.CallSub)
		//	The concept is that the symbol table should only contain ONE
		// instance of each function, etc.  The Parse Tree has several instances
		// of each CallXXX class wich should point to their shared Definition.
		public override Program.CallSub NewCallSub() { return new Program.CallExternalSub(this);}
	}
}
