using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.uom
{
    /// <summary>
    /// A gml length: a value and its unit of measure as text.
    /// </summary>
    public class Length : Measurement
    {
        private string m_uom;

        public Length()
        {
        }

        public Length(LengthType lt)
        {
            Value = lt.Value;
            m_uom = lt.uom;
        }

        public string Uom
        {
            get { return m_uom; }
            set { m_uom = value; }
        }

        public LengthType toXLS()
        {
            LengthType lt = new LengthType();
            lt.Value = Value;
            lt.uom = m_uom;
            return lt;
        }
    }
}
