using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obberel.UI.Helpers
{
    /// <summary>
    /// The error dialog: the message of the error (and of its inner errors) with the details
    /// (types and stack traces) below, to be read or copied.
    /// </summary>
    public class MessageExceptionForm : DevExpress.XtraEditors.XtraForm
    {
        private MessageExceptionForm(Exception exception)
        {
            Text = "Erro";
            Size = new Size(600, 360);
            StartPosition = FormStartPosition.CenterScreen;
            var message = new Label { Dock = DockStyle.Top, Height = 60, Padding = new Padding(8), Text = Messages(exception) };
            var details = new System.Windows.Forms.TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Text = exception.ToString() };
            var ok = new System.Windows.Forms.Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(details);
            Controls.Add(message);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        private static string Messages(Exception exception)
        {
            var text = exception.Message;
            for (var inner = exception.InnerException; inner != null; inner = inner.InnerException)
                if (!text.Contains(inner.Message)) text += Environment.NewLine + inner.Message;
            return text;
        }

        /// <summary>Shows the error modally; a null error shows nothing.</summary>
        public static void Show(Exception exception)
        {
            if (exception == null) return;
            using (var form = new MessageExceptionForm(exception))
                form.ShowDialog();
        }
    }
}
