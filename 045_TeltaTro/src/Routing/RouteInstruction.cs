namespace TeltaTro.Routing
{
    /// <summary>
    /// One turn-by-turn direction and the point where it applies.
    /// </summary>
    public class RouteInstruction
    {
        private string _directions;
        private TeltaTro.Geometry.Point _point;

        internal RouteInstruction()
        {
        }

        public string Directions
        {
            get { return _directions; }
        }

        public TeltaTro.Geometry.Point Point
        {
            get { return _point; }
        }

        internal void SetDirections(string directions)
        {
            _directions = directions;
        }

        internal void SetPoint(TeltaTro.Geometry.Point point)
        {
            _point = point;
        }
    }
}
