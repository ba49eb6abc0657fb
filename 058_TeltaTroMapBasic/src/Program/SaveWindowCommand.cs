/*
 * Statement node for saving a window, where only the window ID is read-only; Gen hands the node to
 * a Target.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for SaveWindowCommand.
	/// </summary>
	public class SaveWindowCommand : Statement
	{   
		private Expression _windowID;
		private Expression _file;
		private Expression _fileType;
		private WidthClause _width;
		private HeightClause _height;

		public Expression WindowID
		{
			get { return _windowID; }
		}
		public Expression File
		{
			get { return _file; }
			set { _file = value; }
		}
		public Expression FileType
		{
			get { return _fileType; }
			set { _fileType = value; }
		}
		public WidthClause Width
		{
			get { return _width; }
			set { _width = value; }
		}
		public HeightClause Height
		{
			get { return _height; }
			set { _height = value; }
		}

		/// <summary>
		/// Only the window ID is required at construction. The file, file type, width and height
		/// start as null and are set afterwards through their setters.
		/// </summary>
		public SaveWindowCommand(Expression windowID)
		{
			_windowID = windowID;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
