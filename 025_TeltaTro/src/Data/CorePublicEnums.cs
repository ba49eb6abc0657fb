using System;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace TeltaTro.Data
{
	/// <summary>Connection Method
	/// <para>This enum is deprecated.  <b>Use of this enum is not supported.</b></para>
	/// </summary>
	public enum ConnectionMethod
	{
		/// <summary> 
		/// Connect to a file on disk
		/// </summary>
		FilePath = 1,
		/// <summary> 
		/// Connect using a named connection to a database.
		/// </summary>
		DataSourceName = 2,
		/// <summary> 
		/// IE ODBC connect using an ODBC Connection String.
		/// </summary>
		Odbc = 3,
		/// <summary> 
		/// Connect using an OCI connection to a OR server.
		/// </summary>
		OracleOci = 4,
		/// <summary> 
		/// Connect via a WMS server.
		/// </summary>
		WMS = 5,
		/// <summary> 
		/// Connect via an Extensible Connection Manager.
		/// </summary>
		Extensible = 6
	}
	/// <summary> 
	/// <para>This enum is deprecated.  <b>Use of this enum is not supported.</b></para>
	/// Describes the 'tableness' of a Web Source Table
	/// </summary>
	public enum DbmsTableType : int
	{
		/// <summary>
		/// Unknown
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Table
		/// </summary>
		Table = 1,
		/// <summary>
		/// View
		/// </summary>
		View = 2,
		/// <summary>
		/// Uknown
		/// </summary>
		Alias = 4,
		/// <summary>
		/// Uknown
		/// </summary>
		Systable = 8,
		/// <summary>
		/// Uknown
		/// </summary>
		Synonym = 16
	}
}
