/*
 * Copies the button, click count, position and wheel delta of an existing mouse event and adds a
 * Handled flag that starts false.
 */
using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Summary description for HandleMouseEventArgs.
	/// </summary>
	public class HandleMouseEventArgs : MouseEventArgs
	{
		private bool _handled = false;

		public HandleMouseEventArgs(MouseEventArgs e)
			: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
		}

		public bool Handled
		{
			get
			{
				return _handled;
			}
			set
			{
				_handled = value;	
			}
		}
	}

}
