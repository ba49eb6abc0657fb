using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.Windows.Tools.Controls;

namespace TeltaTro.Types
{
	/// <summary>
	/// A unified wrapper class for the platform specific version of a Radio Button Control.
	/// </summary>
	class TeltaTroRibbonRadioButton : TeltaTroControl, IRibbonRadioButton
	{
		/// <summary>
		/// The internal reference to the actual platform specific control. 
		/// </summary>
		[NonSerialized]
		internal readonly RibbonRadioButton ActualControl;

		private string _keyGesture;

		/// <summary>
		/// Create an instance of a <see cref="IRibbonRadioButton"/> from the passed the <see cref="RibbonRadioButton"/>.
		/// </summary>
		/// <param name="button"></param>
		public TeltaTroRibbonRadioButton(RibbonRadioButton button)
			: base(button)
		{
			ActualControl = button;
		}

		#region IRibbonRadioButton delegates methods.

		/// <summary>
		/// Gets or sets the Caption property.
		/// </summary>
		/// <value>A string representing the Caption.</value>
		public string Caption { get { return ActualControl.Label; } set { ActualControl.Label = value; } }

		/// <summary>
		/// Gets or sets the GroupName property.
		/// </summary>
		/// <value>A string representing the GroupName.</value>
		public string GroupName { get { return ActualControl.GroupName; } set { ActualControl.GroupName = value; } }

		/// <summary>
		/// Gets or sets the key tip for the ribbon.
		/// </summary>
		/// <value>The key tip.</value>
		public string KeyTip
		{
			get { return Ribbon.GetKeyTip(ActualControl); }
			set
			{
				// The key tip is stored as a Ribbon attached property on the wrapped control, not
				// on this wrapper.
				Ribbon.SetKeyTip(ActualControl, value);
			}
		}

		/// <summary>
		/// Gets or sets the value indicates whether a <see cref="RibbonRadioButton"/> specified is checked.
		/// </summary>
		/// <value>true if checked. Otherwise, false.</value>
		public bool IsChecked { get { return ActualControl.IsChecked.Value; } set { ActualControl.IsChecked = value; } }

		/// <summary>
		/// Gets or sets the KeyGesture property.
		/// </summary>
		/// <value>A string representing the keygesture.</value>
		public string KeyGesture
		{
			get { return _keyGesture; }

			set
			{
				// The gesture is stored only when it attaches, so the getter returns the last
				// gesture that was accepted. A rejected gesture leaves the old value in place.
				if (AttachKeyGestureToCommand(value))
				{
					_keyGesture = value;
				}
			}
		}

		/// <summary>
		/// This refreshes the tooltip only after a successful attach, so the tooltip always matches
		/// the bindings that are actually present.
		/// </summary>
		bool AttachKeyGestureToCommand(string gesture)
		{
			if (AttachKeyGestureToCommand(gesture, ActualControl.Command, ActualControl.InputBindings))
			{
				UpdateTooltip(ActualControl.InputBindings);
				return true;
			}

			return false;
		}

		#endregion

		#region IRibbonRadioButton Members

		/// <summary>
		/// Enumeration for the type of <see cref="IControl"/>
		/// </summary>
		public ControlType ControlType { get { return ControlType.RadioButton; } }

		/// <summary>
		/// The <see cref="ICommand"/> that should be invoked when the control is invoked.
		/// </summary>
		/// <value>A <see cref="ICommand"/>.</value>
		/// <returns>A <see cref="ICommand"/>.</returns>
		public ICommandContract Command
		{
			get { return CommandAdapters.ViewToContractAdapter(ActualControl.Command); }
			set
			{
				try
				{
					//Dispose the existing CommandToControl adapter before it is overwritten.
					if (ActualControl.Command is CommandContractToViewAddInAddInAdapter)
					{
						((CommandContractToViewAddInAddInAdapter)ActualControl.Command).Dispose();
					}
					// Clearing the command before the new one is built means the old adapter is no
					// longer referenced by the control while the replacement is being created.
					ActualControl.Command = null;
				}
				finally
				{
	
					// The finally block runs even if disposing the old adapter throws, so the new
					// command is always installed and the control is never left without one.
					var command = CommandAdapters.ContractToViewAdapter(value);
					if (command is CommandContractToViewAddInAddInAdapter)
					{
						((CommandContractToViewAddInAddInAdapter) command)._target = ActualControl;
					}
	
					ActualControl.Command = command;
					// The key gesture's input binding belongs to the previous command, so it is
					// attached again to the new command. A null gesture is passed through as is.
					AttachKeyGestureToCommand(_keyGesture);
				}
			}
		}

		/// <summary>
		/// A parameter for the command.
		/// </summary>
		public object CommandParameter { get { return ActualControl.CommandParameter; } set { ActualControl.CommandParameter = value; } }

		/// <summary>
		/// Gets the ID of the command that is invoked when the control is invoked.
		/// </summary>
		public int CommandId
		{
			get { return TeltaTroInternal.GetCommandIdFromCommandSource(ActualControl); }
			set
			{
				ICommand command;
				object commandParam;
				// The id saved as the calling id is the one returned by the lookup, not the value
				// passed in.
				int commandId = TeltaTroInternal.GetCommandByControlId(value, out command, out commandParam);
				ActualControl.Command = command;
				ActualControl.CommandParameter = commandParam;
				TeltaTroControlCustomProperties.SetCallingId(ActualControl, commandId);
			}
		}

		/// <summary>
		/// Gets or sets the calling handler type.
		/// </summary>
		/// <value>The calling handler.</value>
		public string CallingHandler
		{
			get
			{
				return TeltaTroInternal.GetHandlerFromCallBackParam(CommandParameter as CallBackHandlerCommandParam);
			}
			set
			{
				// An empty or null handler name leaves the existing command and parameter
				// unchanged rather than clearing them.
				if (string.IsNullOrEmpty(value))
				{
					return;
				}

				// The parameter is set first because the CommandWrapper built on the next line
				// takes it as input.
				CommandParameter = TeltaTroInternal.GetCallbackHandlerCommandParam(value, ControlId, Name, FullName);
			    ActualControl.Command = new CommandWrapper(CommandParameter, ActualControl, CommandWrapper.CmdType.Calling);
				// The new wrapper replaces any earlier command, so the stored gesture has to be
				// attached again.
				AttachKeyGestureToCommand(_keyGesture);
			}
		}
		/// <summary>
		/// Invokes the command associated with the control, if one is specified.
		/// </summary>
		public void ExecuteCommand()
		{
			// A RoutedCommand needs an explicit target so that routing starts at this control.
			// Other commands are run directly with the parameter alone.
			var sourceCommand = ActualControl.Command as RoutedCommand;

			if (sourceCommand != null)
			{
				// Execute runs only when CanExecute allows it, so a disabled command is skipped
				// without any error.
				if (sourceCommand.CanExecute(ActualControl.CommandParameter, ActualControl))
				{
					sourceCommand.Execute(ActualControl.CommandParameter, ActualControl);
				}
			}
			else if (ActualControl.Command != null && ActualControl.Command.CanExecute(ActualControl.CommandParameter))
			{
				ActualControl.Command.Execute(ActualControl.CommandParameter);
			}
		}

		/// <summary>
		/// Gets or sets the horizontal alignment of the control's content.
		/// </summary>
		public HorizontalAlignment HorizontalContentAlignment
		{
			get { return ActualControl.HorizontalContentAlignment; }
			set { ActualControl.HorizontalContentAlignment = value; }
		}

		/// <summary>
		/// Gets or sets the vertical alignment of the control's content.
		/// </summary>
		public VerticalAlignment VerticalContentAlignment
		{
			get { return ActualControl.VerticalContentAlignment; }
			set { ActualControl.VerticalContentAlignment = value; }
		}

		/// <summary>
		/// Gets or sets the small icon of the control.
		/// </summary>
		/// <value>A <see cref="Uri"/> for the image.</value>
		/// <remarks>Setting this property to null raises an <see cref="ArgumentNullException"/>.</remarks>
		public Uri SmallIcon
		{
			get
			{
				ImageSource smallIconImage = ActualControl.SmallIcon;
				// When no image is set, null is returned without calling the conversion.
				return smallIconImage == null ? null : smallIconImage.ToUri();
			}
			set
			{
				// A null icon is rejected instead of clearing the image, so the only way the
				// getter returns null is when no icon was ever set.
				if (value == null)
					throw new ArgumentNullException("value");

				ActualControl.SmallIcon = value.ToImageSource();
			}
		}


		/// <summary>
		/// Gets or sets the Large icon of the control.
		/// </summary>
		/// <value>A <see cref="Uri"/> for the image.</value>
		/// <remarks><b>Note:</b> This property is not supported for this control. Accessing this property will raise NotSupportedException.</remarks>
		public Uri LargeIcon
		{
			// Large icons are not supported for this control type, so both get and set throw.
			get
			{ throw new NotSupportedException(this.ControlType.GetExceptionMessage("LargeIcon")); }
			set
			{ throw new NotSupportedException(this.ControlType.GetExceptionMessage("LargeIcon")); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control is in Large size mode.
		/// </summary>
		/// <value>Always false.</value>
		/// <remarks>Note: Setting this property is not supported for this control and will raise NotSupportedException.</remarks>
		public bool IsLarge
		{
			get { return false; }
			// Only the small size is supported, so the getter always reports false and the setter
			// throws.
			set
			{ throw new NotSupportedException(this.ControlType.GetExceptionMessage("IsLarge")); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control is in Tiny size mode.
		/// </summary>
		/// <value>Always false.</value>
		/// <remarks>Note: Setting this property is not supported for this control and will raise NotSupportedException.</remarks>
		public bool IsExtraSmall
		{
			get { return false; }
			// The extra small size is not supported either, so this property behaves the same way
			// as IsLarge.
			set
			{ throw new NotSupportedException(this.ControlType.GetExceptionMessage("IsExtraSmall")); }
		}

		/// <summary>
		/// Gets or sets left space in the Image and the left border.
		/// </summary>
		public double LeftPadding
		{
			get { return ActualControl.Padding.Left; }
			set
			{
				// Thickness is a struct, so it is copied, changed and assigned back. Setting a
				// field on the property directly would only change a temporary copy. For example,
				// if Padding is (2,2,2,2) and LeftPadding is set to 5, the result is (5,2,2,2).
				var padding = ActualControl.Padding;
				padding.Left = value;
				ActualControl.Padding = padding;
			}
		}

		/// <summary>
		///  Gets or sets top space in the Image and the top border.
		/// </summary>
		public double TopPadding
		{
			get { return ActualControl.Padding.Top; }
			set
			{
				var padding = ActualControl.Padding;
				padding.Top = value;
				ActualControl.Padding = padding;
			}
		}

		/// <summary>
		///  Gets or sets right space in the Image and the right border.
		/// </summary>
		public double RightPadding
		{
			get { return ActualControl.Padding.Right; }
			set
			{
				var padding = ActualControl.Padding;
				padding.Right = value;
				ActualControl.Padding = padding;
			}
		}

		/// <summary>
		///  Gets or sets bottom space in the Image and the bottom border.
		/// </summary>
		public double BottomPadding
		{
			get { return ActualControl.Padding.Bottom; }
			set
			{
				var padding = ActualControl.Padding;
				padding.Bottom = value;
				ActualControl.Padding = padding;
			}
		}

		/// <summary>
		///  Gets or sets border's left thickness.
		/// </summary>
		public double LeftBorderThickness
		{
			get { return ActualControl.BorderThickness.Left; }
			set
			{
				// The same copy, change and assign-back pattern applies here, and the other three
				// sides keep their values.
				var borderThickness = ActualControl.BorderThickness;
				borderThickness.Left = value;
				ActualControl.BorderThickness = borderThickness;
			}
		}

		/// <summary>
		///  Gets or sets border's top thickness.
		/// </summary>
		public double TopBorderThickness
		{
			get { return ActualControl.BorderThickness.Top; }
			set
			{
				var borderThickness = ActualControl.BorderThickness;
				borderThickness.Top = value;
				ActualControl.BorderThickness = borderThickness;
			}
		}

		/// <summary>
		///  Gets or sets border's right thickness.
		/// </summary>
		public double RightBorderThickness
		{
			get { return ActualControl.BorderThickness.Right; }
			set
			{
				var borderThickness = ActualControl.BorderThickness;
				borderThickness.Right = value;
				ActualControl.BorderThickness = borderThickness;
			}
		}

		/// <summary>
		///  Gets or sets border's bottom thickness.
		/// </summary>
		public double BottomBorderThickness
		{
			get { return ActualControl.BorderThickness.Bottom; }
			set
			{
				var borderThickness = ActualControl.BorderThickness;
				borderThickness.Bottom = value;
				ActualControl.BorderThickness = borderThickness;
			}
		}

		#endregion
	}
}
