/*
 * Internal map tool identifiers, each with an explicit value. The values are not in declaration
 * order, so code must use the names and not assume sequential numbering.
 */
namespace TeltaTro.Types
{
	internal enum ToolDrawMode
	{
		ToolsSelector = 1701,
		ToolsSearchRect = 1722,
		ToolsSearchRadius = 1703,
		ToolsSearchBoundary = 1704,
		ToolsExpand = 1705,
		ToolsShrink = 1706,
		ToolsRecenter = 1702,
		ToolsPntQuery = 1707,
		ToolsHotlink = 1736,
		ToolsLabeler = 1708,
		ToolsDragwindow = 1734,
		ToolsRuler = 1710,
		ToolsPoint = 1711,
		ToolsLine = 1712,
		ToolsPolyline = 1713,
		ToolsArc = 1716,
		ToolsPolygon = 1714,
		ToolsEllipse = 1715,
		ToolsRectangle = 1717,
		ToolsRoundedrect = 1718,
		ToolsText = 1709,
		ToolsFrame = 1719,
		ToolsAddNode = 1723
	}
}
