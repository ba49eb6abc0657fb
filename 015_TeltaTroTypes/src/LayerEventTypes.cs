namespace TeltaTro.Types
{
  /// <summary>
  /// Explicit numeric values. Keep them fixed and append new ones rather than renumbering.
  /// </summary>
  public enum LayerEventTypes
  {
    Unknown = 0,
    LayerAdd = 1,
    LayerRemove = 2,
    LayerChange = 3,
    UnGroupOperation = 4,
    AnimationLayerAdd = 5,
    ThemeBinsChanged = 6,
    FilterChanged = 7,
    /// <summary>
    /// The layer's proxy object is released by the host.
    /// </summary>
    TeltaTroDispose = 8
  }
}
