using System;
using System.Drawing;
using System.Windows.Forms;

namespace PlanM
{
    /// <summary>
    /// 挂起 of a running production task (opened by the production-line board): shows the task number and split
    /// number it was handed; OK records the pause of task HSourceInterID (DAL.ClsSc_WorkStopBill), which the
    /// board's 开工 later closes.
    /// </summary>
    public class Sc_MESHang : Form
    {
        public long HSourceInterID;
        public TextBox txtHICMOBillNo = new TextBox { ReadOnly = true, Location = new Point(90, 14), Width = 200 };
        public TextBox txtHSplitNO = new TextBox { ReadOnly = true, Location = new Point(90, 44), Width = 200 };
        public Button cmdOK = new Button { Text = "确定", Location = new Point(134, 80) };
        public Button cmdCancel = new Button { Text = "取消", Location = new Point(215, 80) };

        public Sc_MESHang()
        {
            Text = "任务挂起";
            ClientSize = new Size(304, 116);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new Control[] {
                new Label { Text = "任务单号", Location = new Point(12, 17), AutoSize = true }, txtHICMOBillNo,
                new Label { Text = "拆分号", Location = new Point(12, 47), AutoSize = true }, txtHSplitNO, cmdOK, cmdCancel });
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            cmdOK.Click += cmdOK_Click;
            cmdCancel.Click += (s, e) => Close();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            string sReturn = "";
            if (!new DAL.ClsSc_WorkStopBill().AddBill(HSourceInterID, txtHICMOBillNo.Text, txtHSplitNO.Text, ref sReturn))
            {
                MessageBox.Show("挂起失败！原因：" + sReturn, "提示");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
