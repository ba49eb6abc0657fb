using System;
using System.Collections.Generic;
using System.Resources;
using System.Xml.Serialization;
using System.Xml.Schema;
using Microsoft.Win32;


using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Raster;
using TeltaTro.Styles;
using TeltaTro.Wms;
using TeltaTro.Wfs;
using TeltaTro.Wfs.Client;

namespace TeltaTro.Engine
{
    /// <summary>
    /// Collection of <see cref="ISessionEventHandler"/>s.  Used internally by the SDK to iterate over all such
    /// objects and call their methods.
    /// </summary>
    internal class SessionEventHandlerCollection : List<ISessionEventHandler>, ISessionEventHandler
    {
        /// <summary>
        /// Internal constructor
        /// </summary>
        internal SessionEventHandlerCollection()
        {
        }

        /// <summary>
        /// Iterates over all <see cref="ISessionEventHandler"/>s and calls their method of the same name.
        /// </summary>
        public void BeforeWorkspaceLoad(ISession session)
        {
            // Each handler is isolated, so one that throws does not stop the rest from running.
            foreach (ISessionEventHandler handler in this)
            {
                try
                {
                    handler.BeforeWorkspaceLoad(session); 
                }
                catch (Exception ex)
                {
                    string name = "no name";
                    string version = "no version";

                    // Name and Version may throw too, as they do on this collection itself, so
                    // failures here are ignored and the defaults are kept.
                    try
                    {
                        name = handler.Name;
                        version = handler.Version;
                    }
                    catch
                    {
                    }
                    // Failures are only logged through DebugMsg and never rethrown to the
                    // workspace loader.
                    Session.DebugMsg(String.Format("Error calling BeforeWorkspaceLoad in ISessionEventHandler [{0}, {1}] : {2}",
                        name, version, ex.Message), session);
                }
            }
        }

        /// <summary>
        /// Iterates over all <see cref="ISessionEventHandler"/>s and calls their method of the same name.
        /// </summary>
        public void AfterWorkspaceLoad(ISession session)
        {
            foreach (ISessionEventHandler handler in this)
            {
                try
                {
                    handler.AfterWorkspaceLoad(session);
                }
                catch (Exception ex)
                {
                    string name = "no name";
                    string version = "no version";

                    try
                    {
                        name = handler.Name;
                        version = handler.Version;
                    }
                    catch
                    {
                    }
                    // The message names LoadDefaultWorkspaces even though the failing call is
                    // AfterWorkspaceLoad.
                    Session.DebugMsg(String.Format("Error calling LoadDefaultWorkspaces in ISessionEventHandler [{0}, {1}] : {2}",
                        name, version, ex.Message), session);
                }
            }
        }

        /// <summary>
        /// Name of this object.
        /// </summary>
        public string Name
        {
            get
            {
                // The collection has no identity of its own; these members exist only to satisfy
                // the interface.
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Version information.
        /// </summary>
        public string Version
        {
            get
            {
                throw new NotImplementedException();
            }
        }

    }

}
