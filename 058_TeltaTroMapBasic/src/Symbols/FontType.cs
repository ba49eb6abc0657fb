/*
 * Single shared Font type instance, created once and reached through Ref.
 */
namespace TeltaTro.MapBasic.Symbols
{
	public class FontType : DataType
	{
		private FontType() : base("Font"){}
		private static FontType only;
		public static FontType Ref{get{return only;}}

		static FontType()
		{
			only = new FontType();
		}
	}
}
