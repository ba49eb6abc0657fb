/*
 * Contract for named symbols that have a settable Order and can be compared through IComparable.
 */
using System;

namespace TeltaTro.MapBasic.Symbols
{
	public interface ISymbol: IComparable
	{
		String Name
		{
			get;
		}
		int Order
		{
			get;
			set;
		}
	}
}
