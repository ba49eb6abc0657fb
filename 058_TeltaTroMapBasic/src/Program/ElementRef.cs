/*
 * References one array element: the variable plus an index expression, with the by-value setting
 * copied from the variable.
 */
using System;
using TeltaTro.MapBasic.Targets;
namespace TeltaTro.MapBasic.Program
{
	public class ElementRef : VariableRef
	{
		private Expression _index = null;

		public Expression Index { set{_index = value;} get {return _index;} }

		public ElementRef(Expression index, Symbols.Variable var) : base(var, var.IsByVal) 
		{
			Index = index;
		}
		public override void Gen(Target target)
		{
			target.Gen(this);
		}

		/// <summary>
		/// Prints only the index in parentheses plus any qualifier text; for example, index 3 with
		/// no qualifier gives (3).
		/// </summary>
		public override string ToString()
		{
			return "(" + Index + ")" + ((Qualifier != null) ? Qualifier.ToString() : "");
		}
	}
}
