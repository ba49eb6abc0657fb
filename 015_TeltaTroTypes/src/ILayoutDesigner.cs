using System.Linq;

namespace TeltaTro.Types
{
    /// <summary>
    /// TeltaTro's Layout
    /// </summary>
    [MapBasicExclude]
    public interface ILayoutDesigner : IDesigner
    {
        /// <summary>
        /// Adds interactive Frame to the Layout window. If Layout window is not open for TeltaTro, Layout window will be opened with predefined MapBasic values.
        /// </summary>
        /// <param name="customFrame"> AddIn CustomFrame</param>
        /// <param name="frameType">The type of LayoutFrame to create</param>
        /// <returns>Return the IFrameControl associated with AddInFrame passed as argument</returns>
        IFrameControl AddFrameControl(IAddInCustomFrame customFrame, FrameType frameType);

        /// <summary>
        /// Adds a new activatable FrameControl (e.g. MapFrame) into LayoutWindow and returns the IActivatableFrameControl
        /// </summary>
        /// <param name="customFrame">the Frame</param>
        /// <param name="frameType">FrameType (e.g. MapFrame)</param>
        /// <returns>the added and activate IActivatableFrameControl</returns>
        IActivatableFrameControl AddActivatableFrameControl(IAddInCustomFrame customFrame, FrameType frameType);

        /// <summary>
        /// Returns the frame Id for AddInCustomFrame controlled IFrameControl specified as input.
        /// TeltaTro frame IDs are starting from 1, returns -1 when not found or invalid custom frame
        /// You can use this with FrameId/XCoordinate etc. to change or query the specified Layout Control.
        /// </summary>
        /// <param name="customFrame">AddInCustomFrame controlled TeltaTro IFrameControl</param>
        /// <param name="layoutPageNumber">out parameter returning LayoutPages Number</param>
        /// <returns>It returns the Frame id for given FrameControl passed by caller/client. It returns -1 if FrameControl and AddinCustomFrame is invalid</returns>
        int GetFrameId(IFrameControl customFrame, out int layoutPageNumber);

    }
}
