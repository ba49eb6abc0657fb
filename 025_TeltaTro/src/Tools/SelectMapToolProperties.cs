/*
 * Holds the eight select-tool settings (two layer filters, a selection, an edit mode, dynamic
 * selection, label editing and two duplicate-node modes), each of which can either keep a local
 * value or read through to a default ISelectMapToolProperties. Every setting has a UseDefault flag
 * that can be true only while a default exists; while it is true the getter returns the default's
 * value and the setter throws InvalidOperationException. Changes to local values, to flags and to
 * the default's values (the last only while the matching flag is on) are all raised as this
 * object's change events. Subscriptions to the default and to ToolFilter filters must be removed
 * by the owner, which the finalizer and SelectMapToolData's Map setter do.
 */
using System;
using System.Runtime.Serialization;

namespace TeltaTro.Tools
{

	/// <summary>
	///   <para>Holds the properties of a select map tool.</para>
	/// </summary>
	[Serializable]
	public class SelectMapToolProperties
		: ISelectMapToolProperties,
		  ISerializable
	{
#region Private Data

		/// <summary>
		/// Null when built with the explicit-value constructor or by deserialization; every
		/// UseDefault flag is forced false in that case, so getters never dereference a null
		/// default.
		/// </summary>
		private ISelectMapToolProperties _defaultISelectMapToolProperties;

		/// <summary>
		/// Local value; ignored by the getter while the matching UseDefault flag is true but kept,
		/// so clearing the flag brings it back.
		/// </summary>
		private TeltaTro.Mapping.IMapLayerFilter _selectableLayerFilter;
		private TeltaTro.Mapping.IMapLayerFilter _editableLayerFilter;
		private Engine.Selection _selection;
		private EditMode _editmode;
		private Boolean _dynamicSelectionEnabled;
		private Boolean _labelsAreEditable;
		private DuplicateNode _moveDuplicateNodesMode;
		private DuplicateNode _deleteDuplicateNodesMode;

		/// <summary>
		/// One flag per setting: true means the getter reads through to the default and the setter
		/// throws.
		/// </summary>
		private Boolean _useDefaultSelectableLayerFilter;
		private Boolean _useDefaultEditableLayerFilter;
		private Boolean _useDefaultSelection;
		private Boolean _useDefaultEditMode;
		private Boolean _useDefaultDynamicSelectionEnabled;
		private Boolean _useDefaultLabelsAreEditable;
		private Boolean _useDefaultMoveDuplicateNodesMode;
		private Boolean _useDefaultDeleteDuplicateNodesMode;
		
		/// <summary>
		/// Backing delegates for the explicit event accessors below, letting the On methods invoke
		/// them directly.
		/// </summary>
		private TeltaTro.Mapping.MapLayerFilterChangedEventHandler _selectableLayerFilterChanged;
		private TeltaTro.Mapping.MapLayerFilterChangedEventHandler _editableLayerFilterChanged;
		private EventHandler _selectionChanged;
		private EventHandler _editModeChanged;
		private EventHandler _dynamicSelectionEnabledChanged;
		private EventHandler _labelsAreEditableChanged;
		private EventHandler _moveDuplicateNodesModeChanged;
		private EventHandler _deleteDuplicateNodesModeChanged;

#endregion

		/// <summary>
		/// Builds a standalone instance with no default, whose UseDefault flags can never be set.
		/// </summary>
		public SelectMapToolProperties(
			TeltaTro.Mapping.IMapLayerFilter selectableLayerFilter,
			TeltaTro.Mapping.IMapLayerFilter editableLayerFilter,
			Engine.Selection selection,
			EditMode editmode,
			Boolean dynamicSelectionEnabled,
			Boolean labelsAreEditable,
			DuplicateNode moveDuplicateNodesMode,
			DuplicateNode deleteDuplicateNodesMode)
		{
			_defaultISelectMapToolProperties				= null;

			// The flags still hold their default false here, so these setters accept the values;
			// each also raises its change event, which has no subscribers yet.
			SelectableLayerFilter					= selectableLayerFilter;
			EditableLayerFilter						= editableLayerFilter;
			Selection								= selection;
			EditMode								= editmode;
			DynamicSelectionEnabled 				= dynamicSelectionEnabled;
			LabelsAreEditable 						= labelsAreEditable;
			MoveDuplicateNodesMode 					= moveDuplicateNodesMode;
			DeleteDuplicateNodesMode 				= deleteDuplicateNodesMode;
			
			_useDefaultSelectableLayerFilter		= false;
			_useDefaultEditableLayerFilter			= false;
			_useDefaultSelection					= false;
			_useDefaultEditMode 					= false;
			_useDefaultDynamicSelectionEnabled 		= false;
            _useDefaultLabelsAreEditable 			= false;
            _useDefaultMoveDuplicateNodesMode 		= false;
            _useDefaultDeleteDuplicateNodesMode		= false;
		}

		/// <summary>
		/// Builds an instance that reads every setting through to defaultSelectMapToolProperties,
		/// which must not be null.
		/// </summary>
		public SelectMapToolProperties(
			ISelectMapToolProperties defaultSelectMapToolProperties)
		{
			_defaultISelectMapToolProperties		= defaultSelectMapToolProperties;
			
			// Setters run before the flags turn on, so each local field is filled with the
			// default's current value; clearing a flag later therefore exposes that snapshot, not
			// a null or zero value.
			SelectableLayerFilter					= defaultSelectMapToolProperties.SelectableLayerFilter			;
			EditableLayerFilter						= defaultSelectMapToolProperties.EditableLayerFilter			;
			Selection								= defaultSelectMapToolProperties.Selection						;
			EditMode								= defaultSelectMapToolProperties.EditMode						;
			DynamicSelectionEnabled					= defaultSelectMapToolProperties.DynamicSelectionEnabled		;
            LabelsAreEditable						= defaultSelectMapToolProperties.LabelsAreEditable				;
            MoveDuplicateNodesMode					= defaultSelectMapToolProperties.MoveDuplicateNodesMode			;
            DeleteDuplicateNodesMode				= defaultSelectMapToolProperties.DeleteDuplicateNodesMode		;
			
			// Turning the flags on after the copy is required, because a setter called while its
			// flag is true throws InvalidOperationException.
			_useDefaultSelectableLayerFilter 		= true;
			_useDefaultEditableLayerFilter			= true;
			_useDefaultSelection					= true;
			_useDefaultEditMode 					= true;
			_useDefaultDynamicSelectionEnabled 		= true;
            _useDefaultLabelsAreEditable 			= true;
            _useDefaultMoveDuplicateNodesMode 		= true;
            _useDefaultDeleteDuplicateNodesMode		= true;

			// Subscribed last, so none of the default's events is relayed during construction.
			AddEventHandlers();
		}

		/// <summary>
		/// Unsubscribes from both local filters and the default, the same three steps
		/// SelectMapToolData performs when it replaces an instance.
		/// </summary>
		~SelectMapToolProperties()
		{
			RemoveSelectableLayerChangedEventHandler();
			RemoveEditableLayerChangedEventHandler();
			RemoveEventHandlers();
		}
		
		/// <summary>
		/// Subscribes one handler per setting to the default's change events; each handler relays
		/// only while its UseDefault flag is on.
		/// </summary>
		private void AddEventHandlers()
		{
			if(_defaultISelectMapToolProperties != null)
			{
				_defaultISelectMapToolProperties.SelectableLayerFilterChanged
					+= new  TeltaTro.Mapping.MapLayerFilterChangedEventHandler(DefaultSelectableLayerFilterChanged);
				_defaultISelectMapToolProperties.EditableLayerFilterChanged
					+= new  TeltaTro.Mapping.MapLayerFilterChangedEventHandler(DefaultEditableLayerFilterChanged);
				_defaultISelectMapToolProperties.SelectionChanged
					+= new EventHandler(DefaultSelectionChanged);
				_defaultISelectMapToolProperties.EditModeChanged
					+= new EventHandler(DefaultEditModeChanged);
				_defaultISelectMapToolProperties.DynamicSelectionEnabledChanged
					+= new EventHandler(DefaultDynamicSelectionEnabledChanged);
				_defaultISelectMapToolProperties.LabelsAreEditableChanged
					+= new EventHandler(DefaultLabelsAreEditableChanged);
				_defaultISelectMapToolProperties.MoveDuplicateNodesModeChanged
					+= new EventHandler(DefaultMoveDuplicateNodesModeChanged);
				_defaultISelectMapToolProperties.DeleteDuplicateNodesModeChanged
					+= new EventHandler(DefaultDeleteDuplicateNodesModeChanged);
			}
		}

		/// <summary>
		/// Removing with a new delegate works because delegates compare equal by target and method,
		/// so each removes the matching handler added by AddEventHandlers.
		/// </summary>
		internal void RemoveEventHandlers()
		{
			if(_defaultISelectMapToolProperties != null)
			{
				_defaultISelectMapToolProperties.SelectableLayerFilterChanged
					-= new  TeltaTro.Mapping.MapLayerFilterChangedEventHandler(DefaultSelectableLayerFilterChanged);
				_defaultISelectMapToolProperties.EditableLayerFilterChanged
					-= new  TeltaTro.Mapping.MapLayerFilterChangedEventHandler(DefaultEditableLayerFilterChanged);
				_defaultISelectMapToolProperties.SelectionChanged
					-= new EventHandler(DefaultSelectionChanged);
				_defaultISelectMapToolProperties.EditModeChanged
					-= new EventHandler(DefaultEditModeChanged);
				_defaultISelectMapToolProperties.DynamicSelectionEnabledChanged
					-= new EventHandler(DefaultDynamicSelectionEnabledChanged);
				_defaultISelectMapToolProperties.LabelsAreEditableChanged
					-= new EventHandler(DefaultLabelsAreEditableChanged);
				_defaultISelectMapToolProperties.MoveDuplicateNodesModeChanged
					-= new EventHandler(DefaultMoveDuplicateNodesModeChanged);
				_defaultISelectMapToolProperties.DeleteDuplicateNodesModeChanged
					-= new EventHandler(DefaultDeleteDuplicateNodesModeChanged);
			}
		}

		/// <summary>
		/// Gets or sets the Selectable Layer Filter.
		/// </summary>
		public TeltaTro.Mapping.IMapLayerFilter SelectableLayerFilter 
		{
			get 
			{
				// While the flag is true the default is known to be non-null, because every path
				// that sets the flag checks or masks it against HasDefaultSelectMapToolProperties.
				if(_useDefaultSelectableLayerFilter)
					return _defaultISelectMapToolProperties.SelectableLayerFilter;
				
				return _selectableLayerFilter;
			}

			set 
			{
				// Writing a local value is rejected while reading through; clear
				// UseDefaultSelectableLayerFilter first.
				if(_useDefaultSelectableLayerFilter)
					throw new InvalidOperationException();

				// Detaches from the old filter before replacing it, so the old filter's Changed
				// event no longer reaches this object.
				RemoveSelectableLayerChangedEventHandler();

				_selectableLayerFilter = value;
				
				AddSelectableLayerChangedEventHandler();

				// The event carries the getter's result, which is the new value here because the
				// flag is known to be false.
				OnSelectableLayerFilterChanged( new TeltaTro.Mapping.MapLayerFilterChangedEventArgs(SelectableLayerFilter) );
			}
		}
		
		/// <summary>
		/// Only filters that are ToolFilter instances expose Changed; any other IMapLayerFilter is
		/// stored but its changes are never relayed.
		/// </summary>
		internal void RemoveSelectableLayerChangedEventHandler()
		{
			if(_selectableLayerFilter != null)
			{
				TeltaTro.Mapping.ToolFilter toolSelectableLayersFilter = _selectableLayerFilter as TeltaTro.Mapping.ToolFilter;
				if(toolSelectableLayersFilter != null)
					toolSelectableLayersFilter.Changed -= new TeltaTro.Mapping.MapLayerFilterChangedEventHandler(SelectableLayersChanged);
			}
		}
		
		/// <summary>
		/// Called after the field is assigned, so the handler is attached to the new filter; a null
		/// value leaves nothing subscribed.
		/// </summary>
		private void AddSelectableLayerChangedEventHandler()
		{
			if(_selectableLayerFilter != null)
			{
				TeltaTro.Mapping.ToolFilter toolSelectableLayersFilter = _selectableLayerFilter as TeltaTro.Mapping.ToolFilter;
				if(toolSelectableLayersFilter != null)
					toolSelectableLayersFilter.Changed += new TeltaTro.Mapping.MapLayerFilterChangedEventHandler(SelectableLayersChanged);
			}
		}

		/// <summary>
		/// <para>Gets or sets the Editable Layer Filter .</para>
		/// </summary>
		public TeltaTro.Mapping.IMapLayerFilter EditableLayerFilter 
		{
			get 
			{
				if(_useDefaultEditableLayerFilter)
					return _defaultISelectMapToolProperties.EditableLayerFilter;
				
				return _editableLayerFilter;
			}

			// Same order as the selectable filter setter: reject while reading through, detach
			// from the old filter, store, attach to the new one, then raise the event.
			set 
			{
				if(_useDefaultEditableLayerFilter)
					throw new InvalidOperationException();

				RemoveEditableLayerChangedEventHandler();

				_editableLayerFilter = value;
				
				AddEditableLayerChangedEventHandler();

				OnEditableLayerFilterChanged(new TeltaTro.Mapping.MapLayerFilterChangedEventArgs(EditableLayerFilter));
			}
		}
		
		/// <summary>
		/// Internal so SelectMapToolData can detach a replaced instance; removing a handler that
		/// was never added does nothing.
		/// </summary>
		internal void RemoveEditableLayerChangedEventHandler()
		{
			if(_editableLayerFilter != null)
			{
				TeltaTro.Mapping.ToolFilter toolEditableLayerFilter = _editableLayerFilter as TeltaTro.Mapping.ToolFilter;
				if(toolEditableLayerFilter != null)
					toolEditableLayerFilter.Changed -= new TeltaTro.Mapping.MapLayerFilterChangedEventHandler(EditableLayerChanged);
			}
		}
		
		private void AddEditableLayerChangedEventHandler()
		{
			if(_editableLayerFilter != null)
			{
				TeltaTro.Mapping.ToolFilter toolEditableLayerFilter = _editableLayerFilter as TeltaTro.Mapping.ToolFilter;
				if(toolEditableLayerFilter != null)
					toolEditableLayerFilter.Changed += new TeltaTro.Mapping.MapLayerFilterChangedEventHandler(EditableLayerChanged);
			}
		}

		/// <summary>
		/// <para>Gets or sets the Selection.</para>
		/// </summary>
		public Engine.Selection Selection 
		{
			get 
			{
				// The same read-through rule applies here and to the edit mode, dynamic selection,
				// label and duplicate-node getters below.
				if(_useDefaultSelection)
					return _defaultISelectMapToolProperties.Selection;
				
				return _selection;
			}

			// Raises SelectionChanged on every assignment, including when the same selection is
			// assigned again.
			set 
			{
				if(_useDefaultSelection)
					throw new InvalidOperationException();

				_selection = value;

				OnSelectionChanged();
			}
		}

		/// <summary>
		/// <para>Gets or sets the Edit Mode .</para>
		/// </summary>
		public EditMode EditMode
		{
			get
			{
				if(_useDefaultEditMode)
					return _defaultISelectMapToolProperties.EditMode;
				
				return _editmode;
			}
			
			set
			{
				// Setters for the remaining scalar settings follow the same pattern: throw while
				// the flag is on, store locally, raise the matching event.
				if(_useDefaultEditMode)
					throw new InvalidOperationException();

				_editmode = value;

                OnEditModeChanged();
			}
		}

		/// <summary>
		/// Gets or sets whether dynamic selection is enabled.
		/// </summary>
		public Boolean DynamicSelectionEnabled 
		{
			get 
			{
				if(_useDefaultDynamicSelectionEnabled)
					return _defaultISelectMapToolProperties.DynamicSelectionEnabled;
				
				return _dynamicSelectionEnabled;
			}

			set 
			{
				if(_useDefaultDynamicSelectionEnabled)
					throw new InvalidOperationException();

				_dynamicSelectionEnabled = value;

				OnDynamicSelectionEnabledChanged();
			}
		}

		/// <summary>
		/// Gets or sets whether exposed labels are editable by the SelectTool
		/// </summary>
		public Boolean LabelsAreEditable 
		{
			get 
			{
				if(_useDefaultLabelsAreEditable)
					return _defaultISelectMapToolProperties.LabelsAreEditable;
				
				return _labelsAreEditable;
			}

			set 
			{
				if(_useDefaultLabelsAreEditable)
					throw new InvalidOperationException();

				_labelsAreEditable = value;

				OnLabelsAreEditableChanged();
			}
		}
		
		/// <summary>
		/// <para>Gets or sets the MoveDuplicateNodesMode.</para>
		/// </summary>
		public DuplicateNode MoveDuplicateNodesMode 
		{
			get 
			{
				if(_useDefaultMoveDuplicateNodesMode)
					return _defaultISelectMapToolProperties.MoveDuplicateNodesMode;
				
				return _moveDuplicateNodesMode;
			}

			set 
			{
				if(_useDefaultMoveDuplicateNodesMode)
					throw new InvalidOperationException();

				_moveDuplicateNodesMode = value;

				OnMoveDuplicateNodesModeChanged();
			}
		}
	
		/// <summary>
		/// <para>Gets or sets the DeleteDuplicateNodesMode.</para>
		/// </summary>
		public DuplicateNode DeleteDuplicateNodesMode 
		{
			get 
			{
				if(_useDefaultDeleteDuplicateNodesMode)
					return _defaultISelectMapToolProperties.DeleteDuplicateNodesMode;
				
				return _deleteDuplicateNodesMode;
			}

			set 
			{
				if(_useDefaultDeleteDuplicateNodesMode)
					throw new InvalidOperationException();

				_deleteDuplicateNodesMode = value;

				OnDeleteDuplicateNodesModeChanged();
			}
		}

		/// <summary>
		/// True only when a default was passed to the constructor; deserialization never sets one.
		/// </summary>
		public Boolean HasDefaultSelectMapToolProperties
		{
			get {return _defaultISelectMapToolProperties != null;}
		}

		/// <summary>
		/// Switching the flag keeps the local filter untouched, so toggling on then off restores
		/// the earlier local filter.
		/// </summary>
		public Boolean UseDefaultSelectableLayerFilter
		{
			get {return _useDefaultSelectableLayerFilter;}
			set 
			{
				// A flag can be set only when a default exists, which keeps the read-through
				// getters from dereferencing null.
				if( !HasDefaultSelectMapToolProperties )
					throw new InvalidOperationException();

				_useDefaultSelectableLayerFilter			= value;

				// Raised even when the flag keeps its value, carrying whichever filter is now in
				// effect: the default's when true, the local one when false.
				OnSelectableLayerFilterChanged(new TeltaTro.Mapping.MapLayerFilterChangedEventArgs(SelectableLayerFilter));
			}
		}
		
		/// <summary>
		/// Same rule as UseDefaultSelectableLayerFilter, applied to the editable filter.
		/// </summary>
		public Boolean UseDefaultEditableLayerFilter
		{
			get {return _useDefaultEditableLayerFilter;}
			set 
			{
				if( !HasDefaultSelectMapToolProperties )
					throw new InvalidOperationException();

				_useDefaultEditableLayerFilter				= value;

				OnEditableLayerFilterChanged(new TeltaTro.Mapping.MapLayerFilterChangedEventArgs(EditableLayerFilter));
			}
		}

		/// <summary>
		/// For example, setting this to true makes Selection return the default's selection and
		/// raises SelectionChanged; setting it back to false returns the locally stored selection
		/// again.
		/// </summary>
		public Boolean UseDefaultSelection
		{
			get {return _useDefaultSelection;}
			set 
			{
				if( !HasDefaultSelectMapToolProperties )
					throw new InvalidOperationException();

				_useDefaultSelection 						= value;

				OnSelectionChanged();
			}
		}
		
		/// <summary>
		/// The flag setters below follow the same pattern: throw without a default, store the flag,
		/// raise the setting's change event.
		/// </summary>
		public Boolean UseDefaultEditMode 
		{
			get {return _useDefaultEditMode;}
			set 
			{
				if( !HasDefaultSelectMapToolProperties )
					throw new InvalidOperationException();

				_useDefaultEditMode							= value;

				OnEditModeChanged();
			}
		}
		
		public Boolean UseDefaultDynamicSelectionEnabled 
		{
			get {return _useDefaultDynamicSelectionEnabled;}
			set
			{
				if( !HasDefaultSelectMapToolProperties )
					throw new InvalidOperationException();
				
				_useDefaultDynamicSelectionEnabled 			= value;
				
				OnDynamicSelectionEnabledChanged();
			}
		}

		public Boolean UseDefaultLabelsAreEditable 
		{
			get {return _useDefaultLabelsAreEditable;}
			set 
			{
				if( !HasDefaultSelectMapToolProperties )
					throw new InvalidOperationException();

				_useDefaultLabelsAreEditable				= value;

				OnLabelsAreEditableChanged();
			}
		}

		public Boolean UseDefaultMoveDuplicateNodesMode 
		{
			get {return _useDefaultMoveDuplicateNodesMode;}
			set 
			{
				if( !HasDefaultSelectMapToolProperties )
					throw new InvalidOperationException();

				_useDefaultMoveDuplicateNodesMode			= value;

				OnMoveDuplicateNodesModeChanged();
			}
		}

		public Boolean UseDefaultDeleteDuplicateNodesMode 
		{
			get {return _useDefaultDeleteDuplicateNodesMode;}
			set 
			{
				if( !HasDefaultSelectMapToolProperties )
					throw new InvalidOperationException();

				_useDefaultDeleteDuplicateNodesMode			= value;

				OnDeleteDuplicateNodesModeChanged();
			}
		}

		/// <summary>
		/// Explicit accessors store subscribers in the private delegate fields, which the On
		/// methods invoke.
		/// </summary>
		public event TeltaTro.Mapping.MapLayerFilterChangedEventHandler SelectableLayerFilterChanged
		{
			add
			{_selectableLayerFilterChanged += value;}
			remove
			{_selectableLayerFilterChanged -= value;}
		}

		public event TeltaTro.Mapping.MapLayerFilterChangedEventHandler EditableLayerFilterChanged
		{
			add
			{_editableLayerFilterChanged += value;}
			remove
			{_editableLayerFilterChanged -= value;}
		}
		
		public event EventHandler SelectionChanged
		{
			add
			{_selectionChanged += value;}
			remove
			{_selectionChanged -= value;}
		}

		public event EventHandler EditModeChanged
		{
			add
			{_editModeChanged += value;}
			remove
			{_editModeChanged -= value;}
		}

		public event EventHandler DynamicSelectionEnabledChanged
		{
			add
			{_dynamicSelectionEnabledChanged += value;}
			remove
			{_dynamicSelectionEnabledChanged -= value;}
		}

		public event EventHandler LabelsAreEditableChanged
		{
			add
			{ _labelsAreEditableChanged += value; }
			remove
			{ _labelsAreEditableChanged -= value; }
		}

		public event EventHandler MoveDuplicateNodesModeChanged
		{
			add
			{ _moveDuplicateNodesModeChanged += value; }
			remove
			{ _moveDuplicateNodesModeChanged -= value; }
		}

		public event EventHandler DeleteDuplicateNodesModeChanged
		{
			add
			{ _deleteDuplicateNodesModeChanged += value; }
			remove
			{ _deleteDuplicateNodesModeChanged -= value; }
		}

#region Private Methods

		/// <summary>
		/// A null delegate means no subscribers, so nothing is raised.
		/// </summary>
		private void OnSelectableLayerFilterChanged(TeltaTro.Mapping.MapLayerFilterChangedEventArgs e)
		{
			if (_selectableLayerFilterChanged != null)
				_selectableLayerFilterChanged(this, e);
		}
				
		private void OnEditableLayerFilterChanged(TeltaTro.Mapping.MapLayerFilterChangedEventArgs e)
		{
			if (_editableLayerFilterChanged != null)
				_editableLayerFilterChanged(this, e);
		}
				
		/// <summary>
		/// Scalar-setting events carry a fresh empty EventArgs, so listeners must read the property
		/// to learn the new value.
		/// </summary>
		private void OnSelectionChanged()
		{
			if (_selectionChanged != null)
				_selectionChanged(this, new EventArgs());
		}

		private void OnEditModeChanged()
		{
			if (_editModeChanged != null)
				_editModeChanged(this, new EventArgs());
		}

		private void OnDynamicSelectionEnabledChanged()
		{
			if( _dynamicSelectionEnabledChanged != null )
				_dynamicSelectionEnabledChanged(this,new EventArgs());
		}

		private void OnLabelsAreEditableChanged()
		{
			if (_labelsAreEditableChanged != null)
				_labelsAreEditableChanged(this, new EventArgs());
		}

		private void OnMoveDuplicateNodesModeChanged()
		{
			if (_moveDuplicateNodesModeChanged != null)
				_moveDuplicateNodesModeChanged(this, new EventArgs());
		}

		private void OnDeleteDuplicateNodesModeChanged()
		{
			if (_deleteDuplicateNodesModeChanged != null)
				_deleteDuplicateNodesModeChanged(this, new EventArgs());
		}

		/// <summary>
		/// Relays the default's filter change, keeping the default's event arguments but with this
		/// object as sender, and only while the local flag reads through; otherwise the change is
		/// swallowed because the local value is in effect.
		/// </summary>
		private void DefaultSelectableLayerFilterChanged(object sender, TeltaTro.Mapping.MapLayerFilterChangedEventArgs e)
		{
			if(UseDefaultSelectableLayerFilter)
				OnSelectableLayerFilterChanged( e );
		}

		private void DefaultEditableLayerFilterChanged(object sender, TeltaTro.Mapping.MapLayerFilterChangedEventArgs e)
		{
			if(UseDefaultEditableLayerFilter)
				OnEditableLayerFilterChanged( e );
		}

		/// <summary>
		/// Same gating as the filter relays: the default's change matters here only while
		/// UseDefaultSelection is true.
		/// </summary>
		private void DefaultSelectionChanged(object sender, EventArgs e)
		{
			if(UseDefaultSelection)
				OnSelectionChanged();
		}

		private void DefaultEditModeChanged(object sender, EventArgs e)
		{
			if(UseDefaultEditMode)
				OnEditModeChanged();
		}

		private void DefaultDynamicSelectionEnabledChanged(object sender, EventArgs e)
		{
			if(UseDefaultDynamicSelectionEnabled)
				OnDynamicSelectionEnabledChanged();
		}
		
		private void DefaultLabelsAreEditableChanged(object sender, EventArgs e)
		{
			if (UseDefaultLabelsAreEditable)
				OnLabelsAreEditableChanged();
		}

		private void DefaultMoveDuplicateNodesModeChanged(object sender, EventArgs e)
		{
			if (UseDefaultMoveDuplicateNodesMode)
				OnMoveDuplicateNodesModeChanged();
		}

		private void DefaultDeleteDuplicateNodesModeChanged(object sender, EventArgs e)
		{
			if (UseDefaultDeleteDuplicateNodesMode)
				OnDeleteDuplicateNodesModeChanged();
		}

		/// <summary>
		/// Relays a Changed event from the local ToolFilter without consulting
		/// UseDefaultSelectableLayerFilter.
		/// </summary>
		private void SelectableLayersChanged(object sender, TeltaTro.Mapping.MapLayerFilterChangedEventArgs e)
		{
			OnSelectableLayerFilterChanged(e);
		}

		/// <summary>
		/// Same relay for the local editable filter, again without consulting the flag.
		/// </summary>
		private void EditableLayerChanged(object sender, TeltaTro.Mapping.MapLayerFilterChangedEventArgs e)
		{
			OnEditableLayerFilterChanged(e);
		}

#endregion

		#region Custom serialization code

		/// <summary>
		/// The default object and event subscriptions are not restored, so an instance deserialized
		/// without a default object clears every UseDefault flag and reads its stored local values.
		/// </summary>
		protected SelectMapToolProperties(SerializationInfo info, StreamingContext context) 
		{
			// Fields are restored directly instead of through the setters, so no events are raised
			// and no ToolFilter handlers are attached.
			_selectableLayerFilter	= (TeltaTro.Mapping.IMapLayerFilter)info.GetValue("_selectableLayerFilter", typeof(TeltaTro.Mapping.IMapLayerFilter));
			_editableLayerFilter	= (TeltaTro.Mapping.IMapLayerFilter)info.GetValue("_editableLayerFilter", typeof(TeltaTro.Mapping.IMapLayerFilter));
			// The selection was saved by its Alias and is looked up again in the current session's
			// selections, so the session must already hold a selection with that alias.
			string str = info.GetString("_selection");
			// Skipped when the stored alias is the empty string, which GetObjectData writes for a
			// null selection, leaving _selection null.
			if( str != "" )
				_selection						= Engine.Session.Current.Selections[str];
			_editmode						= (EditMode)info.GetValue("_editmode", typeof(EditMode));
			_moveDuplicateNodesMode			= (DuplicateNode)info.GetValue("_moveDuplicateNodesMode", typeof(DuplicateNode));
			_deleteDuplicateNodesMode		= (DuplicateNode)info.GetValue("_deleteDuplicateNodesMode", typeof(DuplicateNode));
			
			_labelsAreEditable						= info.GetBoolean("_labelsAreEditable");
			_dynamicSelectionEnabled				= info.GetBoolean("_dynamicSelectionEnabled");
			// HasDefaultSelectMapToolProperties is false at this point, so each saved flag is
			// masked to false and the local values become the ones in effect.
			_useDefaultSelectableLayerFilter 		= info.GetBoolean("_useDefaultSelectableLayerFilter") && HasDefaultSelectMapToolProperties;
			_useDefaultEditableLayerFilter			= info.GetBoolean("_useDefaultEditableLayerFilter") && HasDefaultSelectMapToolProperties;
			_useDefaultSelection					= info.GetBoolean("_useDefaultSelection") && HasDefaultSelectMapToolProperties;
			_useDefaultEditMode 					= info.GetBoolean("_useDefaultEditMode") && HasDefaultSelectMapToolProperties; 
			_useDefaultDynamicSelectionEnabled 		= info.GetBoolean("_useDefaultDynamicSelectionEnabled") && HasDefaultSelectMapToolProperties;
            _useDefaultLabelsAreEditable 			= info.GetBoolean("_useDefaultLabelsAreEditable") && HasDefaultSelectMapToolProperties;
            _useDefaultMoveDuplicateNodesMode 		= info.GetBoolean("_useDefaultMoveDuplicateNodesMode") && HasDefaultSelectMapToolProperties;
            _useDefaultDeleteDuplicateNodesMode		= info.GetBoolean("_useDefaultDeleteDuplicateNodesMode") && HasDefaultSelectMapToolProperties;
		}
		
		/// <summary>
		/// Writes the local fields and flags, not the values in effect, so a setting that reads
		/// through to the default is saved with its local snapshot.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// The filters are stored as objects, so their concrete types must themselves be
			// serializable.
			info.AddValue("_selectableLayerFilter",		_selectableLayerFilter);
			info.AddValue("_editableLayerFilter",		_editableLayerFilter);
			// A Selection is stored by Alias rather than as an object and resolved again from
			// Engine.Session.Current.Selections on load.
			if( _selection != null )
				info.AddValue("_selection",				_selection.Alias);
			else
				info.AddValue("_selection",				"");
			info.AddValue("_editmode",				_editmode );
			info.AddValue("_moveDuplicateNodesMode",		_moveDuplicateNodesMode);
			info.AddValue("_deleteDuplicateNodesMode",	_deleteDuplicateNodesMode);
			info.AddValue("_labelsAreEditable",				_labelsAreEditable);
			info.AddValue("_dynamicSelectionEnabled",			_dynamicSelectionEnabled);
			info.AddValue("_useDefaultSelectableLayerFilter",	_useDefaultSelectableLayerFilter);
			info.AddValue("_useDefaultEditableLayerFilter",		_useDefaultEditableLayerFilter);
			info.AddValue("_useDefaultSelection",				_useDefaultSelection);
			info.AddValue("_useDefaultEditMode",				_useDefaultEditMode);
			info.AddValue("_useDefaultDynamicSelectionEnabled",	_useDefaultDynamicSelectionEnabled);
			info.AddValue("_useDefaultLabelsAreEditable",		_useDefaultLabelsAreEditable);
			info.AddValue("_useDefaultMoveDuplicateNodesMode",	_useDefaultMoveDuplicateNodesMode);
			info.AddValue("_useDefaultDeleteDuplicateNodesMode",	_useDefaultDeleteDuplicateNodesMode);
		}
		#endregion

		#region Internal members

		/// <summary>
		/// <para>This method is for internal use only, and is not intended to be used in your code.</para>
		/// Copies the properties of another instance into this one.
		/// </summary>
		internal void Set(SelectMapToolProperties properties)
		{
			// This object's own UseDefault flags are cleared first so the property setters accept
			// the copied values.
			_useDefaultSelectableLayerFilter		= false;
			// All eight flags must be cleared before the setters below run, because any flag still
			// true would make its setter throw.
			_useDefaultEditableLayerFilter			= false;
			_useDefaultSelection					= false;
			_useDefaultEditMode						= false;
			_useDefaultDynamicSelectionEnabled		= false;
            _useDefaultLabelsAreEditable			= false;
            _useDefaultMoveDuplicateNodesMode		= false;
            _useDefaultDeleteDuplicateNodesMode		= false;
			// The getters on the source return its values in effect, which are its default's
			// values where its flags are on; each setter here also rewires filter handlers and
			// raises its change event, so listeners receive eight notifications.
			SelectableLayerFilter					= properties.SelectableLayerFilter			;
			EditableLayerFilter						= properties.EditableLayerFilter			;
			Selection								= properties.Selection						;
			EditMode								= properties.EditMode						;
			DynamicSelectionEnabled					= properties.DynamicSelectionEnabled		;
            LabelsAreEditable						= properties.LabelsAreEditable				;
            MoveDuplicateNodesMode					= properties.MoveDuplicateNodesMode			;
            DeleteDuplicateNodesMode				= properties.DeleteDuplicateNodesMode		;
			
			// The flags are copied after the values, so the values are stored locally first;
			// afterwards this object may read through to its own default, not the source's. A
			// flag stays off when this object has no default.
			_useDefaultSelectableLayerFilter		= properties._useDefaultSelectableLayerFilter && HasDefaultSelectMapToolProperties;
			// For example, if the source reads its edit mode from its default but this object has
			// no default, the locally copied edit mode stays in effect here.
			_useDefaultEditableLayerFilter			= properties._useDefaultEditableLayerFilter	&& HasDefaultSelectMapToolProperties;
			_useDefaultSelection					= properties._useDefaultSelection			&& HasDefaultSelectMapToolProperties;
			_useDefaultEditMode						= properties._useDefaultEditMode			&& HasDefaultSelectMapToolProperties;
			_useDefaultDynamicSelectionEnabled		= properties._useDefaultDynamicSelectionEnabled && HasDefaultSelectMapToolProperties;
            _useDefaultLabelsAreEditable			= properties._useDefaultLabelsAreEditable	&& HasDefaultSelectMapToolProperties;
            _useDefaultMoveDuplicateNodesMode		= properties._useDefaultMoveDuplicateNodesMode && HasDefaultSelectMapToolProperties;
            _useDefaultDeleteDuplicateNodesMode		= properties._useDefaultDeleteDuplicateNodesMode && HasDefaultSelectMapToolProperties;
		}
		#endregion
	}
}
