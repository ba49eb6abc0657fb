using System;

namespace TeltaTro.Routing
{
	/// <summary> 
    /// Velocity type is the velocity definition used in
    /// routing operations.
	/// </summary> 
    public class Velocity
    {
        private double _value;
        private VelocityUnit _unit;

        /// <summary>
        /// Constructs a Velocity Object with given value and unit
        /// </summary>
        /// <param name="value"></param> - Value of the velocity
        /// <param name="unit"></param> - Unit of the velocity
        public Velocity(double value, VelocityUnit unit)
        {
            // Enum.IsDefined rejects integer values cast to VelocityUnit that have no named
            // member. Value itself is not range-checked, so zero and negative speeds are accepted.
            if(!Enum.IsDefined(typeof(TeltaTro.Routing.VelocityUnit),unit))
                throw new ArgumentOutOfRangeException("unit");
            
            _value = value;
            _unit = unit;
        }

        /// <summary>
        /// Gets/Sets Value of the velocity
        /// </summary>
        public double Value
        {
            set { _value = value; }
            get { return _value; }
        }

        /// <summary>
        /// Gets/Sets Unit of the velocity
        /// </summary>
        public VelocityUnit Unit
        {
            set
            {
                if(!Enum.IsDefined(typeof(TeltaTro.Routing.VelocityUnit),value))
                    throw new ArgumentOutOfRangeException();
                _unit = value;
            }
            get { return _unit; }
        }

        /// <summary>
        /// Gets the display string for this object.
        /// </summary>
        /// <returns>Velocity as a string</returns>
        public override string ToString()
        {
            // The number is formatted with the current culture, so the decimal separator depends
            // on the caller's locale.
            return _value.ToString() + " " + _unit.ToString();
        }
    }

    /// <summary>
    /// Angle follows the same rules as Velocity: the unit must be a named AngleUnit member, and the
    /// value is not checked.
    /// </summary>
    public class Angle
    {
        private double _value;
        private AngleUnit _unit;

        /// <summary>
        /// Constructs an Angle Object with given value and unit
        /// </summary>
        /// <param name="value"></param> - Value of the angle
        /// <param name="unit"></param> - Unit of the angle
        public Angle(double value, AngleUnit unit)
        {
            if (!Enum.IsDefined(typeof(TeltaTro.Routing.AngleUnit), unit))
                throw new ArgumentOutOfRangeException("unit");

            _value = value;
            _unit = unit;
        }

        /// <summary>
        /// Gets/Sets Value of the angle
        /// </summary>
        public double Value
        {
            set { _value = value; }
            get { return _value; }
        }

        /// <summary>
        /// Gets/Sets Unit of the angle
        /// </summary>
        public AngleUnit Unit
        {
            set
            {
                if (!Enum.IsDefined(typeof(TeltaTro.Routing.AngleUnit), value))
                    throw new ArgumentOutOfRangeException();
                _unit = value;
            }
            get { return _unit; }
        }

        /// <summary>
        /// Gets the display string for this object.
        /// </summary>
        /// <returns>Angle as a string</returns>
        public override string ToString()
        {
            return _value.ToString() + " " + _unit.ToString();
        }

    }
}
