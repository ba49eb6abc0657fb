using TeltaTro.Geometry;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// Defines the constants for the "Callout line type".
    /// </summary>
    public enum CalloutLineType
    {
        /// <summary>
        /// The callout has no line.
        /// </summary>
        None = 0,
        /// <summary>
        /// The callout has a straight line.
        /// </summary>
        Simple = 1,
        /// <summary>
        /// The callout has an arrow.
        /// </summary>
        Arrow = 2,
        /// <summary>
        /// The name the text task (061) gives the straight line.
        /// </summary>
        Straight = Simple
    }

    /// <summary>
    /// Defines the constants for the "Justification".
    /// </summary>
    public enum Justification
    {
        /// <summary>
        /// Justification turned off.
        /// </summary>
        None = 0,
        /// <summary>
        /// Justified center.
        /// </summary>
        Center = 1,
        /// <summary>
        /// Justified left.
        /// </summary>
        Left = 2,
        /// <summary>
        /// Justified right.
        /// </summary>
        Right = 3
    }

    /// <summary>
    /// ICreateTextTask Interface
    /// </summary>
    public interface ICreateTextTask
    {
        /// <summary>
        /// Must be set.
        /// </summary>
        DRect Bounds { set; }

        /// <summary>
        /// Sets the text of the text object. Must be set.
        /// </summary>
        string Text { set; }

        /// <summary>
        /// .Net technical version of open a font in Basic. Used to modify font.
        /// </summary>
        IFont Font { get; }

        /// <summary>
        /// Define the form of the callout line. Only if set.
        /// </summary>
        CalloutLineType CalloutLineType { set; }

        /// <summary>
        /// Sets the position of the callout. If callout line type set but this point not, 
        /// callout will be drawn to placement of text.
        /// </summary>
        DPoint CalloutPosition { set; }

        /// <summary>
        /// Specifies the number of units to increase the spacing between lines of text.
        /// Nothing set it is same as FontSpacing. - positive value for expanding in Y direction, - or 0 (zero) for no effect.
        /// </summary>
        double Spacing { set; }

        /// <summary>
        /// Text Justification. Must be set, nothing set = no effect on text.
        /// </summary>
        Justification Justification { set; }

        /// <summary>
        /// Defines the angle of the label in degrees. 
        /// </summary>
        double Angle { set; }

        /// <summary>
        /// Executes the task.
        /// </summary>
        void Execute();
    }
}
