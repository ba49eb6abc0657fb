/*
 * Statement node for opening a table; every option comes through the constructor and all
 * properties are read-only afterward. The file spec, alias and password are kept as expressions,
 * while hide, read-only, interactive and no-index are plain flags. Gen dispatches the node to the
 * target.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for OpenTableCommand.
	/// </summary>
	public class OpenTableCommand: Statement
	{
		private Expression _filespec;
		public Expression Filespec { get { return _filespec; } }

		private Expression _alias;
		public Expression Alias { get { return _alias; } }
		
		private bool _hide;
		public bool Hide { get { return _hide; } }

		private bool _readOnly;
		public bool ReadOnly { get { return _readOnly; } }

		private bool _interactive;
		public bool Interactive { get { return _interactive; } }

		private Expression _password;
		public Expression Password { get { return _password; } }

		private bool _noindex;
		public bool Noindex { get { return _noindex; } }

		public OpenTableCommand(
			Expression filespec,
			Expression alias,
			bool hide,
			bool readOnly,
			bool interactive,
			Expression password,
			bool noindex)
		{
			_filespec = filespec;
			_alias = alias;
			_hide = hide;
			_readOnly = readOnly;
			_interactive = interactive;
			_password = password;
			_noindex = noindex;
		}

		public override void Gen(Target target) { target.Gen(this); }
	}
}
