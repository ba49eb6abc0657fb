using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>
	/// An application of a thematic rendering rule to a tabular data.
	/// </summary>
	public interface Theme
	{
		/// <summary>
		/// Constructs the XLS equivalent of Theme object for XLS construction.
		/// </summary>
		/// <returns>ThemeType. The XLS ThemeType object </returns>
		ThemeType toXLS();
	}
}
