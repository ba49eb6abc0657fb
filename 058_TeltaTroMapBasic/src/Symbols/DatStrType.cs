namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// Class representing DateStr type.
	/// This is a pseudo type.  It does not exist in MapBasic proper.  It
	/// is a type used for Intellisense purposes only.
	/// </summary>
	/// 
	public class DatStrType : DataType
	{
        /// <summary>
        /// A single shared instance, so type == this works as an identity test.
        /// </summary>
        private static DatStrType only;
        /// <summary>
        /// Get reference to DatStr type
        /// </summary>
        public static DatStrType Ref 
        {
            get
            {
                return only;
            }
        }

        static DatStrType()
        {
            // Runs before Ref is first read, so Ref never returns null.
            only = new DatStrType();

        }

		/// <summary>
		/// Constructor
		/// </summary>
        private DatStrType()
            : base("DatStr")
		{
		}

		/// <summary>
		/// A DatStr can accept (set) a date or string type.
		/// </summary>
		/// <param name="type">Data type to set (move into)</param>
		/// <returns>True if type can be moved into this type in a statement.</returns>
		public override bool CanAccept(DataType type)
		{
			// DatStr is not flagged numeric, so numeric types are refused even though a date or a
			// string is allowed.
			return (type is DateType || type is StringType || type == this);
		}
		/// <summary>
		/// A DatStr can become (be set to) a date or string type
		/// </summary>
		/// <param name="type">Data type to set</param>
		/// <returns>True if this type can become (be set to) that type in a statement.</returns>
		public override bool CanBecome(DataType type)
		{
			// Same set as CanAccept, only written in a different order, so the rule is symmetric.
			return (type is StringType || type is DateType || type == this);
		}
	}
}
