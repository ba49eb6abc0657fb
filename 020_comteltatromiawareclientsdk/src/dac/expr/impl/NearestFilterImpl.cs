using System;
using System.Text;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.dac.expr.impl
{
    /// <summary>
    /// Nearest spatial filter implementation
    /// </summary>
    public class NearestFilterImpl : SpatialFilterImpl, INearestFilter
    {

        //member declarations
        private Distance[] m_distances;
        /// <summary>
        /// Left at zero until the NumCandidates setter runs, which every constructor does.
        /// </summary>
        private int m_numCandidates;

        //End member declarations
        //
        //Begin public APIs and appropriate overrides

        /// <summary>
        /// Get/Set the number of candidates. The number must be greater than zero.
        /// </summary>
        public virtual int NumCandidates
        {
            set
            {
                // Zero and negative counts are rejected, so a constructed filter always has at
                // least one candidate.
                if (value <= 0)
                    throw new miAwareException("ERROR_40");
                m_numCandidates = value;
            }

            get { return m_numCandidates; }
        }

        /// <summary>
        /// Get/set the max search distance of the search filter. If unlimited the input should be
        /// specified as a Distance with Double.MaxValue and a DistanceUnit.Meter
        /// </summary>
        public virtual Distance Distance
        {
            get
            {
                if (m_distances != null && m_distances.Length > 0)
                {
                    // Only the first distance is exposed here; any further entries are reached
                    // through Distances.
                    return m_distances[0];
                }

                return null;
            }
            set
            {
                // A null or empty array is replaced by a one-element array; otherwise only element
                // 0 is overwritten and any further distances are kept.
                if (m_distances == null)
                {
                    m_distances = new Distance[1];
                    m_distances[0] = value;
                }
                else if (m_distances.Length == 0)
                {
                    m_distances = new Distance[1];
                    m_distances[0] = value;
                }
                else
                {
                    m_distances[0] = value;
                }
            }
        }

        /// <summary>
        /// Get/set the search distances of this filter
        /// </summary>
        public virtual Distance[] Distances
        {
            get
            {
                return m_distances;
            }
            set
            {
                // The array is stored as given, not copied, so later changes by the caller show
                // through. A null array is accepted here.
                m_distances = value;
            }
        }

        /// <summary>
        /// Check if the nearest filter is valid
        /// </summary>
        public override bool IsValid
        {
            get
            {
                bool validity = base.IsValid;

                if (m_distances != null && m_distances.Length > 0)
                {
                    for (int j = 0; j < m_distances.Length; j++)
                    {
                        // Each distance must be strictly positive; zero or negative throws instead
                        // of returning false. A null element would throw on access.
                        if (m_distances[j].Value <= 0)
                        {
                            string[] args = new string[] { m_distances[j].Value + " " + m_distances[j].DistanceUnitType.ToString() };
                            throw new InvalidFilterException(this, "ERROR_28", args);
                        }
                    }
                }

                return validity;
            }
        }
        //End public APIs/overrides
        //
        //Begin constructors
        /// <summary>
        /// Create a new NearestFilterImpl
        /// </summary>
        /// <param name="geometryAttribute">String - geometry attribute</param>
        /// <param name="geometry">Geometry - geometry to search</param>
        /// <param name="numCandidates">int - number of candidates to be returned;
        /// must be greater than zero</param>
        public NearestFilterImpl(string geometryAttribute, Geometry geometry, int numCandidates)
        {
            Geometry = geometry;
            // With no distance given, the search is unbounded, marked by Double.MaxValue
            // kilometres.
            Distance = new Distance(Double.MaxValue, DistanceUnitType.KM);
            NumCandidates = numCandidates;
            GeometryAttributeColumn = geometryAttribute;
        }

        /// <summary>
        /// <para>Create a new NearestFilterImpl</para>
        /// </summary>
        /// <param name="geometryAttribute">String - Column containing geometries</param>
        /// <param name="geometry">Geometry - Geometry to intersect</param>
        /// <param name="distance">Distance - Distance to search</param>
        /// <param name="numCandidates">int - number of neighbours found; must be greater than zero</param>
        public NearestFilterImpl(string geometryAttribute, Geometry geometry, Distance distance, int numCandidates)
        {
            Geometry = geometry;
            Distance = distance;
            NumCandidates = numCandidates;
            GeometryAttributeColumn = geometryAttribute;
        }

        /// <summary>
        /// Create a new NearestFilterImpl
        /// </summary>
        /// <param name="geometryAttribute">String - Column containing geometries</param>
        /// <param name="geometry">Geometry - Geometry to intersect</param>
        /// <param name="distances">Distance[]</param>
        /// <param name="numCandidates">int - number of neighbours returned; must be greater than zero</param>
        public NearestFilterImpl(string geometryAttribute, Geometry geometry, Distance[] distances, int numCandidates)
        {
            Geometry = geometry;
            Distances = distances;
            NumCandidates = numCandidates;
            GeometryAttributeColumn = geometryAttribute;
        }
        //End constructors
        //
        //Begin general APIs and overrides

        /// <summary>
        /// <para>Returns the FilterType constant for an INearestFilter.</para>
        /// </summary>
        public override FilterType FilterType
        {
            get { return FilterType.NEAREST_FILTER; }
        }
        //End general APIs and overrides
        //
        //Begin APIs defined in IFilter and overridden here

        /// <summary>
        /// Creates a shallow copy of the INearestFilter 
        /// </summary>
        /// <returns>Object</returns>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        //End APIs defined in IFilter and overridden here

        //Begin toString methods
        /// <summary>
        /// Returns a string value of the INearestFilter including distance and candidates
        /// properties.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder temp = new StringBuilder(base.ToString());
            // Double.MaxValue prints as "Infinite", matching the default unbounded distance. A
            // null Distance throws here.
            string distance = Distance.Value == double.MaxValue ? "Infinite" : "" + Distance.Value;
            temp.Append("\nMax Distance ...............:" + distance);
            temp.Append("\nNumber of Candidates........:" + NumCandidates);
            return temp.ToString();
        }
        //End to String methods
    }
}
