/*
 * Defines the services and settings the desktop application offers beyond the framework
 * application: tables, resources, version strings, preferences, tool windows, the MRU service and
 * custom preferences. Application implements it, and CommandBase reaches it through
 * Application.GetApplication.
 */
using TeltaTro.Windows.Forms;
using TeltaTro.MIx;

namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// Services and settings of the desktop application.
	/// </summary>
	public interface IApplication : TeltaTro.Windows.Framework.IApplication
	{
		TableManager TableManager			{get;}
		Resources Resources					{get;}

		string VendorName					{get;}
		string AppName						{get;}
		string MajorVersion					{get;}
		string MinorVersion					{get;}
		string BuildNumber					{get;}
		string Revision						{get;}
		string AppVersion					{get;}
		string SimpleAppVersion				{get;}

		/// <summary>
		/// In Application this loads the MIx assembly on first access, and throws
		/// ApplicationException if the assembly is missing or unreadable.
		/// </summary>
		IMIx MapBasicInterface				{get;}

		IPreferencesReader PreferencesReader{get;}
		IPreferencesWriter PreferencesWriter{get;}

		StatisticsForm StatisticsForm		{get;}
		LayerControlForm LayerControlForm	{get;}

		MruService MruService				{get;}

		void SetCustomPreference(string ownerName, string name, object val);
		object GetCustomPreference(string ownerName, string name);
		bool HasCustomPreference(string ownerName, string name);
	}
}
