using System;

namespace TeltaTro.Types
{
    /// <summary>
    /// Layout Frame which provides the Addin content
    /// </summary>
    [MapBasicExclude]
    public interface ICustomFrameControl : IFrameControl
    {
        /// <summary>
        /// Content crosses the add-in boundary as a NativeHandleContractInsulator rather than a WPF
        /// element.
        /// </summary>
        void SetContent(NativeHandleContractInsulator el);

        /// <summary>
        /// Sets the inactive content.
        /// Inactive content is returned as SVG string. It is called when Active is set to false, and TeltaTro asks for content to display.
        /// </summary>
        /// <param name="doc">Object representing TeltaTro's Inactive content</param>
        void SetInactiveContent(InactiveLayoutContent doc);

        /// <summary>
        /// Sets the inactive content.
        /// Inactive content is returned as SVG string. It is called when Active is set to false, and TeltaTro asks for content to display.
        /// </summary>
        /// <param name="doc">Object representing TeltaTro's Inactive content</param>
        /// <param name="writeToDisk">Indicate whether to write SVG doc to disk</param>
        void SetInactiveContent(InactiveLayoutContent doc, bool writeToDisk);
    }
}
