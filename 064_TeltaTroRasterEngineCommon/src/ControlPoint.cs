namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// A registration point pairing an image (cell) position with a world position.
    /// </summary>
    public class ControlPoint
    {
        public string Label { get; set; }
        public double ImageX { get; set; }
        public double ImageY { get; set; }
        public double WorldX { get; set; }
        public double WorldY { get; set; }

        public ControlPoint(string label, double imageX, double imageY, double worldX, double worldY)
        {
            Label = label;
            ImageX = imageX;
            ImageY = imageY;
            WorldX = worldX;
            WorldY = worldY;
        }
    }
}
