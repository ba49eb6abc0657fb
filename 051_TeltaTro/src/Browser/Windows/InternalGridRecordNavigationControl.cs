/*
 * Gives typed access to the grid panes held by the base splitter control by reading its non-public
 * splitter fields through reflection.
 */
using Syncfusion.Windows.Forms.Grid;
using WinForms = System.Windows.Forms;
using System.Reflection;

namespace TeltaTro.Browser.Windows
{
	internal class InternalGridRecordNavigationControl : GridRecordNavigationControl
	{
		public InternalGridControl GetControl(int row, int column)
		{
			BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField;
			// Reads the private splitterInfo field, then its splitterPanes array; the as cast
			// returns null for a pane that is not an InternalGridControl.
			object splitterInfo = typeof(Syncfusion.Windows.Forms.SplitterControl).InvokeMember("splitterInfo", flags, null,this,null);
			WinForms.Control[,] panes = splitterInfo.GetType().InvokeMember("splitterPanes", flags, null, splitterInfo,null ) as WinForms.Control[,];
			return panes[row,column] as InternalGridControl;
		}

		public InternalGridControl MainControl
		{
			get
			{
				return GetControl(0,0);
			}
		}
	}


}
