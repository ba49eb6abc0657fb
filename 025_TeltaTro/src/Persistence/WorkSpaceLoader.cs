using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Collections;
using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Tools;
namespace TeltaTro.Persistence
{
	/// <summary>
	/// Generic Workspace Loader
	/// </summary>
	public class WorkSpaceLoader : GenericLoader, IMxpInternalLoadServices, IMxpLoadServices, ILoadServices
	{
		string _name = "";
		internal string _defaultPath = "";
		internal string _workspaceFileName = "";
		internal System.Collections.Generic.List<Tuple<string, string>> m_wsErrorDetails { get; set; }
		XmlElement _rootNode;
		/// <summary>
		/// The collection of maps as defined in the workspace document
		/// </summary>
		protected ArrayList mapList = new ArrayList();
		/// <summary>
		/// The coordinate system that will be used to determine the position of the map
		/// </summary>
		TeltaTro.Geometry.CoordSys _coordsysLoaded;
		/// <summary>
		/// The map image zoom value, expressed as a distance. If undefined,
		/// the zoom can be defined by a scale factor found below. If neither value is
		/// defined, the map image displays the entire layer.
		/// </summary>
		TeltaTro.Geometry.Distance _zoomLoaded;
		/// <summary>
		/// Center of the map
		/// </summary>
		TeltaTro.Geometry.DPoint _centerLoaded;
		/// <summary>
		/// The default map alias
		/// </summary>
		private string _defaultMapAlias;
		/// <summary>
		/// The name of the application that created this workspace.
		/// </summary>
		private string _applicationName;
		/// <summary>
		/// The default culture info name.
		/// </summary>
		private string _cultureInfoName;
		/// <summary>
		/// The version of the workspace that was loaded.
		/// </summary>
		private string _version;

		/// <summary>
		/// The time the workspace file was saved.
		/// </summary>
		private string _workSpaceFileSaveTime;

		public System.Xml.XmlNode UserDataXmlNode
		{
			get { return _elUserData; }
		}

		private XmlNode _elUserData;

		public WorkSpaceLoader()
		: base(new XmlDocument())
		{
			_rootNode = _workSpaceDoc.DocumentElement;
			_dictionary = new ObjDictionary();
		}

		internal bool _closeTableOnTableAliasCollision;

		/// <summary>
		/// Constructs a WorkSpaceLoader, using a file underlying XML file
		/// </summary>
		/// <param name="workSpaceFilePath">Path to the xml file</param>
		public WorkSpaceLoader(string workSpaceFilePath)
			: base(new XmlDocument())
		{
			// Relative paths in the file are resolved against this directory, which always ends
			// with a backslash.
			_defaultPath = System.IO.Path.GetDirectoryName(workSpaceFilePath);
			if (!_defaultPath.EndsWith("\\"))
				_defaultPath += "\\";
			_workspaceFileName = System.IO.Path.GetFileName(workSpaceFilePath);

			_workSpaceDoc.Load(workSpaceFilePath);
			_rootNode = _workSpaceDoc.DocumentElement;
			_dictionary = new ObjDictionary();
			m_wsErrorDetails = new List<Tuple<string, string>>();

		}
		/// <summary>
		/// Constructs a WorkSpaceLoader, using a stream of XML
		/// </summary>
		/// <param name="inStream">The Stream object to read from</param>
		public WorkSpaceLoader(Stream inStream)
			: base(new XmlDocument())
		{
			// The stream is rewound before reading, so the stream has to support seeking.
			inStream.Position = 0;
			_workSpaceDoc.Load(inStream);
			_rootNode = _workSpaceDoc.DocumentElement;
			_dictionary = new ObjDictionary();
			m_wsErrorDetails = new List<Tuple<string, string>>();
		}
		/// <summary>
		/// Constructs a WorkSpaceLoader, using a stream of XML and the default path of the workspace
		/// </summary>
		/// <param name="inStream">The Stream object to read from</param>
		/// <param name="defaultPath">The default path of the workspace, used as a base for relative paths</param>
		public WorkSpaceLoader(Stream inStream, string defaultPath)
			: base(new XmlDocument())
		{
			_defaultPath = defaultPath;
			inStream.Position = 0;
			_workSpaceDoc.Load(inStream);
			_rootNode = _workSpaceDoc.DocumentElement;
			_dictionary = new ObjDictionary();
			m_wsErrorDetails = new List<Tuple<string, string>>();
		}
		internal bool CloseTableOnTableAliasCollision
		{
			get
			{
				return _closeTableOnTableAliasCollision;
			}
			set
			{
				_closeTableOnTableAliasCollision = value;
			}
		}

		/// <summary>
		/// Contains a collection of errors that occur while loading a workspace
		/// </summary>
		public event WorkSpaceErrorEventHandler WorkSpaceErrorEvent;

		internal void OnWorkSpaceLoadError(List<Tuple<string, string>> errorDescription)
		{
			if (WorkSpaceErrorEvent != null)
			{
				try
				{
					WorkSpaceErrorEvent(this, new WorkSpaceErrorEventArgs(errorDescription));
				}
				catch (System.Exception ex)
				{
				}
			}
		}
		/// <summary>
		/// The default map definition alias.
		/// </summary>
		public string DefaultMapAlias
		{
			get
			{
				return _defaultMapAlias;
			}
		}

		public ObjDictionary Dictionary
		{
			get
			{
				return _dictionary;
			}
		}
		private TeltaTro.Geometry.DistanceUnit _unitPrefered = DistanceUnit.Undefined;

		private ObjDictionary _dictionary;

		/// <summary>
		/// Method used to load a default map from the file
		/// </summary>
		/// <param name="map">The Map object instance to load.</param>
		/// <param name="layersOnly">Load map layers only from the workspace.</param>
		/// <param name="setMapName">if set to <c>true</c> [set map name].</param>
		public virtual void LoadDefaultMap(TeltaTro.Mapping.Map map, bool layersOnly, bool setMapName)
		{
			LoadDefaultMap(map, layersOnly, setMapName, null);
		}

		internal void LoadDefaultMap(TeltaTro.Mapping.Map map, bool layersOnly, bool setMapName, MapWorkSpaceLoader mapWorkSpaceLoader)
		{
			LoadWorkSpaceTag();
			LoadConnectionSet();
			LoadDataSource();
			XmlNode node = GetDefaultMapNode();
			if (node != null)
				LoadMap(map, node, layersOnly, setMapName, false, mapWorkSpaceLoader);
			// Load errors are gathered during loading and reported once, at the end, and only in
			// partial loading mode.
			if (Session.Current.PartialWSLoadingEnabled)
			{
				if (m_wsErrorDetails.Count > 0)
					OnWorkSpaceLoadError(m_wsErrorDetails);
			}
		}

		internal override string SchemaVersion
		{
			get
			{
				return WorkSpaceFileVersion;
			}
		}
		/// <summary>
		/// Gets the name of the work space.
		/// </summary>
		/// <value>The name of the work space.</value>
		public string Name
		{
			get
			{
				return _name;
			}
		}
		/// <summary>
		/// Gets the name of the application that created this workspace.
		/// </summary>
		/// <value>The name of the application.</value>
		public string ApplicationName
		{
			get
			{
				return _applicationName;
			}
		}
		/// <summary>
		/// Gets the culture info name of the workspace file.
		/// </summary>
		/// <value>The name of the work space file culture info.</value>
		public string WorkSpaceFileCultureInfoName
		{
			get
			{
				return _cultureInfoName;
			}
		}
		/// <summary>
		/// Gets the MXP workspace file version.
		/// </summary>
		/// <value>The XML format version.</value>
		public string WorkSpaceFileVersion
		{
			get
			{
				return _version;
			}

		}
		/// <summary>
		/// Gets the workspace saved timestamp.
		/// </summary>
		/// <value>The time stamp.</value>
		public DateTime WorkSpaceFileTimeStamp
		{
			get
			{
				// Throws when the date attribute was missing, because the empty string is not a
				// valid XML date.
				return XmlConvert.ToDateTime(_workSpaceFileSaveTime, XmlDateTimeSerializationMode.Local);
			}
		}

		#region undocumented
		/// <summary>
		/// Loads all the maps in the file into memory
		/// </summary>
		public virtual void Load()
		{
			LoadWorkSpaceTag();
			LoadConnectionSet();
			LoadDataSource();
			LoadMaps();
			if (Session.Current.PartialWSLoadingEnabled)
			{
				if (m_wsErrorDetails.Count > 0)
					OnWorkSpaceLoadError(m_wsErrorDetails);
			}
		}
		/// <summary>
		/// Loads the specified map using the LayerElements and TeltaTro.
		/// </summary>
		/// <param name="map">The map.</param>
		public virtual void Load(TeltaTro.Mapping.Map map)
		{
			LoadWorkSpaceTag();
			LoadConnectionSet();
			LoadDataSource();
			LoadMap(map);
			if (Session.Current.PartialWSLoadingEnabled)
			{
				if (m_wsErrorDetails.Count > 0)
					OnWorkSpaceLoadError(m_wsErrorDetails);
			}			
		}

		/// <summary>
		/// Loads the Connection Infos from the file
		/// </summary>
		private void LoadConnectionSet()
		{
			string xPath = string.Format("/{0}:{1}/{0}:{2}", nsMXP, tagWorkSpace, tagConnectionSet);

			System.Xml.XmlNode elConnectionSet = _rootNode.SelectSingleNode(xPath, _nsManager);

			if (elConnectionSet == null)
				return;

			if (!elConnectionSet.HasChildNodes)
				return;

			//The name is made some unique name to avoid concurrency issue
			if (Session.Current.Catalog.GetNamedConnectionCollection(_workspaceFileName) != null)
				_workspaceFileName = _workspaceFileName + "_" + Environment.TickCount;
			//Add a key to of WorkSapceName to the NamedConnectionCollection
			Session.Current.Catalog.AddNamedConnectionInfoCollection(_workspaceFileName);
			string strAlias = null;
			foreach (XmlNode nodeConnectionInfo in elConnectionSet.ChildNodes)
			{
				// A connection that fails to load comes back null and is skipped instead of being
				// added.
				NamedConnectionInfo namedConnectionInfo = LoadConnection(nodeConnectionInfo, out strAlias);
				if (namedConnectionInfo != null)
					Session.Current.Catalog.GetNamedConnectionCollection(_workspaceFileName).Add(strAlias, namedConnectionInfo);
			}
		}

		/// <summary>
		/// Loads the Table Info Set from the file
		/// </summary>
		private void LoadDataSource()
		{
			string xPath;
			XmlNode nodeSourceInfoSet;
			DataSourceLoader loader;
			xPath = string.Format("/{0}:{1}/{0}:{2}", nsMXP, tagWorkSpace, tagDataSourceDefinitionSet);
			nodeSourceInfoSet = _rootNode.SelectSingleNode(xPath, _nsManager);
			if (nodeSourceInfoSet != null)
			{
				loader = new DataSourceLoader(this, _workSpaceDoc, Dictionary, _defaultPath, _workspaceFileName);
				// Only marks the data source loader as serializing when table alias collisions are
				// set to close tables.
				if (_closeTableOnTableAliasCollision)
					loader.InSerialization = true;
				loader.LoadDataSourceSet(nodeSourceInfoSet);
				// In partial loading mode each failed data source records its id so dependent
				// adornments are skipped later, and its alias and message are kept for the error
				// event.
				if (Session.Current.PartialWSLoadingEnabled)
				{
					if (loader.m_erroneousLayers.Count > 0)
					{
						for (int i = 0; i < loader.m_erroneousLayers.Count; i++)
						{
							m_listInValidIds.Add(loader.m_erroneousLayers[i].Item1);
							m_wsErrorDetails.Add(Tuple.Create(loader.m_erroneousLayers[i].Item2, loader.m_erroneousLayers[i].Item3));
						}
					}
				}
			}
		}
		/// <summary>
		/// Loads the Map Display Conditions from the file
		/// </summary>
		/// <param name="map"></param>
		/// <param name="nodeDisplayConditions"></param>
		/// <param name="setSize"></param>
		private void LoadMapDisplayConditions(TeltaTro.Mapping.Map map, XmlNode nodeDisplayConditions, bool setSize)
		{
			TeltaTro.Geometry.CoordSys coordsys = map.GetDisplayCoordSys();
			double x = 0, y = 0;
			foreach (XmlNode node in nodeDisplayConditions.ChildNodes)
			{
				if (tagMapSize.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
				{
					int width = 0, height = 0;

					foreach (XmlNode imageSize in node.ChildNodes)
					{
						if (tagImageWidth.Equals(imageSize.LocalName) && nsMXPString.Equals(imageSize.NamespaceURI))
							width = XmlConvert.ToInt32(imageSize.InnerText);
						else if (tagImageHeight.Equals(imageSize.LocalName) && nsMXPString.Equals(imageSize.NamespaceURI))
							height = XmlConvert.ToInt32(imageSize.InnerText);
					}

					// A missing or zero width or height is rejected even when setSize is false, so
					// every map definition must carry a nonzero size.
					if (width == 0 || height == 0)
						throw new Exception(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.NoMapSizeValue"));

					if (setSize)
						map.Size = new Size(width, height);
					continue;
				} //End of tagMapSize
				else if (tagZoomAndCenter.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
				{
					double zoomval = 0.0;
					DistanceUnit zoomUnit = DistanceUnit.Undefined;
					foreach (XmlNode zoomAndCenter in node.ChildNodes)
					{
						if (tagPoint.Equals(zoomAndCenter.LocalName) && nsGMLString.Equals(zoomAndCenter.NamespaceURI))
						{
							if (zoomAndCenter.Attributes[attrSrsName] != null)
							{
								string csysHref = zoomAndCenter.Attributes[attrSrsName].Value;
								// The point's srsName attribute replaces the display coordinate
								// system, and the replacement carries over to any later view
								// element.
								coordsys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateCoordSys(csysHref);
							}
							LoadPoint(',', zoomAndCenter, ref x, ref y);

						}
						else if (tagMapZoom.Equals(zoomAndCenter.LocalName) && nsMXPString.Equals(zoomAndCenter.NamespaceURI))
						{
							char charpattern = ' ';
							// The UOM attribute is split at its first space and only the second
							// part is read as the unit, so a value without a space throws
							// IndexOutOfRangeException.
							string[] splitAttributes = zoomAndCenter.Attributes[attrUOM].Value.Split(new char[] { charpattern }, 2);
							zoomval = XmlConvert.ToDouble(zoomAndCenter.InnerText);
							zoomUnit = DistanceUnitMap.GetDistanceUnit(splitAttributes[1]);
						}

					}
					// When several view elements are present each one calls SetView, so the last
					// one in document order decides the view. x and y keep their previous values
					// if the element holds no point.
					map.SetView(new DPoint(x, y), coordsys, new Distance(zoomval, zoomUnit));
					continue;
				} //End of tagZoomAndCenter
				else if (tagScaleAndCenter.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
				{
					double scaleval = 0.0;
					foreach (XmlNode scaleAndCenter in node.ChildNodes)
					{
						if (tagPoint.Equals(scaleAndCenter.LocalName) && nsGMLString.Equals(scaleAndCenter.NamespaceURI))
						{
							if (scaleAndCenter.Attributes[attrSrsName] != null)
							{
								string csysHref = scaleAndCenter.Attributes[attrSrsName].Value;
								coordsys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateCoordSys(csysHref);
							}
							LoadPoint(',', scaleAndCenter, ref x, ref y);
						}
						else if (tagMapScale.Equals(scaleAndCenter.LocalName) && nsMXPString.Equals(scaleAndCenter.NamespaceURI))
							scaleval = XmlConvert.ToDouble(scaleAndCenter.InnerText);
					}
					map.SetView(new DPoint(x, y), coordsys, scaleval);
					continue;
				}
				else if (tagEnvelope.Equals(node.LocalName) && nsGMLString.Equals(node.NamespaceURI))
				{
					Envelope env = GmlReader.ParseEnvelope(new XmlNodeReader(node), null);
					map.SetView(env.Bounds, env.CoordSys);
					continue;
				}
				else if (tagResizeMethod.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
					map.ResizeMethod = node.InnerText.Equals(valPreserveScale) ? ResizeMethod.PreserveScale : ResizeMethod.PreserveZoom;
				else if (tagMapRotation.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
					map.Rotation = XmlConvert.ToDouble(node.InnerText);
				else if (tagRasterConditions.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
				{
					string ditherMethod = GetAttribute(node, attrDither, null);
					string rasterOpt = GetAttribute(node, attrOptimizeRasterLayers, null);
					string vectorOpt = GetAttribute(node, attrOptimizeVectorLayers, null);
					string reprojection = GetAttribute(node, attrRasterReprojection, "none");
					string resamplingMethod = GetAttribute(node, attrRasterReprojectionResampling, valNearestNeighbor);
					TeltaTro.Mapping.DrawingAttributes attrs = new TeltaTro.Mapping.DrawingAttributes();
					// Any dither value other than the half-tone value selects error diffusion; a
					// missing attribute gives null and throws here.
					attrs.RasterDitherMethod = (ditherMethod.Equals(valHalfTone) ? DitherMethod.HalfTone : DitherMethod.ErrorDiffusion);
					if (reprojection.Equals(valAlways))
						map.RasterReprojectionMethod = ReprojectionMethod.Always;
					else if (reprojection.Equals(valOptimized))
						map.RasterReprojectionMethod = ReprojectionMethod.Optimized;
					else
						map.RasterReprojectionMethod = ReprojectionMethod.None;

					attrs.RasterReprojectionResamplingMethod = (resamplingMethod.Equals(valCubicConvolution) ? ReprojectionResamplingMethod.CubicConvolution : ReprojectionResamplingMethod.NearestNeighbor);
					attrs.TrueColorRaster = GetAttribute(node, attrTrueColor, true);
					// A missing optimize attribute gives null and makes Equals throw, so both
					// optimize attributes are required whenever raster conditions are present.
					attrs.SpecialTransparentRasterHandling = (rasterOpt.Equals(valPrinter) ? true : false);
					attrs.SpecialTransparentVectorHandling = (vectorOpt.Equals(valPrinter) ? true : false);

					// Replaces the whole DrawingAttributes object, so rendering options must come
					// after raster conditions in the file to survive.
					map.DrawingAttributes = attrs;
				} // End of tagRasterConditions
				else if (tagRenderingOptions.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
				{
					bool opacity = GetAttribute(node, attrEnableOpacity, false);
					map.DrawingAttributes.EnableTranslucency = opacity;
					bool antiAlias = GetAttribute(node, attrEnableAntiAlias, false);
					map.DrawingAttributes.SmoothingMode = (antiAlias ?
						TeltaTro.Mapping.SmoothingMode.AntiAlias : TeltaTro.Mapping.SmoothingMode.None);
				}
			} // end of child nodes foreach
			// The view as it stands after every element has been applied is stored so
			// ResetPersistedAreaOfInterest can restore it after the layers load.
			_centerLoaded = map.Center;
			_zoomLoaded = map.Zoom;
		}
		/// <summary>
		/// Loads the Map Display Coord Sys from the file
		/// </summary>
		/// <param name="map"></param>
		/// <param name="nodeDisplayCoordSys"></param>
		private void LoadMapDisplayCoordSys(TeltaTro.Mapping.Map map, XmlNode nodeDisplayCoordSys)
		{
			XmlElement nodeCoordSys = nodeDisplayCoordSys[tagSRSName, nsMXPString];
			if (nodeCoordSys != null)
			{
				CoordSysInfo coordSysInfo = ConvertXmlElementToCoordSysInfo(nodeCoordSys);
				_coordsysLoaded = coordSysInfo.CoordSys;
				// The loaded coordinate system is always remembered, but applied only when the map
				// allows its display coordinate system to change.
				if (!map.IsDisplayCoordSysReadOnly)
					map.SetDisplayCoordSys(coordSysInfo.CoordSys);
			}
		}
		/// <summary>
		/// Loads the Map preferences from the file
		/// </summary>
		/// <param name="map"></param>
		/// <param name="nodeMapPreferences"></param>
		private void LoadMapPreferences(TeltaTro.Mapping.Map map, XmlNode nodeMapPreferences)
		{
			if (nodeMapPreferences != null)
			{
				string unitDistance = nodeMapPreferences[tagDistanceUnit, nsMXPString].InnerText;
				char charpattern = ' ';
				string[] splitAttributes = unitDistance.Split(new char[] { charpattern }, 2);
				// Like the zoom unit, the preferred distance unit is taken as the text after the
				// first space.
				_unitPrefered = DistanceUnitMap.GetDistanceUnit(splitAttributes[1]);
			}
		}
		/// <summary>
		/// Returns the default mapdefinition node
		/// </summary>
		/// <returns></returns>
		private XmlNode GetDefaultMapNode()
		{
			string xPath;
			// A default alias that matches no map definition falls back to the first map
			// definition. Null is returned when there is none.
			if (_defaultMapAlias != null)
			{
				xPath = string.Format("/{0}:{1}/{0}:{2}/{0}:{3}[{4}::{5}={6}]", nsMXP, tagWorkSpace, tagMapDefinitionSet, tagMapDefinition, attr, attrAlias, ToXPathLiteral(_defaultMapAlias));
				XmlNode nodeDefaultMapDefinition;

				nodeDefaultMapDefinition = _rootNode.SelectSingleNode(xPath, _nsManager);
				if (nodeDefaultMapDefinition != null)
					return nodeDefaultMapDefinition;
			}
			xPath = string.Format("/{0}:{1}/{0}:{2}/{0}:{3}", nsMXP, tagWorkSpace, tagMapDefinitionSet, tagMapDefinition);
			return (_rootNode.SelectNodes(xPath, _nsManager)).Item(0);
		}
		/// <summary>
		/// Quotes a value as an XPath string literal.
		/// </summary>
		/// <param name="value">The value to quote.</param>
		/// <returns>An XPath expression that evaluates to the value.</returns>
		private static string ToXPathLiteral(string value)
		{
			// With no apostrophe the value fits in single quotes; with no double quote it fits in
			// double quotes. This keeps aliases and ids from breaking the XPath they are spliced
			// into.
			if (value.IndexOf('\'') < 0)
				return "'" + value + "'";
			if (value.IndexOf('"') < 0)
				return "\"" + value + "\"";
			// An alias holding both quote kinds cannot be one literal, so it is split at each
			// apostrophe and rejoined with concat. Example: a'b"c becomes concat('a',"'",'b"c').
			return "concat('" + value.Replace("'", "',\"'\",'") + "')";
		}
		/// <summary>
		/// Loads the Legends from the file
		/// </summary>
		/// <param name="nodeMapDefinition">The mapdefinition node</param>
		/// <param name="map"></param>
		private LegendLoader LoadLegends(XmlNode nodeMapDefinition, TeltaTro.Mapping.Map map)
		{
			XmlNodeList nl = nodeMapDefinition.SelectNodes("mxp:MapLegendSet/mxp:MapLegend", _nsManager);
			LegendLoader loader = new LegendLoader(_workSpaceDoc, map.Legends, this);
			foreach (XmlNode node in nl)
				loader.Load(node, map);
			return loader;
		}

		/// <summary>
		/// Loads the Adornments from the file
		/// </summary>
		/// <param name="nodeMapDefinition">The mapdefinition node</param>
		/// <param name="map"></param>
		private void LoadAdornments(XmlNode nodeMapDefinition, TeltaTro.Mapping.Map map)
		{
			XmlNodeList nodes = nodeMapDefinition.SelectNodes("mxp:AdornmentList/mxp:*", _nsManager);
			if (nodes != null)
			{
				// reads MapDefinition:AdornmentList element
				foreach (XmlNode node in nodes)
				{
					string id = node.Attributes[attrRef].Value;
					// An adornment that points at an id recorded as invalid is not loaded. Its own
					// ids and those of its children are marked invalid instead, so anything that
					// refers to them is skipped as well.
					if (Session.Current.PartialWSLoadingEnabled && m_listInValidIds.Contains(id))
					{
						updateInValidIDsList(node);
					}
					else
					{
						AdornmentLoader loader = new AdornmentLoader(_workSpaceDoc, this);
						loader.Load(node, map);
					}
				}
			}
		}

		private void LoadMaps()
		{
			string xPath = string.Format("/{0}:{1}/{0}:{2}", nsMXP, tagWorkSpace, tagMapDefinitionSet);
			XmlNode nodeRoot = _rootNode.SelectSingleNode(xPath, _nsManager);

			// Throws NullReferenceException when the workspace has no map definition set.
			foreach (XmlNode node in nodeRoot.ChildNodes)
			{
				try
				{
					if (node.LocalName.Equals(tagMapDefinition) || node.LocalName.Equals(tagNamedMapDefinitionRef))
						LoadMap(node);
				}
				catch (FeatureException featureEx)
				{
					// In partial loading mode a feature failure is recorded against its table
					// alias and the remaining maps still load; otherwise it is rethrown.
					if (!Session.Current.PartialWSLoadingEnabled)
						throw featureEx;
					else
						m_wsErrorDetails.Add(Tuple.Create(featureEx.Table.Alias, featureEx.Message));
				}
			}
		}
		/// <summary>
		/// loads Workspace info from the workspace.xml
		/// 
		/// </summary>
		private void LoadWorkSpaceTag()
		{
			string foo = string.Format("/{0}:{1}", nsMXP, tagWorkSpace);
			XmlNode nodeWorkspace = _rootNode.SelectSingleNode(foo, _nsManager);
			// Every load path starts here, so a document without the workspace root element fails
			// before any connection or data source is read.
			if (nodeWorkspace == null)
				throw new FormatException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.NoWorkSpaceTag"));

			XmlAttribute attribute = nodeWorkspace.Attributes[attrName];
			_name = (attribute == null) ? "" : attribute.Value;

			attribute = nodeWorkspace.Attributes[attrVersion];
			_version = (attribute == null) ? "" : attribute.Value;

			attribute = nodeWorkspace.Attributes[attrDate];
			_workSpaceFileSaveTime = (attribute == null) ? "" : attribute.Value;


			attribute = nodeWorkspace.Attributes[attrApplication];
			_applicationName = (attribute == null) ? "" : attribute.Value;

			attribute = nodeWorkspace.Attributes[attrPartialLoading];
			// The attribute only ever switches partial loading on, and that setting is
			// session-wide, so it stays on for later loads in the same session.
			if (attribute != null && attribute.Value.Equals("true"))
				Session.Current.PartialWSLoadingEnabled = true;

			foo = string.Format("/{0}:{1}/{0}:{2}", nsMXP, tagWorkSpace, tagMapDefinitionSet);
			XmlNode nodeMapDefinitionSet = _rootNode.SelectSingleNode(foo, _nsManager);
			if ((nodeMapDefinitionSet != null) && (nodeMapDefinitionSet.Attributes[attrDefaultMapDefinition] != null))
				_defaultMapAlias = nodeMapDefinitionSet.Attributes[attrDefaultMapDefinition].Value;

			//Get the userdata XmlElement
			foo = string.Format("/{0}:{1}/{0}:{2}", nsMXP, tagWorkSpace, tagUserData);
			_elUserData = _rootNode.SelectSingleNode(foo, _nsManager);
		}

		/// <summary>
		/// Resets the map to the area of interest as specified in the
		/// workspace.  If this is the first map being loaded, this will
		/// have this effect.  For every other map, this action will make
		/// the map being loaded look exactly how it was persisted.
		/// </summary>
		/// <param name="map"></param>
		internal void ResetPersistedAreaOfInterest(Map map)
		{
			if (!map.IsDisplayCoordSysReadOnly)
				map.SetDisplayCoordSys(_coordsysLoaded);
			map.Center = _centerLoaded;
			map.Zoom = _zoomLoaded;
		}

		/// <summary>
		/// Resets the map to the map preferences as specified in the workspace.
		/// </summary>
		/// <param name="map"></param>
		internal void ResetMapPreferences(Map map)
		{
			if (_unitPrefered != DistanceUnit.Undefined)
				map.Zoom = new Distance(CoordSys.ConvertDistanceUnits(_unitPrefered, map.Zoom.Value, map.Zoom.Unit), _unitPrefered);
		}
		#endregion

		#region undocumented Map Loading
		/// <summary>
		/// Loads the specified map using the LayerElements and TeltaTro.
		/// </summary>
		/// <param name="map">The map.</param>
		/// <param name="nodeMapDefinition">The node map definition.</param>
		/// <param name="layersOnly">Loads layers only from the workspace.</param>
		/// <param name="setMapName">if set to <c>true</c> [set map name].</param>
		/// <param name="setSize">if set to <c>true</c> [set size].</param>
		internal void LoadMap(TeltaTro.Mapping.Map map, XmlNode nodeMapDefinition,
			bool layersOnly, bool setMapName, bool setSize)
		{
			LoadMap(map, nodeMapDefinition, layersOnly, setMapName, setSize, null);
		}
		internal void LoadMap(TeltaTro.Mapping.Map map, XmlNode nodeMapDefinition,
			bool layersOnly, bool setMapName, bool setSize, MapWorkSpaceLoader mapWorkSpaceLoader)
		{
			XmlNode nodeChild;
			// Uses the non-short-circuit & operator, so both sides are evaluated; the result
			// equals && here since neither side has side effects.
			if (nodeMapDefinition.Attributes[attrName] != null & setMapName)
				map.Name = nodeMapDefinition.Attributes[attrName].Value;
			if (nodeMapDefinition.Attributes[attrUniqueId] != null)
				map.UniqueId = nodeMapDefinition.Attributes[attrUniqueId].Value;
			try
			{
				// A missing alias attribute makes the indexer return null and the Value access
				// throw NullReferenceException, which this catch does not handle.
				map.Alias = nodeMapDefinition.Attributes[attrAlias].Value;
			}
			catch (ArgumentException)
			{
				//it is allowable for a map to have no alias.
			}
			string elementReference = null;
			if (nodeMapDefinition.Attributes["id"] != null)
			{
				elementReference = nodeMapDefinition.Attributes["id"].Value;
				// The map is registered under its id before the layers load, so later elements can
				// resolve it through the dictionary by reference.
				Dictionary.Add(elementReference, map);
			}

			if (!layersOnly)
			{
				XmlNode nodeDisplayConditions = nodeMapDefinition[tagDisplayConditions, nsMXPString];
				if (nodeDisplayConditions == null)
					throw new Exception("WorkSpace:MapDefinitionSet:MapDefinition childNode DisplayConditions is missing.");
				LoadMapDisplayCoordSys(map, nodeDisplayConditions[tagDisplayCoordSys, nsMXPString]);
				LoadMapDisplayConditions(map, nodeDisplayConditions, setSize);

				XmlNode nodeMapPreferences = nodeMapDefinition[tagMapPreferences, nsMXPString];
				LoadMapPreferences(map, nodeMapPreferences);
			}

			//Don't let the map automatically figure out what it should zoom to while we're loading.
			//Otherwise, the auto zoom will conflict with what's in the file.
			bool dontZoomToFirstLayer = map.Layers._dontZoomToFirstLayer;
			try
			{
				// Layers-only loading leaves auto zoom as it was, because no persisted view is
				// applied afterwards to override it.
				if (!layersOnly)
					map.Layers._dontZoomToFirstLayer = true;
				XmlNode nodeLayers = nodeMapDefinition[tagLayerList, nsMXPString];


				new LayersLoader(_workSpaceDoc, TeltaTro.Engine.Session.Current.Catalog,
					map, this).Load(map.Layers, nodeLayers, mapWorkSpaceLoader);
				if (!layersOnly)
				{
					// The view is reapplied after the layers load so that anything adding layers
					// changed is replaced by the center, zoom and coordinate system read from
					// DisplayConditions.
					ResetPersistedAreaOfInterest(map);
					// Runs after the view reset so that the restored zoom is converted into the
					// preferred unit rather than being overwritten.
					ResetMapPreferences(map);
				}

			}
			finally
			{
				// Restored in finally so a failing layer load never leaves the map with auto zoom
				// switched off.
				map.Layers._dontZoomToFirstLayer = dontZoomToFirstLayer;
			}
			// Legends and adornments come after the layers because adornments are skipped by layer
			// id, and those ids are recorded in m_listInValidIds while data sources and layers
			// load.
			if (!layersOnly)
			{
				LoadLegends(nodeMapDefinition, map);
				LoadAdornments(nodeMapDefinition, map);
			}

			// Map tool settings are looked up by the map's id, so a map definition without an id
			// never gets map tools loaded.
			nodeChild = _rootNode[tagTeltatroApplicationData, nsMXPString];
			if (nodeChild != null)
			{
				nodeChild = nodeChild["MapXtremeWindows", nsMXPString];
				if (nodeChild != null && !layersOnly)
				{
					nodeChild = nodeChild["MapToolsSet", nsMXPString];
					if (nodeChild != null && elementReference != null)
					{
						// Finds the MapTools element whose ref attribute matches this map's id.
						nodeChild = nodeChild.SelectSingleNode("mxp:MapTools[@ref=" + ToXPathLiteral(elementReference) + "]", _nsManager);
						if (nodeChild != null)
						{
							LoadMapTools((XmlElement)nodeChild, map);
						}
					}
				}
			}
		}

		/// <summary>
		/// Loads the specified map using the LayerElements and TeltaTro. Does
		/// not load Legends and AdornmentList.
		/// </summary>
		/// <param name="map">The map.</param>
		/// <param name="nodeMapDefinition">The node map definition.</param>
		internal void LoadMap(TeltaTro.Mapping.Map map, XmlNode nodeMapDefinition)
		{
			LoadMap(map, nodeMapDefinition, false, true, false);
		}

		internal void LoadMapTools(XmlElement mapTools, TeltaTro.Mapping.Map map)
		{
			XmlNode node;
			node = mapTools["BaseMapToolProperties", nsMXPString];
			if (node != null)
			{
				LoadBaseMapToolProperties((XmlElement)node, map);
			}

			node = mapTools["BaseInsertionToolProperties", nsMXPString];
			if (node != null)
			{
				LoadBaseInsertionToolProperties((XmlElement)node, map);
			}

			node = mapTools["BaseSelectionToolProperties", nsMXPString];
			if (node != null)
			{
				LoadBaseSelectionToolProperties((XmlElement)node, map);
			}
		}

		internal void LoadBaseSelectionToolProperties(XmlElement baseSelectionToolProperties, TeltaTro.Mapping.Map map)
		{
			XmlNode node;
			node = baseSelectionToolProperties["SelectionToolProperties", nsMXPString];
			if (node == null)
				throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Xml.MissingRequiredElement", nsMXPString, "SelectionToolProperties"));
			LoadSelectionToolProperties((XmlElement)node, map);
		}

		internal void LoadSelectionToolProperties(XmlElement selectionToolProperties, TeltaTro.Mapping.Map map)
		{
			XmlAttribute attr;
			XmlNode node;
			XmlElement element;

			ISelectMapToolProperties mapTools = MapTools.GetSelectMapToolProperties(map);

			// the optional SelectionProperties element
			node = selectionToolProperties["SelectionProperties", nsMXPString];
			if (node != null)
			{
				element = (XmlElement)node;

				attr = element.Attributes["selectDuringMouseDrag"];
				if (attr != null)
					mapTools.DynamicSelectionEnabled = XmlConvert.ToBoolean(attr.Value);

				element = FindMapLayerFilter(element);
				if (element != null)
					mapTools.SelectableLayerFilter = MapLayerFilterPersistence.ParseMapToolFilter(element, _dictionary, map);
			}

			// the optional EditingProperties element
			node = selectionToolProperties["EditingProperties", nsMXPString];
			if (node != null)
			{
				element = (XmlElement)node;
				attr = element.Attributes["editMode"];
				if (attr != null)
				{
					switch (attr.Value)
					{

						case "none":
							mapTools.EditMode = EditMode.None;
							break;
						case "features":
							mapTools.EditMode = EditMode.Objects;
							break;
						case "moveNodes":
							mapTools.EditMode = EditMode.Nodes;
							break;
						case "addNodes":
							mapTools.EditMode = EditMode.AddNode;
							break;
						default:
							// An edit mode outside the four known values stops loading with an
							// XmlException instead of falling back to a default.
							throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Xml.UnknownAttributeValue", "editMode", attr.Value));
					}
				}
				attr = element.Attributes["editLabels"];
				if (attr != null)
					mapTools.LabelsAreEditable = XmlConvert.ToBoolean(attr.Value);

				element = FindMapLayerFilter((XmlElement)node);
				if (element != null)
					mapTools.EditableLayerFilter = MapLayerFilterPersistence.ParseMapToolFilter(element, _dictionary, map);

				// handle the child element
				node = node["DuplicateNodeHandling", nsMXPString];
				if (node != null)
				{
					element = (XmlElement)node;
					attr = element.Attributes["delete"];
					if (attr != null)
					{
						switch (attr.Value)
						{
							case "none":
								mapTools.DeleteDuplicateNodesMode = DuplicateNode.None;
								break;
							case "sameLayer":
								mapTools.DeleteDuplicateNodesMode = DuplicateNode.SameLayer;
								break;
							default:
								throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Xml.UnknownAttributeValue", "delete", attr.Value));
						}
					}
					attr = element.Attributes["move"];
					if (attr != null)
					{
						switch (attr.Value)
						{
							case "none":
								mapTools.MoveDuplicateNodesMode = DuplicateNode.None;
								break;
							case "sameLayer":
								mapTools.MoveDuplicateNodesMode = DuplicateNode.SameLayer;
								break;
							default:
								throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Xml.UnknownAttributeValue", "move", attr.Value));
						}
					}
				}
			}
		}

		internal void LoadBaseInsertionToolProperties(XmlElement baseInsertionToolProperties, TeltaTro.Mapping.Map map)
		{
			XmlNode node;
			node = baseInsertionToolProperties["InsertionToolProperties", nsMXPString];
			if (node == null)
				throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Xml.MissingRequiredElement", nsMXPString, "InsertionToolProperties"));
			LoadInsertionToolProperties((XmlElement)node, map);
		}

		internal void LoadInsertionToolProperties(XmlElement insertionToolProperties, TeltaTro.Mapping.Map map)
		{
			XmlNode node;
			XmlElement element;
			IAddMapToolProperties mapTools = MapTools.GetAddMapToolProperties(map);

			element = FindMapLayerFilter(insertionToolProperties);
			if (element != null)
				mapTools.InsertionLayerFilter = MapLayerFilterPersistence.ParseMapLayerFilter(element, _dictionary, map);

			node = insertionToolProperties[tagCompositeStyle, nsMXPString];
			if (node != null)
				mapTools.CompositeStyle = LoadCompositeStyle(node);
		}

		internal void LoadBaseMapToolProperties(XmlElement baseMapToolProperties, TeltaTro.Mapping.Map map)
		{
			XmlNode node;
			node = baseMapToolProperties["MapToolProperties", nsMXPString];
			if (node == null)
				throw new XmlException(Session.Current.Resources.GetString("TeltaTro.Xml.MissingRequiredElement", nsMXPString, "MapToolProperties"));
			LoadMapToolProperties((XmlElement)node, map);
		}

		internal void LoadMapToolProperties(XmlElement mapToolPropertiesElement, TeltaTro.Mapping.Map map)
		{
			XmlNode node;
			XmlAttribute attr;
			IMapToolProperties mapTools = MapTools.GetMapToolProperties(map);

			// the optional Infotip props
			node = mapToolPropertiesElement["InfotipProperties", nsMXPString];
			if (node != null)
			{
				XmlElement element = (XmlElement)node;

				attr = element.Attributes[attrEnabled];
				if (attr != null)
					mapTools.InfoTipsEnabled = XmlConvert.ToBoolean(attr.Value);
				attr = element.Attributes["delay"];
				if (attr != null)
					mapTools.InfoTipTimerDelay = (short)XmlConvert.ToDouble(attr.Value);

				// the optional Infotip expressions
				node = element["InfotipExpressionSet", nsMXPString];
				if (node != null)
					mapTools.InfoTipLayerExpressions = LoadInfotipExpressionSet((XmlElement)node);

				// the optional layer filter
				node = FindMapLayerFilter(element);
				if (node != null)
					mapTools.InfoTipLayerFilter = MapLayerFilterPersistence.ParseMapToolFilter(node, _dictionary, map);

			} // end of optional Infotip stuff

			// the optional SnapToNode props
			node = mapToolPropertiesElement["SnapToNodeProperties", nsMXPString];
			if (node != null)
			{
				XmlElement element = (XmlElement)node;
				attr = element.Attributes[attrEnabled];
				if (attr != null)
					mapTools.SnapEnabled = XmlConvert.ToBoolean(attr.Value);
				attr = element.Attributes["tolerancePixels"];
				if (attr != null)
					mapTools.SnapTolerance = (short)XmlConvert.ToDouble(attr.Value);

				// the optional layer filter
				node = FindMapLayerFilter(element);
				if (node != null)
					mapTools.SnapLayerFilter = MapLayerFilterPersistence.ParseMapToolFilter(node, _dictionary, map);
			}
		}

		/// <summary>
		/// The first filter kind found, in this fixed order, wins, and any other filter under the
		/// same parent is ignored.
		/// </summary>
		internal XmlElement FindMapLayerFilter(XmlElement parent)
		{
			XmlNode node;
			node = parent["CompoundMapLayerFilter", nsMXPString];
			if (node != null)
				return (XmlElement)node;
			node = parent["MapLayerSpecificFilter", nsMXPString];
			if (node != null)
				return (XmlElement)node;
			node = parent["MapLayerTableFilter", nsMXPString];
			if (node != null)
				return (XmlElement)node;
			node = parent["MapLayerTypeFilter", nsMXPString];
			if (node != null)
				return (XmlElement)node;
			node = parent["MapLayerVisibilityFilter", nsMXPString];
			if (node != null)
				return (XmlElement)node;
			node = parent["MapToolFilter", nsMXPString];
			if (node != null)
				return (XmlElement)node;
			node = parent["NotMapLayerFilter", nsMXPString];
			if (node != null)
				return (XmlElement)node;
			node = parent["MapLayerEnabledFilter", nsMXPString];
			if (node != null)
				return (XmlElement)node;
			return null;
		}

		/// <summary>
		/// loads a Hashtable with mapping between layer alias and their corresponding infotip expression
		/// </summary>
		/// <param name="infotipExpressionSet"></param>
		/// <returns>hashtable with mapping between layer alias and their corresponding infotip expression</returns>
		internal System.Collections.Hashtable LoadInfotipExpressionSet(XmlElement infotipExpressionSet)
		{
			Hashtable exprList = new Hashtable(infotipExpressionSet.ChildNodes.Count);
			foreach (XmlNode node in infotipExpressionSet.ChildNodes)
			{
				// Every entry's ref must point at a feature layer already in the dictionary. A
				// duplicate layer alias makes Hashtable.Add throw.
				TeltaTro.Mapping.FeatureLayer featLayer = (Mapping.FeatureLayer)_dictionary[node.Attributes[attrRef].Value];
				XmlElement exp = node[tagStringValueExpression, nsMXPString][tagTeltatroStringExpression, nsMXPString];

				exprList.Add(featLayer.Alias, exp.InnerText);
			}
			return exprList;
		}
		#endregion
		/// <summary>
		/// performs the LoadMap method after creating an instance of a Map class and checking parameters
		/// </summary>
		/// <param name="nodeMapDefinition">node containing map definition</param>
		internal void LoadMap(XmlNode nodeMapDefinition)
		{
			// The map starts at 300 by 300 pixels. LoadMap is called with setSize true, so the
			// saved size replaces that.
			TeltaTro.Mapping.Map map = Session.Current.MapFactory.CreateEmptyMap(new Size(300, 300));
			// The map is added to the list before it is loaded, so a map that fails partway still
			// stays in mapList.
			mapList.Add(map);
			if (nodeMapDefinition.LocalName.Equals(tagNamedMapDefinitionRef))
				nodeMapDefinition = ResolveNamedMapDefinitionRef(nodeMapDefinition);
			LoadMap(map, nodeMapDefinition, false, true, true);
		}

		/// <summary>
		/// Loads the named map definition.
		/// </summary>
		/// <param name="nodeMapDefinition">The node map definition.</param>
		/// <returns></returns>
		internal XmlNode ResolveNamedMapDefinitionRef(XmlNode nodeMapDefinition)
		{
			XmlNode nmdSet = null, nmdResource = null;
			INamedResourceResolver namedResourceResolver = NamedResourceResolverImpl;
			if (namedResourceResolver != null)
			{
				nmdSet = namedResourceResolver.ResolveResource(NamedResourceType.Map, nodeMapDefinition.OuterXml);

				if (nmdSet != null)
				{
					// The resolved named definition is run through ChangeNamedResourceId before
					// its connections and data sources are loaded.
					ChangeNamedResourceId(Dictionary, nmdSet, new Dictionary<string, string>());
					// NamedConnections often have same unique name across different workspace/persistences.
					// Prefix it with workspace timeStamp to make it unique while in Session.
					LoadConnectionSet(nmdSet, tagNamedMapDefinition,_workspaceFileName);
					LoadDataSource(nmdSet, tagNamedMapDefinition,this);

					string xPath = string.Format("/{0}:{1}/{0}:{2}", nsMXP, tagNamedMapDefinition, tagMapDefinition);
					// Null is returned when the resolved document holds no map definition.
					nmdResource = nmdSet.SelectNodes(xPath, _nsManager)[0];
				}
				else
					throw new System.NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.TagNotResolved", tagNamedMapDefinitionRef));
			}
			else
				throw new System.NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Persistence.TagNotResolved", tagNamedMapDefinitionRef));
			return nmdResource;
		}

		/// <summary>
		/// performs the loadmap method after accepting an existing Map object and checking paramters
		/// </summary>
		/// <param name="map">The Map object to load data into</param> 
		internal void LoadMap(TeltaTro.Mapping.Map map)
		{
			string xPath = string.Format("/{0}:{1}/{0}:{2}/{0}:{3}", nsMXP, tagWorkSpace, tagMapDefinitionSet, tagMapDefinition);
			mapList.Add(map);
			XmlNodeList nodes = _rootNode.SelectNodes(xPath, _nsManager);
			// Only the first map definition is loaded. Throws when the workspace holds none.
			XmlNode node = nodes[0];
			if (nodes[0].LocalName.Equals(tagNamedMapDefinitionRef))
				node = ResolveNamedMapDefinitionRef(nodes[0]);
			LoadMap(map, node, false, true, false);
		}

		/// <summary>
		/// Depth-first walk that appends every element id found, each followed by a space.
		/// </summary>
		internal void GetAllChildNodesIds(XmlNode parentNode, ref string strChilds)
		{
			if (parentNode.NodeType == XmlNodeType.Element)
			{
				if (parentNode.Attributes["id"] != null)
				{
					strChilds = strChilds + parentNode.Attributes["id"].Value + " ";
				}
			}

			if (parentNode.HasChildNodes)
			{
				XmlNode child = parentNode.FirstChild;

				while (child != null)
				{
					GetAllChildNodesIds(child, ref strChilds);
					child = child.NextSibling;
				}
			}
		}

		internal void updateInValidIDsList(XmlNode nodeChild)
		{
			string strChilds;
			if (nodeChild.Attributes["id"] != null)
			{
				string id = nodeChild.Attributes["id"].Value;
				// The id is removed so later lookups do not return an object that belongs to a
				// skipped element.
				if (Dictionary.Contains(id))
					Dictionary.Remove(id);
			}

			strChilds = "";
			GetAllChildNodesIds(nodeChild, ref strChilds);
			// The ids are collected into one space-separated string and then split apart, so an id
			// that contains a space would be added in pieces.
			if (strChilds.Length > 0)
			{
				strChilds = strChilds.Trim();
				string[] aStrIds = strChilds.Split(' ');
				foreach (string strId in aStrIds)
					m_listInValidIds.Add(strId);
			}
		}

		XmlDocument IMxpInternalLoadServices.Document
		{
			get
			{
				return WorkSpaceDoc;
			}
		}

		/// <summary>
		/// The nodes that the XPath expression (prefix mxp for the workspace namespace) selects from the workspace's root.
		/// </summary>
		internal XmlNodeList SelectNodesFromRoot(string xPath)
		{
			return _rootNode.SelectNodes(xPath, _nsManager);
		}

		XmlDocument ILoadServices.Document
		{
			get { return WorkSpaceDoc; }
		}

		System.Collections.IDictionary ILoadServices.ObjectDictionary
		{
			get { return Dictionary; }
		}
		/// <summary>
		/// Returns the .NET in memory object associated with the supplied id.
		/// </summary>
		/// <param name="id">The reference ID associated with an object.</param>
		/// <returns>
		/// An object from memory or if not found, <c>null</c>.
		/// </returns>
		public object LookupObject(string id)
		{
			// A null id gives null instead of being passed to the dictionary.
			if (id == null)
				return null;

			return Dictionary[id];
		}
	}
}
