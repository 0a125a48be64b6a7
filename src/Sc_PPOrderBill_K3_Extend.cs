/*
 * A small dialog that asks for one date. After it closes, the caller reads dtpHBDate.Value and
 * checks IsOk.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PlanM
{
    /// <summary>The forecast list's 更改 dialog: the new forecast start date; IsOk is 1 when closed with OK.</summary>
    public class Sc_PPOrderBill_K3_Extend : Form
    {
        public int IsOk;
        public DateTimePicker dtpHBDate = new DateTimePicker { Location = new Point(100, 20), Width = 150 };
        public Button cmdOK = new Button { Text = "确定", Location = new Point(94, 64) };
        public Button cmdCancel = new Button { Text = "取消", Location = new Point(175, 64) };

        public Sc_PPOrderBill_K3_Extend()
        {
            Text = "更改预测开始日期";
            ClientSize = new Size(270, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new Control[] { new Label { Text = "预测开始日期", Location = new Point(12, 24), AutoSize = true },
                dtpHBDate, cmdOK, cmdCancel });
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            // IsOk is reset each time the form is shown, so a reused instance that was confirmed
            // earlier and later cancelled reads 0, not a stale 1.
            VisibleChanged += (s, e) => { if (Visible) IsOk = 0; };
            // IsOk is set before Close so the caller sees 1. Cancel, Escape and the close box all
            // leave it at 0.
            cmdOK.Click += (s, e) => { IsOk = 1; Close(); };
            cmdCancel.Click += (s, e) => Close();
        }
    }
}
