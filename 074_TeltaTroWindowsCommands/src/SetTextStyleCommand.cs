/*
 * Lets the user edit the font of the selected text features in the active layout. Execute collects
 * the selection, gets one font from the base class that stands for all of it, and shows it in a
 * text style dialog kept between runs. Closing the dialog with OK sends the edited font and the
 * dialog's mixed flags back to the base class for the same selection.
 */
using System.Drawing;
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
    public sealed class SetTextStyleCommand : SelectionSensitiveStyleCommandBase
    {
        private static SetTextStyleCommand _instance;

        /// <summary>
        /// Returns the one instance, creating it the first time it is asked for.
        /// </summary>
        public static SetTextStyleCommand Instance
        {
        	get {
        		if(_instance == null)
        		{
        			_instance = new SetTextStyleCommand();
        		}
        		return _instance;
        	}
        }
        
        /// <summary>
        /// Lazily created inside Execute and reused afterwards, keeping earlier property values.
        /// </summary>
        TextStyleDlg _dlg = null;

        private SetTextStyleCommand()
        {
        	//Enable only when there is one or more texts
        	MinimumTextCount = 1;
        }

        public override void Execute()
        {
        	IResultSetFeatureCollection fc = null;

            TeltaTro.Layout.Layout layout = GetActiveLayout();
            if(layout != null)
        	    fc = layout.SelectedFeatures;

            // Without an active layout or a non-empty selection the command exits.
            if (fc != null && fc.Count > 0)
            {
                TeltaTro.Styles.Font fontStyle = GetAggregateTextStyle(fc, null, 0, out TeltaTro.Styles.StyleAttributes.FontAttributes attributes);

                // Skips the dialog when the base class returns no combined font.
                if(fontStyle != null)
        	    {
                    if(_dlg == null) _dlg = new TextStyleDlg();

                    _dlg.FontStyle = fontStyle;
                    // Reset before showing so flags left from an earlier run are not reused.
                    _dlg.MixedAttributes = 0;
                    // Cancelling leaves the selected text unchanged.
                    if(_dlg.ShowDialog() == DialogResult.OK)
                        SetAggregateTextStyle(fc, _dlg.FontStyle, _dlg.MixedAttributes);
        	    }
            }
        }
    }
}
