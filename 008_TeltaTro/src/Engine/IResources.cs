using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.Engine
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/Engine/IResources.cs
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
#endif
}
