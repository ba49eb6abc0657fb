/*
 * Builds an XML workspace description of the current mapping session in the base class's
 * `_workSpaceDoc` and writes it to a file or stream. Each save path first creates the root
 * WorkSpace element. `DataSourcePersistence` then writes data sources and fills a local table of
 * named connections, which `SaveConnectionSet` turns into a connection set placed as the root's
 * first child. After that come map definitions, per-map tool settings written only where they
 * differ from freshly created defaults, and any user data. Every saved map gets an ID from the
 * `IDFactory`, recorded in the `IdDictionary`, so later elements can point back to it through ref
 * attributes. The export and import methods move one layer's object theme layers, style modifiers
 * and legends to and from a separate file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Legends;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Styles;
using TeltaTro.Tools;
using TeltaTro.UtilityWrapper;

using Point = TeltaTro.Geometry.Point;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Saves a WorkSpace (.MWS) to disk.
	/// </summary>
	public class WorkSpacePersistence : GenericPersistence, IMxpInternalPersistenceServices, IMxpPersistenceServices
	{

        /// <summary>
        /// Directory of the target file with a trailing backslash. Only `Save(string)` and
        /// `SaveToStream` set it, so it stays empty when saving straight to a stream. Internal code
        /// reads it through `IMxpInternalPersistenceServices.DefaultPath`.
        /// </summary>
        internal string _defaultPath = string.Empty;
        /// <summary>
        /// Chooses which view description `SaveDisplayConditions` writes (zoom and center, scale
        /// and center, or bounds). With the default `UseResizedMethod`, the choice follows each
        /// map's own `ResizeMethod`.
        /// </summary>
        internal AreaOfInterestPreference _areaOfInterestPreference = AreaOfInterestPreference.UseResizedMethod;
        /// <summary>
        /// Backing field shared by the public `NamedConnectionPreference` property and its explicit
        /// interface twin, so setting either one changes both.
        /// </summary>
        internal NamedConnectionPreference _namedConnectionPreference = NamedConnectionPreference.PreferNamedConnection;
        private string _name = string.Empty;
        /// <summary>
        /// Source of every ID handed out by `GetNextID`. The internal constructor can supply one
        /// shared with other persistence objects.
        /// </summary>
        private IDFactory _idCounter = null;
        /// <summary>
        /// Maps saved objects to their IDs. `SaveMap` registers maps here, and tool, filter and
        /// infotip output look IDs up from it.
        /// </summary>
        private IdDictionary _dictionary = null;
        private string _defaultMapAlias = null;
        private string _applicationName = null;
        /// <summary>
        /// Created lazily by `UserDataXmlNode`. `setupUserData` adds it to the output only if
        /// callers gave it child nodes.
        /// </summary>
        private XmlNode _elUserData = null; //these are both document specific
        /// <summary>
        /// Created lazily by `ApplicationDataElement`. `AppendApplicationData` attaches it to the
        /// WorkSpace root the first time it receives non-empty content.
        /// </summary>
        private XmlElement _elApplicationData = null;
        /// <summary>
        /// Set once the application data element has been attached, so it is appended to the root
        /// at most once.
        /// </summary>
        private bool _bApplicationDataInWorkspace = false;
        /// <summary>
        /// When set, `SetupDocumentAndWorkSpaceTag` stamps a constant date instead of the current
        /// time, making the saved output repeatable.
        /// </summary>
        private bool _useFixedTime = false; //for testing
        /// <summary>
        /// When true, `SaveMap` gives every map a new GUID `UniqueId`, overwriting the id the map
        /// already had, instead of only filling in missing ones.
        /// </summary>
        private bool _bCreateNewWorkspace = false;

        public bool CreateNewWorkspace
        {
            get { return _bCreateNewWorkspace; }
            set { _bCreateNewWorkspace = value; }
        }
        /// <summary>Gets an <see cref="XmlDocument"/> representation of the MappingEnvironment.WorkSpace.</summary>
		public XmlDocument Document => _workSpaceDoc;

        /// <summary>
        /// Get the ID factory used to generate xml compatible IDs.  Primarily for internal use.
        /// </summary>
        IDFactory IMxpInternalPersistenceServices.IDFactory => _idCounter;

        /// <summary>
        /// Gets the next available ID for elements being saved in the workspace.
        /// </summary>
        /// <returns>A string containing the next availabe ID valid for elements
        /// being saved in the workspace.</returns>
        public string GetNextID()
        {
            // Delegates to the ID factory. IDs are unique only among those issued by the same
            // factory instance.
            return _idCounter.GetNextID();
        }

        string IMxpInternalPersistenceServices.DefaultPath => _defaultPath;

        /// <summary>
        /// Retrieves the IDDictionary maintained by this WorkSpace.
        /// </summary>
        public IdDictionary Dictionary => _dictionary;

        /// <summary>
        /// Save the style to an XmlNode
        /// </summary>
        /// <param name="style">The style to save</param>
        /// <returns>The save style as an XmlNode</returns>
        public XmlNode SaveStyle(TeltaTro.Styles.Style style)
		{
            // Forwards to the base class's static overload, passing this object as the persistence
            // services that supply IDs and the document.
            return SaveStyle(this, style);
		}

        /// <summary>
		/// Get the ID of a given object
		/// </summary>
		/// <param name="obj">
		/// Object to get the ID of.
		/// </param>
		/// <returns>
		/// ID of the object.
		/// </returns>
		public string LookupID(object obj)
		{
			// A null object short-circuits to null without consulting the dictionary. Any other
			// object is resolved through the dictionary's indexer.
			if (null == obj) return null;
			return Dictionary[obj];
		}

        /// <summary>
        /// Callers add their own children to this node. It is created on first access and written
        /// out only if it has child nodes when `setupUserData` runs at the end of a save.
        /// </summary>
        public XmlNode UserDataXmlNode
        {
            get
            {
                if(null == _elUserData)
                    _elUserData = CreateElement(tagUserData);

                return _elUserData;
            }
        }
		#region Internal Methods

        /// <summary>
        /// Created on first access with the application data tag. `AppendApplicationData` decides
        /// whether it is ever attached to the document.
        /// </summary>
        internal XmlElement ApplicationDataElement 
        {
            get
            {
                if (null == _elApplicationData)
                {
                    _elApplicationData = CreateElement(tagTeltatroApplicationData);
                }
                return _elApplicationData;
            }
        }

        /// <summary>
        /// check to see if it has attributes or ChildNodes.  if so then subsequent calls will add to ApplicationData
        /// Have to build up and look ahead since HasChildNodes will not work until it is added to the XML.
        /// </summary>
        /// <param name="elAppend">element to append to the ApplicationData element</param>
        public void AppendApplicationData(XmlElement elAppend)
        {
            // Empty elements (no attributes and no children) are dropped. The first non-empty one
            // also attaches the shared application data element under the root, so later calls
            // only add children to an element already in the tree.
            bool bHasChildNodes = false;
            if (elAppend.HasAttributes || elAppend.HasChildNodes)
            {
                ApplicationDataElement.AppendChild(elAppend);
                bHasChildNodes = true;
            }

            if (!_bApplicationDataInWorkspace)
            {
                if (bHasChildNodes)
                {
                    // The two-argument indexer finds the root by local name and namespace. The
                    // root must already exist (`SetupDocumentAndWorkSpaceTag` runs first),
                    // otherwise the lookup yields null and the call throws.
                    _workSpaceDoc[tagWorkSpace, WorkSpacePersistence.nsMXPString].AppendChild(this.ApplicationDataElement);
                    _bApplicationDataInWorkspace = true;
                }
            }
        }


        internal bool UseFixedTimeStamp
        {
            get { return _useFixedTime; }
            set { _useFixedTime = value; }
        }

        /// <summary>
        /// When not null, written as the default-map attribute of every MapDefinitionSet element
        /// created by `SaveMaps` or `SaveMap`.
        /// </summary>
        public string DefaultMapAlias
        {
            get { return _defaultMapAlias; }
            set { _defaultMapAlias = value; }
        }

        /// <summary>
        /// WorkSpace name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The name of the application that saved the workspace.
        /// </summary>
        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }

        /// <summary>
        /// Public access to the same field that `SaveDisplayConditions` and `SaveMapPreferences`
        /// read to decide how each map's view is stored.
        /// </summary>
        public AreaOfInterestPreference AreaOfInterestPreference
        {
            get { return _areaOfInterestPreference; }
            set { _areaOfInterestPreference = value; }
        }

        /// <summary>
        /// Explicit interface implementation. It reads and writes the same field as the public
        /// property below.
        /// </summary>
        NamedConnectionPreference IMxpInternalPersistenceServices.NamedConnectionPreference
        {
            get { return _namedConnectionPreference; }
            set { _namedConnectionPreference = value; }
        }

        public NamedConnectionPreference NamedConnectionPreference
        {
            get { return _namedConnectionPreference; }
            set { _namedConnectionPreference = value; }
        }

		#endregion Internal Methods


		#region Constructor

		/// <summary>
		/// Constructs a WorkSpacePersistence object.
		/// </summary>
		public WorkSpacePersistence() : base(null)
		{
            // Passes null to the base constructor and starts with an empty ID dictionary and a
            // fresh ID factory.
            _dictionary = new IdDictionary();
			_idCounter = new IDFactory ();
		}

		public WorkSpacePersistence ( bool isSerializing ) : base(null)
		{
			// When `Serializing` is true, `SaveMap` skips the named-resource lookup and always
			// writes a full map definition.
			this.Serializing = isSerializing;
            _dictionary = new IdDictionary();
			_idCounter = new IDFactory ();
		}

		/// <summary>
		/// Lets a caller share an ID factory so IDs stay unique across several persistence objects.
		/// A null factory falls back to a new one, and the ID dictionary is always new.
		/// </summary>
		internal WorkSpacePersistence ( IDFactory idFactory ) : base(null)
		{
            _dictionary = new IdDictionary();

			if ( null != idFactory )
				_idCounter = idFactory;
			else
				_idCounter = new IDFactory ();
		}

		#endregion Constructor

        /// <summary>
        /// Public method to save the WorkSpace to a file.  Should not be used to save multiple .MWS files with one WorkSpacePersistence object.
        /// </summary>
        /// <param name="fileName"></param>
        public void Save(string fileName)
        {
            // Opens the file with `FileMode.Create`, which truncates any existing file. The stream
            // is closed in the finally block even if building or writing the document throws.
            FileStream outStream = null;

            try
            {
                // Example: "C:\maps\city.mws" gives "C:\maps", which becomes "C:\maps\" so file
                // names can be appended directly. A directory already ending in a backslash is
                // left as is.
                _defaultPath = Path.GetDirectoryName(fileName);

                if (!_defaultPath.EndsWith(@"\"))
                    _defaultPath += @"\";

                outStream = File.Open(fileName, FileMode.Create);
                Save(outStream);

            }
            finally
            {
                if (outStream != null)
                    outStream.Close();
            }
        }

        /// <summary>
        /// Builds the workspace and returns a stream opened on the given file.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public FileStream SaveToStream(string fileName)
        {
            // Builds the document but does not write it into the returned stream. The stream comes
            // back empty, the caller must write `Document` into it, and the caller owns closing
            // it.
            FileStream outStream = null;

            try
            {
                _defaultPath = Path.GetDirectoryName(fileName);

                if (!_defaultPath.EndsWith(@"\"))
                    _defaultPath += @"\";

                // `FileMode.Create` truncates an existing file before the workspace is built.
                outStream = File.Open(fileName, FileMode.Create);

                this.SaveWorkSpace();
            }
            finally
            {
                
            }
            return outStream;
        }


		/// <summary>
        /// Saves a workspace to a stream.  Should not be used to save multiple workspaces with one WorkSpacePersistence object.
		/// </summary>
		public virtual void Save(Stream outStream)
		{
			// The whole document is built before anything is written to the stream. A second call
			// on the same instance would try to add a second root element, which `XmlDocument`
			// rejects; that is why this object should not be reused.
			SaveWorkSpace();
            _workSpaceDoc.Save(outStream);
		}

        /// <summary>
        /// Saves a workspace containing a single map to a stream.  Should not be used to save multiple workspaces 
        /// with one WorkSpacePersistence object.
        /// </summary>
        public virtual void Save(Map map, Stream outStream)
        {
            // Same as `Save(Stream)`, but only the given map and its tool settings are included.
            // Data sources and connections are still collected.
            SaveWorkSpaceWithOneMap(map);
            _workSpaceDoc.Save(outStream);
        }

        /// <summary>
        /// Adds user data only if `UserDataXmlNode` was accessed and given children, so an
        /// untouched or empty node never appears in the output.
        /// </summary>
        private void setupUserData(XmlElement elWorkSpace)
        {
            if (null != _elUserData && _elUserData.HasChildNodes)
            {
                elWorkSpace.AppendChild(_elUserData);
            }
        }

        /// <summary>
        /// Worker functions : Saves ONE loaded Map to a stream.  Only to be called by the public "Save" method.
        /// </summary>
        private void SaveWorkSpaceWithOneMap(Map map)
        {
            //create the document and fill it in.
            XmlElement elWorkSpace = SetupDocumentAndWorkSpaceTag ();
            // Despite its name, this table collects named connections. `DataSourcePersistence`
            // fills it while saving, and `SaveConnectionSet` reads it as connection name to
            // `NamedConnectionInfo`, so the data sources must be saved before the connection set.
            Hashtable localstyleDefnTable = new Hashtable();
            DataSourcePersistence dsPersistence = new DataSourcePersistence (this, localstyleDefnTable);
            dsPersistence.Save (elWorkSpace);
            // The map is written before the connection set. The connection set still ends up first
            // because `SaveConnectionSet` inserts itself ahead of the root's existing children.
            SaveMap(elWorkSpace, map);
            SaveConnectionSet(elWorkSpace, localstyleDefnTable);

            // Passing the map limits the tool settings to this single map. It runs after `SaveMap`
            // so the map already has an ID for the ref attribute.
            SaveTeltaTroApplicationData(map, elWorkSpace);
            this.setupUserData(elWorkSpace);
        }


        /// <summary>
        /// Worker functions : Saves all loaded Maps to a stream.  Only to be called by the public "Save" method.
        /// </summary>
        private void SaveWorkSpace()
        {
            //create the document and fill it in.
            XmlElement elWorkSpace = SetupDocumentAndWorkSpaceTag ();
            Hashtable localstyleDefnTable = new Hashtable();
            DataSourcePersistence dsPersistence = new DataSourcePersistence (this, localstyleDefnTable);
            dsPersistence.Save (elWorkSpace);
            SaveConnectionSet(elWorkSpace, localstyleDefnTable);
            // Every map in the session's map factory is offered to `SaveMaps`, which skips maps
            // marked as temporary.
            SaveMaps(elWorkSpace, Session.Current.MapFactory.GetEnumerator ());

            // A null map makes `CreateMapXtremeWindows` enumerate every map in the session. This
            // runs after `SaveMaps` so the maps' IDs exist in the dictionary.
            SaveTeltaTroApplicationData(null, elWorkSpace);
            this.setupUserData(elWorkSpace);
        }

        internal bool Equals(IMapLayerFilter lhs, IMapLayerFilter rhs)
        {
            // `Object.Equals` treats two nulls as equal and otherwise defers to the filter's own
            // equality. Callers treat an equal result as "same as default" and skip writing the
            // filter.
            bool isEqual = Object.Equals(lhs, rhs);
            // Previously we used ToolFilter.This(), and if the map contained ObjectThemeLayers we instead serialized
            // the ToolFilter.This with excludes per child layer,
            // which we don't support when loading. Defaulting to a normal layer enumeration
            // and serializing those layers is desired here.  If we fail to find it we will
            // persist 'all layers'.
            if (isEqual)
            {
                ToolFilter tf = lhs as ToolFilter;
                if (tf != null)
                {
                    // Any layer with an explicit include in an otherwise-equal `ToolFilter` marks
                    // it as different, so it is written out instead of being assumed to be the
                    // default.
                    MapLayerEnumerator mle = tf.Map.Layers.GetMapLayerEnumerator();
                    while (mle.MoveNext())
                    {
                        if (tf.HasExplicitInclude(mle.Current))
                        {
                            isEqual = false;
                            break;
                        }
                    }
                }
            }
            return isEqual;
        }

        /// <summary>
        /// Returns an element with a layer filter child and/or a composite style child, only for
        /// the values that differ from the defaults. With nothing different, the element is empty
        /// and callers drop it.
        /// </summary>
        internal XmlElement CreateInsertionToolProperties(IAddMapToolProperties addMapToolProperties, IAddMapToolProperties defaultAddMapToolProperties)
        {
            XmlElement insertionToolPropertiesElement = CreateElement("InsertionToolProperties");

            if (!Equals(addMapToolProperties.InsertionLayerFilter, defaultAddMapToolProperties.InsertionLayerFilter))
            {
                insertionToolPropertiesElement.AppendChild(MapLayerFilterPersistence.Create(addMapToolProperties.InsertionLayerFilter, _workSpaceDoc, _dictionary));
            }
            // The composite style is compared with the `!=` operator against the default's style,
            // and is serialized only when that reports a difference.
            if (addMapToolProperties.CompositeStyle != defaultAddMapToolProperties.CompositeStyle)
            {
                insertionToolPropertiesElement.AppendChild(this.SaveCompositeStyle(addMapToolProperties.CompositeStyle));
            }
            return insertionToolPropertiesElement;
        }

        internal void SaveTeltaTroApplicationData(Map map, XmlElement elWorkSpace)
        {
            // The built element goes through `AppendApplicationData`, which discards it when it is
            // empty, so maps with all-default tools add nothing to the file.
            XmlElement elTeltaTroApplicationData = this.CreateMapXtremeWindows(map);
            AppendApplicationData(elTeltaTroApplicationData);
        }

        internal XmlElement CreateMapXtremeWindows(Map map)
        {
            XmlElement elMapXtremeApplicationData = CreateElement("MapXtremeWindows");

            // With no map given, one MapTools element is built per map in the session. Otherwise
            // only the given map is covered.
            XmlElement elMapToolsSet = map == null ? CreateMapToolsSet(TeltaTro.Engine.Session.Current.MapFactory.GetEnumerator()) : CreateMapToolSet(map);
            // The same emptiness test is used throughout these builders. Wrapper elements with no
            // attributes and no children are not appended, so only non-default settings reach the
            // file.
            if (elMapToolsSet.HasAttributes || elMapToolsSet.HasChildNodes)
            {
                elMapXtremeApplicationData.AppendChild(elMapToolsSet);
            }
            return elMapXtremeApplicationData;
        }

        internal XmlElement CreateMapToolSet(Map map)
        {
            XmlElement elMapToolsSet = CreateElement("MapToolsSet");
            XmlElement elMapTools = CreateMapTools(map);
            if (elMapTools.HasAttributes || elMapTools.HasChildNodes)
            {
                elMapToolsSet.AppendChild(elMapTools);
            }
            return elMapToolsSet;
        }

        private XmlElement CreateMapToolsSet(IEnumerator mapEnumerator)
        {
            XmlElement elMapToolsSet = CreateElement("MapToolsSet");
            while (mapEnumerator.MoveNext())
            {
                Map map = (Map)mapEnumerator.Current;
                XmlElement elMapTools = CreateMapTools(map);
                if (elMapTools.HasAttributes || elMapTools.HasChildNodes)
                {
                    elMapToolsSet.AppendChild(elMapTools);
                }
            }
            return elMapToolsSet;
        }

        internal XmlElement CreateMapTools(Map map)
        {
            XmlElement elMapTools = CreateElement("MapTools");
            // Each of the three tool groups (base map, insertion, selection) is compared against
            // defaults freshly created for this map, so only values the user changed are stored.
            XmlElement elBase = CreateBaseMapToolProperties(MapTools.GetMapToolProperties(map), MapTools.CreateDefaultMapToolProperties(map), map);
            if (elBase.HasAttributes || elBase.HasChildNodes)
            {
                elMapTools.AppendChild(elBase);
            }
            elBase = CreateBaseInsertionToolProperties(MapTools.GetAddMapToolProperties(map), MapTools.CreateDefaultAddMapToolProperties(map));
            if (elBase.HasAttributes || elBase.HasChildNodes)
            {
                elMapTools.AppendChild(elBase);
            }
            elBase = CreateBaseSelectionToolProperties(MapTools.GetSelectMapToolProperties(map), MapTools.CreateDefaultSelectMapToolProperties(map));
            if (elBase.HasAttributes || elBase.HasChildNodes)
            {
                elMapTools.AppendChild(elBase);
            }

            // The ref attribute is added only when some tool group was written. It reads the map's
            // ID from the dictionary, so the map must already have been registered by `SaveMap`.
            if (elMapTools.HasChildNodes)
            {
                XmlAttribute attr = _workSpaceDoc.CreateAttribute(attrRef);
                attr.Value = _dictionary[map];
                elMapTools.Attributes.Append(attr);
            }
            return elMapTools;
        }

        /// <summary>
        /// Wraps the insertion tool properties in a base element, keeping the wrapper empty when
        /// nothing differs from the default.
        /// </summary>
        private XmlElement CreateBaseInsertionToolProperties(IAddMapToolProperties addMapToolProperties, IAddMapToolProperties defaultAddMapToolProperties)
        {
            XmlElement elBase = CreateElement("BaseInsertionToolProperties");
            XmlElement elInsertionToolProperties = CreateInsertionToolProperties(addMapToolProperties, defaultAddMapToolProperties);
            if (elInsertionToolProperties.HasAttributes || elInsertionToolProperties.HasChildNodes)
            {
                elBase.AppendChild(elInsertionToolProperties);
            }
            return elBase;
        }

        /// <summary>
        /// Same wrapping pattern as the insertion tool, for selection and editing settings.
        /// </summary>
        private XmlElement CreateBaseSelectionToolProperties(ISelectMapToolProperties selectMapToolProperties, ISelectMapToolProperties defaultSelectMapToolProperties)
        {
            XmlElement elBase = CreateElement("BaseSelectionToolProperties");
            XmlElement elSelectionToolProperties = CreateSelectionToolProperties(selectMapToolProperties, defaultSelectMapToolProperties);
            if (elSelectionToolProperties.HasAttributes || elSelectionToolProperties.HasChildNodes)
            {
                elBase.AppendChild(elSelectionToolProperties);
            }
            return elBase;
        }

        /// <summary>
        /// Combines selection and editing settings. Each child is included only if it has content.
        /// </summary>
        private XmlElement CreateSelectionToolProperties(ISelectMapToolProperties selectMapToolProperties,
                                                                ISelectMapToolProperties defaultSelectMapToolProperties)
        {
            XmlElement elSelectionToolProperties = CreateElement("SelectionToolProperties");

            XmlElement elSelectionProperties = CreateSelectionProperties(selectMapToolProperties, defaultSelectMapToolProperties);
            if (elSelectionProperties.HasAttributes || elSelectionProperties.HasChildNodes)
            {
                elSelectionToolProperties.AppendChild(elSelectionProperties);
            }
            XmlElement elEditingProperties = CreateEditingProperties(selectMapToolProperties, defaultSelectMapToolProperties);
            if (elEditingProperties.HasAttributes || elEditingProperties.HasChildNodes)
            {
                elSelectionToolProperties.AppendChild(elEditingProperties);
            }
            return elSelectionToolProperties;
        }

        internal XmlElement CreateEditingProperties(ISelectMapToolProperties selectMapToolProperties,
                                                           ISelectMapToolProperties defaultSelectMapToolProperties)
        {
            XmlElement elEditingProperties = CreateElement("EditingProperties");

            // The edit mode is written as one of four text values, only when it differs from the
            // default. Any other enum value throws `ApplicationException`, which stops the whole
            // save.
            if (selectMapToolProperties.EditMode != defaultSelectMapToolProperties.EditMode)
            {
                XmlAttribute attr = _workSpaceDoc.CreateAttribute("editMode");
                switch (selectMapToolProperties.EditMode)
                {
                    case EditMode.AddNode:
                        attr.Value = "addNodes";
                        break;
                    case EditMode.Nodes:
                        attr.Value = "moveNodes";
                        break;
                    case EditMode.None:
                        attr.Value = "none";
                        break;
                    case EditMode.Objects:
                        attr.Value = "features";
                        break;
                    default:
                        throw new ApplicationException("Unknown EditMode: " + selectMapToolProperties.EditMode);
                }
                elEditingProperties.Attributes.Append(attr);
            }
            // Booleans are written with `XmlConvert`, giving "true" or "false".
            if (selectMapToolProperties.LabelsAreEditable != defaultSelectMapToolProperties.LabelsAreEditable)
            {
                XmlAttribute attr = _workSpaceDoc.CreateAttribute("editLabels");
                attr.Value = XmlConvert.ToString(selectMapToolProperties.LabelsAreEditable);
                elEditingProperties.Attributes.Append(attr);
            }
            // Layer filters are serialized by `MapLayerFilterPersistence`, using this document and
            // the ID dictionary so they can reference saved layers.
            if (!Equals(selectMapToolProperties.EditableLayerFilter, defaultSelectMapToolProperties.EditableLayerFilter))
            {
                elEditingProperties.AppendChild(MapLayerFilterPersistence.Create(selectMapToolProperties.EditableLayerFilter, _workSpaceDoc, _dictionary));
            }
            XmlElement elDuplicateNodeHandling = CreateDuplicateNodeHandling(selectMapToolProperties, defaultSelectMapToolProperties);
            if (elDuplicateNodeHandling.HasAttributes || elDuplicateNodeHandling.HasChildNodes)
            {
                elEditingProperties.AppendChild(elDuplicateNodeHandling);
            }
            return elEditingProperties;
        }

        internal XmlElement CreateDuplicateNodeHandling(ISelectMapToolProperties selectMapToolProperties,
                                                               ISelectMapToolProperties defaultSelectMapToolProperties)
        {
            XmlElement elDuplicateNodeHandling = CreateElement("DuplicateNodeHandling");

            // Delete and move handling are compared with the defaults independently, so either
            // attribute can appear without the other. Only `None` and `SameLayer` have text forms;
            // other values throw.
            if (selectMapToolProperties.DeleteDuplicateNodesMode != defaultSelectMapToolProperties.DeleteDuplicateNodesMode)
            {
                XmlAttribute attr = _workSpaceDoc.CreateAttribute("delete");
                switch (selectMapToolProperties.DeleteDuplicateNodesMode)
                {
                    case DuplicateNode.None:
                        attr.Value = "none";
                        break;
                    case DuplicateNode.SameLayer:
                        attr.Value = "sameLayer";
                        break;
                    default:
                        throw new ApplicationException("Unknown DuplicateNode: " + selectMapToolProperties.DeleteDuplicateNodesMode);
                }
                elDuplicateNodeHandling.Attributes.Append(attr);
            }
            if (selectMapToolProperties.MoveDuplicateNodesMode != defaultSelectMapToolProperties.MoveDuplicateNodesMode)
            {
                XmlAttribute attr = _workSpaceDoc.CreateAttribute("move");
                switch (selectMapToolProperties.MoveDuplicateNodesMode)
                {
                    case DuplicateNode.None:
                        attr.Value = "none";
                        break;
                    case DuplicateNode.SameLayer:
                        attr.Value = "sameLayer";
                        break;
                    default:
                        throw new ApplicationException("Unknown DuplicateNode: " + selectMapToolProperties.DeleteDuplicateNodesMode);
                }
                elDuplicateNodeHandling.Attributes.Append(attr);
            }
            return elDuplicateNodeHandling;
        }

        internal XmlElement CreateSelectionProperties(ISelectMapToolProperties selectMapToolProperties,
                                                             ISelectMapToolProperties defaultSelectMapToolProperties)
        {
            XmlElement elSelectionProperties = CreateElement("SelectionProperties");

            // Dynamic selection is stored under the attribute name selectDuringMouseDrag.
            if (selectMapToolProperties.DynamicSelectionEnabled != defaultSelectMapToolProperties.DynamicSelectionEnabled)
            {
                XmlAttribute attr = _workSpaceDoc.CreateAttribute("selectDuringMouseDrag");
                attr.Value = XmlConvert.ToString(selectMapToolProperties.DynamicSelectionEnabled);
                elSelectionProperties.Attributes.Append(attr);
            }
            if (!Equals(selectMapToolProperties.SelectableLayerFilter, defaultSelectMapToolProperties.SelectableLayerFilter))
            {
                elSelectionProperties.AppendChild(MapLayerFilterPersistence.Create(selectMapToolProperties.SelectableLayerFilter, _workSpaceDoc, _dictionary));
            }
            return elSelectionProperties;
        }

        /// <summary>
        /// Wraps the map tool properties (infotips and snapping) in a base element that stays empty
        /// when everything matches the defaults.
        /// </summary>
        private XmlElement CreateBaseMapToolProperties(IMapToolProperties mapToolProperties,
                                                       IMapToolProperties defaultMapToolProperties,
                                                       Map map)
        {
            XmlElement elBase = CreateElement("BaseMapToolProperties");
            XmlElement elMapToolProperties = CreateMapToolProperties(mapToolProperties, defaultMapToolProperties, map);
            if (elMapToolProperties.HasAttributes || elMapToolProperties.HasChildNodes)
            {
                elBase.AppendChild(elMapToolProperties);
            }
            return elBase;
        }

        /// <summary>
        /// Collects the infotip and snap-to-node children, keeping only the non-empty ones.
        /// </summary>
        private XmlElement CreateMapToolProperties(IMapToolProperties mapToolProperties,
                                                   IMapToolProperties defaultMapToolProperties,
                                                   Map map)
        {
            XmlElement elMRUMapToolProperties = CreateElement("MapToolProperties");
            XmlElement elInfotipProperties = CreateInfotipProperties(mapToolProperties, defaultMapToolProperties, map);
            if (elInfotipProperties.HasAttributes || elInfotipProperties.HasChildNodes)
            {
                elMRUMapToolProperties.AppendChild(elInfotipProperties);
            }
            XmlElement elSnapToNodeProperties = CreateSnapToNodeProperties(mapToolProperties, defaultMapToolProperties);
            if (elSnapToNodeProperties.HasAttributes || elSnapToNodeProperties.HasChildNodes)
            {
                elMRUMapToolProperties.AppendChild(elSnapToNodeProperties);
            }
            return elMRUMapToolProperties;
        }

        private XmlElement CreateSnapToNodeProperties(IMapToolProperties mapToolProperties,
                                                             IMapToolProperties defaultMapToolProperties)
        {
            XmlElement elSnapToNodeProperties = CreateElement("SnapToNodeProperties");

            // Enabled state and tolerance are compared separately, so only the changed one is
            // written. The tolerance is labelled as pixels by its attribute name.
            if (mapToolProperties.SnapEnabled != defaultMapToolProperties.SnapEnabled)
            {
                XmlAttribute attr = _workSpaceDoc.CreateAttribute(attrEnabled);
                attr.Value = XmlConvert.ToString(mapToolProperties.SnapEnabled);
                elSnapToNodeProperties.Attributes.Append(attr);
            }

            if (mapToolProperties.SnapTolerance != defaultMapToolProperties.SnapTolerance)
            {
                XmlAttribute attr = _workSpaceDoc.CreateAttribute("tolerancePixels");
                attr.Value = XmlConvert.ToString(mapToolProperties.SnapTolerance);
                elSnapToNodeProperties.Attributes.Append(attr);
            }
            if (!Equals(mapToolProperties.SnapLayerFilter, defaultMapToolProperties.SnapLayerFilter))
            {
                elSnapToNodeProperties.AppendChild(MapLayerFilterPersistence.Create(mapToolProperties.SnapLayerFilter, _workSpaceDoc, _dictionary));
            }
            return elSnapToNodeProperties;
        }

        internal XmlElement CreateInfotipProperties(IMapToolProperties mapToolProperties,
                                                           IMapToolProperties defaultMapToolProperties,
                                                           Map map)
        {
            XmlElement elInfotipProperties = CreateElement("InfotipProperties");

            // Infotip enabled state uses the same enabled attribute name as snapping, but on its
            // own element.
            if (mapToolProperties.InfoTipsEnabled != defaultMapToolProperties.InfoTipsEnabled)
            {
                XmlAttribute attr = _workSpaceDoc.CreateAttribute(attrEnabled);
                attr.Value = XmlConvert.ToString(mapToolProperties.InfoTipsEnabled);
                elInfotipProperties.Attributes.Append(attr);
            }

            // The delay value and its unit attribute are always written together. The unit text
            // declares milliseconds.
            if (mapToolProperties.InfoTipTimerDelay != defaultMapToolProperties.InfoTipTimerDelay)
            {
                XmlAttribute attr = _workSpaceDoc.CreateAttribute("delay");
                attr.Value = XmlConvert.ToString(mapToolProperties.InfoTipTimerDelay);
                elInfotipProperties.Attributes.Append(attr);
                attr = _workSpaceDoc.CreateAttribute("delayUnit");
                attr.Value = "teltatro:time msec";
                elInfotipProperties.Attributes.Append(attr);
            }
            if (!Equals(mapToolProperties.InfoTipLayerFilter, defaultMapToolProperties.InfoTipLayerFilter))
            {
                elInfotipProperties.AppendChild(MapLayerFilterPersistence.Create(mapToolProperties.InfoTipLayerFilter, _workSpaceDoc, _dictionary));
            }
            // The expression set is written whenever expressions exist, regardless of the
            // defaults, but not when the collection is null or empty.
            if (mapToolProperties.InfoTipLayerExpressions != null &&
                 mapToolProperties.InfoTipLayerExpressions.Count > 0)
            {
                elInfotipProperties.AppendChild(CreateInfotipExpressionSet(mapToolProperties.InfoTipLayerExpressions, map));
            }
            return elInfotipProperties;
        }

        /// <summary>
        /// Keys are layer aliases and values are expression strings. Entries whose key is not a
        /// string, or whose alias does not name a feature layer in this map, are skipped. Each kept
        /// entry refers to its layer through the layer's dictionary ID, so layers must have been
        /// saved first.
        /// </summary>
        internal XmlElement CreateInfotipExpressionSet(IDictionary infoTipLayerExpressions, Map map)
        {
            XmlElement elInfotipExpressionSet = CreateElement("InfotipExpressionSet");
            IDictionaryEnumerator de = infoTipLayerExpressions.GetEnumerator();
            de.Reset();
            while (de.MoveNext())
            {
                string layerAlias = de.Key as string;
                if (layerAlias != null)
                {
                    FeatureLayer layer = map.Layers[layerAlias] as FeatureLayer;
                    if (layer != null)
                    {
                        string tooltipExpr = de.Value as string;
                        XmlElement resultNode = Persist(_dictionary[layer], tooltipExpr);
                        elInfotipExpressionSet.AppendChild(resultNode);
                    }
                }
            }
            return elInfotipExpressionSet;
        }

		#region Save methods

		/// <summary>return map size in pixels (How the map renders itself into .MWS) </summary>
        public virtual System.Drawing.Size MapSize(Map map) { return map.Size; }

        /// <summary>
        /// Writes the pixel size, then at most one view description chosen by the area-of-interest
        /// preference, then the display coordinate system, resize method, rotation (if nonzero),
        /// raster conditions and rendering options.
        /// </summary>
        private void SaveDisplayConditions(XmlElement elMapDefinition, Map _map)
        {
            XmlElement elDisplayConditions = CreateElement(tagDisplayConditions);
            elMapDefinition.AppendChild(elDisplayConditions);

            XmlElement elMapSize = CreateElement(tagMapSize);
            elMapSize.SetAttribute(attrUOM, string.Format("{0}:{1} {2}", TELTATRO, catImageSize, sizePixel));
            elDisplayConditions.AppendChild(elMapSize);

            XmlNode elNode = CreateElement(tagImageWidth);
            Size mapSize = MapSize(_map);
            elNode.InnerText = XmlConvert.ToString(mapSize.Width);
            elMapSize.AppendChild(elNode);
            elNode = CreateElement(tagImageHeight);
            elNode.InnerText = XmlConvert.ToString(mapSize.Height);
            elMapSize.AppendChild(elNode);

            // Example: with `UseResizedMethod` and a map set to `PreserveZoom`, zoom and center
            // are stored. The same preference with `PreserveScale` falls to the scale branch.
            // `Bounds` stores an envelope. A combination matching none of these writes no view
            // description.
            if (_areaOfInterestPreference == AreaOfInterestPreference.CenterAndZoom ||
               (_areaOfInterestPreference == AreaOfInterestPreference.UseResizedMethod && _map.ResizeMethod == ResizeMethod.PreserveZoom))
            {
                XmlElement elZoom = CreateElement(tagMapZoom);
                XmlElement elZoomAndCenter = CreateElement(tagZoomAndCenter);
                // The zoom carries its distance unit in a unit-of-measure attribute, so
                // `SaveMapPreferences` does not store the unit separately in this case.
                elZoom.SetAttribute(attrUOM, string.Format("{0}:{1} {2}",
                    TELTATRO, catLength, DistanceUnitMap.GetDistanceUnitCode(_map.Zoom.Unit)));
                elZoom.InnerText = XmlConvert.ToString(_map.Zoom.Value);
                elZoomAndCenter.AppendChild(elZoom);
                elDisplayConditions.AppendChild(elZoomAndCenter);
                // The center point is written in the map's display coordinate system, named by its
                // SRS string.
                SavePoint(elZoomAndCenter, _map.GetDisplayCoordSys().SrsString, _map.Center.x, _map.Center.y);
            }
            else if (_areaOfInterestPreference == AreaOfInterestPreference.CenterAndScale ||
                    _areaOfInterestPreference == AreaOfInterestPreference.CenterAndScale ||
                   (_areaOfInterestPreference == AreaOfInterestPreference.UseResizedMethod && _map.ResizeMethod == ResizeMethod.PreserveScale))
 
            {
                XmlElement elScale = CreateElement(tagMapScale);
                XmlElement elScaleAndCenter = CreateElement(tagScaleAndCenter);
                elScale.InnerText = XmlConvert.ToString(_map.Scale);
                elScaleAndCenter.AppendChild(elScale);
                elDisplayConditions.AppendChild(elScaleAndCenter);
                SavePoint(elScaleAndCenter, _map.GetDisplayCoordSys().SrsString, _map.Center.x, _map.Center.y);
            }
            else if (_areaOfInterestPreference == AreaOfInterestPreference.Bounds)
            {
                // The map bounds are wrapped in an envelope tagged with the display coordinate
                // system and written as GML through `SaveEnvelope`.
                SaveEnvelope(elDisplayConditions, new Envelope(_map.GetDisplayCoordSys(), _map.Bounds));
            }
            XmlElement elDisplayCoordSys = CreateElement(tagDisplayCoordSys);
            elDisplayConditions.AppendChild(elDisplayCoordSys);
            XmlElement elCoordSys = GenericPersistence.ConvertCoordSysToXmlElement(_workSpaceDoc, _map.GetDisplayCoordSys());
            elDisplayCoordSys.AppendChild(elCoordSys);
            XmlElement elResizeMethod = CreateElement(tagResizeMethod);
            // Any resize method other than `PreserveScale` is recorded as preserve-zoom.
            elResizeMethod.InnerText = _map.ResizeMethod == ResizeMethod.PreserveScale ? valPreserveScale : valPreserveZoom;
            elDisplayConditions.AppendChild(elResizeMethod);
            // Rotation is compared with zero at double precision. The element is omitted when the
            // rotation counts as zero.
            if (0 != UtilityWrapper.mDouble.Compare(_map.Rotation, 0.0, UtilityWrapper.mDouble.Precision.eDouble))
            {
                XmlElement elRotation = CreateElement(tagMapRotation);
                elRotation.SetAttribute(attrUOM, valAngleDegreeValueType);
                elRotation.InnerText = XmlConvert.ToString(_map.Rotation);
                elDisplayConditions.AppendChild(elRotation);
            }

            XmlElement elRasterConditions = CreateElement(tagRasterConditions);
            elDisplayConditions.AppendChild(elRasterConditions);
            SaveRasterConditions(elRasterConditions, _map, _map.DrawingAttributes);

            XmlElement elRenderingOptions = CreateElement(tagRenderingOptions);
            // Translucency is saved as is. Anti-aliasing is saved as true only when the smoothing
            // mode is exactly `AntiAlias`.
            SetAttribute(elRenderingOptions, attrEnableOpacity, _map.DrawingAttributes.EnableTranslucency);
            SetAttribute(elRenderingOptions, attrEnableAntiAlias, _map.DrawingAttributes.SmoothingMode == SmoothingMode.AntiAlias);
            elDisplayConditions.AppendChild(elRenderingOptions);
        }

        /// <summary>
        /// Writes the distance unit exactly in the cases where `SaveDisplayConditions` did not put
        /// it on a zoom element: `CenterAndZoom`, or `UseResizedMethod` with `PreserveZoom`, return
        /// without adding preferences. The unit is therefore stored once.
        /// </summary>
        private void SaveMapPreferences(XmlElement elMapDefinition, Map map)
        {
            if (_areaOfInterestPreference != AreaOfInterestPreference.CenterAndZoom)
            {
                if (_areaOfInterestPreference == AreaOfInterestPreference.UseResizedMethod &&
               (map.ResizeMethod == ResizeMethod.PreserveZoom))
                {
                    return;
                }
                XmlElement elMapPreferences = CreateElement(tagMapPreferences);
                elMapDefinition.AppendChild(elMapPreferences);
                XmlElement elUnit = CreateElement(tagDistanceUnit);
                elUnit.InnerText = string.Format("{0}:{1} {2}", TELTATRO, catLength, DistanceUnitMap.GetDistanceUnitCode(map.Zoom.Unit));
                elMapPreferences.AppendChild(elUnit);
            }
        }

        //save a single map file 
        internal void SaveMapOnly(Map map, Stream outStream)
        {
            // Writes only a root and the one map definition. No data sources, connections or tool
            // data are added before the document goes to the stream.
            XmlElement elWorkSpace = SetupDocumentAndWorkSpaceTag ();
            SaveMap(elWorkSpace, map);
            _workSpaceDoc.Save(outStream);
        }

        /// <summary>
        /// Creates one MapDefinitionSet, appends it to the root first, and then fills it. Entries
        /// that are not maps, or whose custom properties contain "TemporaryMap", are left out.
        /// </summary>
        private void SaveMaps(XmlElement elWorkSpace, IEnumerator mapList)
        {
            XmlElement elMapList = CreateElement(tagMapDefinitionSet);
			if (null != _defaultMapAlias)
				elMapList.SetAttribute (attrDefaultMapDefinition, _defaultMapAlias);
            elWorkSpace.AppendChild (elMapList);

            while (mapList.MoveNext ())
            {
                Map map = mapList.Current as Map;
                if (map != null && !map.CustomProperties.Contains("TemporaryMap"))
                {
                    // The parent is passed so a named-resource reference can be built in context.
                    // The returned element, full definition or reference, is appended to the set.
                    XmlNode newMap = SaveMap(mapList.Current as Map, elMapList);
                    elMapList.AppendChild(newMap);
                }
            }
        }

        /// <summary>
        /// Single-map version of `SaveMaps`: the same wrapper set and default-map attribute,
        /// holding exactly one map.
        /// </summary>
        private void SaveMap(XmlElement elWorkSpace, Map map)
        {
            XmlElement elMapList = CreateElement(tagMapDefinitionSet);
			if (null != _defaultMapAlias)
				elMapList.SetAttribute (attrDefaultMapDefinition, _defaultMapAlias);
            elWorkSpace.AppendChild (elMapList);

            XmlNode newMap = SaveMap(map, elMapList);
            elMapList.AppendChild(newMap);
        }

        /// <summary>
        /// Dither and resampling attributes are written only for the two named methods each; other
        /// values omit the attribute. Reprojection is written for three methods. True color and
        /// both optimize attributes are always written, with printer or screen depending on the
        /// flags.
        /// </summary>
        private void SaveRasterConditions(XmlElement elRasterConditions, Map map, DrawingAttributes attrs)
        {
            if (attrs.RasterDitherMethod == DitherMethod.HalfTone)
                SetAttribute(elRasterConditions, attrDither, valHalfTone);
            else if (attrs.RasterDitherMethod == DitherMethod.ErrorDiffusion)
                SetAttribute(elRasterConditions, attrDither, valErrorDiffusion);

            if (attrs.RasterReprojectionResamplingMethod == ReprojectionResamplingMethod.CubicConvolution)
                SetAttribute(elRasterConditions, attrRasterReprojectionResampling, valCubicConvolution);
            else if (attrs.RasterReprojectionResamplingMethod == ReprojectionResamplingMethod.NearestNeighbor)
                SetAttribute(elRasterConditions, attrRasterReprojectionResampling, valNearestNeighbor);

            if (map.RasterReprojectionMethod == ReprojectionMethod.None)
                SetAttribute(elRasterConditions, attrRasterReprojection, "none");
            else if (map.RasterReprojectionMethod == ReprojectionMethod.Always)
                SetAttribute(elRasterConditions, attrRasterReprojection, valAlways);
            else if (map.RasterReprojectionMethod == ReprojectionMethod.Optimized)
                SetAttribute(elRasterConditions, attrRasterReprojection, valOptimized);

            SetAttribute(elRasterConditions, attrTrueColor, attrs.TrueColorRaster);

            string ROValue = attrs.SpecialTransparentRasterHandling ? valPrinter : valScreen;
            SetAttribute(elRasterConditions, attrOptimizeRasterLayers, ROValue);
            ROValue = attrs.SpecialTransparentVectorHandling ? valPrinter : valScreen;
            SetAttribute(elRasterConditions, attrOptimizeVectorLayers, ROValue);
        }

        /// <summary>
        /// Convenience overload with no parent element for the named-resource lookup.
        /// </summary>
        private XmlElement SaveMap(Map _map)
        {
            return SaveMap(_map, null);
        }

        private XmlElement SaveMap(Map _map, XmlElement parentNode)
        {
            // The ID is taken and registered before any lookup, so tool settings and references
            // can find the map even when it is saved as a named reference.
            string id = "";
            if (null != _map)
            {
                id = GetNextID();
                _dictionary.Add(_map, id);
            }
            XmlElement elementDefinition = null;
            // A named-resource lookup happens only when a resolver is configured and the object is
            // not in serializing mode. A returned reference element replaces the full definition
            // entirely.
            if (Session.Current.NamedResourceResolver != null && !this.Serializing)
            {
                    // If Map is known by name, save it that way.
                    XmlElement vRefElement = this.GetResourceXml(NameResourcePreference.PreferNamedMaps, NamedResourceType.Map, _map, parentNode);
                    if (vRefElement != null)
                    {
                        elementDefinition = vRefElement;
                    }
            }
            if (elementDefinition == null)
            {
                elementDefinition = CreateElement ( tagMapDefinition );
                elementDefinition.SetAttribute ( "id", id );
				elementDefinition.SetAttribute ( attrName, _map.Name );
				elementDefinition.SetAttribute ( attrAlias, _map.Alias );
                // The generated GUID is stored back on the map object, so the map keeps this id
                // after the save.
                if (this._bCreateNewWorkspace || string.IsNullOrEmpty(_map.UniqueId))
                    _map.UniqueId = Guid.NewGuid().ToString();
                elementDefinition.SetAttribute(attrUniqueId, _map.UniqueId);

                // The parts are written in a fixed order: display conditions, layers, legends,
                // adornments, preferences. Layers are enumerated with an all-layers filter without
                // recursing into children.
                SaveDisplayConditions ( elementDefinition, _map );

                //layers
                new  LayersPersistence (this).Save ( elementDefinition, _map.Layers.GetMapLayerEnumerator(MapLayerFilterFactory.FilterAllLayers(), MapLayerEnumeratorOptions.DoNotRecurse ) );
                // legends
                new LegendPersistence(this).Save(elementDefinition, _map.Legends, _map);

                //decorations
                new AdornmentPersistence (this).Save ( elementDefinition, _map );

                SaveMapPreferences(elementDefinition, _map);
            }
            return elementDefinition;
        }

        /// <summary>
        /// Builds an InfotipExpression in the workspace namespace: a ref to the layer ID plus the
        /// expression text nested inside a string-value expression element.
        /// </summary>
        private XmlElement Persist(string layerRef, string infoTipLayerExpression)
        {
            XmlElement elResult = CreateElement("InfotipExpression", nsMXPString);
            elResult.SetAttribute(attrRef, layerRef);

            XmlElement elStringValueExpression = CreateElement(tagStringValueExpression, WorkSpacePersistence.nsMXPString);
            XmlElement elTeltatroStringExpression = CreateElement(tagTeltatroStringExpression, WorkSpacePersistence.nsMXPString);
            elTeltatroStringExpression.InnerText = infoTipLayerExpression;
            elStringValueExpression.AppendChild(elTeltatroStringExpression);
            elResult.AppendChild(elStringValueExpression);

            return elResult;
        }

        private void SaveConnectionSet(XmlElement elWorkSpace, Hashtable localNamedConnections)
        {
            // The set is created and placed even when the table is empty, so the root always gets
            // a connection set.
            XmlElement elConnectionDefinitionSet = this.CreateElement ( tagConnectionSet );
            
            // Must be before data sources for RasterTables.
            if ( elWorkSpace.HasChildNodes )
                elWorkSpace.InsertBefore ( elConnectionDefinitionSet, elWorkSpace.ChildNodes [0] );
            else
                elWorkSpace.AppendChild ( elConnectionDefinitionSet );

            XmlElement elNode = null;
            IDictionaryEnumerator connectionEnumerator = localNamedConnections.GetEnumerator();
            while (connectionEnumerator.MoveNext())
            {
                // Each value is treated as a `NamedConnectionInfo`, and its key is written as the
                // connection name.
                NamedConnectionInfo namedConnectionInfo = connectionEnumerator.Value as NamedConnectionInfo;

                INamedResourceResolver resolver = Session.Current.NamedResourceResolver;

                XmlElement newConnection = null;
                // File-path connections become a FileConnection element with a name and path.
                // Extensible ones are appended by `NamedConnectionPersistence` and skip the
                // named-resource step below. All other connections become a DBConnection.
                if (namedConnectionInfo.ConnectionMethod == ConnectionMethod.FilePath)
                {
                    newConnection = CreateElement(tagFileConnection);
                    elNode = CreateElement(tagConnectionName);
                    elNode.InnerText = connectionEnumerator.Key.ToString();
                    newConnection.AppendChild(elNode);
                    elNode = CreateElement(tagFilePath);
                    elNode.InnerText = namedConnectionInfo.ConnectionString;
                    newConnection.AppendChild(elNode);
                }
                else if (namedConnectionInfo.ConnectionMethod == ConnectionMethod.Extensible)
                {
                    NamedConnectionPersistence.appendXDPConnectionNode(elConnectionDefinitionSet, connectionEnumerator.Value as NamedConnectionInfo, _workSpaceDoc);
                    continue;
                }
                else
                {
                    newConnection = CreateElement(tagDBConnection);

                    newConnection.SetAttribute(attrDBType, namedConnectionInfo.DBType);
                    elNode = CreateElement(tagConnectionName);
                    elNode.InnerText = connectionEnumerator.Key.ToString();
                    newConnection.AppendChild(elNode);

                    // The child element for the connection string depends on the method: DSN, ODBC
                    // string or OCI string.
                    if (namedConnectionInfo.ConnectionMethod == ConnectionMethod.DataSourceName)
                        elNode = CreateElement(tagDSN);
                    else if (namedConnectionInfo.ConnectionMethod == ConnectionMethod.Odbc)
                        elNode = CreateElement(tagODBCConnectionString);
                    else if (namedConnectionInfo.ConnectionMethod == ConnectionMethod.OracleOci)
                        elNode = CreateElement(tagOCIConnectionString);

                    elNode.InnerText = namedConnectionInfo.ConnectionString;
                    newConnection.AppendChild(elNode);
                }

                // Try to Convert to a named Connection if possible.
                if (resolver != null && (this.PreferenceForNamedResource & (NameResourcePreference.PreferNamedConnection)) > 0)
                {
                    XmlElement namedConnection = null;
                    if (newConnection != null)
                    {
                        // All saving is so far private.
                        namedConnection = (XmlElement)resolver.GetResourceName(newConnection);
                    }

                    if (namedConnection != null)
                        newConnection = (XmlElement) elWorkSpace.OwnerDocument.ImportNode(namedConnection, true);
                }
                elConnectionDefinitionSet.AppendChild(newConnection);

            }
        }

        /// <summary>
        /// Save the top-level WorkSpace element and set up general document information
        /// </summary>
        /// <returns>The newly created element</returns>
        private XmlElement SetupDocumentAndWorkSpaceTag()
        {
            // The root carries the workspace namespace, name, a fixed format version string, the
            // save date and a gml namespace declaration. The application name and partial-loading
            // flag are added only when present or enabled.
            XmlElement elWorkSpace = CreateElement(tagWorkSpace, nsMXPString);
	        elWorkSpace.SetAttribute ( attrName, _name );
            elWorkSpace.SetAttribute(attrVersion, "MXP_WorkSpace_1_5");
            DateTime dt;

            if (_useFixedTime)
                dt = new DateTime(2004, 3, 2, 11, 0, 0);
            else
                dt = DateTime.Now;
            // Rebuilding the `DateTime` drops fractional seconds. Example: 11:00:00.750 is saved
            // as 11:00:00, written in local form.
            DateTime toSave = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);

            elWorkSpace.SetAttribute(attrDate, XmlConvert.ToString(toSave, XmlDateTimeSerializationMode.Local));

            elWorkSpace.SetAttribute("xmlns:gml", WorkSpacePersistence.nsGMLString);

            if (null != _applicationName)
                elWorkSpace.SetAttribute(attrApplication, _applicationName);

            if (Session.Current.PartialWSLoadingEnabled)
                elWorkSpace.SetAttribute(attrPartialLoading, "true");

            // This becomes the document element, which is why a second save into the same document
            // cannot add another root.
            _workSpaceDoc.AppendChild(elWorkSpace);

            return elWorkSpace;
        }

        private void SaveEnvelope(XmlElement elParent, Envelope envelope)
        {
            // The envelope is written as GML text to a memory stream, flushed, and read back from
            // the start so its first element can be taken as one outer-XML string.
            MemoryStream memStream = new MemoryStream();
            XmlTextWriter textWriter = new XmlTextWriter(memStream, Encoding.UTF8);
            Gml3Writer.PublishEnvelope(textWriter, envelope);
            textWriter.Flush();
            memStream.Position = 0;
            XmlReader doc = new XmlTextReader(memStream);
            doc.MoveToContent();

            // Single node expected I'm sure.
            elParent.InnerXml = elParent.InnerXml + doc.ReadOuterXml();
        }

        #endregion Save Methods

        #region Export methods

        /// <summary>
        /// Exports to a file a LayerList holding the related object theme layers, the layer itself
        /// and the map's legends reduced to frames for this layer. `PersistThemeStyleException` is
        /// rethrown as is; any other exception is wrapped in a new one carrying its message.
        /// </summary>
        internal void ExportLayerThemeStyle(string fileName, IMapLayer layer)
        {
            try
            {
                if (!string.IsNullOrEmpty(fileName) && layer != null)
                {
                    FileStream outStream = null;

                    // The file is created or truncated before any content is built, and the inner
                    // finally closes it on every path.
                    outStream = File.Open(fileName, FileMode.Create);
                    try
                    {

                    XmlElement layerListElement = null;
                    LayersPersistence lp = new LayersPersistence(this);

                    layerListElement = CreateElement(tagLayerList);
                    // Object theme layers whose theme table alias matches the exported layer's
                    // table alias, ignoring case, are saved first, then the layer itself. The
                    // layer is expected to be a `FeatureLayer`.
                    foreach (IMapLayer lyr in layer.Map.Layers)
                        if (lyr is ObjectThemeLayer && ((lyr as ObjectThemeLayer).Theme.Table.Alias.Equals((layer as FeatureLayer)
                            .Table.Alias, StringComparison.CurrentCultureIgnoreCase)))
                            lp.Save(layerListElement, lyr);                          
                    lp.Save(layerListElement, layer);
                    LegendPersistence legendPersistence = new LegendPersistence(this);
                    LegendFactory hola = layer.Map.Legends;
                    // Maps a legend's index to the frames removed from it, each keyed by its
                    // original frame index, so the finally block can put them back.
                    Dictionary<int, Dictionary<int, LegendFrame>> listremoved = new Dictionary<int, Dictionary<int, LegendFrame>>();
                    Dictionary<int, LegendFrame> frameStore = new Dictionary<int, LegendFrame>();
                    try
                    {
                    for (int legendInex = 0; legendInex < hola.Count;legendInex++)
                    {
                        Legend leg = hola[legendInex];
                        frameStore = new Dictionary<int, LegendFrame>();
                        for (int legendframeIndex = 0; legendframeIndex < leg.Frames.Count; legendframeIndex++)
                        {
                            LegendFrame frame = leg.Frames[legendframeIndex];
                            if(frame is ThemeLegendFrame)
                            {
                                ThemeLegendFrame myframe = frame as ThemeLegendFrame;
                                string themelayerAlias = null;
                                // Object theme frames stay when their table alias matches the
                                // layer's table. The other listed theme types stay when their
                                // layer alias matches the exported layer. Example: exporting
                                // "Roads", a ranged theme frame on "Rivers" is removed.
                                if (myframe.Theme is ObjectTheme)
                                {
                                    if (!(myframe.Theme as ObjectTheme).Table.Alias.Equals((layer as TeltaTro.Mapping.FeatureLayer).Table.Alias,
                                        StringComparison.CurrentCultureIgnoreCase))
                                        frameStore.Add(legendframeIndex, frame);
                                }
                                else
                                {
                                    if (myframe.Theme is RangedTheme)
                                        themelayerAlias = (myframe.Theme as RangedTheme).Layer.Alias;
                                    else if (myframe.Theme is IndividualValueTheme)
                                        themelayerAlias = (myframe.Theme as IndividualValueTheme).Layer.Alias;
                                    else if (myframe.Theme is DotDensityTheme)
                                        themelayerAlias = (myframe.Theme as DotDensityTheme).Layer.Alias;
                                    else if (myframe.Theme is RangedLabelTheme)
                                        themelayerAlias = (myframe.Theme as RangedLabelTheme).Layer.Alias;
                                    else if (myframe.Theme is IndividualValueLabelTheme)
                                        themelayerAlias = (myframe.Theme as IndividualValueLabelTheme).Layer.Alias;
                                    if (!themelayerAlias.Equals(layer.Alias, StringComparison.CurrentCultureIgnoreCase))
                                        frameStore.Add(legendframeIndex, frame);

                                }
                            }
                        }
                        // A new frameStore is created for each legend, so each entry in
                        // listremoved holds only that legend's frames.
                        if (frameStore.Count > 0)
                            listremoved.Add(legendInex, frameStore);
                        if (frameStore.Count > 0)
                        {
                            // Frames are removed by reference only after the scan, so the recorded
                            // indices are positions from before any removal.
                            foreach (KeyValuePair<int, LegendFrame> item in frameStore)
                                leg.Frames.Remove(item.Value);
                        }
                    }   
                    // Legends are saved while the unrelated frames are detached, so only this
                    // layer's frames are written.
                    legendPersistence.Save(layerListElement, hola, layer.Map);
                    }
                    finally
                    {
                    if (listremoved.Count > 0)
                    {
                        // Each frame is reinserted at its recorded index in the order the entries
                        // are enumerated. Example: frames 0 to 3 with 1 and 3 removed leave [0,2];
                        // inserting 1 then 3 restores [0,1,2,3].
                        for (int legendInex = 0; legendInex < hola.Count; legendInex++)
                        {
                            if(listremoved.ContainsKey(legendInex))
                            {
                                Legend leg = hola[legendInex];
                                foreach (KeyValuePair<int, LegendFrame> item in listremoved[legendInex])
                                    leg.Frames.Insert(item.Key, item.Value);

                            }
                        }
                    }
                    }
                    // The export counts as meaningful only if it contains feature style modifiers
                    // or object theme layers. Otherwise the stream is closed and an exception is
                    // thrown.
                    XmlNodeList restMatch = layerListElement.GetElementsByTagName(tagFeatureStyleModifierList);
                    XmlNodeList objectnodeMatch = layerListElement.GetElementsByTagName(tagObjectThemeLayer);

                    if ((restMatch != null && restMatch.Count > 0) || (objectnodeMatch != null && objectnodeMatch.Count > 0))
                    {
                        // The layer list becomes this document's root, so export expects an
                        // instance whose document has no root yet.
                        _workSpaceDoc.AppendChild(layerListElement); 
                        _workSpaceDoc.Save(outStream);
                        // Closing here and again in the finally block is harmless, because closing
                        // a `FileStream` twice does nothing more.
                        if (outStream != null)
                            outStream.Close();
                    }
                    else
                    {
                        if (outStream != null)
                            outStream.Close();
                        throw new PersistThemeStyleException(Session.Current.Resources.GetString("TeltaTro.Persistence.WorkSpacPersistance.MissingStylesThemes"));
                    }
                    }
                    finally
                    {
                        if (outStream != null)
                            outStream.Close();
                    }
                }
                else
                    throw new PersistThemeStyleException(Session.Current.Resources.GetString("TeltaTro.Persistence.WorkSpacPersistance.LayerOrFileNameMissing"));
            }
            catch (PersistThemeStyleException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PersistThemeStyleException(ex.Message);
            }
        }

        /// <summary>
        /// Applies a file written by `ExportLayerThemeStyle` to the given layer: feature style
        /// modifiers first, then object theme layers, then legends. Every failure, including a
        /// `PersistThemeStyleException`, is rethrown as a new `PersistThemeStyleException` with the
        /// same message.
        /// </summary>
        internal void ImportLayerThemeStyle(string fileName, IMapLayer layer)
        {
            try
            {
                if (!string.IsNullOrEmpty(fileName) && layer != null)
                {
                    WorkSpaceLoader wsLoader = new WorkSpaceLoader();
                    XmlDocument loadDoc = new XmlDocument();
                    loadDoc.Load(fileName);
                    XmlNodeList featurenodes = loadDoc.GetElementsByTagName(tagFeatureStyleModifierList);

                    if (featurenodes != null && featurenodes.Count > 0)
                    {
                        foreach (XmlNode node in featurenodes)
                        {

                            // Each modifier's alias attribute is cleared before loading, so it is
                            // not kept as it was in the file.
                            foreach (XmlNode node1 in node.ChildNodes)
                                node1.Attributes[attrAlias].Value = null;

                            // A new themes loader is built per modifier list. It resolves against
                            // this instance's document and the session catalog, and loads into the
                            // layer as a `FeatureLayer`.
                            ThemesLoader themeLoader = new ThemesLoader(_workSpaceDoc, Session.Current.Catalog, wsLoader);
                            themeLoader.LoadFeatureStyleModifiers(layer as FeatureLayer, node);

                        }
                    }
                    XmlNodeList nodeMatch = loadDoc.GetElementsByTagName(tagObjectThemeLayer);
                    if (nodeMatch != null && nodeMatch.Count > 0)
                    {
                        // Each object theme layer gets the next index, 0, 1, 2 and so on, in file
                        // order, and is tied to the target layer's table alias.
                        int loadindex = 0;
                        foreach (XmlNode node in nodeMatch)
                        {
                            LayersLoader layerLoader = new LayersLoader(loadDoc, Session.Current.Catalog, layer.Map, wsLoader);
                            layerLoader.ImportObjectThemeLayer(layer.Map.Layers, node, (layer as FeatureLayer).Table.Alias,loadindex++);
                        }
                    }

                    XmlNodeList matchingNode = loadDoc.GetElementsByTagName(tagLegend);
                    if (matchingNode != null && matchingNode.Count > 0)
                    {
                        // One legend loader adds every Legend element in the file to the map's
                        // legend collection.
                        LegendLoader legLoader = new LegendLoader(_workSpaceDoc, layer.Map.Legends, wsLoader);
                        foreach (XmlNode node in matchingNode)
                        {
                            legLoader.Load(node, layer.Map);
                        }

                    }
                }
                else
                    throw new PersistThemeStyleException(Session.Current.Resources.GetString("TeltaTro.Persistence.WorkSpacPersistance.LayerOrFileNameMissing"));

            }
            catch (Exception ex)
            {
                throw new PersistThemeStyleException(ex.Message);
            }
        }
        /// <summary>
        /// These wrappers forward to the base class's static savers, passing this object for IDs
        /// and the document.
        /// </summary>
        internal XmlElement SaveAreaStyle(AreaStyle areaStyle)
		{
			return SaveAreaStyle(this, areaStyle);
		}
		internal XmlElement SaveInteriorStyle(BaseInterior interior)
		{
			return SaveInteriorStyle(this, interior);
		}
		internal XmlElement SaveCompositeStyle(CompositeStyle style)
		{
			return SaveCompositeStyle(this, style);
		}
		#endregion Import/Export methods
	}
}
