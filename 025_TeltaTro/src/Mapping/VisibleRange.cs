namespace TeltaTro.Mapping
{
    using System;

    using TeltaTro.Data;
    using TeltaTro.Geometry;
    using TeltaTro.Engine;

    /// <summary>
    /// Represents a range of visibility for a Map.
    /// </summary>
    [Serializable()]
    public struct VisibleRange
    {
        /// <summary>
        /// A default-constructed range has start and end 0, both exclusive, so no value is within
        /// it.
        /// </summary>
        private bool _rangeStartInclusive;
        private bool _rangeEndInclusive;
        private double _start;
        private double _end;
        private DistanceUnit _unit;
        private VisibleRangeType _rangeType;

        /// <summary>
        /// Half-open by default, start included and end excluded. Example: 1000 to 5000 includes
        /// 1000 and excludes 5000.
        /// </summary>
        public VisibleRange(double rangeStart, double rangeEnd, DistanceUnit unit)
            : this(rangeStart, true, rangeEnd, false, unit)
        {
        }

        /// <summary>
        /// Initializes a VisibleRange with scale/zoom range and DistanceUnit.
        /// </summary>
        public VisibleRange(double rangeStart, bool rangeStartInclusive, double rangeEnd, bool rangeEndInclusive, DistanceUnit unit)
        {
            _rangeStartInclusive = rangeStartInclusive;
            _rangeEndInclusive = rangeEndInclusive;

            if (rangeStart < 0)
                throw new System.ArgumentOutOfRangeException("rangeStart");

            if (rangeEnd < 0)
                throw new System.ArgumentOutOfRangeException("rangeEnd");

            // Equal start and end are accepted; with the default flags such a range contains
            // nothing.
            if (rangeEnd < rangeStart)
                throw new System.ArgumentOutOfRangeException("rangeStart > rangeEnd");

            if (!Enum.IsDefined(typeof(DistanceUnit), unit))
                throw new System.ArgumentOutOfRangeException("unit");

            _start = rangeStart;
            _end = rangeEnd;
            _unit = unit;
            // Type depends only on the constructor used and has no setter.
            _rangeType = VisibleRangeType.Zoom;
        }

        public VisibleRange(double rangeStart, double rangeEnd)
            : this(rangeStart, true, rangeEnd, false)
        {
        }

        /// <summary>
        /// Initializes a VisibleRange with scale range.
        /// </summary>
        public VisibleRange(double rangeStart, bool rangeStartInclusive, double rangeEnd, bool rangeEndInclusive)
        {
            _rangeStartInclusive = rangeStartInclusive;
            _rangeEndInclusive = rangeEndInclusive;

            if (rangeStart < 0)
                throw new System.ArgumentOutOfRangeException("rangeStart");

            if (rangeEnd < 0)
                throw new System.ArgumentOutOfRangeException("rangeEnd");

            if (rangeEnd < rangeStart)
                throw new System.ArgumentOutOfRangeException("rangeStart > rangeEnd");

            _start = rangeStart;
            _end = rangeEnd;
            _rangeType = VisibleRangeType.Scale;
            // Scale ranges carry no unit, and values are compared as given.
            _unit = DistanceUnit.Undefined;
        }

        /// <summary>
        /// Default start of visibility range.
        /// </summary>
        public double RangeStart
        {
            get
            {
                return _start;
            }
            set
            {
                // Only negatives are rejected. Start and end are not rechecked against each other,
                // so setters can leave the end below the start.
                if (value < 0)
                    throw new System.ArgumentOutOfRangeException();

                _start = value;
            }
        }

        /// <summary>
        /// Default end of visibility range.
        /// </summary>
        public double RangeEnd
        {
            get
            {
                return _end;
            }
            set
            {
                if (value < 0)
                    throw new System.ArgumentOutOfRangeException();

                _end = value;
            }
        }

        /// <summary>
        /// Specifies if start value is included in range.
        /// </summary>
        public bool RangeStartInclusive
        {
            get
            {
                return _rangeStartInclusive;
            }
            set
            {
                _rangeStartInclusive = value;
            }
        }

        /// <summary>
        /// Specifies if end value is included in range.
        /// </summary>
        public bool RangeEndInclusive
        {
            get
            {
                return _rangeEndInclusive;
            }
            set
            {
                _rangeEndInclusive = value;
            }
        }

        /// <summary>
        /// Default DistanceUnit of range.
        /// </summary>
        public DistanceUnit Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                // Settable on Scale ranges too, but Within ignores the unit for them.
                if (!Enum.IsDefined(typeof(DistanceUnit), value))
                    throw new System.ArgumentOutOfRangeException();

                _unit = value;
            }
        }

        /// <summary>
        /// Indicates if range is Scale or Zoom.
        /// </summary>
        public VisibleRangeType Type
        {
            get
            {
                return _rangeType;
            }
        }

        /// <summary>
        /// Checks if specified value is in range using default DistanceUnit of range.
        /// </summary>
        public bool Within(double value)
        {
            return Within(value, Unit);
        }

        /// <summary>
        /// Checks if specified distance value is in range.
        /// </summary>
        public bool Within(Distance zoom)
        {
            return Within(zoom.Value, zoom.Unit);
        }

        /// <summary>
        /// Checks if specified distance value and DistanceUnit are in range.
        /// </summary>
        public bool Within(double value, DistanceUnit unit)
        {
            double newVal = value;
            // Only Zoom ranges convert, and only when units differ: the value is converted from
            // the given unit into the range's Unit before comparing.
            if (Type == VisibleRangeType.Zoom && unit != Unit)
                TeltaTro.CoordSysWrapper.mCoordSys.ConvertUnits(ref newVal, Unit, ref value, unit);

            // Compared with Medium tolerance, so a value within tolerance of a bound counts as
            // equal. The inclusive flags then decide.
            int resultStart = TeltaTro.UtilityWrapper.mDouble.Compare(newVal, RangeStart, TeltaTro.UtilityWrapper.mDouble.Precision.Medium);
            int resultEnd = TeltaTro.UtilityWrapper.mDouble.Compare(newVal, RangeEnd, TeltaTro.UtilityWrapper.mDouble.Precision.Medium);
            // Example: for 1000 to 5000, start inclusive and end exclusive, 1000 and 4999 are
            // within and 5000 is not.
            if ((RangeStartInclusive ? resultStart >= 0 : resultStart > 0) && (RangeEndInclusive ? resultEnd <= 0 : resultEnd < 0))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Scale ranges test map.Scale; Zoom ranges test map.Zoom, which carries its own unit.
        /// </summary>
        internal bool Within(Map map)
        {
            if (Type == VisibleRangeType.Scale)
                return Within(map.Scale);
            else
                return Within(map.Zoom); ;
        }

        /// <summary>
        /// Checks for equality of provided VisibleRange.
        /// </summary>
        public override bool Equals(object obj)
        {
            // note that if obj is null, return false
            if (!(obj is VisibleRange))
                return false;

            VisibleRange rng = (VisibleRange)obj;

            // Bounds use exact double equality here, unlike the tolerance in Within. Unit matters
            // only for Zoom ranges.
            if (Type == rng.Type &&
                RangeStart == rng.RangeStart &&
                RangeEnd == rng.RangeEnd &&
                RangeStartInclusive == rng.RangeStartInclusive &&
                RangeEndInclusive == rng.RangeEndInclusive)
            {
                if (Type == VisibleRangeType.Scale)
                    return true;
                else
                    return Unit == rng.Unit;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns hashcode value of VisibleRange.
        /// </summary>
        public override int GetHashCode()
        {
            // HACK: This is not a good hashcode algorithm, this implementation only exists for FxCop conformity,
            // if users need to use VisbleRange as a Dictionary key then it can be implemented then.
            // See FxCop doc for GetHashCode() for suggested algorithms
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks equality of two instances.
        /// </summary>
        public static bool operator ==(VisibleRange lhs, VisibleRange rhs)
        {
            // note that if either lhs or rhs is null, operator == ignores any custom behavior and defaults to ==
            if (null == lhs && null == rhs) 
                return true;

            if (null == lhs || null == rhs)
                return false;

            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Checks difference of two instances.
        /// </summary>
        public static bool operator !=(VisibleRange lhs, VisibleRange rhs)
        {
            // Defined through == so the two operators always agree.
            return !(lhs == rhs);
        }

    }
}
