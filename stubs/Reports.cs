// Stand-in for the outside report renderer and printer (not available here): a report is rendered
// as plain text (its variables, then its data rows), shown in a preview window, and each printed
// copy is written as a file into an output folder.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ReportStandIn
{
    public class ReportDocument
    {
        private readonly List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();

        /// <summary>Opens the report layout file; a missing file is an error, as with the real renderer.</summary>
        public ReportDocument(string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException("Report file not found: " + path, path);
            FileName = path;
        }

        public string FileName { get; private set; }
        public DataSet DataSource { get; private set; }
        /// <summary>A row filter (DataView syntax) applied to each table that has its columns.</summary>
        public string RecordFilter { get; set; }

        public void SetDataSource(DataSet ds) { DataSource = ds; }

        public void SetParameterValue(string name, object value)
        {
            parameters.RemoveAll(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase));
            parameters.Add(new KeyValuePair<string, object>(name, value));
        }

        public object GetParameterValue(string name)
        {
            foreach (KeyValuePair<string, object> p in parameters)
                if (string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)) return p.Value;
            return null;
        }

        public string Render()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Report: " + Path.GetFileNameWithoutExtension(FileName));
            foreach (KeyValuePair<string, object> p in parameters)
                sb.AppendLine(p.Key + ": " + Convert.ToString(p.Value));
            if (DataSource == null) return sb.ToString();
            foreach (DataTable t in DataSource.Tables)
            {
                DataView dv = new DataView(t);
                try { dv.RowFilter = RecordFilter ?? ""; }
                catch (Exception) { dv.RowFilter = ""; }
                sb.AppendLine();
                sb.AppendLine("[" + t.TableName + "]");
                List<string> cells = new List<string>();
                foreach (DataColumn c in t.Columns) cells.Add(c.ColumnName);
                sb.AppendLine(string.Join(" | ", cells));
                foreach (DataRowView r in dv)
                {
                    cells.Clear();
                    foreach (DataColumn c in t.Columns) cells.Add(Convert.ToString(r[c.ColumnName]));
                    sb.AppendLine(string.Join(" | ", cells));
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>The preview window: the rendered text.</summary>
    public class ReportViewer : Form
    {
        public TextBox Body = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };

        public ReportViewer(ReportDocument doc, string title)
        {
            Text = title;
            ClientSize = new Size(800, 600);
            Body.Font = new Font(FontFamily.GenericMonospace, 9);
            Body.Text = doc.Render().Replace("\n", Environment.NewLine).Replace("\r\r", "\r");
            Controls.Add(Body);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Body.Select(0, 0);   // the text box selects all its text when it first takes the focus
        }
    }

    public static class ReportPrinter
    {
        /// <summary>"Prints" each copy as a text file in folder and returns the files written.</summary>
        public static string[] Print(ReportDocument doc, string folder, int copies)
        {
            Directory.CreateDirectory(folder);
            string text = doc.Render();
            string stamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            List<string> files = new List<string>();
            for (int i = 1; i <= copies; i++)
            {
                string f = Path.Combine(folder, Path.GetFileNameWithoutExtension(doc.FileName) + "-" + stamp + "-" + i + ".txt");
                File.WriteAllText(f, text);
                files.Add(f);
            }
            return files.ToArray();
        }
    }
}
