namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// What a <see cref="MapToolBarButton"/> does: open a table, show the layer control, or set a
	/// map tool (a custom tool takes its ToolId).
	/// </summary>
	public enum MapToolButtonType
	{
		Select,
		SelectRectangle,
		SelectRadius,
		SelectPolygon,
		SelectRegion,
		Arrow,
		ZoomIn,
		ZoomOut,
		Center,
		Pan,
		Label,
		Distance,
		AddCircle,
		AddEllipse,
		AddLine,
		AddPoint,
		AddPolygon,
		AddPolyline,
		AddRectangle,
		AddText,
		OpenTable,
		LayerControl,
		CustomTool
	}
}
