/*
 * Undoes the last action through the application object and tracks its undo stack to decide when
 * it is enabled.
 */
using System;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;
using ApplicationWindows=TeltaTro.Windows.Application.Application ;

namespace TeltaTro.Windows.Commands
{
	public sealed class UndoCommand : CommandBase
	{	
		/// <summary>
		/// Field initializers run before the constructor body, so _app is set when the constructor
		/// calls Attach.
		/// </summary>
		private ApplicationWindows _app=ApplicationWindows.GetApplication() as ApplicationWindows;

		public static readonly UndoCommand Instance = new UndoCommand() ;

		private UndoCommand()
			: base(false, UndoStatus.FullyDisabled)
		{
			Attach() ;
		}

		public void Attach()
		{
			_app.UndoStackChanged+=new UndoStackChangedHandler(HandleUndoStackChanged);
		}
		
		public void Detach()
		{
			_app.UndoStackChanged-=new UndoStackChangedHandler(HandleUndoStackChanged);    
		}
		private void HandleUndoStackChanged(Object o, UndoStackChangedEventArgs e)
		{
			// Enabled copies UndoEnabled after each stack change.
			SetEnabled(_app.UndoEnabled);
		}
		
		public override void Execute()
		{
			_app.Undo();
		}
	}
}
