// The host's example: a plain stand-in of the desktop host program. It builds the host's catalog
// and query definitions over a script recorder, hands add-ins the add-in API's ITeltaTroPro, and
// does the host's part for one add-in: create it, Initialize(app, mbxname), run one of its commands,
// Unload. Add-ins declare the ITeltaTroProAddIn interface each in their own namespace, so the host
// calls Initialize and Unload by name.
using System;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTroProHost
{
    public class TeltaTroProHost
    {
        private HostApplication _application;
        private ITeltaTroPro _pro;

        /// <param name="answer">The value of a script expression (see ScriptRecorder).</param>
        public TeltaTroProHost(Func<string, string> answer = null)
        {
            Recorder = new ScriptRecorder(answer);
            Catalog = new TeltaTroCatalog(null, Recorder);
            Scripts = new TeltaTroScripts();
        }

        /// <summary>
        /// The statements and expressions the add-ins and the API's proxies sent.
        /// </summary>
        public ScriptRecorder Recorder { get; }

        /// <summary>
        /// The host's tables.
        /// </summary>
        public ICatalog Catalog { get; }

        /// <summary>
        /// The host's query definitions.
        /// </summary>
        public ITeltaTroScripts Scripts { get; }

        /// <summary>
        /// The host as add-ins see it (made on first use, with the host's application object and
        /// main window).
        /// </summary>
        public ITeltaTroPro Pro
        {
            get
            {
                if (_pro == null)
                {
                    MapBasicCommand.CommandController = Recorder;
                    _application = new HostApplication(this);
                    TeltaTroProApplication.ApplicationInstance = _application;
                    _pro = new TeltaTroProApplicationImpl(_application, new MainWindow());
                }
                return _pro;
            }
        }

        /// <summary>
        /// Shows a map window (as the core does after "Map From"); its map is then in Pro.Maps.
        /// </summary>
        public IMap ShowMap(int windowId, MapDefinition definition)
        {
            var pro = Pro;
            _application.AddMapWindow(windowId, definition);
            return pro.Maps.GetMapByWindowId(windowId);
        }

        /// <summary>
        /// Does the host's part for one add-in: creates it, initializes it with the host and the
        /// name of the program that launches it (running while the add-in is loaded), runs the
        /// named command method (with no arguments) and unloads it. Returns the add-in.
        /// </summary>
        public object RunAddIn(Type addInType, string mbxName, string command)
        {
            var addIn = Activator.CreateInstance(addInType);
            var pro = Pro;
            // The program that launches the add-in runs while it is loaded, as the core reports it.
            var program = new MapBasicApplication(_application, new UIntPtr((uint)_application.MapBasicApplications.Count + 1), mbxName, null, true, null, null, null);
            _application.MapBasicApplications.Add(program);
            addInType.GetMethod("Initialize").Invoke(addIn, new object[] { pro, mbxName });
            try
            {
                addInType.GetMethod(command).Invoke(addIn, null);
            }
            finally
            {
                addInType.GetMethod("Unload").Invoke(addIn, null);
                _application.MapBasicApplications.Remove(program);
            }
            return addIn;
        }

        /// <summary>
        /// Does the host's part for a Python add-in (a .py module beside its .mbx): loads it, runs
        /// its default command and unloads it. Returns the add-in's name.
        /// </summary>
        public string RunPythonAddIn(string mbxPath)
        {
            var loader = new PythonAddinLoader();
            loader.Initialize(Pro, mbxPath);
            try
            {
                loader.AddIn_DefaultCommand();
                return loader.AddIn_Name();
            }
            finally
            {
                loader.Unload();
            }
        }
    }
}
