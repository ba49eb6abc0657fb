/*
 * Describes a loaded MapBasic application: its file name and full path, identity, version, state,
 * and its optional About, Help and default command. Callers can run its subroutines and functions
 * by name with string arguments, read its global variables by name, register public functions and
 * end the application. Several members are exposed to MapBasic under MapBasicAlias names.
 */
using System;

namespace TeltaTro.Types
{
    public interface IMapBasicApplication
    {
        [MapBasicAlias("MBXName")]
        string MbxFileName { get; }

        [MapBasicAlias("MBXFullName")]
        string MbxPath { get; }

        string Name { get; }

        string Description { get;}

        //Should be the complete path to the addin icon.
        string ImageUri { get;}

        //true == addin is enabled, false == addin is not enabled.
        bool IsApplicationRegistered { get; }

        string Id { get;}

        string Version { get;}

        /// <summary>
        /// About and Help take a WPF Window as their owner, so a caller needs a window to pass in.
        /// </summary>
        void About(System.Windows.Window owner);

        void Help(System.Windows.Window owner);

        void DefaultCommand();

        string DefaultCommandText { get; }

        /// <summary>
        /// These three flags share their names with About, Help and DefaultCommand.
        /// </summary>
        bool IsAboutSupported { get; }

        bool IsHelpSupported { get; }

        bool HasDefaultCommand { get; }

        Guid Guid { get; }

        [MapBasicAlias("MBXHandle")]
        UIntPtr Handle { get; }

        [MapBasicAlias("MBXIsActive")]
        bool IsActive { get; }

        bool ProcessCommandUri(string commandUri);

        [MapBasicAlias("MBXShowInRunningPrograms")]
        bool ShowInRunningPrograms { get; }

        /// <summary>
        /// Every argument goes in through a params string array, so values must be turned into text
        /// before the call.
        /// </summary>
        [MapBasicAlias("CallMBXSub")]
        void CallMapBasicSubroutine(string methodName, params string[] parameters);

        /// <summary>
        /// The function is named as a string and its arguments are strings as well, and the result
        /// comes back as a string.
        /// </summary>
        [MapBasicAlias("EvalMBXFunc")]
        string EvaluateMapBasicFunction(string functionName, params string[] parameters);

        [MapBasicAlias("GetMBXGlobalVariable")]
        IGlobalVariable GetGlobalVariable(string name);

        [MapBasicAlias("MBXEnd")]
        void EndApplication();

        IContextMenu Menu { get;}

        /// <summary>
        /// Registration returns an int, and UnregisterPublicFunction takes an int id.
        /// </summary>
        int RegisterPublicFunction(string functionName, string publicName, string description);

        void UnregisterPublicFunction(int fcnid);

        bool IsPythonAddin { get; }
    }
}
