/*
 * Holds process-wide static references to the host application, its application object and a
 * separate AppDomain; they can be set only within this assembly and are null until assigned.
 */
using System;
using System.AddIn.Hosting;
using System.Collections.Concurrent;
using Python.Runtime;

namespace TeltaTro.Types
{
    internal class TeltaTroProApplication
    {
        public static ITeltaTroPro Instance
        {
            get; internal set;
        }

        public static ITeltaTroApplication ApplicationInstance
        {
            get;
            internal set;
        }

        public static System.AppDomain AddInImageLoader
        {
            get;
            internal set;
        }
    }
}
