using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlanM.Tests
{
    /// <summary>
    /// Answers the message boxes and file dialogs that a job opens, as the user would: while the job's modal loop
    /// runs, a timer on the test's thread finds the dialog, notes a message's text and presses the button.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public string FileName;
        private readonly Timer timer = new Timer { Interval = 50 };

        public Ui()
        {
            timer.Tick += (s, e) => Tick();
            timer.Start();
        }

        private void Tick()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible)
                    continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)Field(f, "msgbox_text"));
                    Button[] buttons = (Button[])Field(f, "buttons");
                    (buttons.FirstOrDefault(b => b != null && b.DialogResult == Answer) ?? buttons.First(b => b != null)).PerformClick();
                }
                else if (f.GetType().Name == "DialogForm")
                {
                    ComboBox name = All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    name.Text = FileName;
                    ((Button)f.AcceptButton).PerformClick();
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

        /// <summary>Opens a form from the start's menu, as the user does, and returns it.</summary>
        public static Form OpenFromMenu(string sGroup, string sCaption)
        {
            Frm_Main main = new Frm_Main();
            main.Show();
            ToolStripMenuItem group = main.oMenu.Items.Cast<ToolStripMenuItem>().Single(i => i.Text == sGroup);
            group.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == sCaption).PerformClick();
            return main.MdiChildren.Last();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
