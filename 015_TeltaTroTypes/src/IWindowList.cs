using System.Collections.Generic;

namespace TeltaTro.Types
{
  /// <summary>
  /// A read-only view of the windows with no Add or Remove. Windows are created through the host.
  /// </summary>
  public interface IWindowList : IEnumerable<IWindowInfo>
  {
    /// <summary>
    /// Positional index, not a window id; use FromId to look up by id.
    /// </summary>
    IWindowInfo this[int index] { get; }

    /// <summary>
    /// Determines the index of a specific item in the <see cref="IWindowList"/>.
    /// </summary>
    /// <param name="item">The object to locate in the <see cref="IWindowList"/>.</param>
    /// <returns>
    /// The index of <paramref name="item"/> if found in the list; otherwise, -1.
    /// </returns>
    int IndexOf(IWindowInfo item);

    /// <summary>
    /// Gets the number of elements contained in the <see cref="IWindowList"/>.
    /// </summary>
    int Count { get; }

    /// <summary>
    /// Determines whether the <see cref="IWindowList"/> contains a specific value.
    /// </summary>
    /// <param name="item">The object to locate in the <see cref="IWindowList"/>.</param>
    /// <returns>
    /// true if <paramref name="item"/> is found in the <see cref="IWindowList"/>; otherwise, false.
    /// </returns>
    bool Contains(IWindowInfo item);

    /// <summary>
    /// Copies to.
    /// </summary>
    /// <param name="array">The array.</param>
    /// <param name="arrayIndex">Index of the array.</param>
    [MapBasicExclude]
    void CopyTo(IWindowInfo[] array, int arrayIndex);

    /// <summary>
    /// Gets the windows from id.
    /// </summary>
    /// <param name="windowId">The window id.</param>
    IWindowInfo FromId(int windowId);

	/// <summary>
	/// Embeddeds the window from id.
	/// </summary>
	/// <returns>The window from id.</returns>
	/// <param name="windowId">Window identifier.</param>
    IWindowInfo EmbeddedWindowFromId(int windowId);

    /// <summary>
    /// Looks up by IWindowInfo.Name.
    /// </summary>
    IWindowInfo FromName(string name);
  }
}
