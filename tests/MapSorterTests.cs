/*
 * Drives the WinForms tool through Ui, which reads controls from private fields by name and raises
 * their Click handlers. MsmFile writes sample .msm files into msm_creator/msm_files beside Form1's
 * assembly. The dialog loads a file chosen by index in one combo box and a data type in another (0
 * hair, 1 shape). Adding a group then rewrites the file, and the tests compare the listed groups
 * and the file's lines. Going by the files each test writes, file indexes 1, 2, 4, 5, 6 and 9
 * stand for assassin_w, warrior_m, sura_m, sura_w, shaman_m and lycan_w.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MultiTool;
using Xunit;

namespace Tests
{
    public class MapSorterTests
    {
        /// <summary>
        /// The folder sits next to the assembly that holds Form1, where the tool looks for its
        /// files.
        /// </summary>
        static readonly string MsmFolder = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "msm_creator", "msm_files");

        /// <summary>
        /// Writes an .msm file with one outer group holding the given inner groups.
        /// </summary>
        static string MsmFile(string name, string data, params string[][] groups)
        {
            Directory.CreateDirectory(MsmFolder);
            // For "Hair" with two groups, the lines are the ScriptType line, "HairDataCount" with
            // a count of 2, "Group HairData" and "{". Each group follows as "\tGroup HairData"
            // plus its first element, then "\t{", its remaining elements indented two tabs, and
            // "\t}". A final "}" closes the file.
            var lines = new[] { "ScriptType\tCharacterModelScript", data + "DataCount\t\t\t" + groups.Length, "Group " + data + "Data", "{" }
                .Concat(groups.SelectMany(g => new[] { "\tGroup " + data + "Data" + g[0], "\t{" }.Concat(g.Skip(1).Select(l => "\t\t" + l)).Concat(new[] { "\t}" })))
                .Concat(new[] { "}" });
            string path = Path.Combine(MsmFolder, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        static string HairFile(string name)
        {
            // The hair indexes are 0 and 5, and the added group is expected to get 6. Hair paths
            // already start with "hair/", which the tool prefixes to what Add passes.
            return MsmFile(name, "Hair",
                new[] { "00", "HairIndex\t\t\t0", "Model\t\t\t\t\"hair/a.gr2\"", "SourceSkin\t\t\t\"hair/a.dds\"", "TargetSkin\t\t\t\"hair/a2.dds\"" },
                new[] { "01", "HairIndex\t\t\t5", "Model\t\t\t\t\"hair/b.gr2\"", "SourceSkin\t\t\t\"hair/b.dds\"", "TargetSkin\t\t\t\"hair/b2.dds\"" });
        }

        static string ShapeFile(string name)
        {
            // The second shape group puts SpecialPath ahead of ShapeIndex, and shape paths carry
            // no folder prefix.
            return MsmFile(name, "Shape",
                new[] { "00", "ShapeIndex\t\t\t1", "Model\t\t\t\t\"a.gr2\"", "SourceSkin\t\t\t\"a.dds\"", "TargetSkin\t\t\t\"a2.dds\"" },
                new[] { "01", "SpecialPath\t\t\t\"d:/ymir work/pc/\"", "ShapeIndex\t\t\t2", "Model\t\t\t\t\"b.gr2\"", "SourceSkin\t\t\t\"b.dds\"", "TargetSkin\t\t\t\"b2.dds\"" });
        }

        static string[] Groups(msm_interface dialog)
        {
            return Ui.Field<ListBox>(dialog, "listBox1").Items.Cast<string>().ToArray();
        }

        /// <summary>
        /// darkButton1 loads the file and data type chosen in the two combo boxes.
        /// </summary>
        static void Load(msm_interface dialog, int file, int data)
        {
            Ui.Field<ComboBox>(dialog, "comboBox1").SelectedIndex = file;
            Ui.Field<ComboBox>(dialog, "comboBox2").SelectedIndex = data;
            Ui.Click(Ui.Field<Button>(dialog, "darkButton1"));
        }

        /// <summary>
        /// darkButton2 adds and saves the group. An empty special path, the default, must write no
        /// SpecialPath line.
        /// </summary>
        static void Add(msm_interface dialog, string model, string source, string target, string specialPath = "")
        {
            Ui.Field<TextBox>(dialog, "textBox1").Text = model;
            Ui.Field<TextBox>(dialog, "textBox2").Text = source;
            Ui.Field<TextBox>(dialog, "textBox3").Text = target;
            Ui.Field<TextBox>(dialog, "textBox4").Text = specialPath;
            Ui.Click(Ui.Field<Button>(dialog, "darkButton2"));
        }

        [Fact]
        public void OnlyMsmCreatorIsOfferedOnStart()
        {
            using (var form = new Form1())
            {
                form.Show();
                var enabled = new[] { "darkButton1", "darkButton2", "darkButton3", "darkButton4", "darkButton5" }
                    .Select(name => Ui.Field<Button>(form, name).Enabled);
                // At start only darkButton4, which opens the .msm dialog, is enabled.
                Assert.Equal(new[] { false, false, false, true, false }, enabled);
            }
        }

        [Fact]
        public void MsmCreatorAddsAHairGroupAndShowsForm1Again()
        {
            string path = HairFile("assassin_w.msm");
            using (var form = new Form1())
            {
                form.Show();
                bool hidden = false;
                string[] before = null, after = null;
                // The click opens msm_interface modally. Ui.Run hands it to the callback, which
                // records whether Form1 was hidden while the dialog was open.
                Ui.Run(() => Ui.Click(Ui.Field<Button>(form, "darkButton4")), dialogForm =>
                {
                    var dialog = (msm_interface)dialogForm;
                    hidden = !form.Visible;
                    Load(dialog, 1, 0);
                    before = Groups(dialog);
                    Add(dialog, "c.gr2", "c.dds", "c2.dds");
                    after = Groups(dialog);
                    dialog.Close();
                });
                Assert.True(hidden);
                Assert.True(form.Visible);
                Assert.Equal(new[] { "Group HairData00", "Group HairData01" }, before);
                // The new group's suffix is the group count, 2, without the zero padding of the
                // existing "00" and "01".
                Assert.Equal(new[] { "Group HairData00", "Group HairData01", "Group HairData2" }, after);
            }
            string[] lines = File.ReadAllLines(path);
            // The count line is rewritten to 3, now with a leading tab.
            Assert.Equal("\tHairDataCount\t\t\t3", lines[1]);
            Assert.Equal(new[] { "\tGroup HairData2", "\t{", "\t\tHairIndex\t\t\t6", "\t\tModel\t\t\t\t\"hair/c.gr2\"",
                "\t\tSourceSkin\t\t\t\"hair/c.dds\"", "\t\tTargetSkin\t\t\t\"hair/c2.dds\"", "\t}", "}" }, lines.Skip(lines.Length - 8));
        }

        [Fact]
        public void ShapeDataWritesSpecialPathOnlyWhenGiven()
        {
            string path = ShapeFile("warrior_m.msm");
            using (var dialog = new msm_interface())
            {
                Load(dialog, 2, 1);
                // A given special path becomes the first line of its group. The next Add, which
                // passes none, writes no SpecialPath line, and the indexes continue 3 then 4.
                Add(dialog, "c.gr2", "c.dds", "c2.dds", "d:/ymir work/pc/warrior/");
                Add(dialog, "d.gr2", "d.dds", "d2.dds");
                Assert.Equal(new[] { "Group ShapeData00", "Group ShapeData01", "Group ShapeData2", "Group ShapeData3" }, Groups(dialog));
            }
            string[] lines = File.ReadAllLines(path);
            Assert.Equal("\tShapeDataCount\t\t\t4", lines[1]);
            Assert.Equal(new[] { "\tGroup ShapeData2", "\t{", "\t\tSpecialPath\t\t\t\"d:/ymir work/pc/warrior/\"", "\t\tShapeIndex\t\t\t3",
                "\t\tModel\t\t\t\t\"c.gr2\"", "\t\tSourceSkin\t\t\t\"c.dds\"", "\t\tTargetSkin\t\t\t\"c2.dds\"", "\t}",
                "\tGroup ShapeData3", "\t{", "\t\tShapeIndex\t\t\t4", "\t\tModel\t\t\t\t\"d.gr2\"", "\t\tSourceSkin\t\t\t\"d.dds\"", "\t\tTargetSkin\t\t\t\"d2.dds\"", "\t}", "}" },
                lines.Skip(lines.Length - 16));
        }

        [Fact]
        public void AFileNumbersItsNewGroupFromItsOwnGroupsAfterAnotherFile()
        {
            // A hair group is added to sura_m first. The shape group then added to sura_w must
            // take its number 2 and index 3 from sura_w's own groups, not continue from sura_m.
            HairFile("sura_m.msm");
            string path = ShapeFile("sura_w.msm");
            using (var dialog = new msm_interface())
            {
                Load(dialog, 4, 0);
                Add(dialog, "c.gr2", "c.dds", "c2.dds");
                Load(dialog, 5, 1);
                Add(dialog, "d.gr2", "d.dds", "d2.dds");
            }
            string[] lines = File.ReadAllLines(path);
            Assert.Contains("\tGroup ShapeData2", lines);
            Assert.Contains("\t\tShapeIndex\t\t\t3", lines);
        }

        [Fact]
        public void AMissingFileIsSaidInTheDialog()
        {
            // With lycan_w removed, loading index 9 must report the path in label7, disable the
            // add button and list no groups.
            File.Delete(Path.Combine(MsmFolder, "lycan_w.msm"));
            using (var dialog = new msm_interface())
            {
                Load(dialog, 9, 0);
                Assert.StartsWith("File does not exist: ", Ui.Field<Label>(dialog, "label7").Text);
                Assert.EndsWith("lycan_w.msm", Ui.Field<Label>(dialog, "label7").Text);
                Assert.False(Ui.Field<Button>(dialog, "darkButton2").Enabled);
                Assert.Empty(Groups(dialog));
            }
        }

        [Fact]
        public void TheMeshTextureIsTheFirstPathUpToItsExtension()
        {
            // The temp file holds two paths between control bytes. Only the first, up to and
            // including ".dds", is expected back.
            string mesh = Path.GetTempFileName();
            File.WriteAllText(mesh, "\0\u0001D:\\Ymir Work\\fx\\fire.dds\0\u0002d:\\ymir work\\fx\\b.tga\0");
            var files = new System.Collections.Generic.List<string>();
            using (var box = new RichTextBox())
            {
                // CreateControl creates the box's handle before the box is passed to PrintDebug.
                box.CreateControl();
                new mse_grabber(new MyDebug.PrintDebug(box)).get_mde_Textures(files, new System.Collections.Generic.List<string> { mesh });
            }
            Assert.Equal(new[] { @"D:\Ymir Work\fx\fire.dds" }, files);
        }

        [Fact]
        public void AShapeFileCanBeLoadedManyTimes()
        {
            ShapeFile("shaman_m.msm");
            using (var dialog = new msm_interface())
            {
                // Loading the same file 25 times must still show 2 groups, so each load replaces
                // the list rather than appending to it.
                for (int i = 0; i < 25; i++)
                    Load(dialog, 6, 1);
                Assert.Equal(2, Groups(dialog).Length);
            }
        }
    }
}
