using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using Map=TeltaTro.Mapping.Map;
using TeltaTro.Windows.Forms;
using TeltaTro.Geometry;
using System.IO;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Data;
using Layout=TeltaTro.Layout.Layout;
using LayoutPort=TeltaTro.Layout.Windows.LayoutPort;
using TeltaTro.Layout.Windows.Application;
using TeltaTro.Layout.Windows;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;
using DocumentFormCollection = TeltaTro.Windows.Framework.DocumentFormCollection;
using TeltaTro.Browser.Windows.Application;
using TeltaTro.Browser.Windows;
using TeltaTro.Browser;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Provides methods for reading SOS for TeltaTro Professional (9.0 and later) XML information
	/// into the TeltaTro Professional application. 
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	public sealed class ApplicationWorkSpaceLoader : WorkSpaceLoader
	{
		/// <summary>
		/// Filled by LoadWindows. When it is non-empty, ShowAllForms shows only these forms.
		/// </summary>
		DocumentFormCollection	_documentForms;
		/// <summary>
		/// Layout controls built by LoadLayouts, kept in file order. ShowLayoutForms uses them only
		/// when no window definitions were loaded.
		/// </summary>
		ArrayList				_layoutControlList = new ArrayList();
		/// <summary>
		/// Browser forms built by LoadBrowsers. Any of them also listed in _embeddedList is not
		/// shown as a separate window.
		/// </summary>
		ArrayList               _browserForms = new ArrayList();
        /// <summary>
        /// Shared with every LayoutLoader, which can add objects embedded in a layout. The Show*
        /// methods skip anything in this list, so it is never shown twice.
        /// </summary>
        ArrayList               _embeddedList = new ArrayList();
		
		/// <summary>
		/// Creates a new <see cref="ApplicationWorkSpaceLoader"/> for the specified file.
		/// </summary>
		/// <param name="workSpaceFilePath">Path to a SOS for TeltaTro Professional (9.0 and later) XML file.</param>
		public ApplicationWorkSpaceLoader(string workSpaceFilePath)
			: base(workSpaceFilePath)
		{
			_documentForms = new DocumentFormCollection();
		}

		/// <summary>
		/// Reads and initializes objects defined within the XML file.
		/// </summary>
		public void Load()
		{
			// The base load must run first, because the browser, layout and window loaders read
			// objects it has already registered.
			base.Load();
			// Browsers load before layouts and windows, since a later definition can refer to a
			// browser by id through the object dictionary.
			LoadBrowsers();
			LoadLayouts();
			LoadWindows();
		}

        ///<summary>
        ///Loads the layout defn in the xml file to Layout Control Objects. .
        ///</summary>
		internal void LoadLayouts()
		{
			// Resolves to
			// /mxp:WorkSpace/mxp:TeltatroApplicationData/mxp:TeltatroProfessionalWindows/mxp:LayoutDefinitionSet/mxp:LayoutDefinition.
			// If there are no matches, nothing is added.
			string xpathLayouts = String.Format("/{0}:{1}/{0}:{2}/{0}:{3}/{0}:{4}/{0}:{5}", "mxp", "WorkSpace", "TeltatroApplicationData", "TeltatroProfessionalWindows", "LayoutDefinitionSet", "LayoutDefinition");
			XmlNodeList nodelistLayouts = base.SelectNodesFromRoot(xpathLayouts);
			foreach (XmlNode nodeLayout in nodelistLayouts)
            {
                // Each layout gets a new loader, but all loaders share the same _embeddedList.
                LayoutLoader ll = new LayoutLoader(base.WorkSpaceDoc, this, _embeddedList);
                _layoutControlList.Add(ll.Load(nodeLayout));
            }
		}

		///<summary>
		/// Loads the browser defn in the xml file to Browser Forms.
		///</summary>
		internal void LoadBrowsers()
		{
			string wpBrowserDef = String.Format("/{0}:{1}/{0}:{2}/{0}:{3}/{0}:{4}/{0}:{5}", "mxp", "WorkSpace", "TeltatroApplicationData", "TeltatroProfessionalWindows", "BrowserDefinitionSet", "BrowserDefinition");
			XmlNodeList nodeBrowserList = base.SelectNodesFromRoot(wpBrowserDef);
			foreach (XmlNode nodeBrowser in nodeBrowserList)
			{
				BrowserLoader browserLoader = new BrowserLoader(this);
				_browserForms.Add(browserLoader.Load(nodeBrowser));
			}
		}

		///<summary>
		/// Loads the window defn in the xml file to Map Forms.
		///</summary>
		internal void LoadWindows()
		{
			string xpathWindows = String.Format("/{0}:{1}/{0}:{2}/{0}:{3}/{0}:{4}/{0}:{5}", "mxp", "WorkSpace", "TeltatroApplicationData", "TeltatroProfessionalWindows", "WindowDefinitionSet", "WindowDefinition");
			XmlNodeList nodelistWindows = base.SelectNodesFromRoot(xpathWindows);

			foreach (XmlNode nodeWindow in nodelistWindows)
			{
				WindowLoader wl = new WindowLoader(base.WorkSpaceDoc, this);
				_documentForms.Add(wl.Load(nodeWindow));
			}
		}

		/// <summary>
		/// Collection of description objects loaded and returned by this instance.
		/// </summary>
		public IDocumentFormCollection DocumentForms
		{
			get{return _documentForms;}
		}

        
		/// <summary>
		/// Opens one MapForm per loaded map, except maps that are embedded in a layout.
		/// </summary>
		void ShowMapForms()
		{
			for(int i = 0;i < mapList.Count;i++)
            {
                // An embedded map is already shown inside its layout, so it gets no window of its
                // own.
                if (!_embeddedList.Contains(mapList[i]))
                {
                    MapForm MapWnd = new MapForm(mapList[i] as Map);
                    TeltaTro.Windows.Framework.Application.GetApplication().WindowManager.RegisterDocumentForm(MapWnd);
                    MapWnd.Show();
                }
            }
		}

		/// <summary>
		/// Registers and shows each loaded browser that is not embedded in a layout.
		/// </summary>
		void ShowBrowserForms()
		{
            foreach(BrowserForm curBrowser in _browserForms)
            {
                if (!_embeddedList.Contains(curBrowser))
                {
                    TeltaTro.Windows.Framework.Application.GetApplication().WindowManager.RegisterDocumentForm(curBrowser);
                    curBrowser.Show();
                }
            }
		}

		/// <summary>
		/// Wraps each loaded layout control in a LayoutForm, registers it and shows it.
		/// </summary>
		void ShowLayoutForms()
		{
			for (int i = 0; i < _layoutControlList.Count; i++)
			{
				LayoutControl layoutControl = _layoutControlList[i] as LayoutControl;

				// note centering before initial 'show'...the form's ToLayout will not translate
				// the combination of mapposition and centering correctly, 'showing' first resolves this.
				DPoint center = layoutControl.LayoutDoc.Center;

				// Creating the form can move the layout's center, so the center read above is put
				// back before the form is shown.
				LayoutForm layoutWnd = new LayoutForm(layoutControl);

				layoutControl.LayoutDoc.Center = center;
				TeltaTro.Windows.Framework.Application.GetApplication().WindowManager.RegisterDocumentForm(layoutWnd);
				layoutWnd.Show();
			}
		}

		/// <summary>
		/// Restores all Map, Layout, and Browser windows
		/// that were present when the SOS for TeltaTro Professional (9.0 and later) XML file was created.
		/// </summary>
		/// <param name="windowManager">Window manager is passed as opposed to just using the application manager to allow this function to work on older versions of TeltaTro</param>
		public void ShowAllForms(TeltaTro.Windows.Framework.IWindowManager windowManager)
		{
			// Window definitions take priority. The Map/Browser/Layout path runs only when the
			// file held none.
			if(_documentForms.Count > 0)
			{
				DocumentForm maximizedForm = null;
				foreach(DocumentForm documentForm in _documentForms)
				{
                    windowManager.RegisterDocumentForm(documentForm);
					// If several forms are maximized, the last one in collection order wins.
					if(documentForm.WindowState == System.Windows.Forms.FormWindowState.Maximized)
					{
						maximizedForm = documentForm;
					}
					documentForm.Show();
				}
				if(maximizedForm != null)
				{
					// Activating after all forms are shown brings the maximized form to the front.
					maximizedForm.Activate();
				}
			}
			else
			{
				ShowMapForms();
				ShowBrowserForms();
				ShowLayoutForms();
			}
		}
	}
}
