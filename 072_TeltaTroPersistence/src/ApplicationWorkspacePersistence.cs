using System.Collections;
using System.Windows.Forms;
using System.Xml;
using TeltaTro.CoreTypes.Unit;
using TeltaTro.Engine;
using TeltaTro.CoreTypes.MetaData;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;
using TeltaTro.Layout;
using TeltaTro.Layout.Windows;
using TeltaTro.Layout.Windows.Application;
using Layout = TeltaTro.Layout.Layout;
using TeltaTro.Mapping;
using TeltaTro.Windows.Forms;
using Page = TeltaTro.Layout.Page;
using Table = TeltaTro.Data.Table;
using TeltaTro.Browser.Windows.Application;
using TeltaTro.Browser.Windows;
using TeltaTro.Windows.Printing;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Provides methods for writing SOS for TeltaTro Professional (9.0 and later) XML information
	/// from the TeltaTro Professional application. 
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	public sealed class ApplicationWorkSpacePersistence : WorkSpacePersistence
	{

		/// <summary>
		/// Set by each Save call. The SaveXxx methods and MapSize read it, so it must be assigned
		/// before they run.
		/// </summary>
		IDocumentFormCollection _documentForms;



		/// <summary>
		/// Creates a new <see cref="ApplicationWorkSpacePersistence"/> instance.
		/// </summary>
		public ApplicationWorkSpacePersistence()
		{
		}

        /// <summary>
        /// Writes every layout known to LayoutControl.LayoutFactory, whether or not it has an open
        /// window.
        /// </summary>
        internal void SaveLayouts(XmlElement elApp)
        {
            IEnumerator li = LayoutControl.LayoutFactory.GetEnumerator();
            XmlElement elLayouts = CreateElement(AppElements.LayoutDefinitionSet);
            LayoutPersistence lp = new LayoutPersistence(this);

            // A null is passed to SaveLayout if the factory yields something that is not a Layout.
            while (li.MoveNext())
                elLayouts.AppendChild(lp.SaveLayout(li.Current as TeltaTro.Layout.Layout));

            elApp.AppendChild(elLayouts);
        }

		/// <summary>
		/// Saves all browser windows.
		/// </summary>
		internal void SaveBrowsers(XmlElement elApp)
		{
			XmlElement elBrowsers = CreateElement(AppElements.BrowserDefinitionSet);
			BrowserPersistence bp = new BrowserPersistence(this);
			// A form can add entries in two ways: as a browser view itself, and as a layout whose
			// ports hold browsers.
			foreach (object objWindow in _documentForms)
			{
				IBrowserDocumentView browser = objWindow as IBrowserDocumentView;
				if (browser != null)
				{
					elBrowsers.AppendChild(bp.Save(browser));
				}

				LayoutForm layoutForm = objWindow as LayoutForm;
				if (layoutForm != null)
				{
					// Browsers embedded in a layout are saved alongside standalone browsers, under
					// the same BrowserDefinitionSet.
					foreach (LayoutPort lp in layoutForm.LayoutControl.LayoutDoc.Ports)
					{
						BrowserLayoutPort blp = lp as BrowserLayoutPort;
						if (blp != null)
						{
							elBrowsers.AppendChild(bp.Save(blp));
						}
					}
				}
			}
			elApp.AppendChild(elBrowsers);
		}

		internal void SaveWindows(XmlElement elApp)
		{
			XmlElement elWindows = CreateElement(AppElements.WindowDefinitionSet);
			WindowPersistence wp = new WindowPersistence(this);
			foreach (DocumentForm documentForm in _documentForms)
			{
				// Every form in the collection is cast to DocumentForm. Any other type makes the
				// foreach throw.
				elWindows.AppendChild(wp.SaveWindow(documentForm));
			}
			elApp.AppendChild(elWindows);
		}

		/// <summary>
		/// Returns the restored size of the map window that shows the given map,
		/// with height and width swapped. Minimized windows are skipped.
		/// </summary>
		/// <param name="map">map object whose size is requested</param>
		/// <returns>Returns Size of the map window.  
		/// If there's no map window associated with the map object passed,
		/// the size of the map itself, likewise swapped.</returns>
		public override Size MapSize(TeltaTro.Mapping.Map map)
		{
            // The following is for compatibility wiht previous versions when orientation was not a property
            // but was based on the height/width of the view 
			Size returnSize = new Size(map.Size.Height, map.Size.Width);

			// Check all maps in TeltaTro Pro for a Map form whose
			// MapControl matches "map".
			foreach (DocumentForm form in _documentForms)
			{
				// Maps are matched by Alias. If several unminimized forms match, the last one
				// wins.
				if(form is MapForm)
				{
					MapForm mapForm = form as MapForm;
					if(map.Alias == mapForm.MapControl.Map.Alias &&  
						mapForm.WindowState != FormWindowState.Minimized)
					{
                             // RestoredBounds gives the normal-state size even when the form is
                             // maximized.
                             Rectangle rc = form.RestoredBounds;
                             returnSize = new Size(rc.Height, rc.Width);

					}
                }
			}
            return returnSize;
		}

		/// <summary>
		/// Populate the new doc for saving, then save it.
		/// LayoutManager -> LayoutWindow -> LayoutControl -> Layout
		/// </summary>
		/// <param name="fileName">Output workspace definition file path.</param>
		/// <param name="forms">Collection of document forms to be saved.</param>
		public void Save(string fileName, IDocumentFormCollection forms)
		{
			// This must be set before the SaveXxx calls below, which all iterate it.
			_documentForms = forms;

			FileStream fs = null;
			IMxpInternalPersistenceServices services = this;
			try
			{
				// Once this stream opens, the finally block always writes the document. Even if a
				// later step throws, a partly filled document is saved.
				fs = SaveToStream(fileName);

				XmlElement elApp = CreateElement(AppElements.TeltatroProfessionalWindows);

				// This order decides the order of the child sets under TeltatroProfessionalWindows.
				SaveBrowsers(elApp);
				SaveLayouts(elApp);
				SaveWindows(elApp);

				AppendApplicationData(elApp);

				// The schema version attribute is written only when at least one set or data node
				// was appended.
				if (elApp.HasChildNodes)
				{
					XmlElement el = services.Document["WorkSpace", "http://www.teltatro.com/mxp"];
					el.SetAttribute("version", AppAttributes.curSupportedSchemaVersion);
				}

			}
			finally
			{
				// save and close.
				if(fs != null)
				{
					services.Document.Save(fs);
					fs.Close();
				}
			}

		}

        /// <summary>
        /// Save with application name and version name properties set.
        /// </summary>
        /// <param name="fileName">Output workspace definition file path.</param>
        /// <param name="appName">The appname to be set in the workspace definition file.</param>
        /// <param name="appVersion">The appversion to be set in the workspace definition file.</param>
        /// <param name="forms">Collection of document forms to be saved.</param>
        public void Save(string fileName, string appName, string appVersion, IDocumentFormCollection forms)
        {
            // For example, "App" and "1.0" give "App version 1.0".
            this.ApplicationName = appName + " version " + appVersion;
            Save(fileName, forms);
        }
	}
}
