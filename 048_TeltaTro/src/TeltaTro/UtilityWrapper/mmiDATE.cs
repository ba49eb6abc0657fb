namespace TeltaTro.UtilityWrapper
{
    /// <summary>Struct representing DATE.
    /// <para>Required Namespace: TeltaTro.UtilityWrapper</para></summary>
    public struct mmiDATE
    {
        /// <summary>
        /// Year - Required
        /// </summary>
        public short y;
        /// <summary>
        /// Month - Required
        /// </summary>
        public sbyte m;
        /// <summary>
        /// Day - Required
        /// </summary>
        public sbyte d;
    }
}
