/*
 * Root of a parsed rainfall profile: title, start date and time with flags marking whether each
 * was given, time step, profile count, total R entries and P entries.
 */
namespace LandXMLLib.XMLClasses.Redx
{
    public class RainfallProfile
    {

        public string Title { get; set; }

        public string StartDate { get; set; }

        public string StartTime { get; set; }

        public int StartDateSet { get; set; } //1 when set, 0 means unset

        public int StartTimeSet { get; set; } //1 when set, 0 means unset

        public int TimeStep { get; set; }

        public int NumberOfProfiles { get; set; }


        public int RainfallEntries { get; set; }


        public RainfallData[] RainfallData { get; set; }
    }
}
