/*
 * Describes a window-close statement with one optional window expression and eight flags, each
 * settable after construction. A parser fills in only the parts it finds, and Gen hands the
 * finished node to the Target's CloseWindowCommand overload.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class CloseWindowCommand : Statement
	{
		private Expression _window;
		private bool _interactive;
		private bool _mapBasic;
		private bool _help;
		private bool _statistics;
		private bool _legend;
		private bool _info;
		private bool _ruler;
		private bool _message;

		public Expression Window
		{
			get
			{ 
				return _window;
			}
			set
			{
				_window = value;
			}
		}

		public bool Interactive
		{
			get
			{ 
				return _interactive;
			}
			set
			{
				_interactive = value;
			}
		}

		public bool MapBasic
		{
			get
			{ 
				return _mapBasic;
			}
			set
			{
				_mapBasic = value;
			}
		}

		public bool Help
		{
			get
			{ 
				return _help;
			}
			set
			{
				_help = value;
			}
		}

		public bool Statistics
		{
			get
			{ 
				return _statistics;
			}
			set
			{
				_statistics = value;
			}
		}

		public bool Legend
		{
			get
			{ 
				return _legend;
			}
			set
			{
				_legend = value;
			}
		}

		public bool Info
		{
			get
			{ 
				return _info;
			}
			set
			{
				_info = value;
			}
		}

		public bool Ruler
		{
			get
			{ 
				return _ruler;
			}
			set
			{
				_ruler = value;
			}
		}
		
		public bool Message
		{
			get
			{ 
				return _message;
			}
			set
			{
				_message = value;
			}
		}
		/// <summary>
		/// Fields keep their C# defaults here: Window is null and all eight flags are false.
		/// </summary>
		public CloseWindowCommand()
		{
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
