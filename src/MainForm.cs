/*
 * Builds the main window. A text box fills the left side, and a 400-pixel tab panel on the right
 * holds Chart, Results and Table pages. A File menu hands the text box and tab panel to
 * ListActions. The tests find these pages by position and the result labels by name, so the order
 * of the tabs and the label names must stay fixed.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TextInformation.BL;

namespace TextInformation
{
    public class MainForm : Form
    {
        private readonly RichTextBox viewText = new RichTextBox { Dock = DockStyle.Fill };
        private readonly TabControl viewInfo = new TabControl { Dock = DockStyle.Right, Width = 400 };

        public MainForm()
        {
            Text = "TextInformation";
            Size = new Size(900, 500);
            var results = new TabPage("Results");
            // The two arrays pair up by index. Row i sits at y = 10 + 30·i, so σ(x) (i = 5) lands
            // at y = 160, with its caption at x = 10 and its value label at x = 80.
            string[] captions = { "Max", "Min", "Count", "M(x)", "D(x)", "σ(x)" };
            string[] names = { "lbMax", "lbMin", "lbCount", "lbMx", "lbDx", "lbGx" };
            for (int i = 0; i < names.Length; i++)
            {
                results.Controls.Add(new Label { Text = captions[i], Location = new Point(10, 10 + 30 * i), AutoSize = true });
                // Value labels start empty and are looked up by these names, as in
                // results["lbMax"].
                results.Controls.Add(new Label { Name = names[i], Location = new Point(80, 10 + 30 * i), AutoSize = true });
            }
            // Pages are added as Chart, Results, Table, which gives them indexes 0, 1 and 2. The
            // series is later looked up by the name "Letters".
            viewInfo.TabPages.Add(new TabPage("Chart")
            {
                Controls = { new Chart { Dock = DockStyle.Fill, ChartAreas = { new ChartArea() }, Series = { new Series("Letters") } } }
            });
            viewInfo.TabPages.Add(results);
            viewInfo.TabPages.Add(new TabPage("Table")
            {
                Controls = { new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, Columns = { { "Letter", "Letter" }, { "Count", "Count" } } } }
            });
            // The Fill text box is added first because WinForms docks later-added controls first.
            // That way the menu and the right panel take their space before the text box fills the
            // rest.
            Controls.Add(viewText);
            Controls.Add(viewInfo);
            Controls.Add(new MenuStrip
            {
                Items =
                {
                    new ToolStripMenuItem("File", null,
                        new ToolStripMenuItem("Open", null, (s, e) => ListActions.Open(viewText, viewInfo)),
                        new ToolStripMenuItem("Save", null, (s, e) => ListActions.Save(viewInfo)),
                        new ToolStripMenuItem("Print", null, (s, e) => ListActions.Print(viewInfo)),
                        new ToolStripMenuItem("Exit", null, (s, e) => ListActions.Exit()))
                }
            });
        }
    }
}
