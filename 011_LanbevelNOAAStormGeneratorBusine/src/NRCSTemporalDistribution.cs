/*
 * Holds an NRCS distribution choice as public fields: a region, a distribution code and a
 * one-level data array, all left at their defaults.
 */
using System;

namespace Lanbevel.NOAAStormGenerator.Business
{
    [Serializable]
    public class NRCSTemporalDistribution : ITemporalDistribution
    {
        #region Constructor


        #endregion

        #region Internal Variables
        public string _region;
        public string _distribution;
        public double[] _data;
        #endregion
    }
}
