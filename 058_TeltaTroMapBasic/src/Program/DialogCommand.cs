/*
 * Describes one dialog statement: optional position, size, handler and title expressions, each
 * null until set, plus a list of controls kept in the order they were added. Callers fill it
 * through the setters and AddControl, and Gen hands the whole statement to the target.
 */
using System.Collections;
namespace TeltaTro.MapBasic.Program
{
	public class DialogCommand : Statement
	{
		private Expression _x = null; 
		private Expression _y = null; 
		private Expression _width = null; 
		private Expression _height = null;
		private Expression _handler = null; 
		private Expression _title = null; 
		private ArrayList _controls = new ArrayList(); 
		public Expression X 
		{ 
			get { return _x;}
			set { _x  = value; }
		}

		public Expression Y 
		{ 
			get { return _y;}
			set { _y  = value; }
		}

		public Expression Width 
		{ 
			get { return _width;}
			set { _width = value; }
		}

		public Expression Height 
		{ 
			get { return _height;}
			set { _height = value; }
		}

		public Expression Handler
		{ 
			get { return _handler;}
			set { _handler = value; }
		}

		public Expression Title
		{ 
			get { return _title;}
			set { _title = value; }
		}

		/// <summary>
		/// Returns the live list rather than a copy, so additions made through AddControl show up
		/// here.
		/// </summary>
		public ArrayList Controls
		{ 
			get { return _controls; }
		}
		public DialogCommand()
		{
		}
		public void AddControl(Control control)
		{
			_controls.Add(control);
		}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
