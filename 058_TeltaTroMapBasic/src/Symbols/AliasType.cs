namespace TeltaTro.MapBasic.Symbols {
	/** Data type for the Alias type. */
	public class AliasType : DataType {

		/// <summary>
		/// Singleton, so the reference equality in the base class holds for Alias.
		/// </summary>
		public static AliasType Ref{
			get{ return only; }
			} //end Ref

		//Implementation
		private static AliasType only;

		static AliasType() {
			only = new AliasType();
			} //end static ctor

		private AliasType() : base( "Alias" ) {
			} //end

		/// <summary>
		/// Alias takes, and can become, String, Identifier or Alias values.
		/// </summary>
		public override bool CanAccept( DataType type ) {
		    return ( ( type is StringType ) || ( type is IdentifierType ) || ( type is AliasType ) );
			} //end

		public override bool CanBecome( DataType newType ) {
		    return ( ( newType is StringType ) || ( newType is IdentifierType ) || ( newType is AliasType ) );       
			} //end
		} //end AliasType
} //end namespace
