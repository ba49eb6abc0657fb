namespace TeltaTro.MapBasic.Symbols
{
	/// <summary>
	/// Summary description for PenType.
	/// </summary>
	public class PenType : DataType
	{
		/// <summary>
		/// Single shared instance; the private constructor means Ref is the only way to get one.
		/// </summary>
		private static PenType only;
		public static PenType Ref {get {return only;}}

		static PenType()
		{
			only = new PenType();
		}
		private PenType() : base("Pen") {}
	}
}
