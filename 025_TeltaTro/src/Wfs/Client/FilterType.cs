using TeltaTro.Geometry;


namespace TeltaTro.Wfs.Client
{
    #region FilterType

    /// <summary>
    /// Filter types
    /// </summary>
    public enum FilterType
    {
        /// <summary>
        /// bounding box
        /// </summary>
        BBOX,
        /// <summary>
        /// contains
        /// </summary>
        Contains,
        /// <summary>
        /// crosses
        /// </summary>
        Crosses,
        /// <summary>
        /// disjoint
        /// </summary>
        Disjoint,
        /// <summary>
        /// equals
        /// </summary>
        Equals,
        /// <summary>
        /// intersects
        /// </summary>
        Intersects,
        /// <summary>
        /// overlaps
        /// </summary>
        Overlaps,
        /// <summary>
        /// touches
        /// </summary>
        Touches,
        /// <summary>
        /// within
        /// </summary>
        Within,
        /// <summary>
        /// between
        /// </summary>
        PropertyIsBetween,
        /// <summary>
        /// equals to
        /// </summary>
        PropertyIsEqualTo,
        /// <summary>
        /// greater than
        /// </summary>
        PropertyIsGreaterThan,
        /// <summary>
        /// greater than or equal to
        /// </summary>
        PropertyIsGreaterThanOrEqualTo,
        /// <summary>
        /// less than
        /// </summary>
        PropertyIsLessThan,
        /// <summary>
        /// less than or equal to
        /// </summary>
        PropertyIsLessThanOrEqualTo,
        /// <summary>
        /// like
        /// </summary>
        PropertyIsLike,
        /// <summary>
        /// not equal to
        /// </summary>
        PropertyIsNotEqualTo,
        /// <summary>
        /// is null
        /// </summary>
        PropertyIsNull,
        /// <summary>
        /// and
        /// </summary>
        And,
        /// <summary>
        /// not
        /// </summary>
        Not,
        /// <summary>
        /// or
        /// </summary>
        Or,
        /// <summary>
        /// feature ID
        /// </summary>
        FeatureId,
        /// <summary>
        /// Add
        /// </summary>
        Add,
        /// <summary>
        /// divide
        /// </summary>
        Div,
        /// <summary>
        /// function
        /// </summary>
        Function,
        /// <summary>
        /// litaral
        /// </summary>
        Literal,
        /// <summary>
        /// multiply
        /// </summary>
        Mul,
        /// <summary>
        /// property
        /// </summary>
        PropertyName,
        /// <summary>
        /// subtract
        /// </summary>
        Sub,
        /// <summary>
        /// resource ID
        /// </summary>
        // OGC 04-007r1 Filter Encoding 2.0 Implementation spec...
        ResourceId
        // 2.3.6.1 Resource Identifiers Element The following resource identifier shall be supported and may appear within the definition of an Identifiers element.
    }
    #endregion /// FilterType
}
