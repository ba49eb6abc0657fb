/*
 * Holds a point's coordinates, the four query options RfDataFetcher.FetchRainfallData takes, and a
 * two-level data table; the constructor presets the coordinates to a fixed point.
 */
namespace Lanbevel.NOAAStormGenerator.Business
{
    [System.Serializable]
    public class RainfallData
    {
        #region Constructor
        public RainfallData()
        {
            _latitude = 37.9623074;
            _longitude = -103.5777452;
        }
        #endregion

        #region Internal Variables
        public double _latitude;
        public double _longitude;
        public PrecipType _precipitationType;
        public DataType _dataType;
        public TSType _timeSeriesType;
        public Unit _unit;
        public double[][] _data;
        #endregion
    }
}
