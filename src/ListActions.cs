/*
 * Runs the file, save, print and exit actions of a Windows Forms text analyzer through a
 * TabControl with a fixed layout: page 0 holds a Chart with a "Letters" series, page 1 caption and
 * value Labels, and page 2 a two-column DataGridView. Open loads a text file into the RichTextBox
 * and checks it with Analyze.IsValidFile; if the check passes, it fills all three pages from
 * Analyze.ParseFile. Save and Print read the filled pages back through Results, so both show the
 * last analysis. Failures while reading, writing or printing are caught and shown in an error box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;

namespace TextInformation.BL
{
    public static class ListActions
    {
        /// <summary>
        /// The open and save dialogs share this filter, and FilterIndex 1 selects its first pair,
        /// text files.
        /// </summary>
        private static readonly string _filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
        public static void Exit()
        {
            Application.Exit();
        }
        public static void Print(TabControl viewInfo)
        {
            var document = new PrintDocument();
            // The handler builds the text from the controls when the page is rendered, so it
            // prints what the tabs hold at that moment, in the tab control's font.
            document.PrintPage += (s, e) => e.Graphics.DrawString(Results(viewInfo), viewInfo.Font, Brushes.Black, e.MarginBounds);
            var printDialog = new PrintDialog { Document = document };
            if (printDialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                document.Print();
            }
            catch (Exception ex)
            {
                ShowMessageError("Could not print. Error: " + ex.Message);
            }
        }
        public static void Save(TabControl viewInfo)
        {
            var saveFileDialog1 = new SaveFileDialog
            {
                FilterIndex = 1,
                Filter = _filter,
                RestoreDirectory = true
            };
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                File.WriteAllText(saveFileDialog1.FileName, Results(viewInfo));
            }
            catch (Exception ex)
            {
                ShowMessageError("Could not save file. Error: " + ex.Message);
            }
        }
        public static void Open(RichTextBox viewText, TabControl viewInfo)
        {
            var openDialog = new OpenFileDialog
            {
                FilterIndex = 1,
                Filter = _filter,
                RestoreDirectory = true,
                InitialDirectory = @"c:\"
            };

            if (openDialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                // The stream is read three times: by LoadFile, then by IsValidFile, which rewinds
                // it before and after its scan, then by ParseFile. The using block disposes it
                // only after all three.
                var s = openDialog.OpenFile();
                using (s)
                {
                    viewText.LoadFile(s, RichTextBoxStreamType.PlainText);
                    if (Utils.Analyze.IsValidFile(s))
                    {
                        ViewInfo(Utils.Analyze.ParseFile(s), viewInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessageError("Could not read file. Error: " + ex.Message);
            }
        }
        /// <summary>
        /// The grid's rows, then each label of tab 1 after the caption that stands before it.
        /// </summary>
        private static string Results(TabControl viewInfo)
        {
            var text = new StringBuilder();
            // Each grid row gives a line such as "A 3". First throws if tab 2 has no DataGridView.
            foreach (DataGridViewRow row in viewInfo.TabPages[2].Controls.OfType<DataGridView>().First().Rows)
                text.AppendLine($"{row.Cells[0].Value} {row.Cells[1].Value}");
            var labels = viewInfo.TabPages[1].Controls.OfType<Label>().ToList();
            for (int i = 0; i < labels.Count; i += 2)
                text.AppendLine($"{labels[i].Text} {labels[i + 1].Text}");
            return text.ToString();
        }
        private static void ShowMessageError(string msg)
        {
            MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }

        private static void ViewInfo(IEnumerable<CharInfo> chars, TabControl viewInfo)
        {
            var tableResults = viewInfo.TabPages[2].Controls.OfType<DataGridView>().First();
            var view = viewInfo.TabPages[0].Controls.OfType<Chart>().First();
            // Old rows and points are cleared first, so a second Open replaces the previous
            // results instead of adding to them.
            tableResults.Rows.Clear();
            view.Series["Letters"].Points.Clear();
            int i = 0;
            int sum = 0;
            foreach (var ch in chars)
            {
                // Rows.Add appends a blank row at index i, which is then filled. The letter shows
                // in upper case in the grid but in lower case on the chart axis.
                tableResults.Rows.Add();
                tableResults.Rows[i].Cells[0].Value = ch.Str.ToUpper();
                tableResults.Rows[i].Cells[1].Value = ch.Count.ToString();
                i++;
                sum += ch.Count;
                view.Series["Letters"].Points.AddXY(ch.Str, ch.Count);
            }
            var max = chars.Max();
            var min = chars.Min();
            // With no letters found, Average throws and Open reports the error.
            var mx = (double)sum / chars.Count();
            // dx is the population variance and gx is its square root. For example, counts a=3 and
            // b=1 give sum 4, mx 2, dx ((1)²+(−1)²)/2 = 1 and gx 1.
            var dx = chars.Average(ch => (ch.Count - mx) * (ch.Count - mx));
            var gx = Math.Sqrt(dx);
            // Labels are matched by Name, so any label without one of these six names keeps its
            // text.
            foreach (var ctrl in viewInfo.TabPages[1].Controls.OfType<Label>())
            {
                if (ctrl.Name == "lbMax")
                    ctrl.Text = $"letter ( {max.Str.ToUpper()}  -  {max.Count} )";
                if (ctrl.Name == "lbMin")
                    ctrl.Text = $"letter ( {min.Str.ToUpper()}  -  {min.Count} )";
                if (ctrl.Name == "lbCount")
                    ctrl.Text = $"letter ( {sum} )";
                // Invariant culture keeps a dot as the decimal separator whatever the system
                // locale.
                if (ctrl.Name == "lbMx")
                    ctrl.Text = $"{mx.ToString(CultureInfo.InvariantCulture)}";
                if (ctrl.Name == "lbDx")
                    ctrl.Text = $"{dx.ToString(CultureInfo.InvariantCulture)}";
                if (ctrl.Name == "lbGx")
                    ctrl.Text = $"{gx.ToString(CultureInfo.InvariantCulture)}";
            }
        }
    }
}
