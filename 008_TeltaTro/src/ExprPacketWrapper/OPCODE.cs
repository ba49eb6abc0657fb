using System;

using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.ExprPacketWrapper
{
	/// <summary>
	/// Enum for parser operator related codes.
	/// </summary>
	public		enum OPCODE : byte
	{
		/// <summary>
		/// Byte-sized parser codes, starting at 10. They must stay within 0 to 255 and keep these
		/// values.
		/// </summary>
		tok_div						= 10,
		tok_mod						= 11,
		tok_plus					= 12,
		tok_minus					= 13,
		tok_times					= 14,
		tok_divide					= 15,
		tok_neg						= 16,
		tok_or						= 17,
		tok_and						= 18,
		tok_not						= 19,
		tok_equ						= 20,
		tok_notequ					= 21,
		tok_lessequ					= 22,
		tok_greatequ				= 23,
		tok_less					= 24,
		tok_great					= 25,
		tok_between					= 26,
		tok_any						= 27,
		tok_all						= 28,
		tok_in						= 29,
		tok_exponent				= 30,
		tok_within					= 31,
		tok_contains				= 32,
		tok_intersects				= 33,
		tok_contains_entire			= 34,
		tok_entirely_within			= 35,
		tok_like					= 36
	}
}
