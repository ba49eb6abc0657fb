using TeltaTro.Data.Common;

namespace TeltaTro.Data
{
	/// <summary>
	/// <para>This class is deprecated.  <b>Use of this class is not supported.</b></para>
	/// 
	/// An implementation of the ICursor Interface
	/// </summary>
	/// <seealso cref="ICursor"/>
	public class Cursor : SimpleCursor
	{
		/// <summary>
		/// Only this assembly can build a Cursor, starting from a feature array and its columns.
		/// </summary>
		internal Cursor(IFeature[] arr, Columns cols) : base(arr, cols)
		{
		}
	}
}
