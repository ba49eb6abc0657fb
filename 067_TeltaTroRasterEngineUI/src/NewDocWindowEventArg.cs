/*
 * Event data that carries the name of a document window.
 */
namespace TeltaTro.RasterEngine.UI
{
    using System;

    public class NewDocWindowEventArg : EventArgs
    {
        public string DocumentName { get; set; }
    }
}
