/*
 * Sets WinForms control properties from any thread: each public setter wraps its assignment in a
 * delegate and hands it to Run, which marshals it to the control's UI thread when needed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SolutionPlatform.Window.Forms
{
    /// <summary>
    /// 跨线程设置控件属性：监听线程调用时转到控件所在线程执行。
    /// </summary>
    public class Methods
    {
        private void Run(Control control, MethodInvoker method)
        {
            // InvokeRequired is true when called off the thread that created the control's handle;
            // Invoke then blocks until the UI thread runs the delegate.
            if (control.InvokeRequired)
            {
                control.Invoke(method);
            }
            else
            {
                method();
            }
        }

        public void SetButtonText(Button button, string text)
        {
            Run(button, delegate { button.Text = text; });
        }

        public void SetButtonTag(Button button, int tag)
        {
            Run(button, delegate { button.Tag = tag; });
        }

        public void SetButtonEnabled(Button button, bool enabled)
        {
            Run(button, delegate { button.Enabled = enabled; });
        }

        public void SetControlEnabled(Control control, bool enabled)
        {
            Run(control, delegate { control.Enabled = enabled; });
        }

        public void SetStatusStripLabelText(StatusStrip statusStrip, ToolStripStatusLabel label, string text)
        {
            // ToolStripStatusLabel is not a Control, so the owning StatusStrip decides the
            // marshaling thread.
            Run(statusStrip, delegate { label.Text = text; });
        }

        public void SetStatusStripLabelColor(StatusStrip statusStrip, ToolStripStatusLabel label, Color backColor, Color foreColor)
        {
            Run(statusStrip, delegate
            {
                label.BackColor = backColor;
                label.ForeColor = foreColor;
            });
        }

        public void SetRichTextBoxText(RichTextBox richTextBox, string text, Color color)
        {
            Run(richTextBox, delegate
            {
                // Replaces the whole text rather than appending, and the colour applies to all of
                // it.
                richTextBox.Text = text;
                richTextBox.ForeColor = color;
            });
        }
    }
}
