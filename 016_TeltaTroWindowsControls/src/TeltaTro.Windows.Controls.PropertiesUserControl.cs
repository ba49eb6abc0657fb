using System;
using System.Windows.Forms;
using System.ComponentModel;

using TeltaTro.Mapping;
using TeltaTro.Data;
using TeltaTro.Tools;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Base class for the user controls that edit one category of properties.
	/// </summary>
	public class PropertiesUserControl : System.Windows.Forms.UserControl
	{
		#region Constructor

		/// <summary>
		/// Base for one page of a property editor. Subclasses override Setup and
		/// ProcessPendingChanges. Map, OriginalMap and Tools are only stored here and are filled by
		/// callers.
		/// </summary>
		public PropertiesUserControl() : base()
		{
		}

		#endregion

		#region Events

		//This event is fired when any setting changes.
		public event EventHandler	SettingChanged;

		#endregion

		#region Members

		//Provides access to the resource class
		private static TeltaTro.Windows.Resources _resources;

		//Holds the category of properties this control edits.
		PropertiesCategory _category = PropertiesCategory.Custom;

		//Holds the map we are working on.
		Map _map;

		//Holds the original map that is being edited.
		Map _originalMap;

		//Holds the MapTools object.
		MapTools _mapTools;

		#endregion

		#region Supported API

		/// <summary>
		/// The setup function.  Needs to be overriden.
		/// </summary>
		/// <param name="obj">The object to edit.</param>
		public virtual void Setup(object obj)
		{

		}

		/// <summary>
		/// Called when the dialogs are accepted to commit any
		/// changes.  After this function is called it will
		/// then be safe to access Map and OriginalMap.
		/// </summary>
		public virtual void ProcessPendingChanges(bool bApply, bool bDialogIsDismissed)
		{
		}

		/// <summary>
		/// Decides the tab title and which tab PropertiesTabControl reselects after a rebuild. The
		/// default Custom has no title string.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PropertiesCategory	Category
		{
			get {return _category;}
			set	{_category = value;}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TeltaTro.Mapping.Map	Map
		{
			get {return _map;}
			set {_map = value;}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Map	OriginalMap
		{
			get {return _originalMap;}
			set {_originalMap = value;}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MapTools Tools
		{
			get {return _mapTools;}
			set {_mapTools = value;}
		}

		/// <summary>
		/// You need this function because 
		/// _resources is NOT defined (and when you initialized in the Resources declaration
		/// you end up w/ IN error
		/// </summary>
		/// <returns></returns>
		protected TeltaTro.Windows.Resources GetResources()
		{
			// Static, so the one Resources object is shared by every subclass.
			if ( _resources == null )
				_resources = TeltaTro.Windows.Resources.GetResources();
			return _resources;
		}
		#endregion

		#region Protected API

		/// <summary>
		/// Subclasses call this when a setting changes. Nothing is raised from this class by
		/// itself.
		/// </summary>
		protected virtual void OnSettingChanged (EventArgs e)
		{
			if (SettingChanged != null)
				SettingChanged (this, e);
		}
		#endregion

		#region Internal API

		/// <summary>
		/// Internal, so only this assembly can override it. Returning false keeps the control out
		/// of both the tab count and the pages.
		/// </summary>
		internal virtual bool ShowInTabControl 
		{
			get {return true;}
		}
		#endregion
	}
}
