using System;

namespace com.teltatro.miaware.clientsdk.uom
{
    /// <summary>
    /// A value with a unit of measure: the base of Distance, Speed, Angle and Length.
    /// </summary>
    public abstract class Measurement
    {
        private double m_value;

        public virtual double Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }
}
