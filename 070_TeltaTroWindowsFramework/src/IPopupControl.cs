using System.Windows.Forms;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// An interface for a control suitable for display in a <see cref="PopupWindow"/>.
	/// </summary>
	public interface IPopupControl : IContainerControl
	{
		/// <summary>
		/// An event that is raised when the popup desires to close.
		/// </summary>
		event DismissHandler Dismiss;
	}
}
