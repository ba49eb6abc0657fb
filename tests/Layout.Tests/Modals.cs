using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Layout.Tests
{
	/// <summary>
	/// Runs an action that may open modal windows and closes each one it meets, keeping what it showed:
	/// a message box's text, else the window's title. A window of the type keepOpen is left open until
	/// another one was seen (or for five seconds), so it can show its own message boxes first.
	/// </summary>
	internal static class Modals
	{
		public static List<string> Close(Action action, Type keepOpen = null)
		{
			List<string> seen = new List<string>();
			Timer timer = new Timer { Interval = 100 };
			int ticks = 0;
			timer.Tick += delegate
			{
				ticks++;
				foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
				{
					if (!form.Modal || (keepOpen != null && keepOpen.IsInstanceOfType(form) && seen.Count == 0 && ticks < 50))
						continue;
					FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					seen.Add(text != null ? (string)text.GetValue(form) : form.Text);
					form.Close();
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return seen;
		}
	}
}
