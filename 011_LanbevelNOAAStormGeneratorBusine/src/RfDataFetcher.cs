/*
 * Builds request URLs on the configured host, downloads each through a fresh WebReader and returns
 * the raw text. FetchRainfallData queries the point script for one location and option set, while
 * FetchTemporalDistribution requests a temporal distribution CSV file. Both check the reader's
 * error flag after the read and turn a failure into a plain Exception carrying the reader's
 * message, so no empty result is returned for a failed request.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Threading.Tasks;

namespace Lanbevel.NOAAStormGenerator.Business
{
    public class RfDataFetcher
    {
        // The appSetting "NOAA.Host" points the requests at another rainfall data server.
        private static string Host => ConfigurationManager.AppSettings["NOAA.Host"] ?? "https://hdsc.nws.noaa.gov";

        /// <summary>
        /// Each enum is sent by its name in lower case, so renaming a member of PrecipType,
        /// DataType, TSType or Unit changes the query.
        /// </summary>
        public async Task<string> FetchRainfallData(double latitude, double longitude, PrecipType precipType, DataType dataType, TSType tSType, Unit unit)
        {
            // The coordinates are formatted in the invariant culture, so a comma decimal
            // separator does not change the query.
            string parameters = Host + "/cgi-bin/hdsc/new/cgi_readH5.py?" +
                    String.Format(CultureInfo.InvariantCulture, "lat={0}&", latitude) +
                    String.Format(CultureInfo.InvariantCulture, "lon={0}&", longitude) +
                    "type=" + precipType.ToString().ToLower() + "&" +
                    "data=" + dataType.ToString().ToLower() + "&" +
                    "units=" + unit.ToString().ToLower() + "&" +
                    "series=" + tSType.ToString().ToLower();
            WebReader wr = new WebReader(parameters);
            string result = await wr.ReadAsync();

            if (wr.ErrorOccurred)
            {
                throw new Exception(wr.ErrorMessage);
            }

            return result;
        }

        public async Task<string> FetchTemporalDistribution(string region, int volume, int distributionArea, int duration)
        {
            string volumeRegion = (volume == 6) ? "sw" : region;
            string area = distributionArea.ToString();
            // Volume 1 maps distributionArea 1 to left and any other value to right, volumes 2 to
            // 5 use general, and every other volume keeps the number as text.
            if (volume == 1)
            {
                area = ((DistributionArea)((volume == 1 && distributionArea == 1) ? DistributionArea.Left : DistributionArea.Right)).ToString().ToLower();
            }
            else if (volume > 1 && volume < 6)
            {
                area = DistributionArea.General.ToString().ToLower();
            }

            // Example: region r, volume 6, area 1 and duration 24 give
            // /pub/hdsc/data/sw/r_1_24h_temporal.csv on the host.
            string parameters = Host + "/pub/hdsc/data/" + volumeRegion + "/" + region + "_" + area + "_" + String.Format("{0}h_temporal.csv", duration);
            WebReader wr = new WebReader(parameters);
            string result = await wr.ReadAsync();

            if (wr.ErrorOccurred)
            {
                throw new Exception(wr.ErrorMessage);
            }

            return result;
        }
    }
}
