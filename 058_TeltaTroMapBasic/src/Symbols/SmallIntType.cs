/*
 * Numeric data type kept as one shared instance. The static constructor builds it and Ref returns
 * it. Its rules accept a value from the logical type or itself, and allow a conversion to float,
 * integer, identifier or itself.
 */
namespace TeltaTro.MapBasic.Symbols
{
    public class SmallIntType : DataType
    {
        static private SmallIntType only;

        static public SmallIntType Ref
        {
            get { return only;}
        }

        static SmallIntType()
        {
            only = new SmallIntType();
        }

        private SmallIntType() : base("SmallInt")
        {
            isNumeric = true;
        }

        /// <summary>
        /// Example: a logical type or this same instance is accepted, while a float type returns
        /// false.
        /// </summary>
        public override bool CanAccept(DataType type)
        {
            return type is LogicalType || type == this;
        }

        public override bool CanBecome(DataType newType)
        {
            return (
				   newType is FloatType || 
				   newType is IntegerType ||
				   newType is IdentifierType ||
				   newType == this
				   );
        }
    }
}
