namespace TeltaTro.MapBasic.Symbols
{
	using System;
	using System.Collections;
	using System.Text;
	using Program;

	/// <summary>
	/// Procedure is the base class for all procedure objects (internal and external).
	/// </summary>
	public abstract class Procedure : Callable
	{
		/// <summary>
		/// Created once when Procedure's statics initialize; Default always returns this same
		/// instance.
		/// </summary>
		static Procedure defaultProcedure = new DefinedSub ("Default");
		
		/// <summary>
		/// There is a single default procedure (DefinedSub) that is the parent for all callable objects
		/// </summary>
		public static Procedure Default {get {return defaultProcedure;}}

		/// <summary>
		/// constructor
		/// </summary>
		public Procedure (string name) : base (name) { }
		/// <summary>
		/// constructor
		/// </summary>
		public Procedure (Module module, string name) : base (module, name) { }

		/// <summary>
		/// constructs a CallSub node for this procedure
		/// </summary>
		public abstract CallSub NewCallSub();

		/// <summary>
		/// prints a printable form of this node for debugging
		/// </summary>
		public override string ToString()
		{
			// Builds the argument list: parameters a and b give "P: Name(a, b)", and none gives
			// "P: Name()".
			StringBuilder parameterNames = new StringBuilder("");
			Parameter param = FirstParameter;
			if (param != null) 
			{
				parameterNames.Append(param.Name);
				// Casting assumes every Next is a Parameter; anything else throws
				// InvalidCastException.
				param = (Parameter) param.Next;
				while (param != null)
				{
					parameterNames.Append(", " + param.Name);
					param = (Parameter) param.Next;
				}
			}
			StringBuilder s = new StringBuilder(String.Format("P: {0}({1})", Name, parameterNames));

			param = FirstParameter;
			while (param!= null)
			{
				s.AppendFormat(Environment.NewLine + "{0}", param.ToString());
				param = (Parameter) param.Next;
			}
			
			// Label keys are appended with no separator between them.
			foreach (DictionaryEntry kvp in labels)
				s.Append(kvp.Key);
			
			return s.ToString();
		}
	}
}
namespace TeltaTro.MapBasic.Symbols
{
	using System;
	using TeltaTro.MapBasic.Program;
	using TeltaTro.MapBasic.Targets;

	public class DefinedSub : Procedure
	{
		override public bool IsInternal {get {return true;}}

		public DefinedSub (string name) : base (name) { }
		public DefinedSub (Module module, string name) : base (module, name) { }
		
		/// <summary>
		/// The cast selects the target's Callable overload rather than one for DefinedSub.
		/// </summary>
		public override void Gen(Targets.Target target) {target.Gen((Callable) this);}
		public override CallSub NewCallSub() {return new CallDefinedSub(this);}
	}
}
