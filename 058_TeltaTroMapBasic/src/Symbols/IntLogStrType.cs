
namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// Class representing IntLogStr type.
	/// This is a pseudo type.  It does not exist in MapBasic proper.  It
	/// is a type used for Intellisense purposes only.
	/// </summary>
	/// 
	public class IntLogStrType : DataType
	{
        /// <summary>
        /// A single shared instance, compared by reference in the checks below.
        /// </summary>
        private static IntLogStrType only;
        /// <summary>
        /// Get reference to IntLogStr type
        /// </summary>
        public static IntLogStrType Ref 
        {
            get
            {
                return only;
            }
        }

        static IntLogStrType()
        {
            only = new IntLogStrType();

        }

		/// <summary>
		/// Constructor
		/// </summary>
        private IntLogStrType()
            : base("IntLogStr")
		{
			// Flagged numeric, so it passes other types' IsNumeric checks.
			isNumeric = true;
		}

		/// <summary>
		/// A IntLogStr can accept (set) any other numeric type.
		/// </summary>
		/// <param name="type">Data type to set (move into)</param>
		/// <returns>True if type can be moved into this type in a statement.</returns>
		public override bool CanAccept(DataType type)
		{
			// Allows integer, logical or string. Float is refused.
			return type is IntegerType || type is LogicalType || type is StringType || type == this;
		}
		/// <summary>
		/// A IntLogStr can become (be set to) any numeric type
		/// </summary>
		/// <param name="type">Data type to set</param>
		/// <returns>True if this type can become (be set to) that type in a statement.</returns>
		public override bool CanBecome(DataType type)
		{
			// Identical to CanAccept, so the rule is symmetric.
			return type is IntegerType || type is LogicalType || type is StringType || type == this;
		}
	}
}
