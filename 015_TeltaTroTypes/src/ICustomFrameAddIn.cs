using System;

namespace TeltaTro.Types
{
    /// <summary>
    /// Interface which will be implemented by developer to provide carirerd out the Custom Frame functionality
    /// </summary>
    [MapBasicExclude]
    public interface ICustomFrameAddIn
    {
        /// <summary>
        /// Initiallize AddIn
        /// </summary>
        /// <param name="teltaTroApplication"> TeltaTro's main application</param>
        /// <param name="mbxname"> Path of path to AddIn MBX</param>
        void Initialize(ITeltaTroPro teltaTroApplication, string mbxname);

        /// <summary>
        /// Unload AddIn
        /// </summary>
        void Unload();

        /// <summary>
        /// Requests the AddIn CustomFrame to reconstruct itself.
        /// </summary>
        /// <param name="fileName">File Name to serialize addin frame properties</param>
        /// <param name="xPosition">X Position</param>
        /// <param name="yPosition">Y Position</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="penMapBasicCommand"> Pen Border MapBasic command</param>
        /// <param name="brushMapBasicCommand">Brush MapBasic command</param>
        /// <param name="zIndex">z-Index</param>
        /// <param name="name">Name of the Addin</param>
        void Reconstruct(string fileName, double xPosition, double yPosition, double width, double height, string penMapBasicCommand, string brushMapBasicCommand, int zIndex, string name);
    }
}
