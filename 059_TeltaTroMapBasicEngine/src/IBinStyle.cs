using TeltaTro.L10N;

namespace TeltaTro.MapBasic.Engine
{
	/// <summary>
	/// IBinStyle
	/// </summary>
    public interface IBinStyle : ICreateSymbolTask
    {
		#region Line + Pen + Brush

		/// <summary>
		/// Create a pen in MapBasic.
		/// </summary>
		/// <returns></returns>
        IPen Line { get; }

		/// <summary>
		/// Create a pen in MapBasic.
		/// </summary>
		/// <returns></returns>
        IPen Pen { get; }

		/// <summary>
		/// Create a brush in MapBasic.
		/// </summary>
		/// <returns></returns>
        IBrush Brush { get; }

		#endregion
	}
}
