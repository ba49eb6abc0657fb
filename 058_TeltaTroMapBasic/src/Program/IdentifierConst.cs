using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Identifier constant or enumeration.
	/// </summary>
	public class IdentifierConst: Expression
	{
		/// <summary>
		/// Starts empty so Value and Name never return null unless the constructor receives null.
		/// </summary>
		private string _identifierValue = "";
		/// <summary>
		/// Optional qualifier placed before the identifier; null when there is none.
		/// </summary>
		private Expression _qualifier;

		/// <summary>
		/// Identifier value.
		/// </summary>
		public string Value{get{return _identifierValue;}}
		/// <summary>
		/// Expression name.
		/// </summary>
		public override string Name{get {return _identifierValue;}}
		/// <summary>
		/// Qualifier expression.
		/// </summary>
		public Expression Qualifier{get{return _qualifier;}set{_qualifier=value;}}

		/// <summary>
		/// Create a new const expression expression.
		/// </summary>
		/// <param name="identifierValue"></param>
		public IdentifierConst(string identifierValue) : base(IdentifierType.Ref)
		{
			// The name and the value are the same string.
			_identifierValue = identifierValue;
		}

		/// <summary>
		/// Generate this const.
		/// </summary>
		/// <param name="target"></param>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

		/// <summary>
		/// Return the "rolled up" data type of this expression.
		/// </summary>
		/// <returns></returns>
		public override DataType ResultDataType()
		{
			// Always the shared identifier type, whatever the qualifier holds.
			return IdentifierType.Ref;
		}

		/// <summary>
		/// Output text for debugging.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			buffer.Append(Value);

			return buffer.ToString();
		}
	}
}
namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// IdentifierType.
	/// </summary>
	public class IdentifierType: DataType
	{
		/// <summary>
		/// Single shared instance, so a type check may use either "is" or reference equality.
		/// </summary>
		private static IdentifierType _only;
		/// <summary>
		/// Reference to the single instance.
		/// </summary>
		public static IdentifierType Ref {get{return _only;}}

		static IdentifierType()
		{
			_only = new IdentifierType();
		}

		/// <summary>
		/// The private constructor keeps Ref as the only instance.
		/// </summary>
		private IdentifierType(): base("Identifier") 
		{
		}

		/// <summary>
		/// Can this data type accept the argument type?
		/// </summary>
		public override bool CanAccept(DataType type)
		{
			// Accepts strings as well as identifiers, so a string expression may stand wherever an
			// identifier is expected.
			return ((type is StringType) || (type is IdentifierType));
		}

		/// <summary>
		/// Can this type, become the argument type?
		/// </summary>
		public override bool CanBecome(DataType newType) 
		{ 
			// Converts to any type without restriction.
			return true; 
		}		
	}
}
