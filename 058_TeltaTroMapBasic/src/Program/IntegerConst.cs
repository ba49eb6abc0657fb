using System;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Integer const.
	/// </summary>
	public class IntegerConst: Expression
	{
		private int integerValue = 0;
		private bool isHex = false;

		/// <summary>
		/// Integer value.
		/// </summary>
		public int Value{get{return integerValue;}}
		/// <summary>
		/// Expression name.
		/// </summary>
		public override string Name
		{
			get {return integerValue.ToString();}
		}

		/// <summary>
		/// Create a new const expression expression.
		/// </summary>
		/// <param name="integerValue"></param>
		public IntegerConst(int integerValue): this(integerValue, false)
		{}

		/// <summary>
		/// The base type is Integer, and then the narrowest fitting type is picked: 0 and 1 become
		/// Logical, for example 5 becomes SmallInt, and 40000 becomes Integer because it is greater
		/// than 32767.
		/// </summary>
		public IntegerConst(int integerValue, bool isHex): base(IntegerType.Ref)
		{
			this.integerValue = integerValue;
			// isHex is stored but not read in this class.
			this.isHex = isHex;
			if(Value == 0 || Value == 1)
				this.Type = LogicalType.Ref;
			else if(Value > Int16.MaxValue || Value < Int16.MinValue)
				this.Type = IntegerType.Ref;
			else
				this.Type = SmallIntType.Ref;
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
			// Returns the narrowed type chosen in the constructor, not always Integer.
			return Type;
		}

		/// <summary>
		/// Output text for debugging.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			// Always decimal digits, even when the literal was written in hex.
			buffer.Append(integerValue.ToString());

			return buffer.ToString();
		}
	}
}
namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// 4 byte signed integer type.
	/// </summary>
	public class IntegerType: DataType
	{
		private static IntegerType only;

		/// <summary>
		/// The single shared Integer type instance.
		/// </summary>
		public static IntegerType Ref {get{return only;}}

		static IntegerType()
		{
			only = new IntegerType();
		}

		private IntegerType(): base("Integer") 
		{
			// Marks the type as numeric in the base class.
			isNumeric = true;
		}

		/// <summary>
		/// Can this data type accept the argument type?
		/// </summary>
		public override bool CanAccept(DataType type)
		{
			// Accepts the narrower integer types and identifiers, so a constant narrowed to
			// SmallInt or Logical can still be assigned to Integer.
			return ((type is SmallIntType)
				|| (type is LogicalType)
				|| (type is IdentifierType)
				|| (type == this));
		}

		/// <summary>
		/// Can this type, become the argument type?
		/// </summary>
		public override bool CanBecome(DataType newType) 
		{ 
			// May widen to Float or narrow to Logical, but cannot become SmallInt.
			return ((newType is FloatType)
				|| (newType is LogicalType) 
				|| (newType == this));
		}
	}
}
