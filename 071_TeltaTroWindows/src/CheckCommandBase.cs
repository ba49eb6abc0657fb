/*
 * An abstract command with a checked flag, where Execute toggles the flag. Every SetChecked call
 * raises CheckChanged, which CheckableCommandController uses to copy the state onto its menu item
 * or button. The shorter constructors chain down to enabled true and NotUndoable.
 */
using System;
using System.Windows.Forms;

using TeltaTro.Mapping;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Dialogs;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows
{
	/// <summary>
	/// Implements ICheckableCommand
	/// </summary>
	public abstract class CheckCommandBase : CommandBase, ICheckableCommand
	{
		private bool _checked = false;

		public CheckCommandBase()
			: this(false)
		{
		}

		public CheckCommandBase(bool chkd)
			: this(chkd, UndoStatus.NotUndoable)
		{
		}

		public CheckCommandBase(bool chkd, UndoStatus undoStatus)
			: this(chkd, true, undoStatus)
		{
		}

		public CheckCommandBase(bool chkd, bool enabled, UndoStatus undoStatus)
			: base(enabled, undoStatus)
		{
			// This runs inside the constructor, before any handler can subscribe, so no listener
			// sees this first event.
			SetChecked(chkd);
		}

		#region ICheckableCommand Members

		public bool Checked
		{
			get
			{
				return _checked;
			}
		}

		public override void Execute()
		{
			SetChecked(!_checked);
		}

		protected void SetChecked(bool value)
		{
			_checked = value;
			// Unlike CommandBase.SetEnabled, this raises the event even when the value is
			// unchanged.
			if (_checkChanged != null)
				_checkChanged(this, new System.EventArgs());
		}

		private EventHandler	_checkChanged				=	null;
		public event EventHandler CheckChanged
		{
			add
			{
				_checkChanged						+=	value;
			}
			remove
			{
				_checkChanged						-=	value;
			}
		}
		#endregion
	}
}
