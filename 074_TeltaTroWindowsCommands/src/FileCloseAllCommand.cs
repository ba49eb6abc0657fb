using System;
using TeltaTro.Engine;
using TeltaTro.Windows.Framework;
using TeltaTro.Layout.Windows.Application ;
using TeltaTro.Windows.Forms ;

using ApplicationWindows=TeltaTro.Windows.Application.Application ;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Command object used to implement "File > Close All"
	/// </summary>
	public sealed class FileCloseAllCommand : CommandBase
	{
		/// <summary>
		/// Static FileCloseAllCommand object
		/// </summary>
		public static readonly FileCloseAllCommand Instance = new FileCloseAllCommand() ;

		private FileCloseAllCommand()
			: base(false)
		{
			Attach() ;
		}

		public void Attach()
		{
			TableManager.TableCountChanged += new EventHandler(TableManager_TableCountChanged);
			// Both counts drive the enabled state, so both events must be wired for the item to
			// track either change.
			WindowManager.DocumentForms.CountChanged += new EventHandler(DocumentFormCountChanged);
		}


		public void Detach()
		{
			TableManager.TableCountChanged -= new EventHandler(TableManager_TableCountChanged);
			WindowManager.DocumentForms.CountChanged -= new EventHandler(DocumentFormCountChanged);
		}

		private bool HaveLayoutForms
		{
			get
			{
				bool retVal = false;

				foreach (IDocumentForm form in WindowManager.DocumentForms)
				{
					// Only a layout form counts here; map forms alone do not enable Close All
					// while no table is open.
					if ((form as LayoutForm)!=null) 
					{
						retVal = true;
						break;
					}
				}

				return retVal;
			}//get
		}//property

		private void DocumentFormCountChanged(object sender, EventArgs e)
		{
			SetEnabled(TableManager.TableCount > 0 || HaveLayoutForms);
		}


		public override void Execute()
		{
			TableManager.CloseAll();

			// Walks backwards because closing a form removes it from DocumentForms, which would
			// shift the later indices under a forward loop.
			for (int i=WindowManager.DocumentForms.Count-1; i>=0; i--)
			{
				IDocumentForm form = WindowManager.DocumentForms[i] ;

				// Only layout and map forms are closed; other document forms stay open.
				if ((form as LayoutForm)!=null || (form as MapForm)!=null)
				{
					IBaseForm baseForm = form ;
					baseForm.Close() ;
				}
			}

			// since we have closed all the Maps, we do a sanity check to clear out the
			// MapFactory as well so when the Map window is closed we dont have a bunch of
			// objects left dangling
			Session.Current.MapFactory.Clear();			
		}

		private void TableManager_TableCountChanged(object sender, EventArgs e)
		{
			SetEnabled(TableManager.TableCount > 0 || HaveLayoutForms);
		}

	}
}
