/*
 * Lets the user edit the style of the selected area features of the active layout through one
 * shared dialog. Execute reads the selection, asks the base class for one area style that stands
 * for the whole selection, and shows it in the dialog. Only on OK does it hand the edited style
 * and the dialog's mixed flags back to the base class together with the same selection.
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
    public sealed class SetAreaStyleCommand : SelectionSensitiveStyleCommandBase
    {
        private static SetAreaStyleCommand _instance;

        /// <summary>
        /// Created on first access and returned unchanged afterwards; the private constructor
        /// leaves this getter as the only way to get the command.
        /// </summary>
        public static SetAreaStyleCommand Instance
        {
        	get {
        		if(_instance == null)
        		{
        			_instance = new SetAreaStyleCommand();
        		}
        		return _instance;
        	}
        }
        
        /// <summary>
        /// Built by the first Execute that has a style to show and then kept, so its properties
        /// still hold the previous run's values until they are reset.
        /// </summary>
        AreaStyleDlg _dlg = null;

        private SetAreaStyleCommand()
        {
        	//Enable only when there is one or more areas
        	MinimumAreaCount = 1;
        }

        public override void Execute()
        {
        	IResultSetFeatureCollection fc = null;

            TeltaTro.Layout.Layout layout = GetActiveLayout();
            if(layout != null)
        	    fc = layout.SelectedFeatures;
        	
            // With no active layout or an empty selection the command does nothing.
            if(fc != null && fc.Count > 0)
            {
                AreaStyle areaStyle = GetAggregateAreaStyle(fc, null, 0, 0,
                    out TeltaTro.Styles.StyleAttributes.LineAttributes borderAttributes, out TeltaTro.Styles.StyleAttributes.InteriorAttributes fillAttributes);

        	    // A null aggregate style skips the dialog.
        	    if(areaStyle != null)
        	    {
                    if(_dlg == null) _dlg = new AreaStyleDlg();

                    _dlg.AreaStyle = areaStyle;
                    // Both mixed flags are cleared before each showing because the reused dialog
                    // would otherwise still carry the flags from its last run.
                    _dlg.MixedBorderAttributes = 0;
                    _dlg.MixedFillAttributes = 0;
                    // Cancelling leaves the selection untouched; only OK writes anything back.
                    if(_dlg.ShowDialog() == DialogResult.OK)
                    {
                        SetAggregateAreaStyle(fc, _dlg.AreaStyle, _dlg.MixedBorderAttributes, _dlg.MixedFillAttributes);
                    }
        	    }
            }
        }
    }
}
