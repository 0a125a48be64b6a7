// Stand-in for Grid++Report (gregn6Lib, a COM report renderer that can't be had here). A template is a plain
// text file naming the report's fields, one a line. Print and PrintPreview raise FetchRecord, where the program
// appends the detail records (Append, fields by FieldByName, Post), and BeforePostRecord before each record is
// kept, where it sets the header fields; PrintPreview then shows the filled values in a plain window and Print
// writes them to a text file in the folder Print beside the program.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace gregn6Lib
{
    public class GRField
    {
        public string Name;
        public string AsString { get; set; }
    }

    public interface IGridppReport
    {
        GRField FieldByName(string name);
        void Append();
        void Post();
        void Print(bool showDialog);
        void PrintPreview(bool showModal);
    }

    public class GridppReport : IGridppReport
    {
        public event Action FetchRecord;
        public event Action BeforePostRecord;
        public string TemplateFile = "";
        private readonly List<GRField> fields = new List<GRField>();
        private readonly List<string[]> records = new List<string[]>();

        public void LoadFromFile(string path)
        {
            TemplateFile = path;
            fields.Clear();
            foreach (string line in File.ReadAllLines(path))
                if (line.Trim() != "")
                    fields.Add(new GRField { Name = line.Trim(), AsString = "" });
        }

        /// <summary>The field of the template so named, or null.</summary>
        public GRField FieldByName(string name)
        {
            return fields.FirstOrDefault(f => f.Name == name);
        }

        /// <summary>Starts a new record: every field empty.</summary>
        public void Append()
        {
            foreach (GRField f in fields)
                f.AsString = "";
        }

        /// <summary>Keeps the record, once the program has set its header fields.</summary>
        public void Post()
        {
            if (BeforePostRecord != null)
                BeforePostRecord();
            records.Add(fields.Select(f => f.AsString ?? "").ToArray());
        }

        /// <summary>The filled report as text: the field names, then a line per record.</summary>
        public string Render()
        {
            records.Clear();
            Append();
            if (FetchRecord != null)
                FetchRecord();
            if (records.Count == 0)
                Post();
            return string.Join("\t", fields.Select(f => f.Name)) + Environment.NewLine
                + string.Join(Environment.NewLine, records.Select(r => string.Join("\t", r)));
        }

        public void Print(bool showDialog)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, Path.GetFileNameWithoutExtension(TemplateFile) + ".txt"), Render());
        }

        public void PrintPreview(bool showModal)
        {
            Form f = new Form { Name = "frmPreview", Text = "打印预览 - " + Path.GetFileNameWithoutExtension(TemplateFile), Size = new Size(800, 500) };
            f.Controls.Add(new TextBox { Name = "txtPreview", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both,
                WordWrap = false, Dock = DockStyle.Fill, Text = Render() });
            if (showModal)
                f.ShowDialog();
            else
                f.Show();
        }
    }
}
