/*
 * Wraps one display text, which can be passed to the second constructor or set through the
 * property.
 */
namespace TeltaTro.RasterEngine.UI.ViewModels.Processing
{
	public class TextDisplayPanel
	{
		public TextDisplayPanel()
		{ }

		public TextDisplayPanel(string displayText)
		{
			DisplayText = displayText;
		}

		public string DisplayText { get; set; }
	}
}
