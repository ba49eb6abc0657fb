using System;
using TeltaTro.Geometry;

namespace TeltaTro.Routing
{
    /// <summary>
    /// The answer to a matrix route request: the cost from every start point to every end point.
    /// </summary>
    public class MatrixRouteResponse
    {
        private readonly MatrixRouteCostMatrix _costs;
        private DistanceUnit _distanceUnit;
        private TimeUnit _timeUnit;

        internal MatrixRouteResponse(MatrixRouteCostMatrix costs)
        {
            _costs = costs;
        }

        public MatrixRouteCostMatrix Costs
        {
            get { return _costs; }
        }

        public DistanceUnit DistanceUnit
        {
            get { return _distanceUnit; }
        }

        public TimeUnit TimeUnit
        {
            get { return _timeUnit; }
        }

        internal void SetDistanceUnit(DistanceUnit unit)
        {
            _distanceUnit = unit;
        }

        internal void SetTimeUnit(TimeUnit unit)
        {
            _timeUnit = unit;
        }
    }

    /// <summary>
    /// Costs by start point (row) and end point (column).
    /// </summary>
    public class MatrixRouteCostMatrix
    {
        private readonly MatrixRouteCost[,] _costs;

        internal MatrixRouteCostMatrix(int rows, int columns)
        {
            _costs = new MatrixRouteCost[rows, columns];
        }

        public int Rows
        {
            get { return _costs.GetLength(0); }
        }

        public int Columns
        {
            get { return _costs.GetLength(1); }
        }

        public MatrixRouteCost this[int row, int column]
        {
            get { return _costs[row, column]; }
        }

        internal void SetCost(int row, int column, MatrixRouteCost cost)
        {
            _costs[row, column] = cost;
        }
    }

    /// <summary>
    /// The time and distance of one start-to-end route, or why it could not be found.
    /// </summary>
    public class MatrixRouteCost
    {
        private Distance _distance;
        private TimeSpan _time;
        private bool _valid = true;
        private bool _fellBackToMajorRoads;
        private string _error;

        internal MatrixRouteCost()
        {
        }

        public Distance Distance
        {
            get { return _distance; }
        }

        public TimeSpan Time
        {
            get { return _time; }
        }

        public bool Valid
        {
            get { return _valid; }
        }

        public bool FellBackToMajorRoads
        {
            get { return _fellBackToMajorRoads; }
        }

        public string Error
        {
            get { return _error; }
        }

        internal void SetDistance(Distance distance)
        {
            _distance = distance;
        }

        internal void SetTime(TimeSpan time)
        {
            _time = time;
        }

        internal void SetValid(bool valid)
        {
            _valid = valid;
        }

        internal void SetFellBackToMajorRoads(bool fellBack)
        {
            _fellBackToMajorRoads = fellBack;
        }

        internal void SetError(string error)
        {
            _error = error;
        }
    }
}
