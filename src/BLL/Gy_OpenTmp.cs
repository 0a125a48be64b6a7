/*
 * Modal dialog listing the .grf print templates in Report/<sBillName> beside the program. The
 * caller sets sBillName and sBillModel before showing it, then reads OKTag and sOpenTmp after it
 * closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    /// <summary>
    /// The print-template picker: lists the templates of bill sBillName (folder Report/&lt;sBillName&gt;/ beside the
    /// program); on OK, OKTag is OK and sOpenTmp the chosen template's path.
    /// </summary>
    public class Gy_OpenTmp : Form
    {
        public string sBillName = "";
        public string sBillModel = "";
        public string sOpenTmp = "";
        /// <summary>
        /// Stays Cancel unless OK is pressed with a template selected, so closing the window or
        /// pressing 取消 reads as a cancel.
        /// </summary>
        public ClsPub.Enum_OKTag OKTag = ClsPub.Enum_OKTag.Cancel;
        public ListBox lstTmp = new ListBox { Location = new Point(12, 12), Size = new Size(300, 200) };
        public Button cmdOK = new Button { Text = "确定", Location = new Point(156, 222) };
        public Button cmdCancel = new Button { Text = "取消", Location = new Point(237, 222) };

        public Gy_OpenTmp()
        {
            ClientSize = new Size(324, 256);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new Control[] { lstTmp, cmdOK, cmdCancel });
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            Load += (s, e) =>
            {
                Text = "选择打印模板 - " + sBillModel;
                string dir = Path.Combine(ClsPub.AppPath, "Report", sBillName);
                // A missing folder leaves the list empty instead of failing.
                if (Directory.Exists(dir))
                    foreach (string f in Directory.GetFiles(dir, "*.grf"))
                        lstTmp.Items.Add(Path.GetFileName(f));
                // The first template is preselected, so Enter (the AcceptButton) chooses it at
                // once.
                if (lstTmp.Items.Count > 0)
                    lstTmp.SelectedIndex = 0;
            };
            cmdOK.Click += (s, e) =>
            {
                // With nothing listed or selected, OK does nothing and the dialog stays open.
                if (lstTmp.SelectedItem == null)
                    return;
                // The full path is rebuilt from the same folder and the file name shown in the
                // list.
                sOpenTmp = Path.Combine(ClsPub.AppPath, "Report", sBillName, lstTmp.SelectedItem.ToString());
                OKTag = ClsPub.Enum_OKTag.OK;
                Close();
            };
            cmdCancel.Click += (s, e) => Close();
        }
    }
}
