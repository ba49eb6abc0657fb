using System;
using System.Windows.Forms;
using System.Collections;

using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Engine;

namespace TeltaTro.Tools
{
	/// <summary>
	/// MapTools are an abstract base classes that provide functionality common to TeltaTro tools.
	/// </summary>
    [Serializable]
	public abstract class MapTool : MouseTool, IMapToolProperties, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Stays null until the native tool is created; every input handler returns early while it
		/// is null, and Dispose sets it back to null.
		/// </summary>
		internal TeltaTro.ToolsWrapper.mMITool _toolswrapper;
		internal TeltaTro.GeoObjectDocWrapper.mOBJWINCLASSREC _mObjWin;
        internal TeltaTro.Mapping.FeatureViewer _featureViewer;

        protected MapTool(FeatureViewer featureViewer,
                          IMouseToolProperties defaultMouseToolProperties,IMapToolProperties defaultMapToolProperties) 
                 : base(defaultMouseToolProperties)
        {
            // A viewer is required because the FeatureViewer setter reads its mObjWin straight
            // away.
            if (featureViewer == null) 
                throw new System.ArgumentNullException();
            FeatureViewer = featureViewer;

            MapToolProperties mapToolProperties=new MapToolProperties(defaultMapToolProperties);
            // Only a Map gives layers and draw events; other viewers leave MapToolData.Map null,
            // so no draw handler is hooked up.
            Map map = featureViewer as Map;
            _mapToolData = new MapToolData(map, mapToolProperties);
            if (map != null)
                _mapToolData.Map.DrawEvent += new MapDrawEventHandler(MapDrawEventHandler);
        }

        /// <summary>
        /// The rubber-band outline is drawn by toggling, so it is toggled off at BeginDraw and back
        /// on at EndDraw at the last mouse point; otherwise a redraw would wipe it or leave a stale
        /// copy.
        /// </summary>
        protected void MapDrawEventHandler(object sender, MapDrawEventArgs e)
        {
            // bFixingDrawEvent lets EndDraw still restore the outline when the tool stopped being
            // active during the redraw, so the toggles stay paired.
            if ((_toolswrapper != null && _toolswrapper.IsActive()) || bFixingDrawEvent)
            {
                switch (e.Status)
                {
                    case DrawStatus.BeginDraw:
                        _toolswrapper.ToggleRubberExtension(currPoint.x, currPoint.y);
                        bFixingDrawEvent = true;
                        break;
                    case DrawStatus.EndDraw:
                        _toolswrapper.ToggleRubberExtension(currPoint.x, currPoint.y);
                        bFixingDrawEvent = false;
                        break;
                }
            }
        }

        protected MapTool(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
	            if (_toolswrapper != null)
	            {

                    _toolswrapper.Dispose();
	                _toolswrapper = null;
                    // Unhooks only when _toolswrapper was non-null; a tool never given a wrapper
                    // keeps its draw handler. Removing a fresh delegate works because delegates
                    // match by target and method.
                    if (_mapToolData.Map!=null)
                        _mapToolData.Map.DrawEvent -= new MapDrawEventHandler(MapDrawEventHandler);
	            }
            }
            base.Dispose( disposing );
        }

        
		private MapToolData _mapToolData=null;
		internal MapToolData MapToolData
		{
			get
			{
				return _mapToolData;
			}
		}
		private CustomProperties _customProperties=null;
		internal TeltaTro.WindowWrapper.mWindow Window
		{
			get
			{
				return _featureViewer.Window;
			}
			set
			{
				// The getter reads the viewer's window, but the setter only passes the new window
				// to the native tool and stores nothing here.
				if(_toolswrapper!=null)
					_toolswrapper.UpdateWindow(value, _featureViewer.Handle.ToInt32());
			}
		}

        /// <summary>
        /// Gets and sets the FeatureViewer the tool works on.
        /// </summary>
        public virtual TeltaTro.Mapping.FeatureViewer FeatureViewer
        {
            get
            {
                return _featureViewer;
            }
            set
            {
                // A null viewer is rejected so the tool always has a window and handle to work on.
                if (value == null) 
                    throw new System.ArgumentNullException();
                _featureViewer = value;
                // mObjWin is cached before the native tool is updated, since UpdateObjWin is given
                // this cached value.
                _mObjWin = _featureViewer.mObjWin;
                if (_mapToolData != null)
                    _mapToolData.Map = value as Map;
                if (_toolswrapper != null)
                {
                    _toolswrapper.UpdateObjWin(_mObjWin);
                    _toolswrapper.UpdateWindow(_featureViewer.Window, _featureViewer.Handle.ToInt32());
                    // Recomputes the transform and canvas so later mouse coordinates map onto the
                    // new viewer.
                    OnViewChanged();
                }
            }
        }

        /// <summary>
        /// Gets a MapLayerEnumerator filtered by the supplied MapLayerFilter object.
        /// </summary>
        /// <param name="mapLayerFilter"></param>
        /// <returns>MapLayerFilter</returns>
        public MapLayerEnumerator GetMapLayerEnumerator(IMapLayerFilter mapLayerFilter)
        {
            MapLayerEnumerator mapLayerEnumerator = null;
            Map map = FeatureViewer as Map;
            if (map != null)
                mapLayerEnumerator = map.Layers.GetMapLayerEnumerator(mapLayerFilter);
            // Returns null when the viewer is not a Map.
            return mapLayerEnumerator;
        }

		/// <summary>
		/// Gets and sets all the custom data that can be attached to the Tool.
		/// </summary>
		public CustomProperties CustomProperties 
		{
			get
			{
				// Created lazily so the getter never returns null; the setter likewise refuses
				// null.
				if(_customProperties==null)
						_customProperties=new CustomProperties();
				
				return _customProperties;
			}
			set
			{
				if (value == null) 
					throw new System.ArgumentNullException("CustomProperties");
				
				_customProperties = value;
			}
		}


		/// <summary>
		/// Event method that is called when the associated Map Window is resized or the Map
		/// has changed providing user options interacting with other items in the application,
		/// such as an Overview Map Window or Data Window.
		/// </summary>
		internal void OnViewChanged()
		{
			if(_toolswrapper!=null)
			{
	            _toolswrapper.UpdateCXForm();
                _toolswrapper.UpdateCanvas();
			}
		}



		/// <summary>
		/// True between a BeginDraw and its EndDraw, so the second toggle always runs once the
		/// first did.
		/// </summary>
		bool bFixingDrawEvent = false;
		/// <summary>
		/// The last client mouse position, updated by every mouse handler, used to redraw the
		/// rubber band when the map repaints.
		/// </summary>
		TeltaTro.Geometry.LPoint currPoint= new LPoint();
		/// <summary>
		/// OnMouseDown. Called automatically. Do not call.
		/// </summary>
		public override void OnMouseDown(object sender,MouseEventArgs mea)
		{
			if (_toolswrapper==null)
				return;
			
			currPoint.x=mea.X;
			currPoint.y=mea.Y;

			// Modifier state is read live from the keyboard, since MouseEventArgs does not carry
			// it.
			bool shiftKey = (Control.ModifierKeys & Keys.Shift) != 0;
			bool controlKey = (Control.ModifierKeys & Keys.Control) != 0;

			// A double click goes to the native tool as MouseDoubleClick only, with no MouseDown
			// for that second press.
			if (mea.Clicks == 2)
				_toolswrapper.MouseDoubleClick(currPoint.x,currPoint.y, shiftKey, controlKey);
			else
				_toolswrapper.MouseDown   (currPoint.x,currPoint.y, shiftKey, controlKey);
		}

		/// <summary>
		/// OnMouseMove. Called automatically. Do not call.
		/// </summary>
		public override void OnMouseMove(object sender,MouseEventArgs mea)
		{
            if ( _toolswrapper == null )
				return;
			
			currPoint.x=mea.X;
			currPoint.y=mea.Y;

			bool shiftKey = (Control.ModifierKeys & Keys.Shift) != 0;
			bool controlKey = (Control.ModifierKeys & Keys.Control) != 0;

			_toolswrapper.MouseMove(currPoint.x,currPoint.y,shiftKey, controlKey);
		}

		/// <summary>
		/// OnMouseUp. Called automatically. Do not call.
		/// </summary>
		public override void OnMouseUp(object sender,MouseEventArgs mea)
		{
			if (_toolswrapper==null)
				return;
			
			currPoint.x=mea.X;
			currPoint.y=mea.Y;

			bool shiftKey = (Control.ModifierKeys & Keys.Shift) != 0;
			bool controlKey = (Control.ModifierKeys & Keys.Control) != 0;

			_toolswrapper.MouseUp(currPoint.x,currPoint.y, shiftKey, controlKey);
		}


		/// <summary>
		/// OnKeyDown. Called automatically. Do not call.
		/// </summary>
		public override void OnKeyDown(object sender,KeyEventArgs kea)
		{
			if (_toolswrapper==null)
				return;

			// The Keys code is cast to uint; modifier flags are in KeyData, not KeyCode, so they
			// are not passed on.
			_toolswrapper.KeyDown((uint)kea.KeyCode);
		}

		/// <summary>
		/// OnKeyUp. Called automatically. Do not call.
		/// </summary>
		public override void OnKeyUp(object sender,KeyEventArgs kea)
		{
			if (_toolswrapper==null)
				return;
			
			_toolswrapper.KeyUp((uint)kea.KeyCode);
		}


		/// <summary>
		/// InfoTipLayerFilter. Specifies the filter used for the layers that will be considered as potential points to be displayed in the InfoTip.
		/// <para> If both SnapLayerFilter and InfoTipLayerFilter are not defined for the MapTool and the associated FeatureViewer does not specify a SnapLayerFilter then a default MapLayerFilter will be used.
		/// The default MapLayerFilter is the following :
		/// <list type="bullet">
		///		<item>
		///			<description>TeltaTro.Mapping.AlwaysInvisibleRasterFilter()</description>
		///		</item>
		///		<item>
		///			<description>TeltaTro.Mapping.AlwaysInvisibleFilter()</description>
		///		</item>
		///		<item>
		///			<description>TeltaTro.Mapping.RasterFilter()</description>
		///		</item>
		///		<item>
		///			<description>TeltaTro.Mapping.FeatureFilter()</description>
		///		</item>
		/// </list>
		/// </para>
		/// </summary>
		public IMapLayerFilter InfoTipLayerFilter
		{
			get
			{
				// These settings live in MapToolProperties so change events and default fallbacks
				// are handled in one place.
				return _mapToolData.MapToolProperties.InfoTipLayerFilter;
			}
			set
			{
					_mapToolData.MapToolProperties.InfoTipLayerFilter=value;
			}
		}

		/// <summary>
		/// SnapLayerFilter. Specifies the filter used for the layers that will be considered as potential points to "snap" to.
		/// <para> If both SnapLayerFilter and InfoTipLayerFilter are not defined for the MapTool and the associated FeatureViewer does not specify a SnapLayerFilter then a default MapLayerFilter will be used.
		/// The default MapLayerFilter is the following :
		/// <list type="bullet">
		///		<item>
		///			<description>TeltaTro.Mapping.AlwaysInvisibleRasterFilter()</description>
		///		</item>
		///		<item>
		///			<description>TeltaTro.Mapping.AlwaysInvisibleFilter()</description>
		///		</item>
		///		<item>
		///			<description>TeltaTro.Mapping.RasterFilter()</description>
		///		</item>
		///		<item>
		///			<description>TeltaTro.Mapping.FeatureFilter()</description>
		///		</item>
		/// </list>
		/// </para>
		/// </summary>
		public IMapLayerFilter SnapLayerFilter
		{
			get
			{
				return _mapToolData.MapToolProperties.SnapLayerFilter;

			}
			set
			{
					_mapToolData.MapToolProperties.SnapLayerFilter=value;

			}
		}
		/// <summary>
		/// InfoTipLayerExpressions. Gets and sets the InfoTip expressions keyed by layer alias.
		/// </summary>
		public Hashtable InfoTipLayerExpressions
		{
			get
			{
				return _mapToolData.MapToolProperties.InfoTipLayerExpressions;
			}
			set
			{
					_mapToolData.MapToolProperties.InfoTipLayerExpressions=value;

			}
		}
		
		/// <summary>
		/// Determines whether or not the tool's InfoTip will be displayed.
		/// </summary>
		public bool InfoTipsEnabled
		{
			get
			{
				return _mapToolData.MapToolProperties.InfoTipsEnabled;
			}
			set
			{
				_mapToolData.MapToolProperties.InfoTipsEnabled=value;
			}
		}

		/// <summary>
		/// Determines the period in which the mouse must stop before the InfoTip is generated.
		/// </summary>
		public short InfoTipTimerDelay
		{
			get
			{
				return _mapToolData.MapToolProperties.InfoTipTimerDelay;
			}
			set
			{
				_mapToolData.MapToolProperties.InfoTipTimerDelay=value;
			}
		}

		/// <summary>
		/// Determines whether or not this map-based tool will "snap" to the geometry of map objects that are in the snap layer of the tool.
		/// </summary>
		public bool SnapEnabled
		{
			get
			{
				return _mapToolData.MapToolProperties.SnapEnabled;
			}
			set
			{
				_mapToolData.MapToolProperties.SnapEnabled=value;

			}
		}

		/// <summary>
		/// Represents the distance in pixels that the tool searches around the cursor's position to select objects.
		/// </summary>
		public short SnapTolerance
		{
			get
			{
				return _mapToolData.MapToolProperties.SnapTolerance;
			}
			set
			{
				_mapToolData.MapToolProperties.SnapTolerance=value;

			}
		}

		/// <summary>
		/// Determines whether the DefaultMapToolPropete data for the layer is being used.  
		/// </summary>
		public bool HasDefaultMapToolProperties
		{
			get
			{
				return _mapToolData.MapToolProperties.HasDefaultMapToolProperties;
			}
		}

		/// <summary>
		/// Determines whether usage of the Default InforTipLayerFilter is used. False to define 
		/// </summary>
		public bool UseDefaultInfoTipLayerFilter
		{
			get
			{
				return _mapToolData.MapToolProperties.UseDefaultInfoTipLayerFilter;
			}
			set
			{
					_mapToolData.MapToolProperties.UseDefaultInfoTipLayerFilter=value;

			}
		}
		/// <summary>
		/// Determines whether usage of the Default InforTip LayerExpressions are used.
		/// </summary>
		public bool UseDefaultInfoTipLayerExpressions
		{
			get
			{
				return _mapToolData.MapToolProperties.UseDefaultInfoTipLayerExpressions;
			}
			set
			{
					_mapToolData.MapToolProperties.UseDefaultInfoTipLayerExpressions=value;

			}
		}
		/// <summary>
		/// Determines whether usage of the default MapTool's InfoTipsEnabled is used.
		/// </summary>
		public bool UseDefaultInfoTipsEnabled
		{
			get
			{
				return _mapToolData.MapToolProperties.UseDefaultInfoTipsEnabled;
			}
			set
			{
					_mapToolData.MapToolProperties.UseDefaultInfoTipsEnabled=value;
                
			}
		}
		/// <summary>
		/// Determines whether usage of the Default InfoTipTimerDelay is used 
		/// </summary>
		public bool UseDefaultInfoTipTimerDelay
		{
			get
			{
				return _mapToolData.MapToolProperties.UseDefaultInfoTipTimerDelay;
			}
			set
			{
					_mapToolData.MapToolProperties.UseDefaultInfoTipTimerDelay=value;

			}
		}

		/// <summary>
		/// Determines whether usage of the Default SnapLayerFilter is used or a user specified SnapLayerFilter is used.
		/// </summary>
		public bool UseDefaultSnapLayerFilter
		{
			get
			{
				return _mapToolData.MapToolProperties.UseDefaultSnapLayerFilter;
			}
			set
			{

					_mapToolData.MapToolProperties.UseDefaultSnapLayerFilter=value;

			}
		}

		/// <summary>
		/// Determines whether usage of the Default SnapEnabled is used.
		/// </summary>
		public bool UseDefaultSnapEnabled
		{
			get
			{
				return _mapToolData.MapToolProperties.UseDefaultSnapEnabled;
			}
			set
			{
					_mapToolData.MapToolProperties.UseDefaultSnapEnabled=value;

			}
		}

		/// <summary>
		/// Determines whether usage of the Default SnapTolerance is being used.    
		/// </summary>
		public bool UseDefaultSnapTolerance
		{
			get
			{
				return _mapToolData.MapToolProperties.UseDefaultSnapTolerance;
			}
			set
			{
					_mapToolData.MapToolProperties.UseDefaultSnapTolerance=value;

			}
		}

		/// <summary>
		/// Determines whether usage of the Default SnappedLayerMapCoordinates is used.
		/// </summary>
		public bool SnappedLayerMapCoordinates
		{
			get
			{
				return _mapToolData.MapToolProperties.SnappedLayerMapCoordinates;
			}
			set
			{
					_mapToolData.MapToolProperties.SnappedLayerMapCoordinates=value;

			}
		}
		
		/// <summary>
		/// Occurs when one or more of the changes are made to the MapTool's <b>InfoTipLayersFilter</b> property.
		/// </summary>
		public event TeltaTro.Mapping.MapLayerFilterChangedEventHandler InfoTipLayerFilterChanged
		{
			add
			{
   				// Handlers are stored on the properties object, so they follow it rather than this
   				// tool instance.
   				_mapToolData.MapToolProperties.InfoTipLayerFilterChanged += value;

			}
			remove
			{
     				_mapToolData.MapToolProperties.InfoTipLayerFilterChanged -= value;

			}
		}

		/// <summary>
		/// Occurs when one or more of the changes are made to the MapTool's <b>InfoTipLayerExpressions</b> property.
		/// </summary>
		public event EventHandler InfoTipLayerExpressionsChanged
		{
			add
			{
   				_mapToolData.MapToolProperties.InfoTipLayerExpressionsChanged += value;

			}
			remove
			{
     				_mapToolData.MapToolProperties.InfoTipLayerExpressionsChanged -= value;

			}
		}
		/// <summary>
		/// Occurs when one or more of the chnages are made to the MapTool's <b>InfoTipsEnabled</b> property.
		/// </summary>
		public event EventHandler InfoTipsEnabledChanged
		{
			add
			{
     				_mapToolData.MapToolProperties.InfoTipsEnabledChanged += value;

			}
			remove
			{
     				_mapToolData.MapToolProperties.InfoTipsEnabledChanged -= value;

			}
		}

		/// <summary>
		/// Occurs when one or more of the changes are made to the MapTool's <b>InfoTipTimerDelay</b> property.
		/// </summary>
		public event EventHandler InfoTipTimerDelayChanged
		{
			add
			{
    				_mapToolData.MapToolProperties.InfoTipTimerDelayChanged += value;

			}
			remove
			{
   					_mapToolData.MapToolProperties.InfoTipTimerDelayChanged -= value;

			}
		}

		/// <summary>
		/// Occurs when one or more of the changes are made to the MapTool's <b>SnapLayerFilter</b> property.
		/// </summary>
		public event TeltaTro.Mapping.MapLayerFilterChangedEventHandler SnapLayerFilterChanged
		{
			add
			{
				_mapToolData.MapToolProperties.SnapLayerFilterChanged += value;

			}
			remove
			{
   				_mapToolData.MapToolProperties.SnapLayerFilterChanged -= value;

			}
		}

		/// <summary>
		/// Occurs when one or more of the changes are made to the MapTool's <b>SnapEnabled</b> property.
		/// </summary>
		public event EventHandler SnapEnabledChanged
		{
			add
			{
     				_mapToolData.MapToolProperties.SnapEnabledChanged += value;

			}
			remove
			{
     				_mapToolData.MapToolProperties.SnapEnabledChanged -= value;

			}
		}

		/// <summary>
		/// Occurs when one or more of the changes are made to the MapTool's <b>SnapTolerance</b> property.
		/// </summary>
		public event EventHandler SnapToleranceChanged
		{
			add
			{
      				_mapToolData.MapToolProperties.SnapToleranceChanged += value;

			}
			remove
			{
     				_mapToolData.MapToolProperties.SnapToleranceChanged -= value;

			}
		}

        ///<summary>
        /// Returns the InfoTip expression for the layer, taken from the given table by layer alias
        /// or, failing that, from the layer itself.
        ///</summary>
        /// <param name="infoTipExpressions">Expressions keyed by layer alias; may be null.</param>
        /// <param name="layer">The layer whose expression is wanted.</param>
        ///<returns>The InfoTip expression.</returns>
		public static string GetInfoTipExpression(Hashtable infoTipExpressions, FeatureLayer layer)
		{
			// A null table or a missing alias falls back to the layer's own expression; a null
			// layer throws.
			string expression=null;

			if(infoTipExpressions!=null)
				expression = (string) infoTipExpressions[layer.Alias];
			if(expression==null)
				expression = layer.InfoTipExpression;

			return expression;
		}

		/// <summary>
		/// Sets the expression used to create an informational popup message when the cursor
		/// passes over the layer.
		/// </summary>
		/// <param name="maptoolProperties">The tool properties that receive the expression.</param>
		/// <param name="expression">
		/// The expression may contain literal text or other expression result strings.
		/// </param>
		/// <param name="layer">The layer the expression applies to.</param>
		/// <returns>True if the expression is valid for the layer.</returns>
		public static bool SetInfoTipExpression(IMapToolProperties maptoolProperties, FeatureLayer layer, String expression)
		{
			// An invalid expression returns false and leaves the properties untouched.
			bool isValid = layer.ValidInfoTipExpression(expression);

			// If the expression is valid, then save it in the tool.
			if(isValid && maptoolProperties!=null)
			{
				if(maptoolProperties.InfoTipLayerExpressions==null)
					maptoolProperties.InfoTipLayerExpressions=new Hashtable();
				if(maptoolProperties.InfoTipLayerExpressions!=null)
				{
					// Clears the use-default flag so the tool's own table wins over the default
					// expressions.
					if(maptoolProperties.HasDefaultMapToolProperties)
						maptoolProperties.UseDefaultInfoTipLayerExpressions=false;
					// Indexer assignment replaces any earlier expression stored for the same
					// alias.
					maptoolProperties.InfoTipLayerExpressions[layer.Alias] = expression;
				}
			}

			return isValid;
		}

        /// <summary>
		/// Populate the SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data. </param>
		/// <param name="context">The destination (see StreamingContext) for this serialization. </param>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			// Adds nothing of its own; tool state held by the native tool and the viewer is not
			// serialized here.
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Set the target object from the data in the SerializationInfo.
		/// </summary>
		/// <param name="info"> The SerializationInfo to populate with data. </param>
		/// <param name="context">The destination (see StreamingContext) for this serialization. </param>
		public override void SetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			base.SetObjectData(info,context);
		}
	}
}
