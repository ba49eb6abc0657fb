using System;
using System.Windows.Forms;

using TeltaTro.Windows;
using TeltaTro.Windows.Framework;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.L10N;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Represents the command for showing or hiding the map scale bar.
	/// </summary>
	public sealed class MapScaleBarCommand : CheckCommandBase
	{
		public static readonly MapScaleBarCommand Instance = new MapScaleBarCommand();
		
		/// <summary>
		/// Starts disabled and unchecked; the check state is set from the active view whenever it
		/// changes.
		/// </summary>
		private MapScaleBarCommand() : base(false, false, UndoStatus.Undoable)
		{
			Attach();
		}

        public void Attach()
        {
            WindowManager.ActiveDocumentViewChanged += new EventHandler(ActiveDocumentViewChanged);
        }


		public void Detach()
		{
			WindowManager.ActiveDocumentViewChanged -= new EventHandler(ActiveDocumentViewChanged);
		}


		private ScaleBarAdornmentControl ScaleBarControl
		{
			get
			{
				IMapDocumentView mapDocumentView = WindowManager.ActiveDocumentView as IMapDocumentView;
				if (mapDocumentView != null)
				{
					return mapDocumentView.ScaleBarAdornmentControl;
				}
				return null;
			}
		}

		private void ActiveDocumentViewChanged(object sender, EventArgs e)
		{
			IMapDocumentView mapDocView = WindowManager.ActiveDocumentView as IMapDocumentView;
			if (mapDocView != null)
			{
				SetEnabled(true);
				// Checked means the active map view currently has a scale bar control.
				SetChecked(ScaleBarControl != null);
			}
			else
			{
				SetEnabled(false);
				SetChecked(false);
			}
		}

		public override void Execute()
		{
			IMapDocumentView mapDocView = WindowManager.ActiveDocumentView as IMapDocumentView;
			if (mapDocView != null)
			{
				if (Checked)
				{	
					// The removed control is kept in the undo record so undo can put the same
					// control back; no record is made if nothing was removed.
					ScaleBarAdornmentControl asControl = mapDocView.RemoveScaleBar();
					if (asControl != null)
					{
						SetUndoRecord(new RemoveMapScaleBarCommandUndoRecord(mapDocView, asControl));
					}
				}
				else
				{
					mapDocView.AddScaleBar();
					// The control is read back after AddScaleBar so the undo record holds the
					// instance actually added.
					ScaleBarAdornmentControl asControl = mapDocView.ScaleBarAdornmentControl;
					MapScaleBarCommandUndoRecord mapScaleBarUndoRecord = 
						new TeltaTro.Windows.Commands.AddMapScaleBarCommandUndoRecord(mapDocView, asControl);
					// Stores the map centre and zoom after the add as the view to restore on redo.
					mapScaleBarUndoRecord.AfterView(mapDocView.MapControl.Map.Center, mapDocView.MapControl.Map.Zoom);
					SetUndoRecord(mapScaleBarUndoRecord);
				}
				// Runs only for a map view; the base call toggles the checked state, and the
				// application then puts the undo record on the undo stack.
				base.Execute();
			}
		}

		/// <summary>
		/// Lets other code in this assembly sync the check mark with the view without running the
		/// command.
		/// </summary>
		internal void UpdateChecked(bool chkd)
		{
			this.SetChecked(chkd);
		}

	}//end class

	public class MapScaleBarCommandUndoRecord : MapViewUndoRecord
	{
		private ScaleBarAdornmentControl _adornmentControl;

		/// <summary>
		/// Null when no control was recorded, or when the control's adornment is not a scale bar
		/// adornment.
		/// </summary>
		protected ScaleBarAdornment ScaleBarAdornment
		{
			get
			{
				if (_adornmentControl == null)
				{
					return null;
				}
				return _adornmentControl.Adornment as ScaleBarAdornment;
			}
		}

		protected ScaleBarAdornmentControl ScaleBarAdornmentControl
		{
			get
			{
				return _adornmentControl;
			}
		}

        public MapScaleBarCommandUndoRecord(IMapDocumentView m, ScaleBarAdornmentControl c) : base(m)
		{
			_adornmentControl = c;
		}

        /// <summary>
        /// The text to be displayed to the user to describe what command was undone.		
        /// </summary>
        public override string UndoTip
        {
            get
            {
                return CommandUtilities.Resources.GetString("MapScaleBarCommand.UndoTip");
            }
        }

        /// <summary>
        /// The text to be displayed to the user to describe what command was redone.		
        /// </summary>
        public override string RedoTip
        {
            get
            {
                return CommandUtilities.Resources.GetString("MapScaleBarCommand.RedoTip");
            }
        }

        /// <summary>
        /// Undo last change
        /// </summary>
        public override void Undo()
        {
            base.Undo();
        }

        /// <summary>
        /// Redo change
        /// </summary>
        public override void Redo()
        {
            base.Redo();
        }

	}//end class
}
