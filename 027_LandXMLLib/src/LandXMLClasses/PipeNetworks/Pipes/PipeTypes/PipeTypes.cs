namespace LandXmlLib.LandXMLClasses.PipeNetworks.Pipes.PipeTypes
{
    /// <summary>
    /// The CircPipe shape of a pipe.
    /// </summary>
    public class CircularPipe
    {
        public string Description { get; set; }
        public string Material { get; set; }
        public double Diameter { get; set; }
        public double HazenWilliams { get; set; }
        public double Mannings { get; set; }
        public double Thickness { get; set; }
    }

    public class EggPipe
    {
        public string Description { get; set; }
        public string Material { get; set; }
        public double Height { get; set; }
        public double Span { get; set; }
        public double HazenWilliams { get; set; }
        public double Mannings { get; set; }
        public double Thickness { get; set; }
    }

    public class ElliPipe
    {
        public string Description { get; set; }
        public string Material { get; set; }
        public double Height { get; set; }
        public double Span { get; set; }
        public double HazenWilliams { get; set; }
        public double Mannings { get; set; }
        public double Thickness { get; set; }
    }

    /// <summary>
    /// The RectPipe shape of a pipe.
    /// </summary>
    public class RectangularPipe
    {
        public string Description { get; set; }
        public string Material { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public double HazenWilliams { get; set; }
        public double Mannings { get; set; }
        public double Thickness { get; set; }
    }

    public class Channel
    {
        public string Description { get; set; }
        public string Material { get; set; }
        public double Height { get; set; }
        public double WidthTop { get; set; }
        public double WidthBottom { get; set; }
        public double HazenWilliams { get; set; }
        public double Mannings { get; set; }
        public double Thickness { get; set; }
    }
}
