using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.uom
{
    /// <summary>
    /// An angle; the xls form carries its unit as a name, the gml form as a uom string.
    /// </summary>
    public class Angle : Measurement
    {
        public const string DecimalDegrees = "DecimalDegrees";

        private string m_unit = DecimalDegrees;

        public Angle()
        {
        }

        public Angle(AngleType at)
        {
            Value = (double)at.value;
            m_unit = at.uom;
        }

        public Angle(AngleType1 at)
        {
            Value = at.Value;
            m_unit = at.uom;
        }

        public string Unit
        {
            get { return m_unit; }
            set { m_unit = value; }
        }

        public AngleType toXLS()
        {
            AngleType at = new AngleType();
            at.value = (decimal)Value;
            if (m_unit != null)
                at.uom = m_unit;
            return at;
        }

        /// <summary>
        /// The gml form, used by the geometry types.
        /// </summary>
        public AngleType1 toXLS1()
        {
            AngleType1 at = new AngleType1();
            at.Value = Value;
            at.uom = m_unit;
            return at;
        }
    }
}
