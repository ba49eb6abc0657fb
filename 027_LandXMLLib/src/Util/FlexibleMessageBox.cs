using System.Drawing;
using System.Windows.Forms;

namespace LandXmlLib.Util
{
    /// <summary>
    /// Message box for long texts such as a list of schema validation messages: a sizable dialog
    /// with the text in a scrolling read-only box and an OK button.
    /// </summary>
    public static class FlexibleMessageBox
    {
        public static DialogResult Show(string text, string caption)
        {
            using (var form = new Form())
            using (var textBox = new TextBox())
            using (var ok = new Button())
            {
                form.Text = caption;
                form.ClientSize = new Size(600, 400);
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;

                textBox.Multiline = true;
                textBox.ReadOnly = true;
                textBox.ScrollBars = ScrollBars.Both;
                textBox.WordWrap = false;
                textBox.Dock = DockStyle.Fill;
                textBox.Text = text;

                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.Dock = DockStyle.Bottom;

                form.Controls.Add(textBox);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                return form.ShowDialog();
            }
        }
    }
}
