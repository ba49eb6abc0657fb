/*
 * Lets the user change the symbol style of the selected point features in the active layout.
 * Execute gets the selection, asks the base class for one point style covering it, and opens a
 * symbol dialog that the command keeps between runs. When the dialog closes with OK, the edited
 * symbol style and the dialog's mixed flags are passed back to the base class with that selection.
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
    public sealed class SetPointStyleCommand : SelectionSensitiveStyleCommandBase
    {
        private static SetPointStyleCommand _instance;

        /// <summary>
        /// First access builds the instance; every later access returns it.
        /// </summary>
        public static SetPointStyleCommand Instance
        {
        	get {
        		if(_instance == null)
        		{
        			_instance = new SetPointStyleCommand();
        		}
        		return _instance;
        	}
        }
        
        /// <summary>
        /// Kept across runs once created, so fields set on it persist between calls to Execute.
        /// </summary>
        SymbolStyleDlg _dlg = null;

        private SetPointStyleCommand()
        {
        	//Enable only when there is one or more points
        	MinimumPointCount = 1;
        }

        public override void Execute()
        {
        	IResultSetFeatureCollection fc = null;

            TeltaTro.Layout.Layout layout = GetActiveLayout();
            if(layout != null)
        	    fc = layout.SelectedFeatures;

            // Nothing happens when there is no active layout or nothing is selected.
            if (fc != null && fc.Count > 0)
            {
                BasePointStyle symbolStyle = GetAggregatePointStyle(fc, null, 0, out TeltaTro.Styles.StyleAttributes.PointAttributes attributes);
                // A null combined style means there is nothing to edit, so the dialog stays
                // closed.
                if(symbolStyle != null)
        	    {
                    if(_dlg == null) _dlg = new SymbolStyleDlg();

                    _dlg.SymbolStyle = symbolStyle;
                    // Cleared each time since the dialog is reused from earlier runs.
                    _dlg.MixedAttributes = 0;
                    // Only OK applies the dialog's values to the selection.
                    if(_dlg.ShowDialog() == DialogResult.OK)
                    {
                        SetAggregatePointStyle(fc, _dlg.SymbolStyle, _dlg.MixedAttributes);
                    }
        	    }
            }
        }
    }
}
