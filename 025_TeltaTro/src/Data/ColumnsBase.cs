using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
namespace TeltaTro.Data
{
	/// <summary>
	/// <para>This interface is deprecated.  <b>Use of this interface is not supported.</b></para>
	/// </summary>
	public interface IColumn
	{
		/// <summary>
		/// Aliases are looked up ignoring case by SimpleColumns.GetOrdinal and its string indexer.
		/// </summary>
		string Alias { get; }
		MIDbType DataType { get; }
		bool Nullable { get; }
		int Width { get; }
		int Decimals { get; }
		bool ReadOnly { get; }
		bool Indexed { get; }
	}
	/// <summary>
	/// <para>This interface is deprecated.  <b>Use of this interface is not supported.</b></para>
	/// </summary>
	public interface IColumns : IEnumerable
	{
		int Count { get; }
		IColumn this[int index] { get; }
		IColumn this[string columnAlias] { get; }
		int GetOrdinal(string columnAlias);
	}
}
