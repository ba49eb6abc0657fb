using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.uom
{
    /// <summary>
    /// A speed in one of the service's speed units.
    /// </summary>
    public class Speed : Measurement
    {
        private SpeedUnitType m_unit = SpeedUnitType.KPH;

        public Speed(double value)
        {
            Value = value;
        }

        public Speed(SpeedType st)
        {
            Value = (double)st.value;
            m_unit = st.uom;
        }

        public SpeedUnitType SpeedUnit
        {
            get { return m_unit; }
            set { m_unit = value; }
        }

        public SpeedType toXLS()
        {
            SpeedType st = new SpeedType();
            st.value = (decimal)Value;
            st.uom = m_unit;
            return st;
        }
    }
}
