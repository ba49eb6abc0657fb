namespace TeltaTro.LinearReferencing
{
    /// <summary>
    /// Gives the new measure from a measure and the operand of the operation.
    /// </summary>
    internal delegate double Operation(double measure, double operand);

    /// <summary>
    /// The measure operations: set every measure to the operand, scale it, or offset it.
    /// </summary>
    internal static class DelegateOperations
    {
        public static double Assignment(double measure, double operand)
        {
            return operand;
        }

        public static double Multiplication(double measure, double operand)
        {
            return measure * operand;
        }

        public static double Addition(double measure, double operand)
        {
            return measure + operand;
        }
    }
}
