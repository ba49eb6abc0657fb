/*
 * Local variable that records a callable's parameter with its declared name, type, by-value flag
 * and array flag, and hands out LocalVarRef references.
 */
using System;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// Parameter to a function or program.
	/// Source for LocalVarRef.
	/// </summary>
	public class Parameter: LocalVar
	{
		private string declaredName;
		public string DeclaredName { get { return declaredName; } }
		
		public Parameter(string name, DataType type, bool byVal, bool isAnArray): base(name, byVal)
		{
			declaredName = name;
			Type = type;
			IsAnArray = isAnArray;
		}

		public override VariableRef NewReference() { return new LocalVarRef(this, IsByVal);	}

		public override string ToString()
		{
			// Fixed strings print their length after an asterisk in place of array brackets, so a
			// fixed-string array shows no "()"; the third column is always 1.
			if (Type is FixedStringType)
				return string.Format("   {0} {1}({2,3}) {3,2} {4}*{5}", IsByVal? "(val)": "(ref)", Name, 1, Order, Type.Name, Type.Length);
			return string.Format("   {0} {1}({2,3}) {3,2} {4}{5}", IsByVal? "(val)": "(ref)", Name, 1, Order, Type.Name, IsAnArray? "()": "");
		}
	}
}
