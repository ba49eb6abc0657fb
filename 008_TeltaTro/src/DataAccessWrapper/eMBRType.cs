using TeltaTro.DataAccessWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.DataAccessWrapper
{
	public 		enum 	eMBRType
	{
		/// <summary>
		/// Numbering starts at 1, so zero is not a valid MBR type.
		/// </summary>
		MBR_ALTERNATE = 1,
		MBR_DEFAULT = 2,
		MBR_ENTIRE = 3
	}
}
