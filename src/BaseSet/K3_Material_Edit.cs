/*
 * Small form that edits one row of K3_Material. The unit is picked through ClsK3_Unit_View, and
 * its id is kept in txtHUnitID.Tag. 保存 updates the row with the typed code or, when none matched,
 * inserts a new one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAL;
using Pub_Class;
using SQLHelper;

namespace BaseSet
{
    /// <summary>
    /// The K3 item editor the BOM editor opens (物料): an item's code, name, model, unit, drawing number and
    /// property; 保存 adds the item, or changes the one of that code.
    /// </summary>
    public class K3_Material_Edit : Form
    {
        public TextBox txtHNumber = new TextBox(), txtHName = new TextBox(), txtHModel = new TextBox(), txtHPicNo = new TextBox();
        /// <summary>
        /// The box is read-only, so the unit is set only through cmdHUnitID. Tag holds the unit's
        /// id and starts as "0".
        /// </summary>
        public TextBox txtHUnitID = new TextBox { ReadOnly = true, Tag = "0" };
        public Button cmdHUnitID = new Button { Text = "...", Width = 30 };
        public ComboBox cmbHErpclsID = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        public Button bc = new Button { Text = "保存" }, tc = new Button { Text = "退出" };

        public K3_Material_Edit()
        {
            Text = "物料";
            ClientSize = new Size(380, 250);
            StartPosition = FormStartPosition.CenterParent;
            // The item property is saved as its list position plus one: 外购 1, 自制 2, 委外加工 3. 自制 is
            // preselected.
            cmbHErpclsID.Items.AddRange(new object[] { "外购", "自制", "委外加工" });
            cmbHErpclsID.SelectedIndex = 1;
            string[] captions = { "物料代码", "物料名称", "规格型号", "图号", "计量单位", "物料属性" };
            Control[] boxes = { txtHNumber, txtHName, txtHModel, txtHPicNo, txtHUnitID, cmbHErpclsID };
            // Row i sits at y = 12 + 30·i, with its label 3 px lower so the texts line up. The
            // unit box is row 4, at y 132; its narrower width (90 + 205 = 295) leaves room for the
            // button at x 300, y 131.
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(12, 15 + 30 * i), AutoSize = true });
                boxes[i].Location = new Point(90, 12 + 30 * i);
                boxes[i].Width = 240;
                Controls.Add(boxes[i]);
            }
            txtHUnitID.Width = 205;
            cmdHUnitID.Location = new Point(300, 131);
            bc.Location = new Point(170, 212);
            tc.Location = new Point(255, 212);
            Controls.AddRange(new Control[] { cmdHUnitID, bc, tc });
            cmdHUnitID.Click += cmdHUnitID_Click;
            bc.Click += bc_Click;
            tc.Click += (s, e) => Close();
        }

        private void cmdHUnitID_Click(object sender, EventArgs e)
        {
            // Cancelling the unit picker keeps the current unit text and id.
            ClsK3_Unit_View ov = new ClsK3_Unit_View();
            if (ov.RefreshView())
            {
                txtHUnitID.Text = ov.oModel.HName;
                txtHUnitID.Tag = ov.oModel.HItemID.ToString();
            }
        }

        private void bc_Click(object sender, EventArgs e)
        {
            if (txtHNumber.Text.Trim() == "" || txtHName.Text.Trim() == "")
            {
                MessageBox.Show("物料代码和名称不能为空！", "提示");
                return;
            }
            ClsCNK3 cn = new ClsCNK3();
            // Parameter order matters. @p0 is the code, which both statements use as the key, and
            // @p1 to @p5 are the other fields in column order.
            object[] values = { txtHNumber.Text.Trim(), txtHName.Text.Trim(), txtHModel.Text.Trim(), ClsPub.isLong(txtHUnitID.Tag),
                txtHPicNo.Text.Trim(), (long)cmbHErpclsID.SelectedIndex + 1 };
            // The count Execute returns decides the path. 0 rows changed means no item has this
            // code, so a row is inserted with an id one above the largest, or 1 on an empty table.
            if (cn.Execute("update K3_Material set HName=@p1,HModel=@p2,HUnitID=@p3,HPicNo=@p4,HErpclsID=@p5 where HNumber=@p0", values) == 0)
                cn.Execute("insert into K3_Material (HItemID,HNumber,HName,HModel,HUnitID,HPicNo,HErpclsID) "
                    + "select coalesce(max(HItemID),0)+1,@p0,@p1,@p2,@p3,@p4,@p5 from K3_Material", values);
            MessageBox.Show("保存成功！", "提示");
        }
    }
}
