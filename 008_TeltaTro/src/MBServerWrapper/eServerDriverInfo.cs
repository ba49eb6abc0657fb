// Created by COMtoDotNet v3.1
namespace TeltaTro.MBServerWrapper
{
	internal enum eServerDriverInfo
	{
		/// <summary>
		/// Values start at one, so zero names no request.
		/// </summary>
		SRV_DRV_DATA_SOURCE = 3,
		SRV_DRV_INFO_NAME_LIST = 2,
		SRV_DRV_INFO_NAME = 1
	}
}
