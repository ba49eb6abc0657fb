using System;

namespace TeltaTro.Types
{
  /// <summary>
  /// WindowId is the key for IWindowList.FromId. Embedded windows point to their parent through
  /// EmbeddedParentWindowId.
  /// </summary>
  public interface IWindowInfo
  {
    int WindowId { get; }

    WindowType WindowType { get; }

    /// <summary>
    /// Settable, unlike WindowType and WindowId, which are fixed for the window's life.
    /// </summary>
    string WindowGroup { get; set; }

    string Caption { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether [visible].
	/// </summary>
	/// <value>
	///   <c>true</c> if visible; otherwise, <c>false</c>.
	/// </value>
    bool Visible { get; set; }

	/// <summary>
	/// Gets a value indicating whether this instance is document window.
	/// </summary>
	/// <value>
	///   <c>true</c> if this instance is document window; otherwise, <c>false</c>.
	/// </value>
    bool IsDocumentWindow { get; }

    /// <summary>
    /// Read-only state flag kept next to IsEmbedded.
    /// </summary>
    bool IsReparented { get; }

    /// <summary>
    /// Gets a value indicating whether this instance is embedded.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is embedded; otherwise, <c>false</c>.
    /// </value>
	bool IsEmbedded { get; }

	/// <summary>
	/// Read-only window state flag.
	/// </summary>
	bool IsPrismWindow { get; }

    /// <summary>
    /// Only meaningful when IsEmbedded is true.
    /// </summary>
    int EmbeddedParentWindowId { get; }

    /// <summary>
    /// Check this before calling ActivateEmbeddedWindow.
    /// </summary>
    bool IsEmbeddedActivatable { get; }

    /// <summary>
    /// Gets or sets the name of the window.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
    string Name { get; }

	/// <summary>
	/// Closes the specified b interactive.
	/// </summary>
	/// <param name="bInteractive">if set to <c>true</c> [b interactive].</param>
    void Close(bool bInteractive = false);

    /// <summary>
    /// Switches the window between hidden and shown. Visible gives the resulting state.
    /// </summary>
    void ToggleHide();

    /// <summary>
    /// Creates a copy of the window.
    /// </summary>
    void Clone();

    /// <summary>
    /// Acts on an embedded window; IsEmbeddedActivatable reports whether it can be activated.
    /// </summary>
    void ActivateEmbeddedWindow();

    /// <summary>
    /// Gets the window creation time.
    /// </summary>
    DateTime CreationTime { get; }

    /// <summary>
    /// Gets last time this window was activated.
    /// </summary>
    DateTime ActivatedTime { get; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is hide on close button.
    /// </summary>
    /// <value><c>true</c> if is hide on close button; otherwise, <c>false</c>.</value>
    bool IsHideOnCloseButton { get; set; }

    /// <summary>
    /// Gets the document control. 
    /// </summary>
    /// <returns>The document control.</returns>
    object GetDocumentControl();
  }
}
