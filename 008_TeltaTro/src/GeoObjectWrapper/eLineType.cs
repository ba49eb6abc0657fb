namespace TeltaTro.GeoObjectWrapper
{
	/// <summary>
	/// Summary description for eLineType.
	/// </summary>
	public enum eLineType
	{
		/// <summary>
		/// Zero means no line is drawn.
		/// </summary>
		T_LINETYPE_ARROW = 2,
		T_LINETYPE_SIMPLE = 1,
		T_LINETYPE_NONE = 0
	}}
