using System;

using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// This command synchs a command and a MenuItem's or a ToolBarButton's Has... property.
	/// </summary>
	public class CheckableCommandController : CommandController
	{
		#region Fields
	
		private string					_checkedPropertyName	=	null;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructs an instance of the CheckableCommandController class with the parameters specified.
		/// </summary>
		/// <param name="command">The command to associate with this controller.  Must not be null.</param>
		/// <param name="initiatingEventSource">The event source to associate with this controller.</param>
		/// <exception cref="ArgumentNullException">
		/// Thrown if command is null.
		/// </exception>
		public CheckableCommandController(ICheckableCommand command, object initiatingEventSource)
			: this(command, initiatingEventSource, "Checked")
		{
		}

		/// <summary>
		/// Constructs an instance of the CheckableCommandController class with the parameters specified.
		/// </summary>
		/// <param name="command">The command to associate with this controller.  Must not be null.</param>
		/// <param name="initiatingEventSource">The event source to associate with this controller.</param>
		/// <param name="checkedPropertyName">The boolean property to synch with Command.Checked. Must not be null.
		/// Must represent a logically settable property (i.e. not ReadOnly) on object initiatingEventSource.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// Thrown if command is null.
		/// </exception>
		public CheckableCommandController(ICheckableCommand command, object initiatingEventSource, string checkedPropertyName) : base(command, initiatingEventSource)
		{
			if(checkedPropertyName == null || checkedPropertyName == "")
				checkedPropertyName = "Checked";
			_checkedPropertyName = checkedPropertyName;
			Refresh();
		}
		#endregion

		#region Properties

		public bool CheckableCommandChecked 
		{
			get 
			{
				return CheckableCommand.Checked;
			}
		}

		protected bool InitiatingEventSourceChecked 
		{
			get 
			{
				return GetBoolProperty(InitiatingEventSource, CheckedPropertyName);
			}
		}

		public string CheckedPropertyName 
		{
			get 
			{
				return _checkedPropertyName;
			}
		}

		private ICheckableCommand CheckableCommand 
		{
			get 
			{
				return Command as ICheckableCommand;
			}		
		}
		
		#endregion Properties

		#region Overrides

		public override void Start()
		{
			// Subscribe to check changes
			this.CheckableCommand.CheckChanged += new EventHandler(HandleCheckedChanged);

			// Call the base class's start method after our subscription updates.
			base.Start();
		}
	
		public override void Stop()
		{
			// Unsubscribe from the check changed.
			CheckableCommand.CheckChanged -= new EventHandler(HandleCheckedChanged);

			// Call the base class's stop method after our subscription updates.
			base.Stop();
		}

		public override void Refresh()
		{
			// The source is written only when it differs, so Refresh does not set the property
			// again needlessly. The base constructor refreshes before the name is stored.
			if (CheckedPropertyName != null && InitiatingEventSourceChecked != CheckableCommand.Checked)
				SetBoolProperty(InitiatingEventSource, CheckedPropertyName, CheckableCommand.Checked);
			base.Refresh();
		}

		private void HandleCheckedChanged(object sender, EventArgs e)
		{
			// Each check change on the command is pushed to the event source through Refresh.
			Refresh();
		}

		#endregion Overrides
	}
}
