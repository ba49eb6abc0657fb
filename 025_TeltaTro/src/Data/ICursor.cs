using System.Collections;

namespace TeltaTro.Data
{
	/// <summary> 
	/// A cursor interface for iterating though a feature collection. Unlike the standard .NET interface this is not a Forward Only cursor.
	/// </summary>
	public interface ICursor : IEnumerator, IEnumerable
	{
		/// <summary> 
		/// Get the Columns that describe a cursor. This is the same value as that of the underlying IFeatureCollection.
		/// </summary>
		IColumns Columns { get; }
		/// <summary> 
		/// Gets the current Feature.
		/// </summary>
		IFeature Current { get; }
		/// <summary> 
		/// Close a cursor, free resources.
		/// </summary>
		void Close();
	}
}
