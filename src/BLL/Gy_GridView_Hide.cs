using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    /// <summary>
    /// The hidden-column dialog: the columns of oGrd that are shown or hidden by this setting, ticked when shown;
    /// OK shows the ticked, hides the others and keeps them as the hidden columns of KeyItem (file
    /// GridSet/&lt;KeyItem&gt;.txt beside the program), which ClsPub.HideGridView applies when the grid is made.
    /// </summary>
    public class Gy_GridView_Hide : Form
    {
        public string KeyItem = "";
        public DataGridView oGrd;
        public CheckedListBox lstCols = new CheckedListBox { Location = new Point(12, 12), Size = new Size(260, 300), CheckOnClick = true };
        public Button cmdOK = new Button { Text = "确定", Location = new Point(116, 322) };
        public Button cmdCancel = new Button { Text = "取消", Location = new Point(197, 322) };

        private int Xt_Col(string sHeader)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sHeader, oGrd);
        }

        public Gy_GridView_Hide()
        {
            Text = "隐藏列设置";
            ClientSize = new Size(284, 356);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new Control[] { lstCols, cmdOK, cmdCancel });
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            Load += (s, e) =>
            {
                string[] hidden = ClsPub.HiddenCols(KeyItem, ClsPub.AppPath);
                foreach (DataGridViewColumn col in oGrd.Columns)
                    if (col.HeaderText != "" && (col.Visible || hidden.Contains(col.HeaderText)))
                        lstCols.Items.Add(col.HeaderText, !hidden.Contains(col.HeaderText));
            };
            cmdOK.Click += (s, e) =>
            {
                Directory.CreateDirectory(Path.Combine(ClsPub.AppPath, "GridSet"));
                File.WriteAllLines(Path.Combine(ClsPub.AppPath, "GridSet", KeyItem + ".txt"),
                    lstCols.Items.Cast<string>().Where((c, i) => !lstCols.GetItemChecked(i)));
                for (int i = 0; i < lstCols.Items.Count; i++)
                    oGrd.Columns[Xt_Col((string)lstCols.Items[i])].Visible = lstCols.GetItemChecked(i);
                Close();
            };
            cmdCancel.Click += (s, e) => Close();
        }
    }
}
