using System;
using System.IO;
using TeltaTro.Engine;
using TeltaTro.Persistence;

namespace TeltaTro.Mapping
{
    /// <summary>
    /// Loads a map from an existing workspace.
    /// </summary>
    public class MapWorkSpaceLoader : MapLoader
    {
        #region Private Fields
        /// <summary>
        /// Load uses the path when it is set and the stream otherwise. The stream is not closed by
        /// this class.
        /// </summary>
        private string _workSpaceFilePath;
        private Stream _stream;
        private bool _layersOnly;
        private bool _setMapName = true; 
        #endregion

        #region Constructor
        #region MapWorkSpaceLoader(Stream)
        /// <summary>
        /// MapWorkSpacePath Constructor
        /// guarenteed not to return a null reference to the caller, 
        /// but may throw an exception
        /// </summary>
        /// <param name="stream">The workspace stream</param>
        public MapWorkSpaceLoader (Stream stream)
        {
            if (stream == null)
            {
                throw new System.ArgumentNullException ("stream");
            }

            _workSpaceFilePath = null;
            _stream = stream;
            AutoPosition = false;
        } 
        #endregion

        #region MapWorkSpaceLoader(string workSpaceFilePath)
        /// <summary>
        /// MapWorkSpacePath Constructor
        /// guarenteed not to return a null reference to the caller, 
        /// but may throw an exception
        /// </summary>
        /// <param name="workSpaceFilePath">The workspace filepath</param>
        public MapWorkSpaceLoader (string workSpaceFilePath)
        {
            if (workSpaceFilePath == null)
            {
                throw new System.ArgumentNullException ("workSpaceFilePath");
            }
            _stream = null;
            _workSpaceFilePath = workSpaceFilePath;
            AutoPosition = false;

        } 
        #endregion

        #region MapWorkSpaceLoader(string workSpaceFilePath, bool layersOnly)
        /// <summary>
        /// MapWorkSpacePath Constructor (layers Only)
        /// guarenteed not to return a null reference to the caller, 
        /// but may throw an exception
        /// </summary>
        /// <param name="workSpaceFilePath">The workspace filepath</param>
        /// <param name="layersOnly">True if only the layers should be loaded from the workspace</param>
        public MapWorkSpaceLoader (string workSpaceFilePath, bool layersOnly)
        {
            if (workSpaceFilePath == null)
            {
                throw new System.ArgumentNullException ("workSpaceFilePath");
            }
            _workSpaceFilePath = workSpaceFilePath;
            _layersOnly = layersOnly;
            this.AutoPosition = false;
        }
        #endregion
        #endregion

        /// <summary>
        /// Handles any workspace errors 
        /// </summary>
        /// <param name="sender">.</param>
        /// <param name="e"><see cref="WorkSpaceErrorEventArgs"/>.</param>
        protected void OnWorkSpaceErrorEvent (object sender, WorkSpaceErrorEventArgs e)
        {
            // Re-raises the workspace loader's error with this loader as the sender and a new args
            // object carrying the same layer details. Exceptions thrown by handlers are swallowed,
            // so a failing handler cannot abort the load.
            if (WorkSpaceErrorEvent != null)
            {
                try
                {
                    WorkSpaceErrorEvent (this, new WorkSpaceErrorEventArgs(e.ErroneousLayersDetails));
                }
                catch (Exception)
                {                    
                }
            }

        }

        /// <summary>
        /// Event WorkSpaceError Handler
        /// </summary>
        public event WorkSpaceErrorEventHandler WorkSpaceErrorEvent;

        /// <summary>
        /// Gets or sets a value indicating whether any information about the desired map view
        /// will be loaded by this MapLoader
        /// </summary>
        public bool LayersOnly
        {
            get
            {
                return _layersOnly;
            }
            set
            {
                _layersOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Map.Name should be populated with the name of the map this loader
        /// is loading.
        /// </summary>
        public bool SetMapName
        {
            get
            {
                return _setMapName;
            }
            set
            {
                _setMapName = value;
            }
        }

        /// <summary>
        /// Notifies this MapLoader to populate a map with the desired information.
        /// </summary>
        /// <param name="map">The map to load.</param>
        public override void Load(Map map)
        {
            WorkSpaceLoader WSloader = null;

            try
            {
                if (_workSpaceFilePath != null)
                    WSloader = new WorkSpaceLoader(_workSpaceFilePath);
                else    
                    WSloader = new WorkSpaceLoader(_stream);

                // listenning to the WorkSpaceError to catch the event
                WSloader.WorkSpaceErrorEvent +=new WorkSpaceErrorEventHandler(OnWorkSpaceErrorEvent);

                // Layer errors reach subscribers of WorkSpaceErrorEvent through
                // OnWorkSpaceErrorEvent while this call runs.
                WSloader.LoadDefaultMap(map, _layersOnly, _setMapName, this);
            }
            catch (System.IO.FileNotFoundException)
            {
                // FileNotFoundException and MapException pass through unchanged. XML errors and
                // all other exceptions are wrapped in a MapException whose message includes the
                // original one. The XmlException handler must stay ahead of the general handler.
                throw;
            }
            catch (MapException)
            {
                throw;
            }
            catch (System.Xml.XmlException e)
            {
                throw new MapException(Session.Current.Resources.GetString("TeltaTro.Mapping.MapLoader.InvalidWorkspaceXmlFile", e.Message), "");    
            }
            catch (Exception e)
            {
                throw new MapException(Session.Current.Resources.GetString("TeltaTro.Mapping.MapLoader.ErrorsLoadingWorkspace", e.Message), "");            
            }
        }
    }
}
