/*
 * Supplies an add tool's settings through IAddToolData. It keeps the viewer and its own inheriting
 * copy of the properties, picks the layer that receives new objects, and converts the current
 * composite style into wrapper symbol, pen, area and text structures using AddMapTool's static
 * helpers. AddMapTool swaps its properties through the Map setter whenever the tool's viewer
 * changes.
 */
using TeltaTro.Engine;
using TeltaTro.Styles;
using TeltaTro.Mapping;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.StylesWrapper;
using TeltaTro.ToolsWrapper;


namespace TeltaTro.Tools
{
	internal class AddMapToolData : IAddToolData
	{
		private IAddMapToolProperties _addMapToolProperties;
		private FeatureViewer _featureViewer;

		public AddMapToolData(FeatureViewer featureViewer, IAddMapToolProperties iAddMapToolProperties)
		{
			_featureViewer = featureViewer;
			_addMapToolProperties = new AddMapToolProperties(iAddMapToolProperties);

			//Call the style methods so that the structures get initialized now and not when the current event is fired.
			GetPntStyle();
			GetLineStyle();
			GetAreaStyle();
			GetTextStyle();
		}

		public mGeoObjectVLayer GetGeoObjectVLayer()
		{
			mGeoObjectVLayer o = _featureViewer.GeoObjectViewLayer;
			// The viewer's own view layer wins. Only when that is null and a filter is set does
			// the method take the first matching FeatureLayer, and it returns null when neither
			// yields a layer.
			if(o == null && _addMapToolProperties.InsertionLayerFilter != null)
			{
				FeatureLayer fl = AddMapTool.GetFeatureLayer(_featureViewer, _addMapToolProperties.InsertionLayerFilter);
				if(fl != null)
					o = fl.GeoObjectViewLayer;
				else
					o = null;
			}
			return o;
		}

		public StylesWrapper.ISymbol GetPntStyle()
		{
			// Each style getter converts the composite style afresh on every call, so it always
			// reflects the properties' current style.
			return AddMapTool.GetISymbol(_addMapToolProperties.CompositeStyle.SymbolStyle);
		}

		public StylesWrapper.mPen GetLineStyle()
		{
			return AddMapTool.GetmPen(_addMapToolProperties.CompositeStyle.LineStyle);
		}

		public StylesWrapper.mAreaStyle GetAreaStyle()
		{
			return AddMapTool.GetmAreaStyle(_addMapToolProperties.CompositeStyle.AreaStyle);
		}

		public StylesWrapper.mTextStyle GetTextStyle()
		{
			return AddMapTool.GetmTextStyle(_addMapToolProperties.CompositeStyle.TextStyle);
		}

		public IAddMapToolProperties AddMapToolProperties
		{
			set
			{
				_addMapToolProperties = value;
			}
			get
			{
				return _addMapToolProperties;
			}
		}

		public Map Map
		{
			set
			{
				// The viewer is replaced even when value is null.
				_featureViewer = value;
				AddMapToolProperties replaced = _addMapToolProperties as AddMapToolProperties;
				// The new copy inherits from the map's own defaults, so a filter or style set on
				// the old copy is dropped.
				this.AddMapToolProperties = new AddMapToolProperties(MapTools.GetAddMapToolProperties(value));
				// The replaced copy is unhooked, else its default and filter keep it alive and relaying.
				if(replaced != null) { replaced.RemoveInsertionLayerChangedEventHandler(); replaced.RemoveEventHandlers(); }
			}
			get
			{
				return _featureViewer as Map;
			}
		}

	}
}
