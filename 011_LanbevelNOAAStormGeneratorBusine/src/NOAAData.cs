using System;
using System.Collections.Generic;

namespace Lanbevel.NOAAStormGenerator.Business
{
    /// <summary>
    /// The storm project: what a .noaa.zip holds as Project.json. Selections are the display
    /// labels of LookupData (for example "First", "10%", "24-hr", "100").
    /// </summary>
    [Serializable]
    public class NOAAData
    {
        /// <summary>
        /// Written with every project; a file without it is read as the older format.
        /// </summary>
        public string Version
        {
            get { return "2"; }
        }

        public string Method { get; set; }

        public double MFactor { get; set; }

        public RainfallData RainfallData { get; set; }

        public ITemporalDistribution TemporalDistribution { get; set; }

        public List<string> Quartiles { get; set; }

        public List<string> PercentOfOccurrence { get; set; }

        public List<string> Duration { get; set; }

        public List<string> ARI { get; set; }

        /// <summary>
        /// The XPX text of the storm profiles, set by XpxExporter.Export.
        /// </summary>
        public string XpxOutput { get; set; }

        /// <summary>
        /// Defaults of a new project: the first method, a multiplying factor of 1 and no
        /// selections; the temporal distribution is made once the method is chosen.
        /// </summary>
        public void Init()
        {
            Method = LookupData._method[0];
            MFactor = 1.0;
            RainfallData = new RainfallData();
            TemporalDistribution = null;
            Quartiles = new List<string>();
            PercentOfOccurrence = new List<string>();
            Duration = new List<string>();
            ARI = new List<string>();
            XpxOutput = string.Empty;
        }
    }
}
