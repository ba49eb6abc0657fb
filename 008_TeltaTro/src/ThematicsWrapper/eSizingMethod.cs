// Created by COMtoDotNet v3.1
namespace TeltaTro.ThematicsWrapper
{
	internal enum eSizingMethod
	{
		/// <summary>
		/// Zero means one fixed size for every symbol.
		/// </summary>
		normalized = 2,
		graduated = 1,
		fixedSize = 0
	}
}
