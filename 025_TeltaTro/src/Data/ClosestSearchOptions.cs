/*
 * Combinable bit flags for closest searches; SearchAll is the zero value.
 */
namespace TeltaTro.Data
{
	[System.Flags]
	public enum ClosestSearchOptions
	{
		SearchAll = 0x00,
		StopAtFirstMatch = 0x01,
		ReturnClosestOnly = 0x02,
		ReturnAll = 0x04
	}
}
