/*
 * Represents a line-of-sight view point as an origin X/Y plus an offset. Equality is by value over
 * those three numbers, and a check tests that each formats to text the DoubleValidationRule
 * accepts.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.Controls;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class LineOfSightViewPoint : NotifyPropertyBase, IEquatable<LineOfSightViewPoint>
    {
        private double _originX;
        private double _originY;
        private double _offset;
        private Point _point;
        /// <summary>
        /// Point raises no change notification and is left out of equality and hashing.
        /// </summary>
        public Point Point
        {
            get { return _point; }
            set { _point = value; }
        }
        public double OriginX
        {
            get { return _originX; }
            set { _originX = value; NotifyPropertyChanged("OriginX"); }
        }
        public double OriginY
        {
            get { return _originY; }
            set { _originY = value; NotifyPropertyChanged("OriginY"); }
        }
        public double Offset
        {
            get { return _offset; }
            set { _offset = value; NotifyPropertyChanged("Offset"); }
        }

        public LineOfSightViewPoint(double x, double y, double offset = 0)
        {
            OriginX = x;
            OriginY = y;
            Offset = offset;
        }

        /// <summary>
        /// Returns true only when OriginX, OriginY and Offset all match; double.Equals treats two
        /// NaN values as equal.
        /// </summary>
        public bool Equals(LineOfSightViewPoint other)
        {
            if (other == null) return false;

            if (OriginX.Equals(other.OriginX))
                if (OriginY.Equals(other.OriginY))
                    return Offset.Equals(other.Offset);
            else return false;
            return false;
        }

        public override bool Equals(Object other)
        {
            LineOfSightViewPoint otherPoint = other as LineOfSightViewPoint;
            return otherPoint != null && Equals(otherPoint);
        }

        /// <summary>
        /// Equal points hash alike because equality compares the same three values. XOR means
        /// swapped values also collide, such as X=1,Y=2 and X=2,Y=1 with the same offset.
        /// </summary>
        public override int GetHashCode()
        {
            return OriginX.GetHashCode() ^ OriginY.GetHashCode() ^ Offset.GetHashCode();
        }

        /// <summary>
        /// Returns true when the rule rejects the value's current-culture text.
        /// </summary>
        private bool ValidateDouble(double value)
        {
            DoubleValidationRule doubleRule = new DoubleValidationRule();
            if (!doubleRule.Validate(value.ToString(), Thread.CurrentThread.CurrentCulture).IsValid)
            {
                return true;
            }   
            return false;
        }
      
        /// <summary>
        /// Returns true if any of the three values fails validation. Each value is formatted and
        /// validated with the current thread culture, so the separators match.
        /// </summary>
        public bool HasError()
        {
            DoubleValidationRule doubleRule = new DoubleValidationRule();
            if (!(doubleRule.Validate(this.OriginX.ToString(), Thread.CurrentThread.CurrentCulture).IsValid &&
                    doubleRule.Validate(this.OriginY.ToString(), Thread.CurrentThread.CurrentCulture).IsValid && doubleRule.Validate(this.Offset.ToString(), Thread.CurrentThread.CurrentCulture).IsValid))
            {
                return true;
            }
            return false;
        }
    }
}
