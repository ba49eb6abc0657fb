namespace TeltaTro.Geometry
{
    /// <summary>
    /// This defines a set of enumerated types to indicate area unit type to be used in specifying
    /// certain properties in various other controls.
    /// </summary>
    public enum AreaUnit
    {
        /// <summary>
        /// SquareMile unit
        /// </summary>
        SquareMile = 14, 
        /// <summary>
        /// SquareKilometer unit
        /// </summary>
        SquareKilometer = 15, 
        /// <summary>
        /// SquareInch unit
        /// </summary>
        SquareInch = 16, 
        /// <summary>
        /// SquareFoot unit
        /// </summary>
        SquareFoot = 17,
        /// <summary>
        /// SquareYard unit
        /// </summary>
        SquareYard = 18, 
        /// <summary>
        /// SquareMillimeter unit
        /// </summary>
        SquareMillimeter = 19, 
        /// <summary>
        /// SquareCentimeter unit
        /// </summary>
        SquareCentimeter = 20, 
        /// <summary>
        /// SquareMeter unit
        /// </summary>
        SquareMeter = 21, 
        /// <summary>
        /// SquareSurveyFoot unit
        /// </summary>
        SquareSurveyFoot = 22, 
        /// <summary>
        /// SquareNauticalMile unit
        /// </summary>
        SquareNauticalMile = 23, 
        /// <summary>
        /// SquareTwip unit
        /// </summary>
        SquareTwip = 24, 
        /// <summary>
        /// SquarePoint unit
        /// </summary>
        SquarePoint = 25, 
        /// <summary>
        /// SquarePica unit
        /// </summary>
        SquarePica = 26, 
        /// <summary>
        /// Squarelink unit
        /// </summary>
        SquareLink = 33,
        /// <summary>
        /// Squarechain unit
        /// </summary>
        SquareChain = 34,
        /// <summary>
        /// Squarerod unit
        /// </summary>
        SquareRod = 35,
        /// <summary>
        /// Perch
        /// </summary>
        Perch = 36,
        /// <summary>
        /// Rood
        /// </summary>
        Rood = 37,
        /// <summary>
        /// Acre
        /// </summary>
        Acre = 28,
        /// <summary>
        /// Hectare
        /// </summary>
        Hectare = 29,
    }
}
