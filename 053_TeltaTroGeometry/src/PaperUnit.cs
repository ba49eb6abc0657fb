namespace TeltaTro.Geometry
{
    /// <summary>
    /// This defines a set of enumerated types to indicate paper unit type to be used in specifying
    /// certain properties in various other controls.
    /// </summary>
    public enum PaperUnit
    {
        /// <summary>
        /// Twip unit
        /// </summary>
        Twip = 10, 
        /// <summary>
        /// Point unit
        /// </summary>
        Point = 11,  
        /// <summary>
        /// Inch unit
        /// </summary>
        Inch = 2, 
        /// <summary>
        /// Foot unit
        /// </summary>
        Foot = 3, 
        /// <summary>
        /// Millimeter unit
        /// </summary>
        Millimeter = 5, 
        /// <summary>
        /// Centimeter unit
        /// </summary>
        Centimeter = 6, 
        /// <summary>
        /// Meter unit
        /// </summary>
        Meter = 7, 
        /// <summary>
        /// Pica unit
        /// </summary>
        Pica = 12, 
        // Names the script engine (061) uses.
        Inches = Inch,
    }
}
