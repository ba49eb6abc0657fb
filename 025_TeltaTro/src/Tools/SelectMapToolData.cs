/*
 * Adapts a select map tool's settings to the ISelectToolData interface, backed by a feature viewer
 * and a SelectMapToolProperties object that starts out reading every value through to the
 * properties passed in. The interface getters turn those settings into view layer filters, the
 * selection's table set and wrapper enum values, recomputing each answer from the current
 * properties on every call. The selected-node point and the three node flags are plain storage
 * that callers write and read back, with no checks and no link to the properties. Assigning Map
 * swaps both the viewer and the property object, unhooking the replaced one.
 */
using System;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using TeltaTro.WindowWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.ToolsWrapper;
using TeltaTro.SelectionWrapper;

namespace TeltaTro.Tools
{
	internal class SelectMapToolData : ISelectToolData
	{
		#region Private members
		/// <summary>
		/// Can be replaced through the SelectMapToolProperties setter or the Map setter, so the
		/// interface getters must read this field on each call rather than caching values from it.
		/// </summary>
		private ISelectMapToolProperties _selectMapToolProperties;
		private FeatureViewer _featureViewer;

		private bool _bIsSelectedNode;
		private bool _bIsDeselectedAllNodes;
		private bool _bIsDeletedNode;
		/// <summary>
		/// Starts at (Double.MinValue, Double.MinValue) and keeps that value until SetSelectedNode
		/// is first called.
		/// </summary>
		private DPoint _selectedNode = new DPoint(Double.MinValue,Double.MinValue);

		#endregion

		#region Constructor
		public SelectMapToolData(FeatureViewer featureViewer, ISelectMapToolProperties iSelectMapToolProperties)
		{
			_featureViewer				= featureViewer;
			// The wrapper is built with the default-taking constructor, so all its UseDefault
			// flags start true and its getters read through to iSelectMapToolProperties, relaying
			// that object's change events.
			_selectMapToolProperties	= new SelectMapToolProperties(iSelectMapToolProperties);
		}

		#endregion

		#region Implementation of the TeltaTro.ToolsWrapper.ISelectToolData interface member functions

		public IViewLayerFilter GetVLFilterSelect()
		{
			// A new filter object is built on every call from the filter currently in effect, so a
			// later filter change is picked up by the next call.
			return new TeltaTro.Mapping.MapLayerFilterFactory.IxbemexViewLayerFilter(_featureViewer, _selectMapToolProperties.SelectableLayerFilter);
		}

		public IViewLayerFilter GetVLFilterEdit()
		{
			return new TeltaTro.Mapping.MapLayerFilterFactory.IxbemexViewLayerFilter(_featureViewer, _selectMapToolProperties.EditableLayerFilter);
		}

		public mRSTableSet GetSelection()
		{
			// Reads the selection in effect, local or default; a null Selection makes this throw
			// NullReferenceException.
			return _selectMapToolProperties.Selection._mRSTableSet;

		}

		public void SetSelectedNode(double x, double y)
		{
			_selectedNode.x = x;
			_selectedNode.y = y;
		}

		public DPoint GetSelectedNode()
		{
			return _selectedNode;
		}
		
		public void SetIsSelectedNode(bool bIsSelectedNode)
		{
			_bIsSelectedNode = bIsSelectedNode;
		}

		public bool GetIsSelectedNode()
		{
			return _bIsSelectedNode;
		}

		public void SetIsDeselectedAllNodes(bool bIsDeselectedAllNodes)
		{
			_bIsDeselectedAllNodes = bIsDeselectedAllNodes;
		}

		public bool GetIsDeselectedAllNodes()
		{
			return _bIsDeselectedAllNodes;
		}

		public void SetIsDeletedNode(bool bIsDeletedNode)
		{
			_bIsDeletedNode = bIsDeletedNode;
		}

		public bool GetIsDeletedNode()
		{
			return _bIsDeletedNode;
		}

		public bool GetDynamicSelectionMode()
		{
			return	_selectMapToolProperties.DynamicSelectionEnabled;
		}

		public eEditMode GetEditMode()
		{
			// A numeric cast between the two enums, so their underlying values must correspond
			// member for member.
			return (eEditMode)_selectMapToolProperties.EditMode;
		}

		public bool GetLabelsAreEditable()
		{
			return _selectMapToolProperties.LabelsAreEditable;
		}

		public TeltaTro.GeoObjectDocWrapper.eDuplicateNodes GetMoveDuplicateNodesMode()
		{
			// Also a numeric cast; the delete-mode getter below depends on the same value mapping.
			return (TeltaTro.GeoObjectDocWrapper.eDuplicateNodes)_selectMapToolProperties.MoveDuplicateNodesMode;
		}

		public TeltaTro.GeoObjectDocWrapper.eDuplicateNodes GetDeleteDuplicateNodesMode()
		{
			return (TeltaTro.GeoObjectDocWrapper.eDuplicateNodes)_selectMapToolProperties.DeleteDuplicateNodesMode;
		}
		#endregion

		#region Properties
		
		public ISelectMapToolProperties SelectMapToolProperties
		{
			get {return _selectMapToolProperties;}
			set {_selectMapToolProperties = value;}
		}

		public Map Map
		{
			// Yields null when the current viewer is a FeatureViewer that is not a Map.
			get {return _featureViewer as Map;}
			set 
			{
				_featureViewer = value;
				SelectMapToolProperties replaced = _selectMapToolProperties as SelectMapToolProperties;
				// The new object reads through to the properties MapTools keeps for the new map,
				// dropping the link to the properties given to the constructor.
				SelectMapToolProperties = new SelectMapToolProperties(MapTools.GetSelectMapToolProperties( value ));
				// The replaced copy is unhooked, else its default and filters keep it alive and relaying.
				if(replaced != null) { replaced.RemoveSelectableLayerChangedEventHandler(); replaced.RemoveEditableLayerChangedEventHandler(); replaced.RemoveEventHandlers(); }
			}
		}

		#endregion
	}
}
