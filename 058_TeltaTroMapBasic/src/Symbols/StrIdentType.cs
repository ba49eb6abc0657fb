
namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// Class representing StrTab type.
	/// This is a pseudo type.  It does not exist in MapBasic proper.  It
	/// is a type used for Intellisense purposes only.
	/// </summary>
	/// 
	public class StrIdentType : DataType
	{
        /// <summary>
        /// A single shared instance. Note that the name given to the base is "StrTab", not the
        /// class name.
        /// </summary>
        private static StrIdentType only;
        /// <summary>
        /// Get reference to StrTab type
        /// </summary>
        public static StrIdentType Ref 
        {
            get
            {
                return only;
            }
        }

        static StrIdentType()
        {
            only = new StrIdentType();

        }

		/// <summary>
		/// Constructor
		/// </summary>
        private StrIdentType()
            : base("StrTab")
		{
		}

		/// <summary>
		/// A StrIdent can accept (set) a string or identifier type.
		/// </summary>
		/// <param name="type">Data type to set (move into)</param>
		/// <returns>True if type can be moved into this type in a statement.</returns>
		public override bool CanAccept(DataType type)
		{
			// Allows only string, identifier or itself, the same set as CharType but with the self
			// check added.
			return type is StringType || type is IdentifierType || type == this;
		}
		/// <summary>
		/// A StrIdent can become (be set to) a string or identifier type
		/// </summary>
		/// <param name="type">Data type to set</param>
		/// <returns>True if this type can become (be set to) that type in a statement.</returns>
		public override bool CanBecome(DataType type)
		{
			return type is StringType || type is IdentifierType || type == this;
		}
	}
}
