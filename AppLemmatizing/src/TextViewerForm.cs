using System.Drawing;
using System.Windows.Forms;

namespace App.Lemmatizing
{
    /// <summary>
    /// MainForm4's Info window: a read-only text.
    /// </summary>
    internal sealed class TextViewerForm : Form
    {
        public TextViewerForm()
        {
            // ReadOnly blocks edits but leaves the text selectable and copyable. Fill docking
            // resizes it with the window.
            var text = new TextBox
            {
                Dock = DockStyle.Fill,
                Multiline = true,
                ReadOnly = true,
                Text = "Load or type a text and lemmatize it; then show its noun phrases, its part-of-speech tags, its named entities or its sentence tree."
            };
            Controls.Add(text);
            ClientSize = new Size(400, 150);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Info";
        }
    }
}
