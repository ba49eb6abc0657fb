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
        /// <summary>
        /// No unit chosen (scale-only visible ranges, workspaces that name no unit). The engine's
        /// unit code for it is -1 (as TeltaTroUnitCode.UndefinedUnitCode in the raster engine).
        /// </summary>
        Undefined = -1,
        /// <summary>
        /// The projection's own units, passed where an affine transform's units are asked for but
        /// no affine is given. No part holds the engine's code for it; -2 keeps it apart from every
        /// real unit code.
        /// </summary>
        ProjectionUnits = -2,
    }

}
