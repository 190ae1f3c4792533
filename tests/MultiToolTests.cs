using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class MultiToolTests
    {
        readonly MultiTool.MultiTool form = new MultiTool.MultiTool();

        static string TextFile(params string[] lines)
        {
            string path = Path.GetTempFileName() + ".txt";
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void LoadFillsTheSourceListFromTheChosenFile()
        {
            string path = TextFile("one", "two", "three");
            Ui.Run(() => Ui.Click(form.BunifuThinButton21), path);
            Assert.Equal(new[] { "one", "two", "three" }, form.ListBox1.Items.Cast<string>());
            Assert.Equal("Loaded: 3", form.Label1.Text);
        }
    }
}
