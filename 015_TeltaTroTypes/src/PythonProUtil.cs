using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;

using System.Runtime.InteropServices;


using System.Windows;


#region Python1

using Python.Runtime;
#endregion

namespace TeltaTro.Types
{
    /// <summary>
    /// Static helpers that Python add-in scripts call to reach the host; every command is
    /// marshalled onto the dispatcher of the thread that first touched this class.
    /// </summary>
    public static class PythonProUtil
    {
        /// <summary>
        /// Created once at type initialisation, so its Dispatcher belongs to whichever thread first
        /// uses this class; Invoke calls from other threads block until that thread runs them.
        /// </summary>
        private static FrameworkElement el = new FrameworkElement();

        #region Win32 API
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        #endregion
        #region Command
        public static void Print(string s)
        {
            // The host instance is read from the AppDomain slot on every call, so a print after
            // Unload clears the slot is silently dropped.
            el?.Dispatcher.Invoke(() =>
            {
                // Doubling embedded quotes keeps the text inside one quoted literal; for example,
                // say "hi" becomes print "say ""hi""".
                dynamic miProInstance = AppDomain.CurrentDomain.GetData("ITeltaTroProInstance");
                if (miProInstance != null)

                    miProInstance.RunMapBasicCommand($"print \"{s?.Replace("\"", "\"\"")}\"", false);
            });

        }

        public static void Do(string command, bool echo = false)
        {
            el?.Dispatcher.Invoke(() =>
            {

                // Blank or whitespace-only commands are ignored rather than sent to the host.
                if (!string.IsNullOrWhiteSpace(command))
                {
                    dynamic miProInstance = AppDomain.CurrentDomain.GetData("ITeltaTroProInstance");
                    // Any command containing "end teltatro" in any letter case is skipped, so
                    // scripts cannot close the host through Do; EndApplication is the only route.
                    if (!(command.ToLower().Contains("end teltatro")))
                    {
                        miProInstance?.RunMapBasicCommand(command, echo);
                    }
                }
            });
        }

        /// <summary>
        /// Shows a message through the host's note command, escaping quotes the same way as Print.
        /// </summary>
        public static void Note(string message)
        {
            el?.Dispatcher.Invoke(() =>
            {
                dynamic miProInstance = AppDomain.CurrentDomain.GetData("ITeltaTroProInstance");
                if (miProInstance != null)
                    miProInstance.RunMapBasicCommand($"note \"{message?.Replace("\"", "\"\"")}\"", false);
            });
        }

        /// <summary>
        /// Close App
        /// </summary>
        public static void EndApplication(bool interactive)
        {
            // Does nothing when no host instance is registered in the AppDomain slot.
            el?.Dispatcher.Invoke(() =>
            {
                dynamic miProInstance = AppDomain.CurrentDomain.GetData("ITeltaTroProInstance");
                if (miProInstance != null)
                    miProInstance.EndTeltaTro(interactive);
            });
        }

        public static string Eval(string command)
        {

            // Returns null when no host is registered, an empty string for blank input, and
            // otherwise the host's evaluation result.
            return el?.Dispatcher.Invoke(() =>
            {
                if (!string.IsNullOrWhiteSpace(command))
                {
                    dynamic miProInstance = AppDomain.CurrentDomain.GetData("ITeltaTroProInstance");
                    if (miProInstance == null)
                        return null;
                    return miProInstance.EvalMapBasicCommand(command);
                }
                return string.Empty;
            });
        }

        #endregion

        #region Properities
        /// <summary>
        /// This reads a different AppDomain key from the one the command methods use.
        /// </summary>
        public static object GetTeltaTroPro()
        {
            return AppDomain.CurrentDomain.GetData("PythonProInstance");
        }

        /// <summary>
        /// Returns an empty string when the "ModulePath" slot has never been set.
        /// </summary>
        public static string GetCurrentModulePath()
        {
            object miProModulePath = AppDomain.CurrentDomain.GetData("ModulePath");
            if (miProModulePath == null)
                return String.Empty;
            return miProModulePath.ToString();
        }

        /// <summary>
        ///  Get TeltaTro Pro Directory
        /// </summary>
        public static string GetTeltaTroProDirectoryPath()
        {
            // The calling assembly is used, so the result depends on who calls this method; any
            // failure to resolve the location yields an empty string.
            try
            {
                var library = Assembly.GetCallingAssembly();
                return Path.GetDirectoryName(library.Location);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Only dictionary entries in the list become variables; other element types are skipped
        /// without notice.
        /// </summary>
        private static void ProcessVariables(Dictionary<IScriptVariable, PyDict> varDict,
            IScriptVariables variables, PyList list)
        {
            foreach (var obj in list)
            {
                if (obj is PyObject element)
                {
                    if (PyDict.IsDictType(element))
                    {
                        var subDict = new PyDict(element);

                        CreateVariable(varDict, variables, subDict);
                    }
                }
            }
        }

        /// <summary>
        /// The method will create the specified script variable as well as any script variables
        /// that it contains (if the script variable has any sub-variables - such as for enumerated lists, etc.)
        /// </summary>
        private static IScriptVariable CreateVariable(Dictionary<IScriptVariable, PyDict> varDict,
            IScriptVariables variables, PyDict properties)
        {
            // Create the script variable...
            var result = variables.Add(null, null, ScriptVariableType.String);

            // Save the mapping of the variable to the dictionary of properties...
            varDict.Add(result, properties);

            // Assign any properties to the script variable based on the properties dictionary.
            // If a property is a list, we'll need to handle that specifically
            var keys = new PyList(properties.Keys());
            // Each key is handled in its own try block, so a bad value, such as an unknown type
            // name making Enum.Parse throw, skips only that property.
            foreach (PyObject key in keys)
            {
                try
                {
                    // Get the name of this property...
                    var name = key.ToString();

                    // Get the actual PyObject for this property...
                    var prop = properties[key];

                    // Based on the name of the property, read it from the dictionary and set the matching property
                    // on the IScriptVariable object
                    switch (name.ToLower())
                    {
                        // Property names match case-insensitively because the key is lowered
                        // before the switch.
                        case "name":
                            // Set the name of the variables
                            result.Name = prop.ToString();
                            break;
                        case "prompt":
                            // Set the display name of the variable
                            result.Prompt = prop.ToString();
                            break;
                        case "helptext":
                            // Set the help text for the variable
                            result.HelpText = prop.ToString();
                            break;
                        // The text must match a ScriptVariableType member name exactly in case,
                        // since Enum.Parse is called without ignoreCase.
                        case "type":
                            // Set the variable type 
                            result.Type = (ScriptVariableType)Enum.Parse(typeof(ScriptVariableType), prop.ToString());
                            break;
                        case "defaultvalueexpr":
                            // Set the default value for the variable
                            result.DefaultValueExpr = prop.ToString();
                            break;
                        case "valuesexpr":
                            // Set the set of values for the list (this is only valid for a enumerated list)
                            result.ValuesExpr = prop.ToString();
                            break;
                        // The lowered name is used to index the dictionary again, so a key written
                        // in mixed case does not find its list here.
                        case "variables":
                            {
                                // If the property is a list, then we have a sub-variables.  So need to create each of those
                                // variables and add it to the sub-variables.
                                if (PyList.IsListType(properties[name]))
                                {
                                    // Setup the list...
                                    var subvars = new PyList(properties[name]);

                                    // Processs the variables in the list...
                                    ProcessVariables(varDict, result.Variables, subvars);

                                    // Dispose the list
                                    subvars.Dispose();
                                }
                                break;
                            }

                        // Unrecognised keys are kept as string properties under their original
                        // spelling.
                        default:
                            result.Properties.Add(name, prop.ToString());
                            break;
                    }
                }
                catch
                {
                }
            }

            // Dispose of the key list now that we're done enumerating the keys.
            keys.Dispose();

            // Callers receive null, not the created variable; the variable is reachable only
            // through varDict and the variables collection.
            return null;
        }
        #endregion
    }
}
