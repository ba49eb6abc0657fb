/*
 * Maps each document-view type to a list of status-bar panels and swaps the bar's panel set when
 * the window manager reports a new active view. On each change, the panels currently shown are
 * refreshed with null so they can detach from the old view. The list registered for the new view's
 * exact runtime type is then installed, and each document panel in it is refreshed with that view.
 * SnapPanel shows the snap state of a map control, moves its change subscription on each refresh,
 * and can toggle snapping when clicked.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using TeltaTro.Windows.Framework;
	
namespace TeltaTro.Windows.Application
{
	public class StatusBar : StatusBarBase, IStatusBar
	{
		/// <summary>
		/// Keys are exact Type objects. Because lookups use GetType, a view subclass does not
		/// receive panels registered for its base type.
		/// </summary>
		private Hashtable _htTypeToPanels = new Hashtable();
		private IWindowManager _winMgr = null;

		public StatusBar(IApplication app, bool visible): base(app.ApplicationForm as Form, visible)
		{
			_winMgr = app.WindowManager;
			// The subscription starts here, so app.WindowManager must already exist when the bar
			// is built.
			_winMgr.ActiveDocumentViewChanged += new EventHandler(this.WindowManager_ActiveDocumentViewChanged);
		}

		/// <summary>
		/// Replaces any list already registered for that type. The change is shown at the next
		/// active-view change, not immediately.
		/// </summary>
		public void SetPanels(Type docViewType, IList panels)
		{
			_htTypeToPanels[docViewType] = panels;
		}

		public IList GetPanels(Type docViewType)
		{
			return (IList) _htTypeToPanels[docViewType];
		}
		
		private void WindowManager_ActiveDocumentViewChanged(object sender, EventArgs e)
		{
			if (_winMgr != null)
			{
				
				
				// Old panels get null first so they drop any links to the previous view before the
				// set is swapped.
				if(Panels != null)
				{
					foreach(object panelObj in Panels)
					{
						StatusBarDocumentPanel panel = panelObj as StatusBarDocumentPanel;
						
						if (panel != null)
						{
							panel.Refresh(null);
						}
					}
				}

				if (_winMgr.ActiveDocumentView != null)
				{
					Type key = _winMgr.ActiveDocumentView.GetType();
					// A type with no registered list sets Panels to null, which leaves the bar
					// without document panels.
					Panels = _htTypeToPanels[key] as IList;

					if(Panels != null)
					{					
						foreach(object panelObj in Panels)
						{
							StatusBarDocumentPanel panel = panelObj as StatusBarDocumentPanel;

							if (panel != null)
							{
                                
								panel.Refresh(_winMgr.ActiveDocumentView);
							}
						}
					}
				}
				else
				{
					Panels = null;
				}
		
				
			}
			
		}
		
	}

	public abstract class StatusBarDocumentPanel : TeltaTro.Windows.Framework.StatusBarPanel
	{
		/// <summary>
		/// The field is static, so every panel constructor reassigns one shared Resources instance.
		/// </summary>
		protected static Resources resources = null;

		public abstract void Refresh(IDocumentView view);
		
		public StatusBarDocumentPanel() {
			resources = new Resources(Assembly.GetAssembly(typeof(IApplication)));
		}
	}

	public class SnapPanel : StatusBarDocumentPanel
	{
		protected TeltaTro.Windows.Controls.FeatureViewerControl control = null;

		public SnapPanel() : this(false)
		{
		}

		private bool _allowToggle = false;
		public SnapPanel(bool allowToggle)
		{
            this.AutoSize = true;

            AllowToggle = allowToggle;
			// The on and off texts are read once here, so each panel keeps the strings it was
			// built with.
			_on  = resources.GetString( "statusbar.snapon");
			_off = resources.GetString( "statusbar.snapoff");
		}

		private bool _bSnap = false;
		public bool AllowToggle
		{
			get
			{
				return _allowToggle;
			}
			set
			{
				_allowToggle = value;
			}
		}

		private string _on  = null;
		private string _off = null;

		public override void Refresh(IDocumentView view)
		{
			// Unhooks from the old control first, so that control's snap changes no longer update
			// this panel.
			if (control != null)
			{
				control.Tools.MapToolProperties.SnapEnabledChanged -= new EventHandler(this.SnapChangedHandler);
			}
		
			TeltaTro.Windows.Controls.FeatureViewerControl newControl = null;
			if (view != null)
			{
				IMapDocumentView mdv = view as IMapDocumentView;
				if (mdv != null)
				{
					newControl = mdv.MapControl;
				}
			}
			
			// A null view, or a view that is not a map view, leaves no control, and UpdateText
			// then clears the text.
			control = newControl;
			if (control != null)
			{
				control.Tools.MapToolProperties.SnapEnabledChanged += new EventHandler(this.SnapChangedHandler); 
			}

			UpdateText();
		}
		
		/// <summary>
		/// With toggling on, the text updates at once. If the control also raises its change event,
		/// UpdateText runs a second time with the same result.
		/// </summary>
		public override void OnClick(EventArgs e)
		{
			if(AllowToggle)
			{
				Toggle();
				UpdateText();
			}

			base.OnClick (e);
		}

		protected void UpdateText()
		{
			// Each link in the chain is checked, so a control without tools or properties shows no
			// text rather than throwing.
			if (control != null && control.Tools != null && control.Tools.MapToolProperties != null)
			{
				_bSnap = control.Tools.MapToolProperties.SnapEnabled;
				Text = _bSnap ? _on : _off;
			}
			else
			{
				Text = null;
			}
		}

		private void Toggle()
		{
			if (control != null && control.Tools != null && control.Tools.MapToolProperties != null)
			{
				control.Tools.MapToolProperties.SnapEnabled = !control.Tools.MapToolProperties.SnapEnabled;
			}
		}

		private void SnapChangedHandler(object sender, System.EventArgs e)
		{
			UpdateText();
		}
	}
}
