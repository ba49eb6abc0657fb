using System;
using System.Collections;

namespace TeltaTro.Routing
{
    /// <summary>
    /// How much a route should favour or avoid one road type.
    /// </summary>
    public class TravelPreference
    {
        private readonly RoadType _roadType;
        private readonly RoadTypePreference _preference;

        public TravelPreference(RoadType roadType, RoadTypePreference preference)
        {
            _roadType = roadType;
            _preference = preference;
        }

        public RoadType RoadType
        {
            get { return _roadType; }
        }

        public RoadTypePreference Preference
        {
            get { return _preference; }
        }
    }

    /// <summary>
    /// The road-type preferences of a request.
    /// </summary>
    public class TravelPreferenceList : CollectionBase
    {
        public TravelPreference this[int index]
        {
            get { return (TravelPreference)List[index]; }
        }

        public int Append(TravelPreference preference)
        {
            if (preference == null) throw new ArgumentNullException("preference");
            return List.Add(preference);
        }

        public void Remove(TravelPreference preference)
        {
            List.Remove(preference);
        }
    }
}
