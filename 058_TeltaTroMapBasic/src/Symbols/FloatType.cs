/*
 * Single shared Float type, created by the static constructor and reached through Ref. It is
 * numeric and accepts small integer, integer, logical, identifier or float types.
 */
namespace TeltaTro.MapBasic.Symbols
{
	public class FloatType : DataType
	{
		private FloatType() : base("Float"){isNumeric = true;}
		override public bool CanAccept(DataType type)
		{
			return 	type is SmallIntType ||
					type is IntegerType ||
					type is LogicalType ||
					type is IdentifierType ||
					type == this;
		}
		private static FloatType only;
		public static FloatType Ref{get {return only;}}

		static FloatType()
		{
			only = new FloatType();
		}
	}
}
