
namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// Class representing FloIntStr type.
	/// This is a pseudo type.  It does not exist in MapBasic proper.  It
	/// is a type used for Intellisense purposes only.
	/// </summary>
	/// 
	public class FloIntStrType : DataType
	{
        /// <summary>
        /// A single shared instance, compared by reference in the checks below.
        /// </summary>
        private static FloIntStrType only;
        /// <summary>
        /// Get reference to FloIntStr type
        /// </summary>
        public static FloIntStrType Ref 
        {
            get
            {
                return only;
            }
        }

        static FloIntStrType()
        {
            only = new FloIntStrType();

        }

		/// <summary>
		/// Constructor
		/// </summary>
        private FloIntStrType()
            : base("FloIntStr")
		{
			// Flagged numeric, so Numeric and NumStr accept it.
			isNumeric = true;
		}

		/// <summary>
		/// A FloIntStr can accept (set) any other numeric type.
		/// </summary>
		/// <param name="type">Data type to set (move into)</param>
		/// <returns>True if type can be moved into this type in a statement.</returns>
		public override bool CanAccept(DataType type)
		{
			// Allows float, integer or string. Logical is refused.
			return type is FloatType || type is IntegerType || type is StringType || type == this;
		}
		/// <summary>
		/// A FloIntStr can become (be set to) any numeric type
		/// </summary>
		/// <param name="type">Data type to set</param>
		/// <returns>True if this type can become (be set to) that type in a statement.</returns>
		public override bool CanBecome(DataType type)
		{
			// Same set as CanAccept, so assignment works the same way in both directions.
			return type is StringType || type is IntegerType || type is FloatType || type == this;
		}
	}
}
