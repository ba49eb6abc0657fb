
namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// Class representing LogSmlStr type.
	/// This is a pseudo type.  It does not exist in MapBasic proper.  It
	/// is a type used for Intellisense purposes only.
	/// </summary>
	/// 
	public class LogSmlStrType : DataType
	{
        /// <summary>
        /// A single shared instance, compared by reference in the checks below.
        /// </summary>
        private static LogSmlStrType only;
        /// <summary>
        /// Get reference to LogSmlStr type
        /// </summary>
        public static LogSmlStrType Ref 
        {
            get
            {
                return only;
            }
        }

        static LogSmlStrType()
        {
            only = new LogSmlStrType();

        }

		/// <summary>
		/// Constructor
		/// </summary>
        private LogSmlStrType()
            : base("LogSmlStr")
		{
			// Flagged numeric, so it passes other types' IsNumeric checks.
			isNumeric = true;
		}

		/// <summary>
		/// A LogSmlStr can accept (set) any other numeric type.
		/// </summary>
		/// <param name="type">Data type to set (move into)</param>
		/// <returns>True if type can be moved into this type in a statement.</returns>
		public override bool CanAccept(DataType type)
		{
			// Accepts only logical, small integer or string.
			return type is LogicalType || type is SmallIntType || type is StringType || type == this;
		}
		/// <summary>
		/// A LogSmlStr can become (be set to) any numeric type
		/// </summary>
		/// <param name="type">Data type to set</param>
		/// <returns>True if this type can become (be set to) that type in a statement.</returns>
		public override bool CanBecome(DataType type)
		{
			// Wider than CanAccept: it can also become float or integer. The two directions are
			// not symmetric.
			return  type is FloatType || type is IntegerType || type is LogicalType || type is SmallIntType || type is StringType || type == this;
		}
	}
}
