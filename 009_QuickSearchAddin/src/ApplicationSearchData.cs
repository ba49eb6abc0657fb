/*
 * Search entry for a MapBasic application named by Tag. If Enabled, it calls the loaded
 * application's default command, or its About handler when it has none. Otherwise it runs the
 * application by name, and any exception's message is shown in a message box.
 */
using System;
using System.Windows;
using TeltaTro.Types;

namespace QuickSearchAddin
{
	public class ApplicationSearchData : SearchData
	{
		public override bool Enabled
		{
			get; set;
		}
		public override bool CanExecute => true;
		public override void Execute(ITeltaTroPro teltaTroApplication)
		{
			try
			{
				if (Enabled)
				{
					IMapBasicApplication mbApp = teltaTroApplication.GetMapBasicApplication(Tag);
					if (mbApp?.HasDefaultCommand == true)
						mbApp.DefaultCommand();
					else if (mbApp?.IsAboutSupported == true)
						mbApp.About(null);
				}
				else
				{
					teltaTroApplication.RunMapBasicCommand("run application \"" + Tag + "\"", true);
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message);
			}
		}
	}
}
