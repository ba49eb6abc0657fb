
namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// Class representing IntStr type.
	/// This is a pseudo type.  It does not exist in MapBasic proper.  It
	/// is a type used for Intellisense purposes only.
	/// </summary>
	/// 
	public class IntStrType : DataType
	{
        /// <summary>
        /// A single shared instance, compared by reference in the checks below.
        /// </summary>
        private static IntStrType only;
        /// <summary>
        /// Get reference to IntStr type
        /// </summary>
        public static IntStrType Ref 
        {
            get
            {
                return only;
            }
        }

        static IntStrType()
        {
            only = new IntStrType();

        }

		/// <summary>
		/// Constructor
		/// </summary>
        private IntStrType()
            : base("IntStr")
		{
			// Flagged numeric, so Numeric and NumStr accept it.
			isNumeric = true;
		}

		/// <summary>
		/// A IntStr can accept (set) any other numeric type.
		/// </summary>
		/// <param name="type">Data type to set (move into)</param>
		/// <returns>True if type can be moved into this type in a statement.</returns>
		public override bool CanAccept(DataType type)
		{
			// Wider than CanBecome: logical and small integer can go in.
			return type is IntegerType || type is LogicalType || type is SmallIntType || type is StringType || type == this;
		}
		/// <summary>
		/// A IntStr can become (be set to) any numeric type
		/// </summary>
		/// <param name="type">Data type to set</param>
		/// <returns>True if this type can become (be set to) that type in a statement.</returns>
		public override bool CanBecome(DataType type)
		{
			// Narrower than CanAccept: it can only become integer, string or itself. For example,
			// SmallInt is accepted but refused as a target.
			return type is IntegerType || type is StringType || type == this;
		}
	}
}
