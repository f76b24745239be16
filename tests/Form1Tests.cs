using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ItemValue.Tests
{
    public class Form1Tests
    {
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
                var columns = Part<ListView>(form, "listView2").Columns.Cast<ColumnHeader>().Select(c => c.Text);
                Assert.Equal(new[] { "Item", "AC", "Hitpoints", "Mana", "Sta", "Int/Wis", "Total resists", "FT", "Atk",
                    "Score Melee", "Score Caster", "Score Hybrid", "Classes" }, columns);
                Assert.NotNull(Part<TextBox>(form, "textBox1"));
                Assert.NotNull(Part<TextBox>(form, "textBox2"));
                Assert.Equal("button1", Part<Button>(form, "button1").Text);
            }
        }
    }
}
