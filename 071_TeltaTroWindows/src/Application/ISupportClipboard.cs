using TeltaTro.Windows.Commands;

namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// Defines a view which supports clipboard operations.
	/// </summary>
	public interface ISupportClipboard
	{
		/// <summary>
		/// Command to cut to clipboard.
		/// </summary>
		ICommand CutCommand
		{
			// May be null for a view without the operation; controllers then treat the command as
			// unavailable.
			get;
		}

		/// <summary>
		/// Command to copy to clipboard.
		/// </summary>
		ICommand CopyCommand
		{
			get;
		}

		/// <summary>
		/// Command to paste from clipboard.
		/// </summary>
		ICommand PasteCommand
		{
			get;
		}
	}
}
