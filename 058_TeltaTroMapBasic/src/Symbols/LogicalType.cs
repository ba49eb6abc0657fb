/*
 * Singleton data type named "Logical" and marked numeric. It is created once in the static
 * constructor and reached through Ref.
 */
namespace TeltaTro.MapBasic.Symbols
{
	public class LogicalType:DataType
	{
		private static LogicalType only;
		public static LogicalType Ref{get{return only;}}
		static LogicalType()
		{
			only = new LogicalType();
		}
		private LogicalType():base("Logical")
		{
			isNumeric = true;
		}
		#region DataType Members

		/// <summary>
		/// Accepts float, integer, small-int and identifier types, or itself. CanBecome lists the
		/// same numeric types but not IdentifierType.
		/// </summary>
		public override bool CanAccept(DataType type)
		{
			return (
				type is FloatType ||
				type is IntegerType ||
				type is SmallIntType ||
				type is IdentifierType || 
				type == this);
		}

		public override bool CanBecome(DataType newType)
		{
			return (
				newType is FloatType ||
				newType is SmallIntType ||
				newType is IntegerType ||
				newType is SmallIntType ||
				newType == this);
		}

		#endregion
	}
}
