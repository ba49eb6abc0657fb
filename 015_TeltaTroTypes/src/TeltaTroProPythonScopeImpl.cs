/*
 * Runs Python code, variable assignment, code completion and doc lookup against named Python
 * scopes that live in a separate AppDomain. SetVariable, ExecutePythonCode, GetSymbols and
 * GetSymbolDescription each call InitScope first, then hand their arguments across by storing
 * named slots with SetData, run a static callback with DoCallBack, read any result from the
 * "PythonReturn" slot and clear the slots in a finally block. The callbacks look up the PyModule
 * by scope name in TeltaTroProApplicationImpl._pythonAddins, which InitScopeCallback fills and
 * DestroyCallback empties. The static ExcecutingCodeInScope flag makes those four methods return
 * early while code is running, and Dispose destroys the scope.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Python.Runtime;

namespace TeltaTro.Types
{
    /// <summary>
    /// Holds only a scope name and the target domain; the Python module itself lives in the other
    /// domain's dictionary under that name, so two instances with the same name share one module.
    /// </summary>
    internal class TeltaTroProPythonScopeImpl : CrossAppDomainObject, ITeltaTroPythonScope
    {
        #region Data members
        /// <summary>
        /// Static, so it is shared by every instance in this domain; it is set and cleared only by
        /// ExecutePythonCode.
        /// </summary>
        internal static bool ExcecutingCodeInScope = false;
        [NonSerialized]
        internal static Dictionary<string, ITeltaTroPythonScope> _pythonScopes = new Dictionary<string, ITeltaTroPythonScope>();
        [NonSerialized]
        private readonly AppDomain _pythonDomain;
        /// <summary>
        /// Passed to each callback through the "ScopeName" slot.
        /// </summary>
        private string _scopeName;
        /// <summary>
        /// Set only after InitScopeCallback returns without throwing; Dispose destroys the module
        /// only when this is true.
        /// </summary>
        private bool _isInitialized = false;
        private bool _disposed = false;
        #endregion

        #region Constructors
        public TeltaTroProPythonScopeImpl(string scopeName, AppDomain domain)
        {
            // No Python work happens here; the scope is created on first use.
            _scopeName = scopeName;
            _pythonDomain = domain;
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// If the callback throws, the finally clears the slot, _isInitialized stays false and the
        /// exception reaches the caller, so the next call tries again.
        /// </summary>
        private bool InitScope()
        {
            if (!_isInitialized && _pythonDomain != null)
            {
                try
                {
                    // DoCallBack takes a parameterless delegate, so the name travels through a
                    // domain data slot that the callback reads back.
                    _pythonDomain.SetData("ScopeName", _scopeName);
                    _pythonDomain.DoCallBack(InitScopeCallback);
                    _isInitialized = true;
                }
                finally
                {
                    // Cleared so a later callback cannot read a stale name.
                    _pythonDomain.SetData("ScopeName", null);
                }
            }
            return _isInitialized;
        }

        /// <summary>
        /// Runs inside the Python domain; an already registered module is reused as is, so the
        /// startup script runs once per scope name.
        /// </summary>
        private static void InitScopeCallback()
        {
            try
            {
                // Get the scope name
                var scopeName = AppDomain.CurrentDomain.GetData("ScopeName") as string;
                // A missing or blank name is rejected here; the catch below rethrows it as a plain
                // Exception.
                if (string.IsNullOrWhiteSpace(scopeName))
                {
                    throw new ArgumentNullException("scopeName");
                }

                PyModule globalScope = null;
                if (!TeltaTroProApplicationImpl._pythonAddins.TryGetValue(scopeName, out globalScope))
                {
                    // Setup the python import path to reference the Raster module
                    globalScope = Py.CreateScope(scopeName);
                    // Imports sys into the module under the name "sys"; the code strings built by
                    // ExecutePythonCodeCallback call sys.path.append and rely on it.
                    dynamic sys = globalScope.Import("sys", "sys");
                    // With an empty process path no Raster folder is added to sys.path.
                    if (!string.IsNullOrWhiteSpace(TeltaTroProApplicationImpl.CurrentProcessPath))
                    {
                        // Include the miraster modules
                        string rasterModulePath = Path.Combine(TeltaTroProApplicationImpl.CurrentProcessPath, "Raster");
                        // For a process path of C:\Tool this appends C:\Tool\Raster.
                        sys.path.append(rasterModulePath);
                    }

                    // Execute the startup script
                    globalScope.Exec(TeltaTroProApplicationImpl.GlobalPythonScript);

                    // Registration is what makes the module visible to every other callback under
                    // this name.
                    TeltaTroProApplicationImpl._pythonAddins.Add(scopeName, globalScope);

                    // Create a Pro object
                    var pro = PythonProUtil.GetTeltaTroPro();
                    // "pro" is set only after the scope is registered. A failure in GetTeltaTroPro
                    // leaves a registered scope without "pro", and because the scope already
                    // exists, later calls do not retry setting it.
                    globalScope.Set("pro", pro);
                }
            }
            catch (Exception exception)
            {
                // python throws SystemExit error if exiting pro with debug server on. Manually check and suppress that error. 
                if (!exception.Message.StartsWith("SystemExit"))
                {
                    // Only the message is carried over, so the original type and stack trace stay
                    // in the Python domain. A "SystemExit" message is swallowed, and InitScope
                    // then marks the scope initialized.
                    throw new Exception(exception.Message);
                }
            }
        }

        /// <summary>
        /// Callback to set variables in the Python managed domain.
        /// </summary>
        private static void SetVariableCallback()
        {
            // Reads its inputs from the slots filled by SetVariable.
            try
            {
                var variableName = AppDomain.CurrentDomain.GetData("VariableName") as string;
                var serializableType = AppDomain.CurrentDomain.GetData("SerializableValue");
                var scopeName = AppDomain.CurrentDomain.GetData("ScopeName") as string;

                PyModule scope = null;
                // A name with no registered module throws ArgumentNullException, and a null name
                // makes TryGetValue throw the same type; both are rewrapped below.
                if (!TeltaTroProApplicationImpl._pythonAddins.TryGetValue(scopeName, out scope))
                {
                    throw new ArgumentNullException("scopeName");
                }

                // A blank variable name or a null value is skipped without error.
                if (scope != null && !string.IsNullOrWhiteSpace(variableName) && serializableType != null)
                {
                    // The wrapper is disposed after the assignment; the module's dictionary keeps
                    // its own reference to the object.
                    var pythonObject = serializableType.ToPython();
                    if (pythonObject != null)
                    {
                        using (Py.GIL())
                        {
                            scope.Set(variableName, pythonObject);
                        }
                        pythonObject.Dispose();
                    }
                }
            }
            catch (Exception exception)
            {
                // python throws SystemExit error if exiting pro with debug server on. Manually check and suppress that error. 
                if (!exception.Message.StartsWith("SystemExit"))
                {
                    // Same rewrap and "SystemExit" suppression as InitScopeCallback.
                    throw new Exception(exception.Message);
                }

            }
        }

        /// <summary>
        /// Callback to execute the python code in the Python managed domain.
        /// </summary>
        private static void ExecutePythonCodeCallback()
        {
            // Reads its inputs from the slots filled by ExecutePythonCode.
            try
            {
                var pythonCode = AppDomain.CurrentDomain.GetData("PythonCode") as string;
                var modulePath = AppDomain.CurrentDomain.GetData("ModulePath") as string;

                var scopeName = AppDomain.CurrentDomain.GetData("ScopeName") as string;

                PyModule scope = null;
                if (!TeltaTroProApplicationImpl._pythonAddins.TryGetValue(scopeName, out scope))
                {
                    throw new ArgumentNullException("scopeName");
                }

                // Blank code is a no-op.
                if (scope != null && !string.IsNullOrWhiteSpace(pythonCode))
                {
                    // The name "GlobalScope", compared case-insensitively, gets special handling;
                    // every other scope runs the code directly in its own module.
                    if (scopeName.Equals("GlobalScope", StringComparison.OrdinalIgnoreCase))
                    {
                        // Try to execute in a new local scope to mimic module exec behavior
                        // which populates variables in __main__ namespace.

                        using (Py.GIL())
                        {
                            // A file named startup.py runs in the global module itself, so its
                            // definitions persist there and its directory stays on sys.path.
                            if (!string.IsNullOrWhiteSpace(modulePath) &&
                                string.Equals(Path.GetFileName(modulePath), "startup.py", StringComparison.OrdinalIgnoreCase))
                            {
                                // Hack to get modules in TeltaTro\\Startup to be loaded on-demand.
                                var moduleDir = Path.GetDirectoryName(modulePath);
                                // The r prefix makes a raw string, so backslashes in a Windows
                                // path are not escapes; for C:\X\Startup\startup.py the code is
                                // prefixed with sys.path.append(r"C:\X\Startup").
                                scope.Exec("sys.path.append(r\"" + moduleDir + "\")\n" + pythonCode);
                                return;
                            }

                            // The child module takes the names assigned by the code, so they do
                            // not land in GlobalScope itself.
                            using (var localScope = scope.NewScope())
                            {
                                // Detect if debugging is needed from the source code.
                                if (!string.IsNullOrWhiteSpace(modulePath))
                                {
                                    // Multiline makes ^ match at each line start, so any line
                                    // beginning with "from mi_py_debugger import" (any case, no
                                    // leading spaces) turns on debugging mode.
                                    bool debuggingMode = Regex.Match(pythonCode, @"^from\s+mi_py_debugger\s+import", RegexOptions.IgnoreCase | RegexOptions.Multiline).Success;
                                    var moduleDir = Path.GetDirectoryName(modulePath);
                                    var moduleName = Path.GetFileNameWithoutExtension(modulePath);
                                    // In debugging mode the file is imported, and the import sets
                                    // its own __file__.
                                    if (!debuggingMode)
                                    {
                                        localScope.Set("__file__", modulePath);
                                    }
                                    // For D:\m\tool.py without debugging the text becomes
                                    // sys.path.append(r"D:\m"), the code, then
                                    // sys.path.remove(r"D:\m"); with debugging the body is
                                    // __import__("tool"), loading the file from disk instead of
                                    // the passed text. If the code raises, the remove line does
                                    // not run.
                                    pythonCode = "sys.path.append(r\"" + moduleDir + "\")\n" +
                                        (debuggingMode
                                            ? "__import__(\"" + moduleName + "\")"
                                            : pythonCode) +
                                        "\nsys.path.remove(r\"" + moduleDir + "\")";
                                }
                                localScope.Exec(pythonCode);
                            }
                        }
                    }
                    else
                    {
                        // Execute code in the caller's scope
                        using (Py.GIL())
                        {
                            if (!string.IsNullOrWhiteSpace(modulePath))
                            {
                                // Set on the scope's own module, so it stays set for later runs in
                                // that scope.
                                scope.Set("__file__", modulePath);
                            }
                            scope.Exec(pythonCode);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // python throws SystemExit error if exiting pro with debug server on. Manually check and suppress that error. 
                if (!exception.Message.StartsWith("SystemExit"))
                {
                    // Same rewrap and "SystemExit" suppression as the other callbacks.
                    throw new Exception(exception.Message);
                }
            }
        }

        /// <summary>
        /// Callback to collect the symbols for code completion in the Python managed domain.
        /// </summary>
        private static void GetSymbolsCallback()
        {
            // Stays null when the scope is missing or the filter is null; the finally then writes
            // null and the caller gets null.
            object results = null;

            try
            {
                var filterSymbol = AppDomain.CurrentDomain.GetData("FilterSymbol") as string;
                var scopeName = AppDomain.CurrentDomain.GetData("ScopeName") as string;

                PyModule scope = null;
                // Unlike the execute and set callbacks, a missing scope here is not an error.
                if (TeltaTroProApplicationImpl._pythonAddins.TryGetValue(scopeName, out scope) && filterSymbol != null)
                {
                    using (Py.GIL())
                    {
                        // Symbols judged equal by PythonSymbolEqualityComparer are kept once,
                        // which can merge a member that appears on several interfaces.
                        var items = new HashSet<IPythonSymbol>(new PythonSymbolEqualityComparer());
                        // Try reflection to determine type and populate members from CLR type.
                        Type type = null;
                        PyObject pyObjectType;
                        // Only an expression whose GetType() yields a CLR Type is read by
                        // reflection; anything else, including a failed evaluation, falls back to
                        // dir().
                        TryGetType(scope, filterSymbol, out pyObjectType, out type);
                        if (type != null)
                        {
                            PopulateFromCLRType(items, type, filterSymbol);
                        }
                        else
                        {
                            // fallback to python type inspection
                            PopulateFromPythonType(scope, items, filterSymbol);
                        }

                        // The finally stores this list in "PythonReturn", where GetSymbols reads
                        // it.
                        results = items.ToList();
                    }
                }
            }
            catch (Exception exception)
            {
                // Cleared so the finally writes null, then the error is rethrown with its message
                // only.
                results = null;
                throw new Exception(exception.Message);
            }
            finally
            {
                // Runs on success and on failure, so the slot always reflects this call.
                AppDomain.CurrentDomain.SetData("PythonReturn", results);
            }
        }

        /// <summary>
        /// Callback to evaluate the documentation of a symbol in the Python managed domain.
        /// </summary>
        private static void GetSymbolDescriptionCallback()
        {
            object results = null;

            try
            {
                var docCommand = AppDomain.CurrentDomain.GetData("DocCommand") as string;
                var scopeName = AppDomain.CurrentDomain.GetData("ScopeName") as string;

                PyModule scope = null;
                if (TeltaTroProApplicationImpl._pythonAddins.TryGetValue(scopeName, out scope)
                    && !string.IsNullOrWhiteSpace(docCommand))
                {
                    using (Py.GIL())
                    {
                        // Evaluates a "__doc__" expression built by GetSymbolDescription.
                        results = scope.Eval<string>(docCommand);
                    }
                }
            }
            catch (Exception exception)
            {
                // Cleared so the finally writes null before the message is rethrown.
                results = null;
                throw new Exception(exception.Message);
            }
            finally
            {
                AppDomain.CurrentDomain.SetData("PythonReturn", results);
            }
        }

        /// <summary>
        /// Callback to remove and dispose the scope in the Python managed domain.
        /// </summary>
        private static void DestroyCallback()
        {
            // Get the scope name
            var scopeName = AppDomain.CurrentDomain.GetData("ScopeName") as string;
            PyModule scope = null;
            // An unknown name does nothing; a null name makes TryGetValue throw, and this callback
            // has no catch.
            if (TeltaTroProApplicationImpl._pythonAddins.TryGetValue(scopeName, out scope))
            {
                // Removed before disposal so no later callback can find a disposed module.
                TeltaTroProApplicationImpl._pythonAddins.Remove(scopeName);
                scope.Dispose();
            }
        }

        #region Static helper methods
        /// <summary>
        /// Any error during evaluation leaves both outputs null, so a missing name and a
        /// Python-only object both send callers to the dir() fallback.
        /// </summary>
        private static void TryGetType(PyModule localScope, string name, out PyObject pyObjectType, out Type cSharpType)
        {
            pyObjectType = null;
            cSharpType = null;

            try
            {
                // For the name "pro" this evaluates "pro.GetType()".
                var typeCommand = name + ".GetType()";
                var typeCommandResult = localScope.Eval(typeCommand);
                if (typeCommandResult != null)
                {
                    pyObjectType = typeCommandResult.GetPythonType();
                    // Only a result whose Python type prints exactly as System.RuntimeType is
                    // treated as a CLR Type.
                    if (pyObjectType != null && pyObjectType.ToString().Equals("<class 'System.RuntimeType'>", StringComparison.OrdinalIgnoreCase))
                    {
                        // Convert to CLR type
                        cSharpType = typeCommandResult.As<Type>();
                    }
                }
            }
            catch
            {
                pyObjectType = null;
                cSharpType = null;
            }
        }

        /// <summary>
        /// With an empty name the expression becomes dir(), which lists the names defined in the
        /// scope.
        /// </summary>
        private static void PopulateFromPythonType(PyModule localScope, ICollection<IPythonSymbol> items, string name)
        {
            // Get the string listing all existing python variables
            var dirCommand = "sorted([m for m in dir(" + name +
                ") if not m.startswith('__')], key = str.lower) + sorted([m for m in dir(" +
                name + ") if m.startswith('__')])";
            using (var dirResult = localScope.Eval(dirCommand))
            {
                using (var dirList = new PyList(dirResult))
                {
                    // Populate the code completion
                    foreach (var item in dirList)
                    {
                        bool isClass = false;
                        // Only the top-level listing checks each entry for a .NET class, at the
                        // cost of one Eval per entry.
                        if (name == string.Empty)
                        {
                            // check if the symbol refers to a .NET class
                            Type type = null;
                            PyObject pyObjectType;
                            TryGetType(localScope, item.ToString(), out pyObjectType, out type);
                            isClass = type != null;
                        }

                        // The queried name is kept with each entry, and GetSymbolDescription later
                        // builds its doc lookup from it.
                        items.Add(new PythonSymbolImpl(item.ToString(), name, isClass));
                    }
                }
            }
        }
        /// <summary>
        /// When the type implements any interface, only interface members are listed and
        /// IDisposable is skipped; a type with no interfaces lists its own public members.
        /// </summary>
        private static void PopulateFromCLRType(ICollection<IPythonSymbol> items, Type type, string name)
        {
            if (type != null)
            {
                var interfaces = type.GetInterfaces();
                if (interfaces.Length > 0)
                {
                    foreach (var iface in interfaces)
                    {
                        if (typeof(IDisposable) != iface)
                        {
                            FillFromCLRType(items, iface, name);
                        }
                    }
                }
                else
                {
                    FillFromCLRType(items, type, name);
                }
            }
        }
        /// <summary>
        /// GetMethods and GetProperties without binding flags return public members only.
        /// </summary>
        private static void FillFromCLRType(ICollection<IPythonSymbol> items, Type type, string name)
        {
            var methods = type.GetMethods();
            var properties = type.GetProperties();
            var fields = type.GetFields();

            foreach (var method in methods)
            {
                // Ignore reserved members
                if (method.IsPublic && method.Name.IndexOf("get_") != 0 && method.Name.IndexOf("set_") != 0 &&
                    method.Name.IndexOf("add_") != 0 && method.Name.IndexOf("remove_") != 0 &&
                    method.Name.IndexOf("__") != 0)
                {
                    // Methods get "()" appended, so Refresh becomes "Refresh()".
                    items.Add(new PythonSymbolImpl(method.Name + "()", name, true)
                    {
                        Description = method.GetXmlComment()
                    });
                }
            }

            // Properties are listed by plain name, with their XML comment as the description.
            foreach (var prop in properties)
            {
                items.Add(new PythonSymbolImpl(prop.Name, name, true)
                {
                    Description = prop.GetXmlComment()
                });
            }
        }
        #endregion

        #endregion

        #region ITeltaTroPythonScope interface
        /// <summary>
        /// Set Variable
        /// </summary>
        /// <param name="variableName"></param>
        /// <param name="serializableType"></param>
        public void SetVariable(string variableName, object serializableType)
        {
            // While code is executing this returns without setting anything.
            if (ExcecutingCodeInScope)
                return;

            // Initialise the service if required
            if (InitScope())
            {
                try
                {
                    // These three slots are what SetVariableCallback reads.
                    _pythonDomain.SetData("VariableName", variableName);
                    _pythonDomain.SetData("SerializableValue", serializableType);
                    _pythonDomain.SetData("ScopeName", _scopeName);
                    _pythonDomain.DoCallBack(SetVariableCallback);
                }
                finally
                {
                    // Cleared even when the callback throws, so later calls start from empty
                    // slots.
                    _pythonDomain.SetData("VariableName", null);
                    _pythonDomain.SetData("SerializableValue", null);
                    _pythonDomain.SetData("ScopeName", null);
                }
            }
        }

        /// <summary>
        /// Execute Python Code
        /// </summary>
        /// <param name="pythonCode"></param>
        /// <param name="modulePath"></param>
        public void ExecutePythonCode(string pythonCode, string modulePath = null)
        {
            // Returns silently when called during a run, for example when running Python code
            // calls back into any scope instance.
            if (ExcecutingCodeInScope)
                return;

            // Initialise the service if required
            if (InitScope())
            {
                try
                {
                    // Set before the callback so any call made while the code runs returns early;
                    // the finally resets it even if the code throws.
                    ExcecutingCodeInScope = true;
                    _pythonDomain.SetData("PythonCode", pythonCode);
                    _pythonDomain.SetData("ModulePath", modulePath);
                    _pythonDomain.SetData("ScopeName", _scopeName);
                    _pythonDomain.DoCallBack(ExecutePythonCodeCallback);
                }
                finally
                {
                    ExcecutingCodeInScope = false;
                    _pythonDomain.SetData("PythonCode", null);
                    _pythonDomain.SetData("ModulePath", null);
                    _pythonDomain.SetData("ScopeName", null);
                    _pythonDomain.SetData("RetExecute", false);
                }
            }
        }

        /// <summary>
        /// Get Symbols
        /// </summary>
        /// <param name="filterSymbolName"></param>
        /// <returns></returns>
        public IList<IPythonSymbol> GetSymbols(string filterSymbolName)
        {
            // Returns null, not an empty list, while code is executing.
            if (ExcecutingCodeInScope)
                return null;
            IList<IPythonSymbol> results = null;

            // Initialise the service if required
            if (InitScope())
            {
                try
                {
                    _pythonDomain.SetData("FilterSymbol", filterSymbolName);
                    // Cleared first so a callback that fails early cannot leave an earlier result
                    // to be read.
                    _pythonDomain.SetData("PythonReturn", null);
                    _pythonDomain.SetData("ScopeName", _scopeName);
                    _pythonDomain.DoCallBack(GetSymbolsCallback);
                }
                finally
                {
                    // Read in the finally, so a failed callback yields null here while its
                    // exception still reaches the caller.
                    var ret = _pythonDomain.GetData("PythonReturn") as IList<IPythonSymbol>;
                    if (ret != null)
                    {
                        results = ret;
                    }

                    _pythonDomain.SetData("PythonReturn", null);
                    _pythonDomain.SetData("FilterSymbol", null);
                    _pythonDomain.SetData("ScopeName", null);
                }
            }
            return results;
        }

        /// <summary>
        /// Get Symbol Description
        /// </summary>
        /// <param name="pythonSymbol"></param>
        /// <returns></returns>
        public string GetSymbolDescription(IPythonSymbol pythonSymbol)
        {
            // Returns an empty string while code is executing or when the symbol is null.
            if (ExcecutingCodeInScope)
                return String.Empty;
            string result = string.Empty;

            // Initialise the service if required
            if (InitScope() && pythonSymbol != null)
            {
                string docCommand = null;
                // For an instance with Stub "pro" and Text "x" this builds "type(pro).x.__doc__";
                // without a stub, "type(x).__doc__"; otherwise "pro.x.__doc__" or "x.__doc__".
                if (pythonSymbol.IsInstance)
                {
                    if (pythonSymbol.Stub != string.Empty)
                    {
                        docCommand = "type(" + pythonSymbol.Stub + ")." + pythonSymbol.Text + ".__doc__";
                    }
                    else
                    {
                        docCommand = "type(" + pythonSymbol.Text + ").__doc__";
                    }
                }
                else
                {
                    if (pythonSymbol.Stub != string.Empty)
                    {
                        docCommand = pythonSymbol.Stub + "." + pythonSymbol.Text + ".__doc__";
                    }
                    else
                    {
                        docCommand = pythonSymbol.Text + ".__doc__";
                    }
                }

                if (!string.IsNullOrWhiteSpace(docCommand))
                {
                    try
                    {
                        _pythonDomain.SetData("DocCommand", docCommand);
                        _pythonDomain.SetData("PythonReturn", null);
                        _pythonDomain.SetData("ScopeName", _scopeName);
                        _pythonDomain.DoCallBack(GetSymbolDescriptionCallback);
                    }
                    finally
                    {
                        // When nothing comes back the result stays an empty string.
                        var ret = _pythonDomain.GetData("PythonReturn") as string;
                        if (ret != null)
                        {
                            result = ret;
                        }

                        _pythonDomain.SetData("PythonReturn", null);
                        _pythonDomain.SetData("DocCommand", null);
                        _pythonDomain.SetData("ScopeName", null);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the service, and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // A second call does nothing.
            if (_disposed)
                return;

            try
            {
                if (disposing)
                {
                    // An instance that was never initialized has no module to destroy in the
                    // Python domain.
                    if (_isInitialized && _pythonDomain != null)
                    {
                        try
                        {
                            _pythonDomain.SetData("ScopeName", _scopeName);
                            _pythonDomain.DoCallBack(DestroyCallback);
                        }
                        finally
                        {
                            _pythonDomain.SetData("ScopeName", null);
                            // The entry is removed even when DestroyCallback throws.
                            _pythonScopes.Remove(_scopeName);
                        }
                    }
                }
            }
            finally
            {
                // Marked disposed even if destruction threw, so no second attempt is made.
                _disposed = true;
            }

            // Reached only when no exception escaped the block above.
            base.Dispose(disposing);
        }
        #endregion
    }
}
