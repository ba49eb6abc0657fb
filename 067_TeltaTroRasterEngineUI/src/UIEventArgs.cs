/*
 * Event argument types through which view models ask the view for a message box, a file dialog or
 * an input file browse. Each carries the request and has settable outcome properties such as
 * Result, IsCancelled and RequestedPath, all on the same object that is raised.
 */
namespace TeltaTro.RasterEngine.UI
{
    using System;
    using System.Collections.Generic;

    using TeltaTro.RasterEngine.Common;

    public class MessageUIEventArgs : EventArgs
    {
        public string Message { get; set; }

        public string Caption { get; set; }

        public MessageUIEventResult Result { get; set; }

        public MessageUIButton Buttons { get; set; }

        public MessageBoxUIImage Image { get; set; }
    }

    public class FileUIEventArgs : EventArgs
    {
        private string _filters;

        /// <summary>
        /// Defaults are: overwrite prompt on, single selection, and empty driver and override-type
        /// strings. Every other property starts as null or false.
        /// </summary>
        public FileUIEventArgs()
        {
            this.OverwritePrompt = true;
            this.Multiselect = false;
            this.DriverID = string.Empty;
            this.OverrideFieldType = string.Empty;
        }

        public string Title { get; set; }

        /// <summary>
        /// A plain wrapper over its backing field, with no extra logic or change notification.
        /// </summary>
        public string Filters
        {
            get
            {
                return this._filters;
            }

            set
            {
                this._filters = value;
            }
        }

        public bool OverwritePrompt { get; set; }

        public bool Multiselect { get; set; }

        public string RequestedPath { get; set; }

        public string[] RequestedPaths { get; set; }

        public string CurrentPath { get; set; }

        public string RasterFieldType { get; set; }

        public string DriverID { get; set; }

        public string OverrideFieldType { get; set; }

        public bool IsCancelled { get; set; }

        public List<RasterFieldType> SupportedRasterFieldTypes { get; set; }

        public string RequestedDriverID { get; set; }
    }

    public class InputFileBrowseEventArgs : EventArgs
    {
        public string Filters { get; set; }

        public bool Multiselect { get; set; }

        public string Caption { get; set; }
    }

}
