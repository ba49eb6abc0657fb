using TeltaTro.AllTypeWrapper;
using TeltaTro.Wrappers;
namespace TeltaTro.AllTypeWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/AllTypeWrapper/TeltaTroAllTypeWrapper.cs
	/// <summary>
	/// Summary for ALLTYPE_CMP.
	/// </summary>
	public enum ALLTYPE_CMP
	{
		/// <summary>
		/// The numeric order is LT &lt; EQUAL &lt; GT. NULL, at zero, sits outside that order.
		/// </summary>
		ALLTYPE_CMP_NULL = 0,
		ALLTYPE_CMP_LT = 1,
		ALLTYPE_CMP_EQUAL = 2,
		ALLTYPE_CMP_GT = 3
	}
#endif
}
