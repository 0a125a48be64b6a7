/*
 * Starts a Windows Forms program whose main window is an MDI container holding the module's forms.
 * The window's constructor first sets the program folder and operator name in ClsPub, so they are
 * ready before any form is opened. It then builds four menu groups and hangs each entry under its
 * group through AddItem. Each click on an entry builds a new form and shows it as a child of the
 * main window.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Pub_Class;

namespace PlanM
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Visual styles must be switched on before any control is created, which is why this
            // comes before Frm_Main is built.
            Application.EnableVisualStyles();
            // Run returns only when the main window closes, and the program ends then.
            Application.Run(new Frm_Main());
        }
    }

    /// <summary>
    /// The main window: the module's forms that no other form opens, grouped in a menu. Signing in is the host
    /// ERP's: the operator is the config's CurUserName.
    /// </summary>
    public class Frm_Main : Form
    {
        public readonly MenuStrip oMenu = new MenuStrip();

        public Frm_Main()
        {
            ClsPub.AppPath = AppDomain.CurrentDomain.BaseDirectory;
            // When the config has no CurUserName key, the operator name is null and the title ends
            // with the dash alone.
            ClsPub.CurUserName = ConfigurationManager.AppSettings["CurUserName"];
            Text = "PlanM 计划管理 - " + ClsPub.CurUserName;
            Width = 900;
            Height = 600;
            IsMdiContainer = true;
            // The groups must exist before any AddItem call, because AddItem finds its group by
            // text. The order of this array sets the menu order from left to right.
            foreach (string sGroup in new[] { "BOM", "工艺路线", "制造指令", "生产计划" })
                oMenu.Items.Add(new ToolStripMenuItem(sGroup));
            AddItem("BOM", "临时BOM单列表", () => new Gy_ICBomBillList_Tmp());
            AddItem("BOM", "生产BOM单列表", () => new Gy_ICBomBillList());
            AddItem("BOM", "生产BOM单列表 (K3)", () => new Gy_ICBomBillList_K3());
            AddItem("BOM", "KD生产BOM", () => new Gy_ICBomBillQuery_K3());
            AddItem("BOM", "金蝶生产BOM导入", () => new Gy_ICBomBill_K3_DR());
            AddItem("BOM", "BOM多级展开", () => new Sc_ICBomBillMuiList_K3());
            AddItem("BOM", "BOM多级新增", () => new Gy_BOMEntryList());
            AddItem("工艺路线", "工艺路线列表", () => new Gy_RoutingBillList());
            AddItem("工艺路线", "工艺路线导入", () => new Gy_DataIn_RoutingBill());
            AddItem("工艺路线", "工艺路线导入（新）", () => new Gy_DataIn_RoutingBill_New());
            AddItem("工艺路线", "K3工艺路线列表", () => new K3_RoutingBillList());
            AddItem("工艺路线", "KD工艺路线", () => new K3_RoutingBillQuery());
            AddItem("工艺路线", "金蝶工艺路线导入", () => new K3_RoutingBill_DR());
            AddItem("制造指令", "加工程序清单列表", () => new MI_WorkProceBillList());
            AddItem("制造指令", "治夹具清单列表", () => new MI_WorkToolBillList());
            AddItem("制造指令", "设备清单列表", () => new MI_EquipmentBillList());
            AddItem("制造指令", "SIP清单列表", () => new MI_SIPBillList());
            AddItem("制造指令", "SOP清单列表", () => new MI_SOPBillList());
            AddItem("生产计划", "预测单列表", () => new Sc_PPOrderBillList_K3());
            AddItem("生产计划", "金蝶预测单导入", () => new Sc_PPOrderBill_K3_DR());
            AddItem("生产计划", "产线MES系统", () => new Sc_ProductionLineList());
            AddItem("生产计划", "计划订单列表", () => new Sc_ICMrpResultBillList_K3());
            // Setting MainMenuStrip lets the menus of MDI child forms merge into this strip.
            MainMenuStrip = oMenu;
            Controls.Add(oMenu);
        }

        private void AddItem(string sGroup, string sCaption, Func<Form> oCreate)
        {
            // The Cast holds because only ToolStripMenuItem objects are added to the strip. First
            // throws when no group has the given text, so a misspelt group fails while the window
            // is being built.
            ToolStripMenuItem group = oMenu.Items.Cast<ToolStripMenuItem>().First(item => item.Text == sGroup);
            // oCreate runs on every click, so each click opens a fresh form. MdiParent is set
            // before Show so the form opens inside the main window.
            group.DropDownItems.Add(sCaption, null, (s, e) => { Form f = oCreate(); f.MdiParent = this; f.Show(); });
        }
    }
}
