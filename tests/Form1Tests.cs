/*
 * Drives Form1 through xUnit by reaching its private controls with reflection: a test puts text in
 * the input box, clicks the button, then reads the rating list and the summary box. Rate builds,
 * shows and clicks a form, and each test disposes that form through a using block. The cases cover
 * both line endings, extra blank lines and empty input.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ItemValue.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Reads a private instance field of Form1 by name and casts it. A misspelled name makes
        /// GetField return null and the call then throws, so these strings must match the form's
        /// field names.
        /// </summary>
        static T Part<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void StartsWithItsParts()
        {
            using (var form = new Form1())
            {
                Assert.Equal("Item Value", form.Text);
                // Equal compares the whole sequence, so the columns must appear in exactly this
                // order.
                var columns = Part<ListView>(form, "listView2").Columns.Cast<ColumnHeader>().Select(c => c.Text);
                Assert.Equal(new[] { "Item", "AC", "Hitpoints", "Mana", "Sta", "Int/Wis", "Total resists", "FT", "Atk",
                    "Score Melee", "Score Caster", "Score Hybrid", "Classes" }, columns);
                Assert.NotNull(Part<TextBox>(form, "textBox1"));
                Assert.NotNull(Part<TextBox>(form, "textBox2"));
                Assert.Equal("button1", Part<Button>(form, "button1").Text);
            }
        }

        /// <summary>
        /// Two items separated by one blank line, and each block starts with the item's name line.
        /// </summary>
        const string Items = "Cloak of Flowing Thought\nAC: 15\nSTR: +10 STA: +12 HP: +120 MANA: +100\nINT: +12 WIS: +8\n"
            + "SV FIRE: +20\nEffect: Flowing Thought II (Worn)\nSkill Mod: Evocation: +5 %\nClass: WAR CLR PAL WIZ\nRace: ALL\n\n"
            + "Blade of Vengeance\nAC: 5\nSTA: +20 HP: +200\nEffect: Vengeance IV (Worn)\nClass: WAR BST\nRace: ALL\n";

        static Form1 Rate(string pasted)
        {
            var form = new Form1();
            // The form is shown first because PerformClick raises Click only when the button can
            // be selected, and a form that was never shown does not allow that.
            form.Show();
            Part<TextBox>(form, "textBox1").Text = pasted;
            Part<Button>(form, "button1").PerformClick();
            return form;
        }

        [Theory]
        [InlineData("\n")]
        [InlineData("\r\n")]
        public void RatesPastedItemsAndSummarisesBestScores(string lineEnd)
        {
            // The theory runs once with bare LF and once with CRLF, so the parsing must give the
            // same rows for either line ending.
            using (var form = Rate(Items.Replace("\n", lineEnd)))
            {
                var rows = Part<ListView>(form, "listView2").Items.Cast<ListViewItem>()
                    .Select(row => row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray()).ToArray();
                // There is one row per pasted item, in paste order.
                Assert.Equal(2, rows.Length);
                Assert.Equal(new[] { "Cloak of Flowing Thought", "0.41", "7.14", "2.75", "0.66", "0.33", "0.55", "0.55", "0",
                    "8.76", "12.66", "12.66", "WAR CLR PAL WIZ" }, rows[0]);
                Assert.Equal(new[] { "Blade of Vengeance", "0.14", "16.5", "0", "1.1", "0", "0", "0", "1.65",
                    "19.39", "0", "19.39", "WAR BST" }, rows[1]);
                // Each summary line is "name - score", where the score is the largest of the row's
                // three score columns. The trailing newline yields the empty last element, and
                // CRLF is turned into LF first so the check does not depend on the box's line
                // ending.
                Assert.Equal(new[] { "Cloak of Flowing Thought - 12.66", "Blade of Vengeance - 19.39", "" },
                    Part<TextBox>(form, "textBox2").Text.Replace("\r\n", "\n").Split('\n'));
            }
        }

        [Fact]
        public void RatesOneLineItemsAndSkipsExtraBlankLines()
        {
            // The leading blank line and the runs of blank lines create no empty items, and a
            // block with only a name line still rates, at 0.
            using (var form = Rate("\nGem\n\n\n\nShield\nClass: WAR\nAC: 20\n\n\n"))
                Assert.Equal(new[] { "Gem - 0", "Shield - 0.55", "" },
                    Part<TextBox>(form, "textBox2").Text.Replace("\r\n", "\n").Split('\n'));
        }

        [Fact]
        public void EmptyBoxRatesNothing()
        {
            using (var form = Rate(""))
            {
                // Empty input adds no rows and leaves the summary empty.
                Assert.Empty(Part<ListView>(form, "listView2").Items);
                Assert.Equal("", Part<TextBox>(form, "textBox2").Text);
            }
        }
    }
}
