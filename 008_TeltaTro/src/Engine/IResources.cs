using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.Engine
{
	/// <summary>
	/// Resource loader interface
	/// </summary>
	public interface IResources
	{
		/// <summary>
		/// Looks up the string resName in the table resourceTable.
		/// </summary>
		string GetTableString( string resourceTable, string resName );
	}
}
