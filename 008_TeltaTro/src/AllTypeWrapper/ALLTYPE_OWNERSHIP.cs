using TeltaTro.AllTypeWrapper;
using TeltaTro.Wrappers;
namespace TeltaTro.AllTypeWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/AllTypeWrapper/TeltaTroAllTypeWrapper.cs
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
#endif
}
