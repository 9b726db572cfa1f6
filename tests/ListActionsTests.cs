/*
 * Feeds in-memory text through Analyze and ListActions' private ViewInfo into a real MainForm's
 * tab panel. The tests then read back the table rows, chart points and result labels, and check
 * validation and parsing on their own.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TextInformation.BL;
using TextInformation.BL.Utils;
using Xunit;

namespace TextInformation.Tests
{
    public class ListActionsTests
    {
        /// <summary>
        /// Wraps the text's UTF-8 bytes in a stream, which is the input Analyze reads.
        /// </summary>
        private static Stream Text(string text) => new MemoryStream(Encoding.UTF8.GetBytes(text));

        // What Open does after its dialog, into the real main window's viewInfo.
        private static TabControl Analyse(MainForm form, string text)
        {
            var viewInfo = form.Controls.OfType<TabControl>().Single();
            var s = Text(text);
            Assert.True(Analyze.IsValidFile(s));
            // ViewInfo is private, so it is found by reflection. If it is renamed, GetMethod
            // returns null and the Invoke call throws.
            typeof(ListActions).GetMethod("ViewInfo", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { Analyze.ParseFile(s), viewInfo });
            return viewInfo;
        }

        /// <summary>
        /// Page 2 is the Table, and each row is read back as "letter count".
        /// </summary>
        private static string[] Rows(TabControl viewInfo) => viewInfo.TabPages[2].Controls.OfType<DataGridView>().Single()
            .Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells[0].Value} {r.Cells[1].Value}").ToArray();

        private static string[] Points(TabControl viewInfo) => viewInfo.TabPages[0].Controls.OfType<Chart>().Single()
            .Series["Letters"].Points.Select(p => $"{p.AxisLabel} {p.YValues[0]}").ToArray();

        [Fact]
        public void OpenShowsTableChartAndFigures()
        {
            // Counting ignores case: a counts 2 (A and a), b counts 4 and c counts 1, for a total
            // of 7. The table shows upper case and the chart lower case. M(x) = 7/3, D(x) =
            // ((1/3)² + (5/3)² + (4/3)²)/3 = 14/9, and σ(x) = √(14/9).
            var viewInfo = Analyse(new MainForm(), "Abbb\ncab");

            Assert.Equal(new[] { "A 2", "B 4", "C 1" }, Rows(viewInfo));
            Assert.Equal(new[] { "a 2", "b 4", "c 1" }, Points(viewInfo));
            var results = viewInfo.TabPages[1].Controls;
            Assert.Equal("letter ( B  -  4 )", results["lbMax"].Text);
            Assert.Equal("letter ( C  -  1 )", results["lbMin"].Text);
            Assert.Equal("letter ( 7 )", results["lbCount"].Text);
            Assert.Equal("2.33333333333333", results["lbMx"].Text);
            Assert.Equal("1.55555555555556", results["lbDx"].Text);
            Assert.Equal("1.24721912892465", results["lbGx"].Text);
        }

        [Fact]
        public void SecondTextReplacesFirstTextsRowsAndPoints()
        {
            var form = new MainForm();
            Analyse(form, "abc");
            // Analysing "bb" on the same form must clear the rows and points left by "abc" rather
            // than append to them.
            var viewInfo = Analyse(form, "bb");

            Assert.Equal(new[] { "B 2" }, Rows(viewInfo));
            Assert.Equal(new[] { "b 2" }, Points(viewInfo));
        }

        [Fact]
        public void TextWithCyrillicIsNotValid()
        {
            // A single Cyrillic line makes the whole text invalid, even after a Latin line.
            Assert.False(Analyze.IsValidFile(Text("text\nтекст")));
        }

        [Fact]
        public void TextWithoutLatinLettersParsesToNoLetters()
        {
            // Digits and punctuation give an empty result rather than an error.
            Assert.Empty(Analyze.ParseFile(Text("123, 456!")));
        }
    }
}
