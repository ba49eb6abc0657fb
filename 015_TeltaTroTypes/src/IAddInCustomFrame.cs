using System;
using System.Drawing;

namespace TeltaTro.Types
{
    /// <summary>
    /// Hold the properties of Addin CustomFrame, which caller(Addin) passes into LayoutControl
    /// </summary>
    [MapBasicExclude]
    public interface IAddInCustomFrame : IDisposable
    {
        /// <summary>
        /// Indicate whether Frame will be resized.
        /// </summary>
        bool CanResize { get; }

        /// <summary>
        /// Indicate whether remove content is supported for the CustomFrame.
        /// </summary>
        bool CanRemoveContent { get; }

        /// <summary>
        /// Indicate whether Frame can be activated.
        /// </summary>
        bool CanActivate { get; }

        /// <summary>
        /// Indicate Frame is active.
        /// </summary>
        bool Active { get; set; }

        /// <summary>
        /// Indicate if aspect ratio would be mantained while resizing
        /// </summary>
        bool PreserveAspect { get; }

        /// <summary>
        /// Gets a Name of the CustomLayout
        /// </summary>
        string FrameName { get; }

        /// <summary>
        /// Gets or Sets X Position of the CustomFrame. This may also include the dimension unit.
        /// </summary>
        DimensionedValue XCoord { get; set; }

        /// <summary>
        /// Gets or Sets Y Position of the CustomFrame. This may also include the dimension unit.
        /// </summary>
        DimensionedValue YCoord { get; set; }

        /// <summary>
        /// Width of the CustomFrame. This may also include the dimension unit.
        /// </summary>
        DimensionedValue FrameWidth { get; set; }

        /// <summary>
        /// Height of the CustomFrame. This may also include the dimension unit.
        /// </summary>
        DimensionedValue FrameHeight { get; set; }

        /// <summary>
        /// This method gets called by TeltaTro Pro at the time of printing. 
        /// If Active property of the CustomFrame is set to false and this method will be invoked to request an object representing content to be printed.
        /// </summary>
        /// <param name="printScale">Scale factor for printing</param>
        /// <returns>InactiveContent object</returns>
        InactiveLayoutContent PrintContent(double printScale);


        /// <summary>
        /// Get and set the paper scale unit, e.g mm,cm, in.
        /// </summary>
        double LayoutPageScale { get; set; }

        /// <summary>
        /// Returns MBX file, full path, that contains the implementation of this addin
        /// </summary>
        string AddinMBXFileName { get; }

        /// <summary>
        /// Pen Border Clause for the frame border
        /// </summary>
        string PenBorderClause { get; }

        /// <summary>
        /// Brush Clause of the Frame background
        /// </summary>
        string BrushClause { get; }

        /// <summary>
        /// Z-Index of Custom Frame and visibility on top of other Frames.
        /// </summary>
        int ZIndex { get; }

        /// <summary>
        /// Name of the frame
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Serializes the CustomFrame properties to a file
        /// </summary>
        /// <param name="fileName">File Name to serialize addin frame properties</param>
        void Serialize(string fileName);

        /// <summary>
        /// return lifetime
        /// </summary>
        object InitializeLifetimeService();
    }
}
