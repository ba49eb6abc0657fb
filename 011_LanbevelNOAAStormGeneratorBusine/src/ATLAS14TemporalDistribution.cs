/*
 * Holds the choices and table for an ATLAS 14 temporal distribution as public fields; the
 * constructor presets the distribution area to 1 and leaves the other fields at their defaults.
 */
using System;

namespace Lanbevel.NOAAStormGenerator.Business
{
    [Serializable]
    public class ATLAS14TemporalDistribution : ITemporalDistribution
    {
        #region Constructor
        public ATLAS14TemporalDistribution()
        {
            this._distributionArea = 1;
        }
        #endregion

        #region Internal Variables
        public string _region;
        public string _reg;
        public string _patternDuration;
        public int _volume;
        public int _distributionArea;
        public double[][][] _data;
        #endregion
    }
}
