
namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// Class representing Numeric type.
	/// This is a pseudo type.  It does not exist in MapBasic proper.  It
	/// is a type used for Intellisense purposes only.
	/// </summary>
	/// 
	public class NumericType : DataType
	{
		/// <summary>
		/// A single shared instance. Code can compare against Ref by reference because the private
		/// constructor stops any other instance from being made.
		/// </summary>
		private static NumericType only;
		/// <summary>
		/// Get reference to Numeric type
		/// </summary>
        public static NumericType Ref 
        {
            get
            {
                return only;
            }
        }

        /// <summary>
        /// The static constructor runs before Ref is first used, so Ref is never null.
        /// </summary>
        static NumericType()
        {
            only = new NumericType();

        }

		/// <summary>
		/// Constructor
		/// </summary>
        private NumericType()
            : base("Numeric")
		{
			// Marks this type numeric, so other numeric pseudo types accept it through their
			// IsNumeric checks.
			isNumeric = true;
		}
		/// <summary>
		/// A Numeric can accept (set) any other numeric type.
		/// </summary>
		/// <param name="type">Data type to set (move into)</param>
		/// <returns>True if type can be moved into this type in a statement.</returns>
		public override bool CanAccept(DataType type)
		{
			// Any type whose IsNumeric flag is set passes, including the numeric pseudo types such
			// as NumStr. A null type throws.
			return type.IsNumeric;
		}
		/// <summary>
		/// A Numeric can become (be set to) any other numeric type.
		/// </summary>
		/// <param name="type">Data type to set</param>
		/// <returns>True if this type can become (be set to) that type in a statement.</returns>
		public override bool CanBecome(DataType type)
		{
			return type.IsNumeric;
		}
	}
}
