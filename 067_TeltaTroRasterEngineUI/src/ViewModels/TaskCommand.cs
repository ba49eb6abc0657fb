/*
 * Holds a command contract with a display name and image; deriving from MarshalByRefObject lets
 * other application domains use it by reference.
 */
using System;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    class TaskCommand : MarshalByRefObject, ITaskCommand
    {
        #region ITaskCommand Members

        public ICommandContract Command { get; set; }

        public string Name { get; set; }

        public string Image { get; set; }

        #endregion
    }
}
