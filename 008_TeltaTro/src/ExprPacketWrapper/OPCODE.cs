/*
 * Gives each expression operator a one-byte code, with a second set of MB_ names that share the
 * same values.
 */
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
		/// The tok_ codes run without gaps from 10 to 36, and because the type is byte-backed any
		/// new code must stay within 0 to 255.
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
		tok_like					= 36,
		// Names by which the engine API and other parts call these values (aliases).
		MB_ADD = tok_plus,
		/// <summary>
		/// Each MB_ name copies a tok_ value, so MB_SUB is 13 like tok_minus, and ToString on 13
		/// may give either name.
		/// </summary>
		MB_SUB = tok_minus,
		MB_MUL = tok_times,
		MB_DIV = tok_divide,
		/// <summary>
		/// The integer division code tok_div (10) backs MB_INTDIV, while tok_divide (15) backs
		/// MB_DIV.
		/// </summary>
		MB_INTDIV = tok_div,
		MB_MOD = tok_mod,
		MB_EXP = tok_exponent,
		MB_NEG = tok_neg,
		MB_AND = tok_and,
		MB_OR = tok_or,
		MB_NOT = tok_not,
		MB_EQU = tok_equ,
		MB_NEQ = tok_notequ,
		MB_LT = tok_less,
		MB_LTE = tok_lessequ,
		MB_GT = tok_great,
		MB_GTE = tok_greatequ,
		MB_BETWEEN = tok_between,
		MB_LIKE = tok_like,
		MB_WITHIN = tok_within,
		MB_CONTAINS = tok_contains,
		MB_INTERSECTS = tok_intersects,
		MB_CONTAINSENTIRE = tok_contains_entire,
		MB_ENTIRELYWITHIN = tok_entirely_within,
	}
}
