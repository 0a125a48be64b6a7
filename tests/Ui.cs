using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlanM.Tests
{
    /// <summary>
    /// Answers the dialogs that a job opens, as the user would: while the job's modal loop runs, a timer on the
    /// test's thread finds them. A message box's text is noted and its button pressed; a file dialog gets
    /// FileName; a form with a queued answer (On) gets it once it has opened.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public string FileName;
        public Exception Error;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly Dictionary<string, Queue<Action<Form>>> answers = new Dictionary<string, Queue<Action<Form>>>();
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private readonly List<Form> openBefore = Application.OpenForms.Cast<Form>().ToList();

        public Ui()
        {
            timer.Tick += (s, e) => Tick();
            timer.Start();
        }

        /// <summary>Queues what the user does in the next form of that kind (its class name, or Name for a plain Form).</summary>
        public Ui On(string kind, Action<Form> act)
        {
            if (!answers.ContainsKey(kind))
                answers[kind] = new Queue<Action<Form>>();
            answers[kind].Enqueue(act);
            return this;
        }

        /// <summary>Queues the choice of the row of code sNumber in the next lookup picker.</summary>
        public Ui Pick(string sNumber)
        {
            return On("frmBaseView", f =>
            {
                DataGridView g = (DataGridView)f.Controls["grdView"];
                g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["hnumber"].Value == sNumber).Cells["hnumber"];
                ((Button)f.Controls["cmdOK"]).PerformClick();
            });
        }

        private void Tick()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || answered.Contains(f))
                    continue;
                string kind = f.GetType() == typeof(Form) ? f.Name : f.GetType().Name;
                if (kind == "MessageBoxForm")
                {
                    answered.Add(f);
                    Messages.Add((string)Field(f, "msgbox_text"));
                    Button[] buttons = (Button[])Field(f, "buttons");
                    (buttons.FirstOrDefault(b => b != null && b.DialogResult == Answer) ?? buttons.First(b => b != null)).PerformClick();
                }
                else if (kind == "DialogForm")
                {
                    answered.Add(f);
                    ComboBox name = All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    name.Text = FileName;
                    ((Button)f.AcceptButton).PerformClick();
                }
                else if (answers.ContainsKey(kind) && answers[kind].Count > 0)
                {
                    FieldInfo t = f.GetType().GetField("timer1", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                    if (t != null && ((System.Windows.Forms.Timer)t.GetValue(f)).Enabled)
                        continue;
                    answered.Add(f);
                    Action<Form> act = answers[kind].Dequeue();
                    f.BeginInvoke((Action)(() =>
                    {
                        try { act(f); }
                        catch (Exception e) { Error = Error ?? e; f.Close(); }
                    }));
                }
            }
        }

        private static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        /// <summary>A private field of an object (a form's control, most often).</summary>
        public static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null)
                    return f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>Presses a form's toolbar button or button, by its field name.</summary>
        public static void Click(object form, string name)
        {
            object c = Field(form, name);
            if (c is ToolStripItem) ((ToolStripItem)c).PerformClick(); else ((Button)c).PerformClick();
        }

        /// <summary>Runs a form's event handler (for a toolbar button the Designer hides), by its name.</summary>
        public static void Call(object form, string method)
        {
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>Presses F7 in a cell of a bill grid, as the user does while editing it.</summary>
        public static void F7(DataGridView grd, int row, int col)
        {
            grd.CurrentCell = grd.Rows[row].Cells[col];
            grd.BeginEdit(true);
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grd.EditingControl, new object[] { new KeyEventArgs(Keys.F7) });
            grd.EndEdit();
        }

        /// <summary>The place of a column among the visible ones.</summary>
        public static int VisibleIndex(DataGridView grd, string header)
        {
            return grd.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList().FindIndex(c => c.HeaderText == header);
        }

        /// <summary>Lets the message loop run until cond holds.</summary>
        public static void Wait(Func<bool> cond)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!cond())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Opens a form from the start's menu, as the user does, and returns it.</summary>
        public static Form OpenFromMenu(string sGroup, string sCaption)
        {
            Frm_Main main = new Frm_Main();
            main.Show();
            ToolStripMenuItem group = main.oMenu.Items.Cast<ToolStripMenuItem>().Single(i => i.Text == sGroup);
            group.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == sCaption).PerformClick();
            return main.MdiChildren.Last();
        }

        /// <summary>Answers the next query dialog of a list with field = value.</summary>
        public void Query(string field, string value)
        {
            On("frmBillQueryCondition_New", f =>
            {
                DBUtility.frmBillQueryCondition_New q = (DBUtility.frmBillQueryCondition_New)f;
                q.cmbField[0].Text = field;
                q.cmbCompare[0].Text = "=";
                q.txtValue[0].Text = value;
                q.cmdOK.PerformClick();
            });
        }

        /// <summary>
        /// Opens a list from the menu, answering its query dialog with field = value, and waits until it has
        /// refreshed and shows rows (none may show when value is "").
        /// </summary>
        public Form OpenList(string sGroup, string sCaption, string field, string value)
        {
            Query(field, value);
            Form list = OpenFromMenu(sGroup, sCaption);
            Wait(() => !((System.Windows.Forms.Timer)Field(list, "timer2")).Enabled
                && !((System.Windows.Forms.Timer)Field(list, "timer1")).Enabled
                && (Grid(list).RowCount > 0 || value == ""));
            return list;
        }

        /// <summary>单据 on the list's selected bill; in its editor 复制, the bill's own number typed back, 保存; returns the messages shown.</summary>
        public List<string> SaveCopyUnderItsNumber(Form list, string kind, string billNo)
        {
            Messages.Clear();
            On(kind, f =>
            {
                Click(f, "fz");
                ((TextBox)Field(f, "txtHBillNo")).Text = billNo;
                Click(f, "bc");
                f.Close();
            });
            Click(list, "dj");
            return Messages;
        }

        /// <summary>A form's grid, by its field name.</summary>
        public static DataGridView Grid(Form f, string name = "grdMain")
        {
            return (DataGridView)Field(f, name);
        }

        /// <summary>The text of a form's control, by its field name.</summary>
        public static string Text(Form f, string name)
        {
            return ((Control)Field(f, name)).Text;
        }

        /// <summary>Closes the windows opened while it lived, the newest first, then stops answering.</summary>
        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Except(openBefore).Reverse().ToList())
                if (!f.IsDisposed)
                    f.Close();
            timer.Dispose();
            if (Error != null)
                throw new Exception("in a dialog: " + Error.Message, Error);
        }
    }
}
