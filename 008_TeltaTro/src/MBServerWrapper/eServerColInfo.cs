// Created by COMtoDotNet v3.1
namespace TeltaTro.MBServerWrapper
{
	/// <summary>
	/// Values 1 to 8 each pick one column attribute; zero names no member.
	/// </summary>
	internal enum eServerColInfo
	{
		SRV_COL_INFO_ALIAS = 8,
		SRV_COL_INFO_STATUS = 7,
		SRV_COL_INFO_VALUE = 6,
		SRV_COL_INFO_WIDTH = 5,
		SRV_COL_INFO_PRECISION = 4,
		SRV_COL_INFO_SCALE = 3,
		SRV_COL_INFO_TYPE = 2,
		SRV_COL_INFO_NAME = 1
	}
}
