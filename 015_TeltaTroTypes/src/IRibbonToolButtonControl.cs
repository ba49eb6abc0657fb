using System.Windows;

namespace TeltaTro.Types
{
  /// <summary>
  /// Tool button settings. DrawMode, BModifierKeys and CursorId correspond to the parameters of
  /// ITeltaTroPro.RegisterCustomTool.
  /// </summary>
  public interface IRibbonToolButtonControl : ICommandControl, IRibbonItem, IImageControl
	{
    int DrawMode { get; set; }

    bool BModifierKeys { get; set; }

    /// <summary>
    /// Read-only; the id assigned to this tool button.
    /// </summary>
    int ToolButtonId { get; }

    /// <summary>
    /// Cursor is a string and CursorId an int. They are separate properties for the cursor setting.
    /// </summary>
    string Cursor { get; set; }

    /// <summary>
    /// An int here, while RegisterCustomTool takes the cursor id as a string with a default of
    /// "-1".
    /// </summary>
    int CursorId { get; set; }
  }
}
