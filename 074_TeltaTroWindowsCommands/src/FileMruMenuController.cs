/*
 * Keeps a sub menu of list items in step with the MRU command and sends a chosen entry back to it.
 * Start subscribes to the command's events and the menu click, then runs both handlers once so the
 * menu matches before any event fires; Stop unsubscribes. A click stores the index and initiates;
 * Activate executes the command for that index and clears it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Keeps the File MRU sub menu in step with the MRU command.
	/// </summary>
	public class FileMruMenuController : TeltaTro.Windows.Framework.Controller
	{
		/// <summary>
		/// Shortens a path, inserting an ellipsis, so it fits cchMax characters including the
		/// terminating null.
		/// </summary>
		[DllImport("shlwapi.dll", CharSet=CharSet.Auto)]
		private static extern bool PathCompactPathEx([Out]StringBuilder pszOut, string szPath, int cchMax, int dwFlags);

		private FileMruCommand _fileMruCommand;
		private SubMenuListItem _subMenuListItem;
		
		private int _maxItems = 10;
		/// <summary>
		/// -1 means no pending click; Activate throws on it and resets to it after each run.
		/// </summary>
		private int _clickedIndex = -1;
		private int _maxPathLength = 60;

		public FileMruMenuController(FileMruCommand fileMruCommand, SubMenuListItem subMenuListItem) : base(fileMruCommand.UndoStatus)
		{
			_fileMruCommand = fileMruCommand;
			_subMenuListItem = subMenuListItem;
		}

		public override void Start()
		{
			_fileMruCommand.EnabledChanged += new EventHandler(_fileMruCommand_EnabledChanged);
			_fileMruCommand.ListChanged += new EventHandler(_fileMruCommand_ListChanged);
			_subMenuListItem.Click += new ListItemClickedEventHandler(_subMenuListItem_Click);

			_fileMruCommand_ListChanged(_fileMruCommand, EventArgs.Empty);
			_fileMruCommand_EnabledChanged(_fileMruCommand, EventArgs.Empty);

			base.Start();
		}

		public override void Stop()
		{
			_fileMruCommand.EnabledChanged -= new EventHandler(_fileMruCommand_EnabledChanged);
			_fileMruCommand.ListChanged -= new EventHandler(_fileMruCommand_ListChanged);
			_subMenuListItem.Click -= new ListItemClickedEventHandler(_subMenuListItem_Click);

			base.Stop();
		}

		public override void Activate()
		{
			if (_clickedIndex == -1)
			{
				throw new ArgumentOutOfRangeException("_clickedIndex");
			}

			_fileMruCommand.ExecuteIndex = _clickedIndex;
			_fileMruCommand.Execute();

			_clickedIndex = -1;
			base.Activate();
		}

		private void _fileMruCommand_EnabledChanged(object sender, EventArgs e)
		{
			_subMenuListItem.Enabled = _fileMruCommand.Enabled;
		}

		private void _fileMruCommand_ListChanged(object sender, EventArgs e)
		{
			_subMenuListItem.ListItems.Clear();

			StringBuilder sb = new StringBuilder(_maxPathLength + 1);

			// The buffer of 61 holds at most 60 characters plus the null; only the first ten
			// entries appear, so 14 files give 10 items.
			for (int i = 0; i < _fileMruCommand.List.Length && i < _maxItems; i++)
			{
				PathCompactPathEx(sb, _fileMruCommand.List[i], _maxPathLength + 1, 0);
				_subMenuListItem.ListItems.Add(sb.ToString());
			}
		}

		private void _subMenuListItem_Click(object sender, ListItemClickedEventArgs e)
		{
			_clickedIndex = e.ItemIndex;
			OnInitiate();
		}
	}
}
