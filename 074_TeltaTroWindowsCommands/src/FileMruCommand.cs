using System;
using System.IO;

using TeltaTro.L10N;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Command object used to implement "File > MRU"
	/// </summary>
	public sealed class FileMruCommand : CommandBase
	{
		/// <summary>
		/// Static FileMruCommand object
		/// </summary>
		public static readonly FileMruCommand Instance = new FileMruCommand() ;

		private MruList _mruList ;

		private event EventHandler _listChanged;
		private int _executeIndex = -1;

		private FileMruCommand()
			: base(false, UndoStatus.FullyDisabled)
		{
			// Throws when the "OpenedFiles" list is absent, so Instance cannot be built without
			// it.
			_mruList = CommandUtilities.MruService["OpenedFiles"];

			if (_mruList == null)
				throw new ArgumentNullException();

			_mruList.Changed += new EventHandler(_mruList_Changed);
			SetEnabled(_mruList.Count > 0);
		}

		/// <summary>
		/// The Execute function is called by the Window Menu framework, when calling the
		/// this managed object it try to open the appropriate MRU file
		/// </summary>
		public override void Execute()
		{
			// ExecuteIndex must be set before each Execute; -1 means no entry was chosen.
			if (_executeIndex == -1)
			{
				throw new ArgumentException();
			}

			string fileName = _mruList[_executeIndex];  

			if (!File.Exists(fileName))
			{
				// A missing file is reported and dropped from the list, which raises Changed and
				// rebuilds the menu.
				MessageBox.Show(String.Format(CommandUtilities.Resources.GetString("FileMruCommand.FileNotExist"), fileName));
				// Remove the file from the list
				_mruList.Remove(_executeIndex);
			}
			else
			{
				// Save current directory and restore after opening. Some file types will 
				// have dependent files (.wfs with .img).
				string currentDirectory = Environment.CurrentDirectory;

				try 
				{
					// The working directory is switched to the file's folder so relative dependent
					// files resolve, and restored in finally even if opening throws.
					Environment.CurrentDirectory = Path.GetDirectoryName(fileName);
					FileOpenCommand.Instance.OpenFile(fileName, PreferredView.Automatic, true);
				}
				finally
				{
					Environment.CurrentDirectory = currentDirectory;
				}
			}
		}

		public int ExecuteIndex
		{
			set
			{
				// Valid range is 0 to Count - 1; with an empty list every value throws.
				if (value < 0 || value >= _mruList.Count)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				_executeIndex = value;
			}
		}

		public event EventHandler ListChanged
		{
			add {_listChanged += value;}
			remove {_listChanged -= value;}
		}

		public string[] List
		{
			get
			{
				// Returns a fresh array each read, so callers looping over it rebuild it per
				// access.
				return _mruList.ToArray();
			}
		}

		private void RaiseListChangedEvent()
		{
			if (_listChanged != null)
			{
				_listChanged(this, new EventArgs());
			}
		}

		private void _mruList_Changed(object sender, EventArgs e)
		{
			RaiseListChangedEvent();
			SetEnabled(_mruList.Count > 0);
		}
	}
}
