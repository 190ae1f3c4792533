/*
 * Appends colored lines to a RichTextBox: DebugTxt in gray, DebugTxtErr in red, and DebugTxtDone
 * in green after an extra line break.
 */
using System.Drawing;
using System.Windows.Forms;


namespace MyDebug
{
    public class PrintDebug
    {
        private RichTextBox _OutBox = null;
        public PrintDebug(RichTextBox OutBox)
        {
            _OutBox = OutBox;
        }

        public void DebugTxt(string S)
        {
            // Invoke runs the append on the box's UI thread and waits, so other threads can log.
            // The color is set before AppendText so the new text takes it.
            this._OutBox.Invoke((MethodInvoker)delegate
            {
                this._OutBox.SelectionColor = Color.Gainsboro;
                this._OutBox.AppendText(S + "\r\n");
            });
        }

        public void DebugTxtErr(string S)
        {
            this._OutBox.Invoke((MethodInvoker)delegate
            {
                this._OutBox.SelectionColor = Color.Red;
                this._OutBox.AppendText(S + "\r\n");
            });
        }

        public void DebugTxtDone(string S)
        {
            this._OutBox.Invoke((MethodInvoker)delegate
            {
                this._OutBox.SelectionColor = Color.LightGreen;
                this._OutBox.AppendText("\n" + S + "\r\n");
            });
        }
    }
}
