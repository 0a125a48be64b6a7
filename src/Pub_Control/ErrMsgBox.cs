/*
 * A fixed-size dialog with a read-only, vertically scrolling text box and one button. The caller
 * fills txtHErrMsg before showing it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Pub_Control
{
    /// <summary>The list of rejected rows of an import (txtHErrMsg, one problem a line), closed with 确定.</summary>
    public class ErrMsgBox : Form
    {
        public TextBox txtHErrMsg = new TextBox { Location = new Point(12, 12), Size = new Size(460, 300), Multiline = true,
            ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        /// <summary>
        /// Because the button's DialogResult is OK, a click closes the dialog when it is shown
        /// modally, with no handler needed.
        /// </summary>
        public Button cmdOK = new Button { Text = "确定", Location = new Point(397, 322), DialogResult = DialogResult.OK };

        public ErrMsgBox()
        {
            Text = "错误信息";
            ClientSize = new Size(484, 356);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new Control[] { txtHErrMsg, cmdOK });
            // With AcceptButton set, pressing Enter acts as a click on 确定.
            AcceptButton = cmdOK;
        }
    }
}
