/*
 * Checks a text box's entry when Validating fires, which InitializeComponent wires to
 * NumericTextBox_Validating. The checks run in order: blank, parse, zero, negative, then the
 * optional range. They stop at the first failure, which sets IsValid false, raises ControlError
 * and then copies the error text into ErrorMsg. NumValue keeps the last successfully parsed
 * number. e.Cancel is never set, so focus is not held on bad input; callers read IsValid or handle
 * ControlError.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// A text box that validates numeric input.
	/// </summary>
	public class NumericTextBox : System.Windows.Forms.TextBox, IValidator
	{
		#region Constructors
		public NumericTextBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();		
		}
		#endregion
		#region Events
		/// <summary>
		/// Raised before ErrorMsg is updated, so handlers read the text from the event args;
		/// ErrorMsg still holds the previous message at that point.
		/// </summary>
		public event ControlErrorEventHandler ControlError; 
		#endregion

		#region IValidator Implementation

		private string m_ErrMsg = "";
		/// <summary>
		/// Each validation run overwrites this. A successful run sets it true but leaves ErrorMsg
		/// holding the last failure's text.
		/// </summary>
		public bool IsValid
		{
			get { return m_Valid; }
			set { m_Valid = value; }
		}
		private bool m_Valid = true;
		public string ErrorMsg
		{
			get { return m_ErrMsg; }
			set { m_ErrMsg = value; }
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Blank or unparsable input leaves this untouched, so afterwards it still holds the
		/// earlier number.
		/// </summary>
		private double m_NumValue;
		// just a convenience to retrieve text in a double format
		public double NumValue
		{
			get { return m_NumValue; }
		}

		private bool m_AllowNegative = true;
		public bool AllowNegative
		{
			get { return m_AllowNegative; }
			set { m_AllowNegative = value; }
		}
		private bool m_AllowBlank = true;
		public bool AllowBlank
		{
			get { return m_AllowBlank; }
			set { m_AllowBlank = value; }
		}
		private bool m_AllowZero = true;
		public bool AllowZero
		{
			get { return m_AllowZero; }
			set { m_AllowZero = value; }
		}
		/// <summary>
		/// MinValue and MaxValue default to 0, so turning this on without setting them rejects
		/// every number except 0.
		/// </summary>
		private bool m_UseMinMaxRange = false;
		public bool UseMinMaxRange
		{
			get {return m_UseMinMaxRange;}
			set {m_UseMinMaxRange = value;}
		}
				private double m_MinValue;
		public double MinValue
		{
			get {return m_MinValue;}
			set {m_MinValue = value;}
		}
		private double m_MaxValue;
		public double MaxValue
		{
			get {return m_MaxValue;}
			set {m_MaxValue = value;}
		}
		
		#endregion 

		#region Private Vars
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private TeltaTro.Windows.Resources _resources = null;
		private System.ComponentModel.Container components = null;
		#endregion
		#region Clean-up
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Validating += new System.ComponentModel.CancelEventHandler(this.NumericTextBox_Validating);
		}
		#endregion

		private void NumericTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string txt = this.Text;
			ControlErrorEventArgs ee = null;
			// Uses the raw length, so whitespace-only text isn't blank here; it falls through to
			// Double.Parse and fails as non-numeric.
			if (!m_AllowBlank && txt.Length == 0)
			{
				IsValid = false;
				ee = new ControlErrorEventArgs(GetResources().GetString("FieldError.CannotBeBlank"), ControlErrorEventArgs.ControlErrorType.CONTROL_ERROR_BLANK);
				OnControlError(ee);	
				ErrorMsg = ee.ErrorText;
				return;
			}
			try 
			{
				if (txt.Length == 0)
				{
					IsValid = true;
					return;
				}
				// Parses with the current culture. Any exception, not only a format error, becomes
				// a non-numeric error carrying the exception's message.
				m_NumValue = Double.Parse(txt);
				IsValid = true;
			}
			catch (Exception ex)
			{
				IsValid = false;
				ee = new ControlErrorEventArgs(ex.Message, ControlErrorEventArgs.ControlErrorType.CONTROL_ERROR_NON_NUMERIC);
				OnControlError(ee);	
				ErrorMsg = ee.ErrorText;
				return;
			}
			// Zero is tested before sign, and -0 equals 0.0, so "-0" reports the zero error.
			if (!m_AllowZero && m_NumValue == 0.0)
			{
				IsValid = false;
				ee = new ControlErrorEventArgs(GetResources().GetString("FieldError.CannotBeZero"), ControlErrorEventArgs.ControlErrorType.CONTROL_ERROR_ZERO);
				OnControlError(ee);	
				ErrorMsg = ee.ErrorText;
				return;
			}
			if (!m_AllowNegative && m_NumValue < 0.0)
			{
				IsValid = false;
				ee = new ControlErrorEventArgs(GetResources().GetString("FieldError.CannotBeNeg"), ControlErrorEventArgs.ControlErrorType.CONTROL_ERROR_NEGATIVE);
				OnControlError(ee);	
				ErrorMsg = ee.ErrorText;
				return;
			}
			if (m_UseMinMaxRange)
			{
				// Bounds are inclusive: with MinValue 1 and MaxValue 10, 10 passes and 10.5 fails.
				// The message is formatted with both bounds.
				if (m_NumValue < this.MinValue || m_NumValue > this.MaxValue)
				{
					IsValid = false;
					ee = new ControlErrorEventArgs(String.Format(GetResources().GetString("FieldError.OutOfRange"), this.MinValue, this.MaxValue), ControlErrorEventArgs.ControlErrorType.CONTROL_ERROR_OUT_OF_RANGE);
					OnControlError(ee);	
					ErrorMsg = ee.ErrorText;
					return;
				}
			}		
		}
		#region Protected Methods
		protected virtual void OnControlError (ControlErrorEventArgs e)
		{
			if (ControlError != null)
				ControlError(this, e);
		}

		/// <summary>
		/// You need this function because 
		/// _resources is NOT defined (and when you initialized in the Resources declaration
		/// you end up w/ IN error
		/// </summary>
		/// <returns></returns>
		protected TeltaTro.Windows.Resources GetResources()
		{
			// Fetches the shared resources on first use and reuses that reference afterwards.
			if ( _resources == null )
				_resources = TeltaTro.Windows.Resources.GetResources();
			return _resources;
		}
		#endregion
	}
}
