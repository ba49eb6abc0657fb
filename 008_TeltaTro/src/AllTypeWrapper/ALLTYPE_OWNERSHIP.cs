using TeltaTro.AllTypeWrapper;
using TeltaTro.Wrappers;
namespace TeltaTro.AllTypeWrapper
{
	/// <summary>
	/// Summary for ALLTYPE_OWNERSHIP.
	/// </summary>
	public enum ALLTYPE_OWNERSHIP
	{
		/// <summary>
		/// Codes passed across the native boundary. Keep these exact values.
		/// </summary>
		Adopt = 0,
		Copy = 1,
		Pointer = 2,
	}
}
