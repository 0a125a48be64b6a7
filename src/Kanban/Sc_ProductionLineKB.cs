/*
 * A black full-window board of ten caption-and-value rows in large bold type; the constructor
 * builds the grid and keeps each value label in a public field for the caller to fill.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Kanban
{
    /// <summary>
    /// The production-line board of one task, shown large on the line (opened by the production-line list, which
    /// sets the value labels).
    /// </summary>
    public class Sc_ProductionLineKB : Form
    {
        public Label lblJHH, lblGGXH, lblCP, lblMBS, lblSJS, lblZJHS, lblLJS, lblZBLS, lblZBLL, lblBZ;

        public Sc_ProductionLineKB()
        {
            Text = "产线看板";
            ClientSize = new Size(800, 560);
            StartPosition = FormStartPosition.CenterParent;
            BackColor = Color.Black;
            // Two columns, 35% for captions and 65% for values; each Row call adds one 10% row, so
            // the ten calls fill the height.
            TableLayoutPanel p = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 10 };
            p.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35));
            p.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65));
            lblJHH = Row(p, "计划号");
            lblGGXH = Row(p, "规格型号");
            lblCP = Row(p, "产品");
            lblMBS = Row(p, "目标数");
            lblSJS = Row(p, "实际数");
            lblZJHS = Row(p, "总计划数");
            lblLJS = Row(p, "累计数");
            lblZBLS = Row(p, "总不良数");
            lblZBLL = Row(p, "总不良率");
            lblBZ = Row(p, "备注");
            Controls.Add(p);
        }

        /// <summary>A caption and, beside it, the value label that it returns.</summary>
        private static Label Row(TableLayoutPanel p, string sCaption)
        {
            // Each call makes its own font, shared by that row's caption and value labels.
            Font font = new Font("宋体", 20F, FontStyle.Bold);
            p.RowStyles.Add(new RowStyle(SizeType.Percent, 10));
            // The panel fills its cells left to right, so the caption lands in column 0 and the
            // value label beside it in column 1.
            p.Controls.Add(new Label { Text = sCaption, Font = font, ForeColor = Color.Yellow, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleRight });
            Label value = new Label { Font = font, ForeColor = Color.Lime, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            p.Controls.Add(value);
            return value;
        }
    }
}
