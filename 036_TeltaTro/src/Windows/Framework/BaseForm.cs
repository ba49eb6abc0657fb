using System.Windows.Forms;
using System.ComponentModel;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Base class for forms carrying an identifier.
	/// </summary>
    [DesignerCategory("")]
	public abstract class BaseForm : Form
	{
		/// <summary>
		/// Minus one means no identifier has been set yet; SetID accepts any value, including
		/// repeats.
		/// </summary>
		private int _ID = -1;
		[Browsable(false)]
		public int ID{get{return _ID;}}
		public void SetID(int id)
		{
			this._ID = id;
		}	
		protected BaseForm()
		{
		}
	}
}
