using System;
using System.Windows.Forms;

using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Controller to enable or disable the event source based on the command's Enabled property, and execute
	/// the command when the event source is activated.
	/// </summary>
	public class CommandController : ClickController
	{
		#region Fields

		private ICommand _command;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructs an instance of the CommandController class with the parameters specified.
		/// </summary>
		/// <param name="command">The command to associate with this controller.  Must not be null.</param>
		/// <param name="initiatingEventSource">The event source to associate with this controller.</param>
		/// <exception cref="ArgumentNullException">
		/// Thrown if command is null.
		/// </exception>
		public CommandController(ICommand command, object initiatingEventSource) : base(initiatingEventSource)
		{
			if (command == null) 
				throw new ArgumentNullException("command");

			_command = command;

			// The current state is copied now because EnabledChanged is only listened to after
			// Start.
			Enabled = command.Enabled;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the command for the controller to work with.
		/// </summary>
		public virtual ICommand Command 
		{
			get 
			{
				return _command;
			}
		}

		#endregion

		#region Overrides

		/// <summary>
		/// <seealso cref="TeltaTro.Windows.Framework.Controller.Start"/>
		/// </summary>
		public override void Start()
		{
			// Until Start is called, Enabled changes on the command do not reach the event source.
			Command.EnabledChanged += new EventHandler(HandleEnabledChanged);	

			base.Start();
		}

		/// <summary>
		/// <seealso cref="TeltaTro.Windows.Framework.Controller.Stop"/>
		/// </summary>
		public override void Stop()
		{
			// Removal works with a new delegate because delegates compare by target and method.
			Command.EnabledChanged -= new EventHandler(HandleEnabledChanged);
			
			base.Stop();
		}

		/// <summary>
		/// Occurs when the event source is activated.
		/// </summary>
		public override void Activate()
		{
			 // The command runs before the base Activate, so any base handling sees its result.
			 Command.Execute();

			base.Activate();
		}

		#endregion Overrides

		/// <summary>
		/// Occurs when the command's Enabled property changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleEnabledChanged(object sender, EventArgs e)
		{
			Enabled = Command.Enabled;
		}

		public override IUndoRecord UndoRecord
		{
			// The undo data comes from the command so the undo machinery reads it from the same
			// place.
			get { return Command.UndoRecord; }
		}

		public override UndoStatus UndoStatus
		{
			get { return Command.UndoStatus; }
		}

	}
}
