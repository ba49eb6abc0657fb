using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.MelsaNex;
using TeltaTroPro;

namespace TeltaTro.Types
{
    /// <summary>
    /// A script application (.mbx) that the host runs, or has registered as a tool. Its add-in
    /// members are the application's own AddIn_ subs and functions, which the core calls; its
    /// globals and its end go through the host's application object.
    /// </summary>
    public class MapBasicApplication : CrossAppDomainObject, IMapBasicApplication
    {
        private readonly ITeltaTroApplication _application;
        private readonly string _title;
        private IContextMenu _menu;

        /// <summary>
        /// The context menu of each running application, by its handle.
        /// </summary>
        internal static Dictionary<UIntPtr, ContextMenu> MbxContextMenu { get; } = new Dictionary<UIntPtr, ContextMenu>();

        public MapBasicApplication(ITeltaTroApplication application, UIntPtr handle, string mbxPath, string id, bool isApplicationRegistered, string imageUri, string title, string description)
        {
            _application = application;
            Handle = handle;
            MbxPath = mbxPath;
            Id = id;
            IsApplicationRegistered = isApplicationRegistered;
            ImageUri = imageUri;
            _title = title;
            Description = description;
        }

        private static ICoreController Core => TeltaTroInternal._teltaTro?.Controller;

        private ITeltaTroApplicationInternal Internal => _application as ITeltaTroApplicationInternal;

        public string MbxFileName => Path.GetFileName(MbxPath);

        public string MbxPath { get; }

        /// <summary>
        /// The title the application is registered under; its file name without extension when it
        /// has none.
        /// </summary>
        public string Name => string.IsNullOrEmpty(_title) ? Path.GetFileNameWithoutExtension(MbxPath) : _title;

        public string Description { get; }

        public string ImageUri { get; }

        public bool IsApplicationRegistered { get; set; }

        public string Id { get; }

        public string Version => EvaluateMapBasicFunction("AddIn_Version");

        public void About(Window owner)
        {
            CallMapBasicSubroutine("AddIn_About");
        }

        public void Help(Window owner)
        {
            CallMapBasicSubroutine("AddIn_Help");
        }

        public void DefaultCommand()
        {
            CallMapBasicSubroutine("AddIn_DefaultCommand");
        }

        public string DefaultCommandText => EvaluateMapBasicFunction("AddIn_DefaultCommandText");

        public bool IsAboutSupported => Core?.IsSubroutineDefined(Handle, "AddIn_About") ?? false;

        public bool IsHelpSupported => Core?.IsSubroutineDefined(Handle, "AddIn_Help") ?? false;

        public bool HasDefaultCommand => Core?.IsSubroutineDefined(Handle, "AddIn_DefaultCommand") ?? false;

        public Guid Guid { get; } = Guid.NewGuid();

        public UIntPtr Handle { get; }

        public bool IsActive => Internal?.IsApplicationActive(MbxFileName) ?? false;

        /// <summary>
        /// Hands a command to the application; true when it says it handled it.
        /// </summary>
        public bool ProcessCommandUri(string commandUri)
        {
            bool.TryParse(EvaluateMapBasicFunction("AddIn_ProcessCommandUri", commandUri), out var handled);
            return handled;
        }

        /// <summary>
        /// Shown unless the application asks to be hidden.
        /// </summary>
        public bool ShowInRunningPrograms
        {
            get
            {
                bool.TryParse(EvaluateMapBasicFunction("AddIn_HideRunningProgram"), out var hide);
                return !hide;
            }
        }

        public void CallMapBasicSubroutine(string methodName, params string[] parameters)
        {
            Core?.CallMapBasicSubroutine(Handle, methodName, parameters);
        }

        public string EvaluateMapBasicFunction(string functionName, params string[] parameters)
        {
            return Core?.EvaluateMapBasicFunction(Handle, functionName, parameters);
        }

        public IGlobalVariable GetGlobalVariable(string name)
        {
            return new GlobalVariable(this, name);
        }

        public void EndApplication()
        {
            Internal?.EndApplication(MbxFileName);
        }

        /// <summary>
        /// The application's own context menu (made on first use).
        /// </summary>
        public IContextMenu Menu
        {
            get
            {
                if (_menu == null)
                {
                    if (!MbxContextMenu.TryGetValue(Handle, out var menu))
                    {
                        menu = new ContextMenu();
                        MbxContextMenu[Handle] = menu;
                    }
                    _menu = new WindowContextMenu(menu, ContextMenuId.NoContextMenu);
                }
                return _menu;
            }
        }

        public int RegisterPublicFunction(string functionName, string publicName, string description)
        {
            return Core?.RegisterPublicFunction(Handle, functionName, publicName, description) ?? -1;
        }

        public void UnregisterPublicFunction(int fcnid)
        {
            Core?.UnregisterPublicFunction(fcnid);
        }

        /// <summary>
        /// A Python add-in: a .py module beside the .mbx.
        /// </summary>
        public bool IsPythonAddin => File.Exists(Path.ChangeExtension(MbxPath, ".py"));

        /// <summary>
        /// A global variable of a running application, read and written in the core.
        /// </summary>
        private class GlobalVariable : CrossAppDomainObject, IGlobalVariable
        {
            private readonly MapBasicApplication _owner;

            public GlobalVariable(MapBasicApplication owner, string name)
            {
                _owner = owner;
                Name = name;
            }

            public string Name { get; }

            public string Value
            {
                get => _owner.Internal?.GetMapBasicVariable(_owner.Handle, Name);
                set => _owner.Internal?.SetMapBasicVariable(_owner.Handle, Name, value);
            }
        }
    }
}
