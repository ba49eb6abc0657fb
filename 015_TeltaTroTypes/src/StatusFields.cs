namespace TeltaTro.Types
{
  /// <summary>
  /// Status fields in status bar.
  /// </summary>
  public enum StatusFields
  {
	/// <summary>  
	/// Enums for each fields on Status Bar
	/// </summary> 
	SbiMapperView = 0,
	/// <summary>
	/// Values 7 and 8 are not used. The values are explicit, so do not renumber when adding fields.
	/// </summary>
	SbiMapperLayer = 1,
	SbiSelected = 2,
	SbiDigitizer = 3,
	SbiSnap = 4,
	SbiAutotrace = 5,
	SbiAutonode = 6,
	SbiBrowserRows = 9,
	SbiMapperCoordSys = 10,
	SbiOther = 11,
	SbiViewDisplayPopup = 12,
	SbiEditLayerPopup = 13,
	SbiStatusBar = 14,
	SbiMiniToolbarName = 15
  }
}
