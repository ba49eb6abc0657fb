using System;
using System.Globalization;
using System.Drawing.Printing;

namespace TeltaTro.Types
{
    /// <summary>
    /// Serializable so that frames written as Python add-ins can cross the application domain
    /// boundary.
    /// </summary>
    [Serializable]
    public abstract class PythonAddinCustomFrame : CrossAppDomainCustomFrame, IAddInCustomFrame, IDisposable
    {
        public PythonAddinCustomFrame() { }

        /// <summary>
        /// With this frame get resized?
        /// </summary>
        public abstract bool CanResize
        {
            get;
        }

        /// <summary>
        /// With this frame get deleted?
        /// </summary>
        public abstract bool CanRemoveContent
        {
            get;
        }

        /// <summary>
        /// With this frame activate?
        /// </summary>
        public abstract bool CanActivate
        {
            get;
        }

        /// <summary>
        /// Get or sets whether or not this frame is active.
        /// </summary>
        public abstract bool Active
        {
            get;
            set;
        }

        /// <summary>
        /// With this frame maintain a square aspect ratio
        /// </summary>
        public abstract bool PreserveAspect
        {
            get;
        }

        /// <summary>
        /// This frame"s name
        /// </summary>
        public abstract string FrameName
        {
            get;
        }

        /// <summary>
        /// Get or set the this frame"s X coord
        /// </summary>
        public abstract DimensionedValue XCoord
        {
            get;
            set;
        }

        /// <summary>
        /// Get or sets the Ycoordinate
        /// </summary>
        public abstract DimensionedValue YCoord
        {
            get;
            set;
        }

        /// <summary>
        /// Get or set the width
        /// </summary>
        public abstract DimensionedValue FrameWidth
        {
            get;
            set;
        }

        /// <summary>
        /// Get or sets the height of this frame
        /// </summary>
        public abstract DimensionedValue FrameHeight
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the frame's content rendered at the given print scale, for use when the layout
        /// is not active.
        /// </summary>
        public abstract InactiveLayoutContent PrintContent(double printScale);

        /// <summary>
        /// Get or set the layout rendering scale for this instance
        /// </summary>
        public abstract double LayoutPageScale
        {
            get;
            set;
        }

        public abstract void Serialize(string fileName);

        public abstract string AddinMBXFileName
        {
            get;
        }

        /// <summary>
        /// These clauses hold the pen and brush settings as text, in the same form that Reconstruct
        /// receives them.
        /// </summary>
        public abstract string PenBorderClause
        {
            get;
        }

        public abstract string BrushClause
        {
            get;
        }

        public abstract int ZIndex
        {
            get;
        }

        public abstract string Name
        {
            get;
        }
    }

    public class PythonCustomFrameAddinLoader : PythonAddinLoader, ICustomFrameAddIn
    {
        /// <summary>
        /// Sends the arguments to the script's "reconstruct" function as strings. Numbers are
        /// formatted with the current culture, so the script must parse them the same way, since
        /// for example 1.5 becomes "1,5" in a comma-decimal locale.
        /// </summary>
        public void Reconstruct(string fileName, double xPosition, double yPosition, double width, double height, string penMapBasicCommand, string brushMapBasicCommand, int zIndex, string name)
        {
            InvokeMethod("reconstruct", new string[] { fileName, xPosition.ToString(CultureInfo.CurrentCulture), yPosition.ToString(CultureInfo.CurrentCulture), width.ToString(CultureInfo.CurrentCulture), height.ToString(CultureInfo.CurrentCulture), penMapBasicCommand, brushMapBasicCommand, zIndex.ToString(), name });
        }
    }
}
