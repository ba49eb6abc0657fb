/*
 * Holds a real number either as a double or as a numerator and denominator, with Type saying
 * which. It copies to and from RealNumberInternal for native calls. Equals compares only the
 * fields that the representation uses, so the decimal 0.5 and the fraction 1/2 are not equal, and
 * neither are the fractions 1/2 and 2/4. GetHashCode hashes a fraction by its quotient, so equal
 * values always hash alike.
 */
using System.Runtime.InteropServices;
using TeltaTro.RasterEngine.ServiceContracts;

namespace TeltaTro.RasterEngine.Common
{
    public class RealNumber
    {
        /// <summary>
        /// Create a decimal representation.
        /// </summary>
        public RealNumber(double decimalValue)
        {
            // The unused fraction fields get the neutral values 0/1, so they carry no meaning
            // while Type is Decimal.
            Type = RealNumberRepresentation.Decimal;
            Decimal = decimalValue;
            Numerator = 0;
            Denominator = 1;
        }

        /// <summary>
        /// Create a fractional representation.
        /// </summary>
        public RealNumber(long numerator, long denominator)
        {
            // The denominator is stored unchecked, so zero is accepted here.
            Type = RealNumberRepresentation.Fraction;
            Decimal = 0;
            Numerator = numerator;
            Denominator = denominator;
        }

        /// <summary>
        /// Sets all four fields as given and does no checking that they agree with type.
        /// </summary>
        internal RealNumber(RealNumberRepresentation type, double decimalValue, long numerator, long denominator)
        {
            Type = type;
            Decimal = decimalValue;
            Numerator = numerator;
            Denominator = denominator;
        }

        internal RealNumber(RealNumberInternal input)
        {
            Type = input.nType;
            Decimal = input.m_dDecimal;
            Numerator = input.m_nNumerator;
            Denominator = input.m_nDenominator;
        }

        /// <summary>
        /// Real number representation type.
        /// </summary>
        public RealNumberRepresentation Type { get; set; }

        /// <summary>
        /// Decimal value.
        /// </summary>
        public double Decimal { get; set; }

        /// <summary>
        /// Numerator value (only valid for fractional representations).
        /// </summary>
        public long Numerator { get; set; }

        /// <summary>
        /// Denominator value (only valid for fractional representations).
        /// </summary>
        public long Denominator { get; set; }

        /// <summary>
        /// Marshal in the data.
        /// </summary>
        internal RealNumberInternal GetMarshalData()
        {
            // Copies all four fields whatever the representation, so the native side receives the
            // unused ones too.
            return new RealNumberInternal { nType = Type, m_dDecimal = Decimal, m_nDenominator = Denominator, m_nNumerator = Numerator };
        }

        public override bool Equals(object obj)
        {
            if (obj is RealNumber)
            {
                var numberObject = obj as RealNumber;
                // Objects with different representations are unequal before any value comparison,
                // even when they stand for the same number.
                if (numberObject.Type != Type)
                    return false;
                switch (Type)
                {
                    case RealNumberRepresentation.Fraction:
                        if (numberObject.Denominator != Denominator)
                            return false;
                        if (numberObject.Numerator != Numerator)
                            return false;
                        break;
                    case RealNumberRepresentation.Decimal:
                        if (numberObject.Decimal != Decimal)
                            return false;
                        break;
                    default:
                        return false;
                }
                return true;
            }
            // Objects that are not a RealNumber fall back to reference equality, which is false
            // for them, including null.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            switch (Type)
            {
                case RealNumberRepresentation.Fraction:
                    // Dividing as double never throws: a zero denominator gives Infinity, or NaN
                    // when the numerator is also 0.
                    return (Numerator / (double) Denominator).GetHashCode();
                case RealNumberRepresentation.Decimal:
                    return Decimal.GetHashCode();
            }
            return base.GetHashCode();
        }
    }
}
