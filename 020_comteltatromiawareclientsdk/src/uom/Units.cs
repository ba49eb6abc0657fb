using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.uom
{
    /// <summary>
    /// The distance units the service knows; Value is the unit's name on the wire.
    /// </summary>
    public class DistanceUnit
    {
        public static readonly DistanceUnit KM = new DistanceUnit(DistanceUnitType.KM);
        public static readonly DistanceUnit M = new DistanceUnit(DistanceUnitType.M);
        public static readonly DistanceUnit MI = new DistanceUnit(DistanceUnitType.MI);

        private readonly DistanceUnitType m_type;

        public DistanceUnit(DistanceUnitType type)
        {
            m_type = type;
        }

        public string Value
        {
            get { return m_type.ToString(); }
        }

        public DistanceUnitType toXLS()
        {
            return m_type;
        }

        public override string ToString()
        {
            return Value;
        }
    }

    /// <summary>
    /// The speed units the service knows.
    /// </summary>
    public class SpeedUnit
    {
        public static readonly SpeedUnit KILOMETERS_PER_HOUR = new SpeedUnit(SpeedUnitType.KPH);
        public static readonly SpeedUnit MILES_PER_HOUR = new SpeedUnit(SpeedUnitType.MPH);

        private readonly SpeedUnitType m_type;

        public SpeedUnit(SpeedUnitType type)
        {
            m_type = type;
        }

        public string Value
        {
            get { return m_type.ToString(); }
        }

        public SpeedUnitType toXLS()
        {
            return m_type;
        }

        public override string ToString()
        {
            return Value;
        }
    }

    /// <summary>
    /// The time units the service knows.
    /// </summary>
    public class TimeUnit
    {
        private readonly TimeUnitType m_type;

        public TimeUnit(TimeUnitType type)
        {
            m_type = type;
        }

        public string Value
        {
            get { return m_type.ToString(); }
        }

        public TimeUnitType toXLS()
        {
            return m_type;
        }

        public override string ToString()
        {
            return Value;
        }
    }

    /// <summary>
    /// Angle units; the service takes angles in decimal degrees.
    /// </summary>
    public class AngleUnit
    {
        public static readonly AngleUnit DecimalDegrees = new AngleUnit(Angle.DecimalDegrees);

        private readonly string m_name;

        private AngleUnit(string name)
        {
            m_name = name;
        }

        public string Value
        {
            get { return m_name; }
        }

        public override string ToString()
        {
            return m_name;
        }
    }
}
