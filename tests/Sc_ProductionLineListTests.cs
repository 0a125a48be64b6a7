/*
 * Tests for the 产线MES系统 board, the Sc_MESHang dialog and the Sc_ProductionLineKB window it opens.
 * Tasks are inserted straight into Sc_ICMOBillStatus_Tmp with a status code. The tests expect code
 * 0 to show as 待开工, 1 as 生产中, 2 as 挂起中 and 3 as 已完工. OpenBoard waits for the board's timers and
 * narrows it to the test's workshop. A task is then selected with Select before a toolbar button
 * acts on it. Results are checked in the grid's 状态 cell, in the task row, and in pause rows of
 * Sc_ICMOPauseBillMain linked by HSourceInterID.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Xunit;
using static PlanM.Tests.Ui;

namespace PlanM.Tests
{
    /// <summary>产线MES系统 (the production-line board), the hang dialog and the board window it opens.</summary>
    public class Sc_ProductionLineListTests
    {
        private readonly string dept, mater, parent, child;
        private readonly long deptID, materID, parentID, childID;

        public Sc_ProductionLineListTests()
        {
            deptID = Db.Item("K3_Department", out dept);
            materID = Db.Item("K3_Material", out mater);
            parentID = Db.Item("Gy_Source", out parent);
            childID = Db.Item("Gy_Source", out child);
            // The child resource hangs under the parent, so the resource tree has a parent node
            // with a child node.
            Db.Run("update Gy_Source set HParentID=@p0 where HItemID=@p1", parentID, childID);
        }

        /// <summary>A task of the test's workshop, dated iDays from today, on resource lSource; returns its task number.</summary>
        private string Task(int iStatus, int iDays = -1, long lSource = 0, long lDept = 0)
        {
            // The next id is one past the current maximum. The task number is "RW" + id and the
            // split number is "S" + id.
            long id = Convert.ToInt64(Db.Value("select coalesce(max(HInterID),0)+1 from Sc_ICMOBillStatus_Tmp"));
            // The fixed figures (plan 1000, day plan 50, day finished 40, reported 200, bad 5,
            // remark 夜班) are what the double-click test expects on the board window.
            Db.Run("insert into Sc_ICMOBillStatus_Tmp (HInterID,HICMOBillNo,HSplitNo,HDate,HDeptID,HSourceID,HMaterID,HPlanQty,HDayPlanQty,HDayFinishQty,HReportQty,HBadQty,HRemark,HICMOStatus)"
                + " values (@p0,@p1,@p2,@p3,@p4,@p5,@p6,1000,50,40,200,5,'夜班',@p7)",
                id, "RW" + id, "S" + id, DateTime.Today.AddDays(iDays), lDept == 0 ? deptID : lDept, lSource, materID, iStatus);
            return "RW" + id;
        }

        private static DataRow Status(string taskNo)
        {
            return Db.Table("select * from Sc_ICMOBillStatus_Tmp where HICMOBillNo=@p0", taskNo).Rows[0];
        }

        private static string[] Tasks(Form board)
        {
            // Sorted so that comparisons do not depend on the grid's row order.
            return Grid(board).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["任务单号"].Value).OrderBy(t => t).ToArray();
        }

        /// <summary>Selects the row of the task and returns its status cell.</summary>
        private static DataGridViewCell Select(Form board, string taskNo)
        {
            // Single throws if the task is missing from the grid or listed twice. Setting
            // CurrentCell makes this row the one the next button acts on.
            DataGridViewRow row = Grid(board).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["任务单号"].Value == taskNo);
            Grid(board).CurrentCell = row.Cells["任务单号"];
            return row.Cells["状态"];
        }

        /// <summary>Opens the board from the menu and narrows it to the test's workshop.</summary>
        private Form OpenBoard(Ui ui)
        {
            Form board = Ui.OpenFromMenu("生产计划", "产线MES系统");
            // The workshop is only picked after both timers have stopped.
            Ui.Wait(() => !((Timer)Ui.Field(board, "timer2")).Enabled && !((Timer)Ui.Field(board, "timer1")).Enabled);
            ui.Pick(dept);
            Ui.Click(board, "cmdHWorkShopID");
            Ui.Click(board, "button5");
            return board;
        }

        private static void ClickNode(Form board, string text)
        {
            TreeView tv = (TreeView)Ui.Field(board, "tv");
            TreeNode root = tv.Nodes.Find("T0", false).Single();
            // The search covers the root T0, its children and their children. Single requires each
            // node text to be unique within those three levels.
            TreeNode node = new[] { root }.Concat(root.Nodes.Cast<TreeNode>()).Concat(root.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()))
                .Single(n => n.Text == text);
            // The private node-click handler is invoked through reflection with a left-button
            // click on the node.
            board.GetType().GetMethod("tv_NodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(board, new object[] { tv, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
        }

        [Fact]
        public void BoardShowsTheTasksUpToTheDateByStatusResourceAndWorkshop()
        {
            using (Ui ui = new Ui())
            {
                // iDays -1, -2 and 0 fall on or before today, while later is tomorrow. done and
                // hung have no resource, waiting is on the child and running is on the parent.
                string waiting = Task(0, -1, childID), running = Task(1, -2, parentID), done = Task(3, 0), hung = Task(2), later = Task(0, 1);
                string other = Task(0, -1, 0, Db.Item("K3_Department", out string otherDept));
                Form board = Ui.OpenFromMenu("生产计划", "产线MES系统");
                Ui.Wait(() => !((Timer)Ui.Field(board, "timer2")).Enabled && !((Timer)Ui.Field(board, "timer1")).Enabled);
                // Before any workshop is picked, the board shows the other workshop's task but not
                // tomorrow's.
                Assert.Contains(other, Tasks(board));
                Assert.DoesNotContain(later, Tasks(board));
                board.Close();

                board = OpenBoard(ui);
                Assert.Equal(new[] { waiting, running, done, hung }.OrderBy(t => t), Tasks(board));
                Assert.Equal(new[] { "待开工", "生产中", "已完工", "挂起中" }, new[] { waiting, running, done, hung }.Select(t => Select(board, t).Value));
                // button1 to button4 each leave only the tasks of one status, in the order 0, 1,
                // 3, 2 of the status codes.
                Ui.Click(board, "button1");
                Assert.Equal(new[] { waiting }, Tasks(board));
                Ui.Click(board, "button2");
                Assert.Equal(new[] { running }, Tasks(board));
                Ui.Click(board, "button3");
                Assert.Equal(new[] { done }, Tasks(board));
                Ui.Click(board, "button4");
                Assert.Equal(new[] { hung }, Tasks(board));

                Ui.Click(board, "button5");
                ClickNode(board, "测试" + parentID);
                // The parent node shows tasks on itself and on its child. done and hung have no
                // resource and are left out.
                Assert.Equal(new[] { waiting, running }.OrderBy(t => t), Tasks(board));
                ClickNode(board, "测试" + childID);
                Assert.Equal(new[] { waiting }, Tasks(board));
                ClickNode(board, "生产资源");
                // The 生产资源 node brings back all four of the workshop's tasks.
                Assert.Equal(4, Tasks(board).Length);
            }
        }

        [Fact]
        public void StartRunsAWaitingTaskAndRefusesARunningOne()
        {
            using (Ui ui = new Ui())
            {
                string waiting = Task(0), running = Task(1);
                Form board = OpenBoard(ui);
                DataGridViewCell cell = Select(board, waiting);
                Ui.Click(board, "xz");
                Assert.Equal("生产中", cell.Value);
                Assert.Equal(1, Status(waiting)["HICMOStatus"]);
                // HBeginDate must be set to a current time, and within five minutes is taken as
                // current.
                Assert.True((DateTime)Status(waiting)["HBeginDate"] > DateTime.Now.AddMinutes(-5));

                Select(board, running);
                Ui.Click(board, "xz");
                Assert.Equal(new[] { "此任务已经处于生产中，不允许重复开工！" }, ui.Messages);
                // A refused start leaves the running task's HBeginDate null.
                Assert.Equal(DBNull.Value, Status(running)["HBeginDate"]);
            }
        }

        [Fact]
        public void CompleteEndsARunningTaskAndRefusesAWaitingOne()
        {
            using (Ui ui = new Ui())
            {
                string running = Task(1), waiting = Task(0);
                Form board = OpenBoard(ui);
                DataGridViewCell cell = Select(board, running);
                Ui.Click(board, "dj");
                Assert.Equal("已完工", cell.Value);
                Assert.Equal(3, Status(running)["HICMOStatus"]);
                Assert.True((DateTime)Status(running)["HEndDate"] > DateTime.Now.AddMinutes(-5));

                cell = Select(board, waiting);
                Ui.Click(board, "dj");
                Assert.Equal(new[] { "此任务未开工，不允许完工！" }, ui.Messages);
                // A refused completion changes neither the grid cell nor the status or HEndDate.
                Assert.Equal("待开工", cell.Value);
                Assert.Equal(0, Status(waiting)["HICMOStatus"]);
                Assert.Equal(DBNull.Value, Status(waiting)["HEndDate"]);
            }
        }

        [Fact]
        public void HangRecordsAPauseAndStartResumesIt()
        {
            using (Ui ui = new Ui())
            {
                string running = Task(1);
                long id = Convert.ToInt64(Status(running)["HInterID"]);
                Form board = OpenBoard(ui);
                DataGridViewCell cell = Select(board, running);
                string[] shown = null;
                ui.On("Sc_MESHang", f =>
                {
                    Sc_MESHang hang = (Sc_MESHang)f;
                    shown = new[] { hang.txtHICMOBillNo.Text, hang.txtHSplitNO.Text };
                    hang.cmdOK.PerformClick();
                });
                Ui.Click(board, "sc");
                // The dialog opens with the task number and the split number "S" + id.
                Assert.Equal(new[] { running, "S" + id }, shown);
                Assert.Equal("挂起中", cell.Value);
                Assert.Equal(2, Status(running)["HICMOStatus"]);
                DataTable pauses = Db.Table("select * from Sc_ICMOPauseBillMain where HSourceInterID=@p0", id);
                Assert.Single(pauses.Rows);
                // Hanging opens exactly one pause row, with HEndDate still null.
                Assert.Equal(DBNull.Value, pauses.Rows[0]["HEndDate"]);

                // The hung task only shows under button4, so it is selected there before xz
                // resumes it.
                Ui.Click(board, "button4");
                cell = Select(board, running);
                Ui.Click(board, "xz");
                Assert.Equal("生产中", cell.Value);
                Assert.Equal(1, Status(running)["HICMOStatus"]);
                // Resuming fills HEndDate on the pause row.
                Assert.NotEqual(DBNull.Value, Db.Value("select HEndDate from Sc_ICMOPauseBillMain where HSourceInterID=@p0", id));
                Ui.Click(board, "button2");
                Assert.Equal(new[] { running }, Tasks(board));
            }
        }

        [Fact]
        public void HangCancelledInItsDialogLeavesTheTaskRunning()
        {
            using (Ui ui = new Ui())
            {
                string running = Task(1);
                Form board = OpenBoard(ui);
                DataGridViewCell cell = Select(board, running);
                ui.On("Sc_MESHang", f => ((Sc_MESHang)f).cmdCancel.PerformClick());
                Ui.Click(board, "sc");
                Assert.Equal("生产中", cell.Value);
                // Cancelling the dialog creates no pause row and keeps 生产中.
                Assert.Equal(0L, Db.Value("select count(*) from Sc_ICMOPauseBillMain where HSourceInterID=@p0", Status(running)["HInterID"]));
            }
        }

        [Fact]
        public void ResumeClosesOnlyTheNewestPauseOfItsTask()
        {
            using (Ui ui = new Ui())
            {
                string hung = Task(2), other = Task(2);
                long id = Convert.ToInt64(Status(hung)["HInterID"]), otherID = Convert.ToInt64(Status(other)["HInterID"]);
                long first = Convert.ToInt64(Db.Value("select coalesce(max(HInterID),0)+1 from Sc_ICMOPauseBillMain"));
                // Rows first and first + 1 are pauses of hung, and first + 2 is a pause of other.
                Db.Run("insert into Sc_ICMOPauseBillMain (HInterID,HSourceInterID) values (@p0,@p1),(@p2,@p1),(@p3,@p4)",
                    first, id, first + 1, first + 2, otherID);
                Form board = OpenBoard(ui);
                Select(board, hung);
                Ui.Click(board, "xz");
                DataTable pauses = Db.Table("select HInterID,HEndDate from Sc_ICMOPauseBillMain where HInterID>=@p0 order by HInterID", first);
                // Only first + 1 gets an end date: the newest pause of the resumed task. The older
                // pause and the other task's pause stay open.
                Assert.Equal(new[] { true, false, true }, pauses.Rows.Cast<DataRow>().Select(r => r["HEndDate"] == DBNull.Value));
            }
        }

        [Fact]
        public void DoubleClickShowsTheTaskOnTheBoardWindow()
        {
            using (Ui ui = new Ui())
            {
                string task = Task(1);
                Form board = OpenBoard(ui);
                Select(board, task);
                string[] shown = null;
                ui.On("Sc_ProductionLineKB", f =>
                {
                    shown = new[] { "lblJHH", "lblCP", "lblMBS", "lblSJS", "lblZJHS", "lblLJS", "lblZBLS", "lblZBLL", "lblBZ" }
                        .Select(l => ((Label)Ui.Field(f, l)).Text).ToArray();
                    f.Close();
                });
                Ui.Call(board, "grdMain_DblClick");
                // The product shows as "测试" + materID. 0.025 matches the inserted 5 bad over 200
                // reported, and 夜班 is the inserted remark.
                Assert.Equal(new[] { task, "测试" + materID, "50", "40", "1000", "200", "5", "0.025", "夜班" }, shown);
            }
        }

        [Fact]
        public void PreviewAndExportOfTheBoard()
        {
            using (Ui ui = new Ui())
            {
                string task = Task(0);
                Form board = OpenBoard(ui);
                string preview = null;
                ui.On("Gy_OpenTmp", f => ((BLL.Gy_OpenTmp)f).cmdOK.PerformClick()).On("frmPreview", f => { preview = f.Controls[0].Text; f.Close(); });
                Ui.Click(board, "yl");
                // The record line of the preview holds the task number, the product as "测试" +
                // materID, and the plan quantity 1000.
                Assert.Equal(new[] { task, "测试" + materID, "1000" }, preview.Split('\n')[1].Split('\t').Where(v => v == task || v == "测试" + materID || v == "1000"));

                ui.FileName = Path.Combine(Path.GetTempPath(), "line" + Guid.NewGuid().ToString("N") + ".xls");
                Ui.Click(board, "dc");
                using (FileStream fs = File.OpenRead(ui.FileName))
                {
                    NPOI.SS.UserModel.ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                    // The same VisibleIndex column is used for the header and the record.
                    int col = Ui.VisibleIndex(Grid(board), "任务单号");
                    Assert.Equal("任务单号", sheet.GetRow(0).GetCell(col).StringCellValue);
                    Assert.Equal(task, sheet.GetRow(1).GetCell(col).StringCellValue);
                }
            }
        }
    }
}
