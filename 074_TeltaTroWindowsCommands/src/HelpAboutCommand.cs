/*
 * Shows a message box with the running program's description and its four-part version number.
 */
#region Using directives

using System;
using System.Reflection;
using System.Windows.Forms;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;


#endregion

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// A command for showing the application's description and version
	/// </summary>
	public sealed class HelpAboutCommand : CommandBase
	{
		/// <summary>
		/// Shared instance
		/// </summary>
		public static readonly HelpAboutCommand Instance = new HelpAboutCommand();

		/// <summary>
		/// Starts enabled, since it needs no open document.
		/// </summary>
		HelpAboutCommand() : base(true)
		{
		}

		/// <summary>
		/// Execute the command
		/// </summary>
		public override void Execute()
		{
			// Uses the entry assembly, so the text describes the program that was launched rather
			// than this command library.
			Assembly ass = Assembly.GetEntryAssembly();
			AssemblyDescriptionAttribute attr =
				(AssemblyDescriptionAttribute) Attribute.GetCustomAttribute(ass, typeof(AssemblyDescriptionAttribute));
			Version version = ass.GetName().Version;
			string v = String.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor,
				version.Build, version.Revision);
			string text = String.Format("{0} ({1})", attr.Description, v);
			MessageBox.Show(text, CommandUtilities.Resources.GetString("HelpAboutCommand.About"));
		}
	}
}
