// Created by COMtoDotNet v3.1
namespace TeltaTro.MBServerWrapper
{
	internal enum eServerFetchDirection
	{
		/// <summary>
		/// All values are negative, so they differ from any zero-based row number.
		/// </summary>
		LAST = -4,
		FIRST = -3,
		PREV = -2,
		NEXT = -1
	}
}
