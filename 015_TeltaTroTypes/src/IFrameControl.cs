using System;
using System.Linq;

namespace TeltaTro.Types
{
    /// <summary>
    /// TeltaTro's Layout Frame
    /// </summary>
    [MapBasicExclude]
    public interface IFrameControl : IDisposable
    {
        /// <summary>
        /// Resize Frame and controls Frame area according to given diminsions.
        /// </summary>
        /// <param name="width">New Width of the control</param>
        /// <param name="height">New Heigth of the control</param>
        /// <param name="unitType">Unit for resizing</param>
        void Resize(double width, double height, PaperUnits unitType);

        /// <summary>
        /// Frame index ID - first added frame gets id = 1, etc.
        /// </summary>
        int FrameIndex { get; }

        /// <summary>
        /// A GUID (Globally Unique Identifier), which uniquely identified a LayoutFrame. This GUID can be used for Event handling
        /// as an identifier to determine which LayoutFrame was clicked on.Please note that FrameIndex only identifies the LayoutFrame
        /// from its position in the LayoutControls.Frame collection object, and not as a unique Frame.
        /// </summary>
        string UniqueFrameId { get; }
    }

}
