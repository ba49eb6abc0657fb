namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// Class representing FloLogStr type.
	/// This is a pseudo type.  It does not exist in MapBasic proper.  It
	/// is a type used for Intellisense purposes only.
	/// </summary>
	/// 
	public class FloLogStrType : DataType
	{
        /// <summary>
        /// A single shared instance, compared by reference in the checks below.
        /// </summary>
        private static FloLogStrType only;
        /// <summary>
        /// Get reference to FloLogStr type
        /// </summary>
        public static FloLogStrType Ref 
        {
            get
            {
                return only;
            }
        }

        static FloLogStrType()
        {
            only = new FloLogStrType();

        }

		/// <summary>
		/// Constructor
		/// </summary>
        private FloLogStrType()
            : base("FloLogStr")
		{
			// Flagged numeric, so it also passes any IsNumeric check made by other types such as
			// Numeric.
			isNumeric = true;
		}

		/// <summary>
		/// A FloLogStr can accept (set) any other numeric type.
		/// </summary>
		/// <param name="type">Data type to set (move into)</param>
		/// <returns>True if type can be moved into this type in a statement.</returns>
		public override bool CanAccept(DataType type)
		{
			// Only the float, logical and string kinds are listed. Integer is refused here even
			// though this type is itself flagged numeric.
			return type is FloatType || type is LogicalType || type is StringType || type == this;
		}
		/// <summary>
		/// A FloLogStr can become (be set to) any numeric type
		/// </summary>
		/// <param name="type">Data type to set</param>
		/// <returns>True if this type can become (be set to) that type in a statement.</returns>
		public override bool CanBecome(DataType type)
		{
			// Same members as CanAccept in a different order, so the relation is symmetric.
			return type is LogicalType || type is FloatType || type is StringType || type == this;
		}
	}
}
