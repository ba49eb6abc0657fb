using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.uom
{
    /// <summary>
    /// A distance in one of the service's distance units.
    /// </summary>
    public class Distance : Measurement
    {
        private DistanceUnitType m_unit = DistanceUnitType.M;

        public Distance(double value, DistanceUnitType unit)
        {
            Value = value;
            m_unit = unit;
        }

        public Distance(DistanceType dt)
        {
            Value = (double)dt.value;
            m_unit = dt.uom;
        }

        public DistanceUnitType DistanceUnitType
        {
            get { return m_unit; }
            set { m_unit = value; }
        }

        public DistanceType toXLS()
        {
            DistanceType dt = new DistanceType();
            dt.value = (decimal)Value;
            dt.uom = m_unit;
            return dt;
        }
    }
}
