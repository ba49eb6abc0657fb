/*
 * A single shared Date type, created by the static constructor and reached through Ref. Its
 * conversion rules allow strings, integers and itself in both directions.
 */
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Symbols
{
	public class DateType : DataType
	{
		private static DateType only;

		public static DateType Ref
		{
			get
			{
				return only;
			}
		}
		
		static DateType()
		{
			only = new DateType();
		}
		
		private DateType() : base("Date")
		{
		}

		public override bool CanAccept(DataType type)
		{
			// A reference comparison is enough because the private constructor allows only the one
			// instance. A null argument yields false.
			return (type is StringType || type is IntegerType || type == this);
		}

		public override bool CanBecome(DataType type)
		{
			return (type is StringType || type is IntegerType || type == this);
		}
	}
}
