using System;
using System.Collections.Specialized;
using System.Windows.Forms;

using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Commands
{
	public class ComboBoxCommandController : CommandController
	{
		string							_textPropertyName	=	"Text";
		bool							_applyText			=	true;

		string							_intPropertyName	=	"Index";
		bool							_applyInt			=	false;

		/// <summary>
		/// Constructs an instance of the ComboBoxCommandController class with the parameters specified.
		/// </summary>
		/// <param name="command">The command to associate with this controller.  Must not be null.</param>
		/// <param name="initiatingEventSource">The event source to associate with this controller.</param>
		/// <exception cref="ArgumentNullException">
		/// Thrown if command is null.
		/// </exception>
		public ComboBoxCommandController(ICommand command, object initiatingEventSource) : base(command, initiatingEventSource)
		{
		}

		public string TextPropertyName 
		{
			get 
			{
				return _textPropertyName;
			}
			set 
			{
				_textPropertyName = value;
			}
		}

		public bool ApplyTextToCommand 
		{
			get 
			{
				return _applyText;
			}
			set 
			{
				_applyText = value;
			}
		}

		public string IntPropertyName 
		{
			get 
			{
				return _intPropertyName;
			}
			set 
			{
				_intPropertyName = value;
			}
		}

		public bool ApplyIntToCommand
		{
			get 
			{
				return _applyInt;
			}
			set 
			{
				_applyInt = value;
			}
		}

		public override void Activate()
		{
			ComboBoxMenuItem item = this.InitiatingEventSource as ComboBoxMenuItem;

			if(item != null)
			{
				// The index is the position of CurrentText in StringList, counted from 0, and
				// stays -1 when there is no match; with list A, B, C and text "B" the value is 1.
				if(ApplyIntToCommand && IntPropertyName != null)
				{
					// get the value to apply from the string collection
					int count = -1;
					int idx = -1;
					if (item != null)
					{
						StringCollection strCollection = item.StringList;
						foreach(string str in strCollection)
						{
							count++;
							if(str.Equals(item.CurrentText))
							{
								idx = count;
								break;
							}
						}
					}

					// The property is set only if the command has it; otherwise the value is
					// dropped.
					if (HasIntProperty(Command, IntPropertyName))
					{
						SetIntProperty(Command, IntPropertyName, idx);
					}
				}

				// Text is applied after the index, so a command with both properties gets the
				// index first.
				if(this.ApplyTextToCommand && TextPropertyName != null)
				{
					string		text			=	item.CurrentText;

					if (HasStringProperty(Command, TextPropertyName))
					{
						SetStringProperty(Command, TextPropertyName, text);
					}
				}
			}

			// The base Activate runs the command after its properties have been assigned.
			base.Activate();

		}
	}
}
