// Created by COMtoDotNet v3.1
namespace TeltaTro.GeoObjectWrapper
{
	public enum eTextJustify
	{
		/// <summary>
		/// Values are stored numbers, so existing ones must keep their value.
		/// </summary>
		T_JUSTIFY_FULL = 3,
		T_JUSTIFY_RIGHT = 2,
		T_JUSTIFY_CENTER = 1,
		T_JUSTIFY_LEFT = 0
	}
}
