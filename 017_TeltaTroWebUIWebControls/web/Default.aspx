<%@ Page Language="C#" %>
<%@ Register TagPrefix="tt" Namespace="TeltaTro.Web.UI.WebControls" Assembly="TeltaTro.Web" %>
<html>
<head><title>Map</title></head>
<body>
  <form id="MapForm" runat="server">
    <tt:ToolbarControl ID="Toolbar" runat="server" MapID="Map1">
      <tt:ZoomInToolControl ID="ZoomIn" runat="server" MapID="Map1" />
      <tt:ZoomOutToolControl ID="ZoomOut" runat="server" MapID="Map1" />
      <tt:PanToolControl ID="Pan" runat="server" MapID="Map1" />
      <tt:CenterToolControl ID="Center" runat="server" MapID="Map1" />
      <tt:DistanceToolControl ID="Distance" runat="server" MapID="Map1" />
      <tt:InfoToolControl ID="Info" runat="server" MapID="Map1" />
      <tt:PointSelectionToolControl ID="PointSelection" runat="server" MapID="Map1" />
      <tt:RectangleSelectionToolControl ID="RectangleSelection" runat="server" MapID="Map1" />
      <tt:RadiusSelectionToolControl ID="RadiusSelection" runat="server" MapID="Map1" />
      <tt:PolygonSelectionToolControl ID="PolygonSelection" runat="server" MapID="Map1" />
    </tt:ToolbarControl>
    <tt:MapControl ID="Map1" runat="server" Width="500" Height="400" MapAlias="Map1" />
    <tt:LayerControl ID="Layers" runat="server" MapID="Map1" />
  </form>
</body>
</html>
