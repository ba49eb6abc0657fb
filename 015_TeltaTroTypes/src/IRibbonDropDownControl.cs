namespace TeltaTro.Types
{
  /// <summary>
  /// A drop-down that holds child controls. SetItemsPanelTemplate takes XAML text, and null is its
  /// default.
  /// </summary>
  public interface IRibbonDropDownControl : ITeltaTroControl, IRibbonItem, IControlGroup, IImageControl
	{
		/// <summary>
		/// Sets the items panel template.
		/// </summary>
		/// <param name="xaml">The Xaml.</param>
		void SetItemsPanelTemplate(string xaml = null);
	}
}
