/*
 * Lets the user edit the line style of the selected features in the active layout. Execute takes
 * the layout's selection, has the base class build one line style that represents all of it, and
 * shows that style in a dialog kept for the life of the command. If the user confirms, the edited
 * style and the dialog's mixed flags go back to the base class along with the same selection.
 */
using System.Windows.Forms;
using TeltaTro.Addin;
using TeltaTro.Styles;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Windows;
using TeltaTro.Windows;
using TeltaTro.Windows.Dialogs;
using TeltaTro.Windows.Application;

namespace TeltaTro.Windows.Commands
{
    public sealed class SetLineStyleCommand : SelectionSensitiveStyleCommandBase
    {
        private static SetLineStyleCommand _instance;

        /// <summary>
        /// Lazily creates the single instance on first use; later calls return that same object.
        /// </summary>
        public static SetLineStyleCommand Instance
        {
        	get {
        		if(_instance == null)
        		{
        			_instance = new SetLineStyleCommand();
        		}
        		return _instance;
        	}
        }
        
        /// <summary>
        /// Created by the first Execute that reaches the dialog and reused by later ones.
        /// </summary>
        LineStyleDlg _dlg = null;

        private SetLineStyleCommand()
        {
        	//Enable only when there is one or more lines
        	MinimumLineCount = 1;
        }

        public override void Execute()
        {
        	IResultSetFeatureCollection fc = null;

            TeltaTro.Layout.Layout layout = GetActiveLayout();
            if(layout != null)
        	    fc = layout.SelectedFeatures;

            // Missing layout or an empty selection ends the command silently.
            if (fc != null && fc.Count > 0)
            {
            	BaseLineStyle lineStyle = GetAggregateLineStyle(fc, null, 0, out TeltaTro.Styles.StyleAttributes.LineAttributes attributes);
        	    // No dialog is shown when the base class returns no combined style.
        	    if(lineStyle != null)
        	    {
                    if(_dlg == null) _dlg = new LineStyleDlg();

                    _dlg.LineStyle = lineStyle;
                    // Reset on every run because the dialog object survives between runs.
                    _dlg.MixedAttributes = 0;
                    // Any result other than OK discards the edits.
                    if(_dlg.ShowDialog() == DialogResult.OK)
                    {
                        SetAggregateLineStyle(fc, _dlg.LineStyle, _dlg.MixedAttributes);
                    }
        	    }
            }
        }
    }
}
