namespace TeltaTro.Types
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Mimics a file object for python output streaming to the diagnostics window
    /// </summary>
    public class MessageOutput
    {
        /// <summary>
        /// The last text written becomes the prompt for the next readline, so a prompt printed
        /// before reading input shows up in the dialog.
        /// </summary>
        string _last;

        /// <summary>
        /// Must be assigned before write is called, or write throws.
        /// </summary>
        internal static ITeltaTroPro Pro
        {
            get;
            set;
        }

        /// <summary>
        /// Required method for an output stream
        /// </summary>
        /// <param name="s">Message to write out</param>
        public void write(string s)
        {
            _last = s;
            if (!string.IsNullOrWhiteSpace(s))
            {
                // Double quotes are doubled so the text stays one string literal in the print
                // command: say "hi" becomes print "say ""hi""". Whitespace-only writes, including
                // bare newlines, are skipped.
                var print = s.Replace("\"", "\"\"");
                Pro.RunMapBasicCommand("print \"" + print + "\"", false);
            }
        }

        /// <summary>
        /// Required method for an output stream
        /// </summary>
        /// <param name="str">Array of messages to write out</param>
        public void writelines(string[] str)
        {
            foreach (var s in str)
            {
                this.write(s);
            }
        }

        /// <summary>
        /// Required method for an output stream
        /// </summary>
        public void flush()
        {
        }

        /// <summary>
        /// Required method for an output stream
        /// </summary>
        public void close()
        {
        }



        /// <summary>
        /// Required method for an input stream
        /// </summary>
        /// <param name="size">Required: The size, in bytes, of the line to read</param>
        public string readline(int size = 0)
        {
            // size is ignored. On cancel or failure an empty line is returned rather than an empty
            // string, which Python treats as end of input.
            var value = "";
            if (InputQuery(Properties.Resources.Python_Input_Caption, _last, ref value))
                return value;

            return "\n";
        }

        /// <summary>
        /// Displays a pop up window for user input for sys.stdin.readline calls
        /// </summary>
        /// <param name="caption">Caption of pop up window</param>
        /// <param name="prompt">Prompt in pop up window</param>
        /// <param name="value">Initial value and template for returned value</param>
        /// <param name="helpText">Optional help text in hover tooltip for input field</param>
        /// <returns></returns>
        public static bool InputQuery(string caption, string prompt, ref string value, string helpText = null)
        {
            try
            {
                var form = new Form();
                form.AutoScaleMode = AutoScaleMode.Font;
                var baseSize = form.CurrentAutoScaleDimensions;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.Text = caption;
                // Sizes use dialog units: a quarter of the base width horizontally and an eighth
                // of the base height vertically. With a 6 x 13 base, 180 x 63 gives 270 x 102.
                form.ClientSize = new Size(MulDiv(180, (int)baseSize.Width, 4), MulDiv(63, (int)baseSize.Height, 8));
                form.StartPosition = FormStartPosition.CenterScreen;
                var label = new Label();
                label.Parent = form;
                label.AutoSize = true;
                label.Left = MulDiv(8, (int)baseSize.Width, 4);
                label.Top = MulDiv(8, (int)baseSize.Height, 8);
                label.Text = prompt;
                var textBox = new TextBox();
                textBox.Parent = form;
                textBox.Left = label.Left;
                textBox.Top = MulDiv(19, (int)baseSize.Height, 8);
                textBox.Width = MulDiv(164, (int)baseSize.Width, 4);
                textBox.Text = value;
                textBox.SelectAll();
                var tooltip = new ToolTip();
                if (!string.IsNullOrWhiteSpace(helpText))
                    tooltip.SetToolTip(textBox, helpText);
                var yPos = MulDiv(41, (int)baseSize.Height, 8);
                var buttonSize = new Size(MulDiv(50, (int)baseSize.Width, 4), MulDiv(14, (int)baseSize.Height, 8));
                var okButton = new Button();
                okButton.Parent = form;
                okButton.Text = "OK";
                okButton.DialogResult = DialogResult.OK;
                form.AcceptButton = okButton;
                okButton.Location = new Point(MulDiv(38, (int)baseSize.Width, 4), yPos);
                okButton.Size = buttonSize;
                var cancelButton = new Button();
                cancelButton.Parent = form;
                cancelButton.Text = "Cancel";
                cancelButton.DialogResult = DialogResult.Cancel;
                form.CancelButton = cancelButton;
                cancelButton.Location = new Point(MulDiv(92, (int)baseSize.Width, 4), yPos);
                cancelButton.Size = buttonSize;
                // On cancel, value keeps its initial text and false is returned.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    value = textBox.Text;
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        static int MulDiv(int nNumber, int nNumerator, int nDenominator)
        {
            // Computed in float and rounded: MulDiv(63, 13, 8) = 102.375, which rounds to 102.
            return (int)Math.Round(((float)nNumber * (float)nNumerator / (float)nDenominator));
        }
    }
}
