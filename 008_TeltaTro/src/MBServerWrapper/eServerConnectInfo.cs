// Created by COMtoDotNet v3.1
namespace TeltaTro.MBServerWrapper
{
	/// <summary>
	/// Values 1 to 5 each pick one connection detail; zero names no member.
	/// </summary>
	internal enum eServerConnectInfo
	{
		SRV_CONNECT_INFO_QUOTE_CHAR = 5,
		SRV_CONNECT_INFO_DS_NAME = 4,
		SRV_CONNECT_INFO_SQL_USER_ID = 3,
		SRV_CONNECT_INFO_DB_NAME = 2,
		SRV_CONNECT_INFO_DRIVER_NAME = 1
	}
}
