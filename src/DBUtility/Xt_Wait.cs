/*
 * A small borderless window, centred on the screen and left out of the taskbar, that shows one
 * waiting message.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DBUtility
{
    /// <summary>The "please wait" window shown while a long query runs.</summary>
    public class Xt_Wait : Form
    {
        public Xt_Wait()
        {
            Text = "";
            ClientSize = new Size(260, 60);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            // The label sizes itself to its text, placed at (60, 22).
            Controls.Add(new Label { Text = "正在查询，请稍候……", AutoSize = true, Location = new Point(60, 22) });
        }
    }
}
