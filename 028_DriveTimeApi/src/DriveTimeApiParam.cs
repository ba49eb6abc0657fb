using DriveTimeApi.Model;
using System.Collections.Generic;

namespace DriveTimeApi
{
    /// <summary>
    /// Shared settings for travel-boundary requests by distance or by time. The constructor fills
    /// in the defaults the service sends when a caller changes nothing.
    /// </summary>
    public abstract class DriveTimeApiParamBase
    {
        /// <summary>
        /// The list itself is fixed; callers add their break values to it. The service drops NaN
        /// entries. For the cloud API it sends only the first three values that remain.
        /// </summary>
        public List<double> Cost { get; }

        protected DriveTimeApiParamBase()
        {
            Cost = new List<double>();
            Styles = new List<dynamic>();

            CommuteMode = CommuteMode.Driving;
            // Midpoint of the documented 0–1 range.
            SimplificationFactor = 0.5;
            BandingStyle = BandingStyle.Donut;
            HistoricTrafficTimeBucketOption = HistoricTrafficTimeBucketOption.None;

            MaxOffroadDistanceUnit = DistanceUnit.Mile;
            // Default of 0.1 miles. Setting this to NaN leaves out the off-road distance and its
            // unit. It also leaves out the ambient speed and its unit, whatever
            // DefaultAmbientSpeed holds.
            MaxOffroadDistance = 0.1;

            // Paired with AmbientSpeedUnit, this gives 15 miles per hour. It is sent only when
            // both it and MaxOffroadDistance are not NaN.
            DefaultAmbientSpeed = 15;

            AmbientSpeedUnit = SpeedUnit.MilesPerHour;

            // This value is also appended to the point string as "x,y,srs", so it sets the meaning
            // of the input coordinates as well as the output.
            DestinationSrs = "epsg:4326";
            MajorRoads = false;
        }

        public IList<dynamic> Styles { get; set; }

        /// <summary>
        /// Counts every entry, including NaN ones and any beyond the cloud API's three-value cap.
        /// It can therefore be larger than the number of values actually sent.
        /// </summary>
        public int Count => Cost.Count;

        /// <summary>
        /// This is a required variable and specifies the mode of transportation. Valid values : Driving | Walking
        /// </summary>
        public CommuteMode CommuteMode { get; set; }

        /// <summary>
        /// The buffer/tolerance settings (larger number = more inclusive off-road travel)
        /// </summary>
        public double MaxOffroadDistance { get; set; }

        /// <summary>
        /// The units for the MaxOffroadDistance.
        /// </summary>
        public DistanceUnit MaxOffroadDistanceUnit { get; set; }

        /// <summary>
        /// Specific to centroid and ambient network points, indicates the default speed used in the traversal.
        /// </summary>
        public double DefaultAmbientSpeed { get; set; }

        /// <summary>
        /// The speed unit that is used by the Default Ambient Speed parameter. Not required if you are not using 
        /// the Default Ambient Speed parameter. Valid values : miles per hour | kilometers per hour | meters per second.
        /// </summary>
        public SpeedUnit AmbientSpeedUnit { get; set; }

        /// <summary>
        /// Indicates the desired spatial reference for the returned geometry.
        /// </summary>
        public string DestinationSrs { get; set; }

        /// <summary>
        /// Indicates whether the regional-level multipolygon geometry will contain holes.
        /// </summary>
        public bool ReturnHoles { get; set; }

        /// <summary>
        /// Indicates whether the regional-level multipolygon geometry will contain islands.
        /// </summary>
        public bool ReturnIslands { get; set; }

        /// <summary>
        /// An input that will adjust the level of detail included in the Travel Boundary geometry. 
        /// Valid range: 0-1.
        /// </summary>
        public double SimplificationFactor { get; set; }

        /// <summary>
        /// Specifies the output polygon style. Currently 3 possible output polygon shapes are supported. 
        /// <para>Valid values : Donut | Circle/route | REST_OF_WORLD.</para>
        /// </summary>
        public BandingStyle BandingStyle { get; set; }

        /// <summary>
        /// An input that specifies usage of historic speed profiling. This option is only applicable when 
        /// CommuteMode parameter has a value of DRIVING.
        /// <para>Valid values : 1_TimeBuckets | 2_TimeBuckets | 3_TimeBuckets | None.</para>
        /// </summary>
        public HistoricTrafficTimeBucketOption HistoricTrafficTimeBucketOption { get; set; }

        /// <summary>
        /// An input that specifies whether or not major road connectivity is enforced when generating the 
        /// Travel Boundary. Enabling this option only adds road elements that connect with higher-class 
        /// (RoutingClass) major road elements closer to the specified origin.
        /// </summary>
        public bool MajorRoads { get; set; }
    }

    /// <summary>
    /// TravelDistance returns the same list as Cost, so adding to either one adds to both.
    /// </summary>
    public class DriveTimeByDistanceApiParam : DriveTimeApiParamBase
    {
        public DriveTimeByDistanceApiParam()
        {
            // Distances default to meters unless the caller changes the unit.
            DistanceUnit = DistanceUnit.Meter;
        }

        /// <summary>
        /// Consult per supported service - the value for the traversal weight to stop at, expressed in units 
        /// consistent with the DistanceUnit parameter value.
        /// </summary>
        public IList<double> TravelDistance => Cost;

        /// <summary>
        /// If the TravelMode parameter value is DrivingDistance, then the value set for this parameter defines 
        /// the distance units that the service will use for isoline generation. If it's WalkingDistance, then the 
        /// service uses meters and this parameter has no effect. 
        /// <para>Valid values: meters | centimeters | feet | yards | kilometers | miles | inches</para>
        /// </summary>
        public DistanceUnit DistanceUnit { get; set; }
    }

    /// <summary>
    /// TravelTime returns the same list as Cost, so adding to either one adds to both.
    /// </summary>
    public class DriveTimeByTimeApiParam : DriveTimeApiParamBase
    {
        public DriveTimeByTimeApiParam()
        {
            // Times default to minutes unless the caller changes the unit.
            TimeUnit = TimeUnit.Minute;
        }

        /// <summary>
        /// Consult per supported service - the value for the traversal weight to stop at, expressed in units 
        /// consistent with the TimeUnit parameter value.
        /// </summary>
        public IList<double> TravelTime => Cost;

        /// <summary>
        /// If the TravelMode parameter value is DrivingTime or WalkingTime, then the value set for this 
        /// parameter defines the time units that the service will use for isoline generation. If the TravelMode 
        /// (CommuteMode) parameter is not DrivingTime or WalkingTime, then the service uses seconds and this 
        /// parameter has no effect. 
        /// <para>Valid values: seconds | milliSeconds | minutes | hours.</para>
        /// </summary>
        public TimeUnit TimeUnit { get; set; }
    }
}
