/*
 * Holds the settings for the alternating block method as public fields, with a default interval of
 * 5 and a time to peak of 50.
 */
namespace Lanbevel.NOAAStormGenerator.Business
{
    public class AlternatingBlockTemporalDistribution : ITemporalDistribution
    {
        #region Constructor

        public AlternatingBlockTemporalDistribution()
        {            
            this._timeSeriesInterval = 5;
            this._timeToPeak = 50;
        }
        #endregion

        #region Internal Variables
        public int _timeSeriesInterval;
        public double _timeToPeak;
        #endregion
    }
}
