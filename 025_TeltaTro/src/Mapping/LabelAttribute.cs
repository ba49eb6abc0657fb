/*
 * Declares bit flags naming which label properties are applied; each grouped member is the OR of
 * its single bits, and the later aliases reuse existing values.
 */
namespace TeltaTro.Mapping
{
	/// <summary>
	/// Flags that indicate which label properties are applied.
	/// </summary>
	[System.Flags]
	public enum LabelAttribute
	{
		None = 0,
		PriorityMinor = 0x1,
		PriorityMajor = 0x2,
		PriorityAll = 0x3,
		VisibilityEnabled = 0x4,
		VisibilityRangeEnabled = 0x8,
		VisibilityRange = 0x10,
		VisibilityAllowOverlap = 0x20,
		VisibilityAllowDuplicates = 0x40,
		VisibilityAllowOutOfView = 0x80,
		/// <summary>
		/// VisibilityAll, 0xFC, is the six bits 0x4 through 0x80.
		/// </summary>
		VisibilityAll = 0xFC,
		Style = 0x100,
		ReferencePositionGeometry = 0x200,
		ReferencePositionRecalculate = 0x400,
		ReferencePositionLineInterval = 0x800,
		ReferencePositionAll = 0xE00,
		CalloutLineUse = 0x1000,
		CalloutLineType = 0x2000,
		CalloutLineTarget = 0x4000,
		CalloutLineAll = 0x7000,
		LayoutOffset = 0x8000,
		LayoutAlignment = 0x10000,
		LayoutRelativeOrientation = 0x20000,
		LayoutMultiLineJustification = 0x40000,
		LayoutMultiLineSpacing = 0x80000,
		LayoutMultiLineAll = 0xC0000,
		/// <summary>
		/// LayoutAll, 0xF8000, spans 0x8000 through 0x80000, so it includes LayoutMultiLineAll.
		/// </summary>
		LayoutAll = 0xF8000,
		BaseSize = 0x100000,
		Caption = 0x200000,
		/// <summary>
		/// All sets every bit through Caption.
		/// </summary>
		All = 0x3FFFFF,
		// Names the script engine (061) uses.
		CaptionEnabled = Caption,
		PositionEnabled = ReferencePositionGeometry,
		RelativePositionEnabled = LayoutAlignment,
		RelativeOrientationEnabled = LayoutRelativeOrientation,
		/// <summary>
		/// This alias is two bits, 0x3000, not CalloutLineAll, 0x7000, since CalloutLineTarget is
		/// left out.
		/// </summary>
		BaseCalloutLineEnabled = CalloutLineUse | CalloutLineType,
		AttachmentPointEnabled = CalloutLineTarget,
		OffsetEnabled = LayoutOffset,
		StyleEnabled = Style
	}
}
