using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using TeltaTro.GrandePreview;

namespace Desktop.Tests
{
	/// <summary>
	/// The program's one user-interface thread: the application object, its forms and the command singletons
	/// that bind to it live on this thread, so every test runs its steps here. The application is started behind
	/// the licence check once and its main form shown.
	/// </summary>
	internal static class Ui
	{
		private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
		private static readonly BlockingCollection<Action> _work = new BlockingCollection<Action>();
		private static GrandePreviewApplication _app;
		private static readonly System.Collections.Generic.List<System.Windows.Forms.Timer> _waiting = new System.Collections.Generic.List<System.Windows.Forms.Timer>();

		static Ui()
		{
			Thread thread = new Thread(() => { foreach (Action a in _work.GetConsumingEnumerable()) a(); });
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		/// <summary>Runs the steps on the user-interface thread with the started application.</summary>
		public static void Run(Action<GrandePreviewApplication> steps)
		{
			Exception failure = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				_work.Add(() =>
				{
					try
					{
						if (_app == null)
						{
							BehindLicenceCheck.BuildSession();
							_app = new GrandePreviewApplication();
							((Form)_app.ApplicationForm).Show();
							System.Windows.Forms.Application.DoEvents();
						}
						steps(_app);
					}
					catch (Exception e)
					{
						failure = e;
					}
					finally
					{
						// A dialog or message box that did not come up is no longer waited for.
						_waiting.ForEach(t => t.Dispose());
						_waiting.Clear();
						done.Set();
					}
				});
				done.Wait();
			}
			if (failure != null)
				throw new AggregateException(failure);
		}

		/// <summary>The item with the given text in a menu that the program built (BuildMenuAndToolbar), or in its submenus.</summary>
		public static TeltaTro.Windows.Framework.MenuItem Item(GrandePreviewApplication app, string menuId, string text)
		{
			TeltaTro.Windows.Framework.MenuItem item = Find(app.MenuManager.GetMenuById(menuId), text);
			if (item == null)
				throw new InvalidOperationException("the program built no item " + text + " in its " + menuId + " menu");
			return item;
		}

		private static TeltaTro.Windows.Framework.MenuItem Find(TeltaTro.Windows.Framework.Menu menu, string text)
		{
			for (int i = 0; menu != null && i < menu.Count; i++)
			{
				TeltaTro.Windows.Framework.MenuItem item = menu[i].Text == text ? menu[i] : Find(menu[i] as TeltaTro.Windows.Framework.Menu, text);
				if (item != null)
					return item;
			}
			return null;
		}

		/// <summary>Clicks the item as a user does (nothing happens while it is disabled).</summary>
		public static void Click(TeltaTro.Windows.Framework.MenuItem item)
		{
			BarItem bar = (BarItem)typeof(TeltaTro.Windows.Framework.MenuItem).GetProperty("InternalItem", Private).GetValue(item, null);
			bar.PerformClick();
		}

		/// <summary>Acts on the next modal dialog once it is up; the action closes it.</summary>
		public static void OnDialog(Action<Form> act)
		{
			OnModal(f => !IsMessageBox(f), act);
		}

		/// <summary>Hands on the caption and text of the next message box once it is up, and closes it.</summary>
		public static void OnMessageBox(Action<string, string> seen)
		{
			OnModal(IsMessageBox, box =>
			{
				seen(box.Text, (string)box.GetType().GetField("msgbox_text", Private).GetValue(box));
				box.DialogResult = DialogResult.OK;
			});
		}

		private static bool IsMessageBox(Form form)
		{
			return form.GetType().Name == "MessageBoxForm";
		}

		private static void OnModal(Func<Form, bool> which, Action<Form> act)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			_waiting.Add(timer);
			timer.Tick += (s, e) =>
			{
				Form form = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && which(f));
				if (form == null)
					return;
				timer.Dispose();
				act(form);
			};
			timer.Start();
		}
	}
}
