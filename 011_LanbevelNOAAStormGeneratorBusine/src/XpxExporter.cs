using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Lanbevel.NOAAStormGenerator.Business
{
    /// <summary>
    /// Builds one storm profile for each selected ARI/AEP, duration, quartile and percent of
    /// occurrence, and writes them as XPX global rainfall items into NOAAData.XpxOutput.
    /// </summary>
    public class XpxExporter
    {
        private const string Database = "Rainfall";

        public void Export(NOAAData data)
        {
            var xpx = new StringBuilder();
            bool ari = data.RainfallData._timeSeriesType == TSType.PartialDuration;

            foreach (string frequency in data.ARI)
            {
                // Partial duration columns start at the 1-year ARI; annual maximum ones at 1/2.
                int column = ari ? LookupData._ARI[frequency].Key : LookupData._AEP[frequency].Key;

                foreach (string duration in data.Duration)
                {
                    int minutes = LookupData._durations[duration].Value;
                    int row = Array.IndexOf(LookupData._dStandardDurations, (double)minutes);
                    double depth = data.RainfallData._data[row][column] * data.MFactor;

                    foreach (string quartile in data.Quartiles)
                    {
                        foreach (string percent in data.PercentOfOccurrence)
                        {
                            string name = string.Format("{0} {1} {2}", ari ? "ARI" : "AEP", frequency, duration);
                            if (data.Method == LookupData._method[0])
                            {
                                name += string.Format(" {0} {1}", quartile, percent);
                            }

                            double step;
                            List<double> rain = Profile(data, column, minutes, depth, quartile, percent, out step);
                            Write(xpx, name, step, rain);
                        }
                    }
                }
            }

            data.XpxOutput = xpx.ToString();
        }

        /// <summary>
        /// Rain depth of each time step; the depths add up to the duration's depth.
        /// </summary>
        private static List<double> Profile(NOAAData data, int column, int minutes, double depth, string quartile, string percent, out double step)
        {
            int q = LookupData._quartiles[quartile].Key;
            double[] cumulative;

            switch (data.TemporalDistribution)
            {
                case ATLAS14TemporalDistribution atlas14:
                    cumulative = atlas14._data[q][LookupData._percentOfOccurrence[percent].Key];
                    break;
                case NRCSTemporalDistribution nrcs:
                    cumulative = nrcs._data;
                    break;
                case HuffTemporalDistribution huff:
                    // The table leaves out the 0 and 100 percent ends.
                    cumulative = new[] { 0.0 }.Concat(huff._data[q]).Concat(new[] { 100.0 }).ToArray();
                    break;
                case Bulletin75TemporalDistribution bulletin75:
                    cumulative = bulletin75._data[q];
                    break;
                case AlternatingBlockTemporalDistribution altBlock:
                    step = altBlock._timeSeriesInterval;
                    // AltBlocks gives depth per hour of each block, and takes time to peak as a
                    // fraction of the storm.
                    double dt = step;
                    return StormUtil.AltBlocks(data.RainfallData._data, minutes, dt, column, altBlock._timeToPeak / 100.0)
                        .Select(x => x * dt / 60.0 * data.MFactor).ToList();
                default:
                    throw new Exception("Unknown method");
            }

            // Cumulative values at equal steps over the storm, scaled by their last value.
            step = (double)minutes / (cumulative.Length - 1);
            double total = cumulative[cumulative.Length - 1];
            var rain = new List<double>();
            for (int i = 1; i < cumulative.Length; i++)
            {
                rain.Add((cumulative[i] - cumulative[i - 1]) / total * depth);
            }
            return rain;
        }

        private static void Write(StringBuilder xpx, string name, double step, List<double> rain)
        {
            xpx.AppendLine(string.Format("GLDBITEM \"{0}\" \"{1}\"", Database, name));
            xpx.AppendLine(string.Format(CultureInfo.InvariantCulture, "GLDBDATA RAIN_DT \"{0}\" \"{1}\" 1 {2}", Database, name, step));
            xpx.AppendLine(string.Format("GLDBDATA RAIN \"{0}\" \"{1}\" {2} {3}", Database, name, rain.Count,
                string.Join(" ", rain.Select(x => x.ToString("0.######", CultureInfo.InvariantCulture)))));
        }
    }
}
