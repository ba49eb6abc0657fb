using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TeltaTro.Data;
using TeltaTro.GrandePreview;
using TeltaTro.Windows;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Framework;

namespace Desktop.Tests
{
	/// <summary>
	/// Starts Grande Preview behind the engine's licence check. The program's own constructor runs until the
	/// check (Session.Current, the first line of the application layer's constructor) refuses, as it does on
	/// the stand-in engine; by then the window framework has built the main form, the window manager and the
	/// menu manager. The rest of the two constructors then runs here as written, with a table manager over an
	/// empty catalog in place of the session's, and without the session's default projection file, as far
	/// as the program's own code goes without the engine.
	/// </summary>
	internal static class BehindLicenceCheck
	{
		private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

		/// <summary>Where BuildMenuAndToolbar stopped (null if it ran to its end).</summary>
		public static Exception Stop;

		public static GrandePreviewApplication Start()
		{
			try
			{
				new GrandePreviewApplication();
				throw new InvalidOperationException("the engine's licence check let the program start");
			}
			catch (LicenseException)
			{
			}
			GrandePreviewApplication app = (GrandePreviewApplication)TeltaTro.Windows.Framework.Application.GetApplication();
			IApplicationForm form = app.ApplicationForm;

			// The application layer (071) after the check.
			Type layer = typeof(TeltaTro.Windows.Application.Application);
			Catalog emptyCatalog = (Catalog)Activator.CreateInstance(typeof(Catalog), true);
			layer.GetField("_tableManager", Private).SetValue(app, new TableManager(emptyCatalog));
			layer.GetField("_resources", Private).SetValue(app, new Resources(typeof(TeltaTro.Windows.Application.IApplication).Assembly));
			layer.GetField("_preferences", Private).SetValue(app, new Preferences(app.VendorName, app.AppName));
			MruService mru = new MruService();
			mru.CreateList("OpenedFiles", new MruList(app.PreferencesReader.FileMruList));
			layer.GetField("_mruService", Private).SetValue(app, mru);
			if (form.StatusBar == null)
				form.StatusBar = new TeltaTro.Windows.Application.StatusBar(app, app.PreferencesReader.ShowStatusBar);
			app.WindowManager.TabbedMdi = app.PreferencesReader.TabbedMDI;
			form.StartPosition = FormStartPosition.Manual;
			form.Width = app.PreferencesReader.FormWidth;
			form.Height = app.PreferencesReader.FormHeight;
			form.Location = new Point(app.PreferencesReader.FormLocationX, app.PreferencesReader.FormLocationY);
			form.Load += Handler<EventHandler>(layer, app, "AppForm_Load");
			form.Closed += Handler<EventHandler>(layer, app, "AppForm_Closed");
			form.StatusBar.Visible = app.PreferencesReader.ShowStatusBar;
			app.WindowManager.ActiveDocumentViewChanged += Handler<EventHandler>(layer, app, "WindowManager_ActiveDocumentViewChanged");
			layer.GetField("_htAliasToNode", Private).SetValue(app, new System.Collections.Hashtable());
			app.WindowManager.DocumentFormClosed += Handler<EventHandler>(layer, app, "WindowManager_DocumentFormClosed");

			// The program (049) after its base constructor.
			Type program = typeof(GrandePreviewApplication);
			app.Name = "GrandePreviewApplication";
			form.Icon = new Resources(program.Assembly).GetIcon("GrandePreviewLogo");
			form.Text = "Grande Preview";
			TeltaTro.Windows.MessageBox.Caption = "Grande Preview";
			BaseStandardDialog.DefaultIcon = form.Icon;
			program.GetMethod("PopulateStatusBar", Private).Invoke(app, null);
			// BuildMenuAndToolbar builds the menus in order (File, Edit, View, Browser, Map, Layout, Window, Help)
			// and adds the main menu bar and the toolbars at its end. In the Layout menu the first selection-
			// sensitive command reads the session's selection in its initialiser: there it stops, as the
			// program's constructor would, before the Window and Help menus and the toolbars.
			try
			{
				program.GetMethod("BuildMenuAndToolbar", Private).Invoke(app, null);
			}
			catch (TargetInvocationException e)
			{
				Stop = e.InnerException;
			}
			return app;
		}

		private static T Handler<T>(Type type, object target, string method) where T : class
		{
			return Delegate.CreateDelegate(typeof(T), target, type.GetMethod(method, Private)) as T;
		}
	}
}
