namespace TeltaTro.ThematicsWrapper
{
    using TeltaTro.Geometry;

    /// <summary>
    /// Indicates which attribute(s) are to be applied after thematically selecting a theme common to all themes.
    /// </summary>
    public enum eApplyAttribute
    {
        /// <summary>
        /// All is 0xF, so it also sets the bits 0x4 and 0x8, which have no named member; a test for
        /// equality with Color | Size (3) fails for All.
        /// </summary>
        None = 0x0,
        Color = 0x1,
        Size = 0x2,
        All = 0xF
    }

    /// <summary>Specifies the Paper size structure.
    /// <para>Required Namespace: TeltaTro.ThematicsWrapper</para></summary>
    internal struct PAPERSIZE
    {
        /// <summary>Value
        /// <para>Required Property</para></summary>
        public double dVal;
        /// <summary>Distance Unit
        /// <para>Required Property</para></summary>
        public PaperUnit unitPaper;
    }

    /// <summary>Specifies the size theme method.
    /// <para>Required Namespace: TeltaTro.ThematicsWrapper</para></summary>
    internal enum eSizingMethod
    {
        /// <summary>
        /// fixedSize is 0, so a default value of this enum means fixed sizing.
        /// </summary>
        fixedSize = 0,
        graduated = 1,
        normalized = 2,
        // Names by which the engine API and other parts call these values (aliases).
        Uniform = fixedSize,
        Graduated = graduated,
        Independent = normalized,
        eSizeByScaling = graduated,
        eSizeByValue = normalized,
    }

    /// <summary>Specifies the size theme method to based on.
    /// <para>Required Namespace: TeltaTro.ThematicsWrapper</para></summary>
    internal enum eVarySizeBy
    {
        /// <summary>
        /// sqrt is 0, so a default value of this enum varies size by square root.
        /// </summary>
        sqrt = 0,
        constant = 1,
        log = 2
    }

    /// <summary>Specifies the label horizontal orientation.
    /// <para>Required Namespace: TeltaTro.ThematicsWrapper</para></summary>
    internal enum eHorzOrientation
    {
        /// <summary>
        /// center is 2 here, not 1, unlike in eLabelPosition; the same numeric value means
        /// different things across these enums.
        /// </summary>
        left = 0,
        right = 1,
        center = 2,
        // Names by which the engine API and other parts call these values (aliases).
        mHJLeft = left,
        mHJRight = right,
        mHJCenter = center,
    }

    /// <summary>Specifies the label vertical orientation.
    /// <para>Required Namespace: TeltaTro.ThematicsWrapper</para></summary>
    internal enum eVertOrientation
    {
        /// <summary>
        /// center again has value 2, after above (0) and below (1).
        /// </summary>
        above = 0,
        below = 1,
        center = 2,
        // Names by which the engine API and other parts call these values (aliases).
        mVJTop = above,
        mVJBottom = below,
        mVJCenter = center,
    }
}
