using System;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// MapBasic Variable.
	/// </summary>
	public abstract class Variable: ISymbol, IComparable
	{
		/// <summary>
		/// Dimension uses -1 for "not an array"; 0 is what IsAnArray sets, and larger values hold a
		/// given size.
		/// </summary>
		private bool byVal = false;
		private int dimension = -1;
		private string name;
		private DataType type;
		private Variable next;
		/// <summary>
		/// Order stays -1 until the variable is placed in the unit's variable array.
		/// </summary>
		private int order = -1;
		/// <summary>
		/// One shared untyped variable whose type is AnyType, created once in the static
		/// constructor.
		/// </summary>
		private static Variable defaultVariable;

		/// <summary>
		/// Indicates weather this variable is passed by value.
		/// </summary>
		public bool IsByVal{get{return byVal;}set{byVal=value;}}

		/// <summary>
		/// Returns the default variable.
		/// </summary>
		public static Variable Default{get{return defaultVariable;}}

		/// <summary>
		/// Получает или задает следующую переменную.
		/// </summary>
		public Variable Next{get{return next;}set{next=value;}}

		/// <summary>
		/// Variable name.
		/// </summary>
		public string Name{get{return name;}}
		/// <summary>
		/// Datatype of this variable.
		/// </summary>
		public DataType Type{get{return type;}set{type=value;}}
		/// <summary>
		/// True, if this is a UserType.
		/// </summary>
		public bool IsUserDefined{get{return Type is UserType;}}
		/// <summary>
		/// True, if this is an array variable.
		/// </summary>
		public bool IsAnArray{get{return (dimension != -1);}set{dimension = ((value)?(0):(-1));}}
		/// <summary>
		/// Variable order in the global array of all variables in the unit containing this variable.
		/// </summary>
		public int Order{get{return order;}set{order = value;}}
		/// <summary>
		/// Dimension of this variable.
		/// </summary>
		public int Dimension{get{return dimension;}set{dimension=value;}}

		/// <summary>
		/// Variable constructor.
		/// </summary>
		public Variable(string name)
		{
			this.name = name;
			order = -1;
			dimension = -1;
			byVal = false;
		}

		/// <summary>
		/// Create a new variable reference.
		/// </summary>
		/// <returns>VariableRef</returns>
		public abstract TeltaTro.MapBasic.Program.VariableRef NewReference();

		/// <summary>
		/// Variable constructor.
		/// </summary>
		public Variable(string name, bool byVal) : this(name)
		{
			this.byVal = byVal;
		}

		/// <summary>
		/// The second assignment replaces the first instance, so only the one created last is kept
		/// and typed.
		/// </summary>
		static Variable()
		{
			defaultVariable = new LocalVar("Default");
			defaultVariable = new LocalVar("Default");
			defaultVariable.Type = AnyType.Ref;
		}
		/// <summary>
		/// Compares names.
		/// </summary>
		public int CompareTo(object obj)
		{
			// Throws InvalidCastException if obj is not an ISymbol, and the comparison is
			// culture-sensitive and case-sensitive.
			string objName = ((ISymbol)obj).Name;
			return name.CompareTo(objName);
		}

		/// <summary>
		/// Переменовать символ.
		/// </summary>
		/// <param name="name"></param>
		public void Rename(String name)
		{
			// Only the stored name changes; any collection already sorted by name through
			// CompareTo is not re-sorted.
			this.name = name;
		}

		/// <summary>
		/// debugging.
		/// </summary>
		public override string ToString()
		{
			// Fixed-length strings show their length; other variables show the type name or
			// "(untyped)" when Type is null.
			if (Type is FixedStringType)
			{
				return String.Format("V: {0}({1,3}) {2,2} String*{3}", 
					Name, Dimension, Order, Type.Length);
			}
			else
			{
				return String.Format("V: {0}({1}) {2,2} {3}", 
					Name, Dimension, Order, (Type != null) ? Type.Name : "(untyped)");
			}
		}
	}

	/// <summary>
	/// Global variable.
	/// </summary>
	public class GlobalVar: Variable
	{
		public GlobalVar(string name): base(name) {}

		/// <summary>
		/// Create a new var reference.
		/// </summary>
		/// <returns></returns>
		public override TeltaTro.MapBasic.Program.VariableRef NewReference()
		{
			// The reference carries the current by-value flag, so changing IsByVal later does not
			// affect references already made.
			return new GlobalVarRef(this, IsByVal);
		}
	}
}
