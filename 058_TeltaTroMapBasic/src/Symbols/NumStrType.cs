
namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// Class representing NumStr type.
	/// This is a pseudo type.  It does not exist in MapBasic proper.  It
	/// is a type used for Intellisense purposes only.
	/// </summary>
	/// 
	public class NumStrType : DataType
	{
        /// <summary>
        /// A single shared instance, so the type == this checks below match by reference.
        /// </summary>
        private static NumStrType only;
        /// <summary>
        /// Get reference to NumStr type
        /// </summary>
        public static NumStrType Ref 
        {
            get
            {
                return only;
            }
        }

        static NumStrType()
        {
            only = new NumStrType();

        }

		/// <summary>
		/// Constructor
		/// </summary>
        private NumStrType()
            : base("NumStr")
		{
			// Flagged numeric even though it also allows strings, so a Numeric slot accepts it.
			isNumeric = true;
		}

		/// <summary>
		/// A NumStr can accept (set) any other numeric type.
		/// </summary>
		/// <param name="type">Data type to set (move into)</param>
		/// <returns>True if type can be moved into this type in a statement.</returns>
		public override bool CanAccept(DataType type)
		{
			// Strings pass even though they are not numeric. The identity check lets NumStr accept
			// itself, as would any other numeric type.
			return type.IsNumeric || type is StringType || type == this;

		}
		/// <summary>
		/// A NumStr can become (be set to) any numeric type
		/// </summary>
		/// <param name="type">Data type to set</param>
		/// <returns>True if this type can become (be set to) that type in a statement.</returns>
		public override bool CanBecome(DataType type)
		{
			// Same set as CanAccept, so the relation is symmetric.
			return type.IsNumeric || type is StringType || type == this;
		}
	}
}
