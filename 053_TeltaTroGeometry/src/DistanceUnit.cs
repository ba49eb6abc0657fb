namespace TeltaTro.Geometry
{
    /// <summary>
    /// This defines a set of enumerated types to indicate distance unit type to be used in specifying
    /// certain properties in various other controls.
    /// </summary>
    public enum DistanceUnit
    {
        /// <summary>
        /// Mile unit
        /// </summary>
        Mile = 0, 
        /// <summary>
        /// Kilometer unit
        /// </summary>
        Kilometer = 1, 
        /// <summary>
        /// Inch unit
        /// </summary>
        Inch = 2, 
        /// <summary>
        /// Foot unit
        /// </summary>
        Foot = 3, 
        /// <summary>
        /// Yard unit
        /// </summary>
        Yard = 4, 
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
        /// SurveyFoot unit
        /// </summary>
        SurveyFoot = 8, 
        /// <summary>
        /// NauticalMile unit
        /// </summary>
        NauticalMile = 9, 
        /// <summary>
        /// Degree unit
        /// </summary>
        Degree = 13, 
        /// <summary>
        /// Link
        /// </summary>
        Link = 30,
        /// <summary>
        /// Chain
        /// </summary>
        Chain = 31,
        /// <summary>
        /// Rod
        /// </summary>
        Rod = 32,
    }

}
