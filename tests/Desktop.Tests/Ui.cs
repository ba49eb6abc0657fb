using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using TeltaTro.GrandePreview;
using TeltaTro.Windows.Commands;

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
							_app = BehindLicenceCheck.Start();
							// The program's menu items are made by its own helpers, which add them through _menuMgr;
							// BuildMenuAndToolbar sets it on its first line.
							typeof(GrandePreviewApplication).GetField("_menuMgr", Private).SetValue(_app, _app.MenuManager);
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
						done.Set();
					}
				});
				done.Wait();
			}
			if (failure != null)
				throw new AggregateException(failure);
		}

		/// <summary>A menu item made and registered by the program's own MakeNewMenuItem (or MakeNewCheckableMenuItem).</summary>
		public static TeltaTro.Windows.Framework.MenuItem Item(GrandePreviewApplication app, MenuCategoryIndex category, string id, string text, object command)
		{
			string maker = command is TeltaTro.Windows.ICheckableCommand ? "MakeNewCheckableMenuItem" : "MakeNewMenuItem";
			MethodInfo make = typeof(GrandePreviewApplication).GetMethods(Private)
				.First(m => m.Name == maker && m.GetParameters().Length == 5);
			return (TeltaTro.Windows.Framework.MenuItem)make.Invoke(app, new object[] { (int)category, id, text, text, command });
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
