/*
 * Models a subtraction node in an expression tree. Gen hands the node to a target, and
 * ResultDataType infers the type of the difference from the two operand types, with dates handled
 * specially.
 */
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
    public class SubOp : BinaryOp
    {
        public override string Name
        {
            get { return "-"; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="lhs">Left operand</param>
        public SubOp(Expression lhs)
            : base(lhs)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="lhs">Left operand</param>
        /// <param name="rhs">Right operand</param>
        public SubOp(Expression lhs, Expression rhs)
            : base(lhs, rhs)
        { }

        /// <summary>
        /// Generate the node
        /// </summary>
        /// <param name="target">Target to generate/execute</param>
        public override void Gen(Target target)
        {
            // Passing this lets the target pick the overload written for this node type.
            target.Gen(this);
        }

        /// <summary>
        /// Determines the result type of the subtraction.
        /// </summary>
        /// <returns>The result data type</returns>
        public override DataType ResultDataType()
        {
            DataType l = LHSType;
            DataType r = RHSType;

            if (l != null && r != null)
            {
                // The rules are tried in order, so a date minus a numeric gives a date before the
                // integer rule is reached.
                if (ReferenceEquals(l, DateType.Ref) && r.IsNumeric)
                {
                    return DateType.Ref;
                }
                else if (l.CanBecome(IntegerType.Ref) && r.CanBecome(IntegerType.Ref))
                {
                    return IntegerType.Ref;
                }
                else if (ReferenceEquals(l, DateType.Ref) && ReferenceEquals(r, DateType.Ref))
                {
                    return IntegerType.Ref;
                }
                else if (l.IsNumeric && r.IsNumeric)
                {
                    return FloatType.Ref;
                }
            }
            
            // This is the fallback when either type is unknown or no rule matched. The right type
            // is used only if it can become the left one; otherwise the left type is returned,
            // which may itself be null.
            if (r == null || !r.CanBecome(l))
            {
                return l;
            }
            else
            {
                return r;
            }
        }
    }
}
