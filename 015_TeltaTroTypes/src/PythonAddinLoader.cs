/*
 * Hosts a Python module as an add-in by routing each add-in entry point to a function of the same
 * name in a .py file through TeltaTroProApplicationImpl.InvokePythonMethod. Initialize must run
 * first: it stores the host, derives the module path, publishes the host in an AppDomain slot that
 * PythonProUtil reads, and sets the flag every call checks. Until then, or after Unload, calls
 * return fallbacks: empty text, false, the module file name, or nothing. If the host is not a
 * TeltaTroProApplicationImpl, every invoke yields null and the same fallbacks apply.
 */
using TeltaTro.Types.Properties;
using System;
using System.IO;

namespace TeltaTro.Types
{
    public class PythonAddinLoader
    {
        private ITeltaTroPro _pro;

        private string _modulePath;

        private bool _initialized;

        #region Constants

        /// <summary>
        /// Names of the functions looked up in the Python module, one per add-in entry point.
        /// </summary>
        private const string py_addin_about = "addin_about";
        private const string py_addin_help = "addin_help";
        private const string py_addin_defaultcommand = "addin_defaultcommand";
        private const string py_addin_processcommanduri = "addin_processcommanduri";
        private const string py_addin_defaultcommandtext = "addin_defaultcommandtext";
        private const string py_addin_hiderunningprogram = "addin_hiderunningprogram";
        private const string py_addin_name = "addin_name";
        private const string py_addin_description = "addin_description";
        private const string py_addin_imageuri = "addin_imageuri";
        private const string py_addin_version = "addin_version";
        #endregion

        public virtual void Initialize(ITeltaTroPro pro, string modulepath)
        {
            try
            {
                // Registers "pack" only when absent, so a second loader does not throw on a
                // duplicate registration; -1 means the scheme has no default port.
                if (!UriParser.IsKnownScheme("pack"))
                    UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
                _pro = pro;
                // The module sits beside the given path with a .py extension, e.g.
                // "C:\addins\tool.mbx" becomes "C:\addins\tool.py".
                _modulePath = Path.ChangeExtension(modulepath, ".py");
                AppDomain.CurrentDomain.SetData("ITeltaTroProInstance", pro);
                (pro as TeltaTroProApplicationImpl)?.LoadPythonAddin(pro, _modulePath);
                // The flag must be set before calling "load", because InvokeMethod returns ""
                // without calling while it is false.
                _initialized = true;
                InvokeMethod("load", null);
            }
            catch
            {
                // On any failure the loader is left uninitialized and the shared slot cleared,
                // then the exception is rethrown to the caller.
                _initialized = false;
                AppDomain.CurrentDomain.SetData("ITeltaTroProInstance", null);
                throw;
            }
        }

        /// <summary>
        /// The finally block clears the slot and flag even when the host is not the implementation
        /// type and the method returns early.
        /// </summary>
        public virtual void Unload()
        {
            try
            {
                var miprosApplicationImpl = this._pro as TeltaTroProApplicationImpl;
                if (miprosApplicationImpl == null)
                    return;
                miprosApplicationImpl.UnloadPythonAddin(this._modulePath);
            }
            finally
            {
                AppDomain.CurrentDomain.SetData("ITeltaTroProInstance", null);
                this._initialized = false;
            }
        }

        /// <summary>
        /// Unlike the AddIn_ getters, the text is returned whenever a result exists, whatever Item2
        /// says.
        /// </summary>
        public String InvokeMethod(string methodName, String[] args)
        {
            if (_initialized)
            {
                var result = (_pro as TeltaTroProApplicationImpl)?.InvokePythonMethod(_modulePath, methodName, args);
                if (result != null)
                    return result.Item1;
            }
            return "";
        }

        #region ITeltaTroPro_Addin

        public void AddIn_About()
        {
            InvokeAction(py_addin_about, Resources.Python_Addin_Default_About);
        }

        public void AddIn_Help()
        {
            InvokeAction(py_addin_help, Resources.Python_Addin_Default_Help);
        }

        public void AddIn_DefaultCommand()
        {
            InvokeAction(py_addin_defaultcommand, Resources.Python_Addin_Default_Command);
        }

        /// <summary>
        /// The getters below use Item1 only when the result exists and Item2 is true.
        /// </summary>
        public string AddIn_Version()
        {
            if (_initialized)
            {
                var result = (_pro as TeltaTroProApplicationImpl)?.InvokePythonMethod(_modulePath, py_addin_version, null);
                if (result != null && result.Item2)
                    return result.Item1;
            }
            return string.Empty;
        }

        public string AddIn_Name()
        {
            if (_initialized)
            {
                var result = (_pro as TeltaTroProApplicationImpl)?.InvokePythonMethod(_modulePath, py_addin_name, null);
                if (result != null && result.Item2)
                    return result.Item1;
            }
            // Falls back to the module file name, e.g. "C:\addins\tool.py" gives "tool".
            return Path.GetFileNameWithoutExtension(_modulePath);
        }

        public String AddIn_Description()
        {
            if (_initialized)
            {
                var result = (_pro as TeltaTroProApplicationImpl)?.InvokePythonMethod(_modulePath, py_addin_description, null);
                if (result != null && result.Item2)
                    return result.Item1;
            }
            return string.Empty;
        }

        public String AddIn_ImageUri()
        {
            if (_initialized)
            {
                var result = (_pro as TeltaTroProApplicationImpl)?.InvokePythonMethod(_modulePath, py_addin_imageuri, null);
                if (result != null && result.Item2)
                    return result.Item1;
            }
            return string.Empty;
        }

        public String AddIn_DefaultCommandText()
        {
            if (_initialized)
            {
                var result = (_pro as TeltaTroProApplicationImpl)?.InvokePythonMethod(_modulePath, py_addin_defaultcommandtext, null);
                if (result != null && result.Item2)
                    return result.Item1;
            }
            return string.Empty;
        }

        public bool AddIn_HideRunningProgram()
        {
            if (_initialized)
            {
                var result = (_pro as TeltaTroProApplicationImpl)?.InvokePythonMethod(_modulePath, py_addin_hiderunningprogram, null);
                if (result != null && result.Item2)
                {
                    // bool.TryParse accepts "True" or "false" in any case; other text such as "1"
                    // fails and leaves hide false.
                    bool.TryParse(result.Item1, out bool hide);
                    return hide;
                }
            }
            return false;
        }

        /// <summary>
        /// If no return, return false
        /// </summary>
        public bool AddIn_ProcessCommandUri(string command)
        {
            bool ret = false;
            // A null or whitespace command skips the Python call and returns false.
            if (_initialized && !string.IsNullOrWhiteSpace(command))
            {
                var result = (_pro as TeltaTroProApplicationImpl)?.InvokePythonMethod(_modulePath, py_addin_processcommanduri, new string[] { command });
                if (result != null && result.Item2)
                {
                    bool.TryParse(result.Item1, out ret);
                }

            }

            return ret;
        }

        /// <summary>
        /// When uninitialized nothing happens; otherwise the default text is shown in a note only
        /// if the Python call gave no result or Item2 was false.
        /// </summary>
        private void InvokeAction(string methodName, string defaultStr)
        {
            if (_initialized)
            {
                var result = (_pro as TeltaTroProApplicationImpl)?.InvokePythonMethod(_modulePath, methodName, null);
                if (result == null || !result.Item2)
                {
                    _pro.RunMapBasicCommand($"note \"{defaultStr}\"", true);
                }
            }
        }
        #endregion
    }
}
