namespace TeltaTro.InterpolatorWrapper
{
    /// <summary>Struct used by the Interpolator class.
    /// <para>Required Namespace: TeltaTro.InterpolatorWrapper</para></summary>
    public struct Triplet
    {
        /// <summary>
        /// Grid cell location as integer x and y, paired with the value at that cell in dVal.
        /// </summary>
        public int xLoc;
        public int yLoc;
        public double dVal;
    }
}
