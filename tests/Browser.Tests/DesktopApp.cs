using System;
using TeltaTro.Windows;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Forms;
using TeltaTro.MIx;

namespace Browser.Tests
{
	/// <summary>
	/// The desktop application the browser commands find through Application.GetApplication(). The program's
	/// own one (071) opens the session's catalog in its constructor, which the licence check refuses, so the
	/// tests begin behind it with the window framework's application and none of the desktop's services.
	/// </summary>
	internal class DesktopApp : TeltaTro.Windows.Framework.Application, IApplication
	{
		public TableManager TableManager { get { throw new NotSupportedException(); } }
		public Resources Resources { get { throw new NotSupportedException(); } }
		public string VendorName { get { return "Test"; } }
		public string AppName { get { return "Browser.Tests"; } }
		public string MajorVersion { get { return "0"; } }
		public string MinorVersion { get { return "0"; } }
		public string BuildNumber { get { return "0"; } }
		public string Revision { get { return "0"; } }
		public string AppVersion { get { return "0.0.0.0"; } }
		public string SimpleAppVersion { get { return "0.0"; } }
		public IMIx MapBasicInterface { get { throw new NotSupportedException(); } }
		public IPreferencesReader PreferencesReader { get { throw new NotSupportedException(); } }
		public IPreferencesWriter PreferencesWriter { get { throw new NotSupportedException(); } }
		public StatisticsForm StatisticsForm { get { throw new NotSupportedException(); } }
		public LayerControlForm LayerControlForm { get { throw new NotSupportedException(); } }
		public MruService MruService { get { throw new NotSupportedException(); } }
		public void SetCustomPreference(string ownerName, string name, object val) { throw new NotSupportedException(); }
		public object GetCustomPreference(string ownerName, string name) { throw new NotSupportedException(); }
		public bool HasCustomPreference(string ownerName, string name) { throw new NotSupportedException(); }
	}
}
