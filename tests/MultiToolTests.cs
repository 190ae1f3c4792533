/*
 * Drives the MultiTool form's buttons as a user would: each test fills the form's list boxes and
 * text boxes, clicks a button through Ui.Click, then checks list items, counter labels and message
 * box texts. Clicks that may open message boxes or file dialogs go through Ui.Run, which collects
 * the message texts and answers a file dialog with the path given to Ui.Choose. ListBox1 and
 * ListBox2 hold the loaded source lines and the extracted results; ListBox3 holds the list that
 * the tool buttons load, change and save.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class MultiToolTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test starts with a new form
        /// and no state carries over between tests.
        /// </summary>
        readonly MultiTool.MultiTool form = new MultiTool.MultiTool();

        static string TextFile(params string[] lines)
        {
            // Appending ".txt" names a second path beside the empty file that GetTempFileName
            // creates; WriteAllLines creates that file with one line per argument.
            string path = Path.GetTempFileName() + ".txt";
            File.WriteAllLines(path, lines);
            return path;
        }

        static string[] Items(ListBox list)
        {
            // Items are turned into strings so Assert.Equal can compare them with string arrays.
            return list.Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        [Fact]
        public void StartShowsTheMultiToolForm()
        {
            var app = new MyApplication.MyApplication();
            const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            // OnCreateMainForm and MainForm are protected, so both are reached by reflection; this
            // checks which form start-up creates without running the application's message loop.
            typeof(MyApplication.MyApplication).GetMethod("OnCreateMainForm", hidden).Invoke(app, null);
            var main = typeof(Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase).GetProperty("MainForm", hidden).GetValue(app);
            Assert.IsType<MultiTool.MultiTool>(main);
        }

        [Fact]
        public void LoadFillsTheSourceListFromTheChosenFile()
        {
            // The load button opens a file dialog; Ui.Choose types the temp file's path into it
            // and presses Open.
            Ui.Run(() => Ui.Click(form.BunifuThinButton21), Ui.Choose(TextFile("one", "two", "three")));
            Assert.Equal(new[] { "one", "two", "three" }, Items(form.ListBox1));
            Assert.Equal("Loaded: 3", form.Label1.Text);
        }

        [Fact]
        public void ExtractKeepsTheFirstMatchOfEachLineAndDropsLinesWithout()
        {
            // With the pattern \d+, "id=12 id=13" gives only its first match "12", "x id=7" gives
            // "7", and both lines without digits are dropped, so the count is 2.
            form.ListBox1.Items.AddRange(new object[] { "id=12 id=13", "none", "x id=7", "no id here" });
            form.TextBox1.Text = @"\d+";
            var messages = Ui.Run(() => Ui.Click(form.BunifuThinButton24));
            Assert.Equal(new[] { "12", "7" }, Items(form.ListBox2));
            Assert.Equal("Extracted: 2", form.Label2.Text);
            Assert.Equal(new[] { "Extracted Successfully!" }, messages);
        }

        [Fact]
        public void ExtractSaysWhenNothingIsLoadedNothingMatchesOrThePatternIsMalformed()
        {
            // The first click has an empty ListBox1. Then "abc" holds no digit, so nothing
            // matches. "(" is an unbalanced group; only the count of messages is checked, not
            // their text.
            Assert.Equal(new[] { "Load a text file first" }, Ui.Run(() => Ui.Click(form.BunifuThinButton24)));
            form.ListBox1.Items.Add("abc");
            form.TextBox1.Text = @"\d";
            Assert.Equal(new[] { "Could not extract data!" }, Ui.Run(() => Ui.Click(form.BunifuThinButton24)));
            Assert.Empty(form.ListBox2.Items);
            form.TextBox1.Text = "(";
            Assert.Single(Ui.Run(() => Ui.Click(form.BunifuThinButton24)));
            Assert.Empty(form.ListBox2.Items);
        }

        [Fact]
        public void ReplaceChangesEveryOccurrenceInTheResults()
        {
            form.ListBox2.Items.AddRange(new object[] { "a-b-a", "ccc", "A" });
            form.TextBox4.Text = "a";
            form.TextBox5.Text = "xy";
            // A successful replace opens no message box, so Run returns an empty list. The match
            // is case-sensitive, so "A" is left as it is.
            Assert.Empty(Ui.Run(() => Ui.Click(form.BunifuThinButton25)));
            Assert.Equal(new[] { "xy-b-xy", "ccc", "A" }, Items(form.ListBox2));
        }

        [Fact]
        public void ReplaceNeedsResultsAndAFindText()
        {
            form.TextBox4.Text = "a";
            // Empty results are reported before an empty find text, and the later check shows the
            // list is unchanged after the refusal.
            Assert.Equal(new[] { "Extract Data First!" }, Ui.Run(() => Ui.Click(form.BunifuThinButton25)));
            form.ListBox2.Items.Add("abc");
            form.TextBox4.Text = "";
            Assert.Equal(new[] { "Define a string to find." }, Ui.Run(() => Ui.Click(form.BunifuThinButton25)));
            Assert.Equal(new[] { "abc" }, Items(form.ListBox2));
        }

        [Fact]
        public void SaveWritesTheResultsOrSaysThereIsNothing()
        {
            Assert.Equal(new[] { "There's nothing to save!" }, Ui.Run(() => Ui.Click(form.BunifuThinButton22)));
            form.ListBox2.Items.AddRange(new object[] { "12", "7" });
            // A new GUID name in the temp folder gives the save dialog a path that does not exist
            // yet.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            Ui.Run(() => Ui.Click(form.BunifuThinButton22), Ui.Choose(path));
            Assert.Equal(new[] { "12", "7" }, File.ReadAllLines(path));
        }

        [Fact]
        public void ClearEmptiesBothListsOrSaysThereIsNothing()
        {
            Assert.Equal(new[] { "There's nothing to Clear!" }, Ui.Run(() => Ui.Click(form.BunifuThinButton23)));
            form.ListBox1.Items.Add("a");
            form.ListBox2.Items.Add("b");
            // Click is called without Run because a successful clear is expected to open no modal
            // box, and nothing here would close one.
            Ui.Click(form.BunifuThinButton23);
            Assert.Empty(form.ListBox1.Items);
            Assert.Empty(form.ListBox2.Items);
            Assert.Equal("Loaded: 0", form.Label1.Text);
            Assert.Equal("Extracted: 0", form.Label2.Text);
        }

        [Fact]
        public void ToolsLoadTheFileAndSaveTheList()
        {
            // The tool buttons work on ListBox3 and Label7, and keep the file's line order.
            Ui.Run(() => Ui.Click(form.BunifuThinButton26), Ui.Choose(TextFile("b", "a")));
            Assert.Equal(new[] { "b", "a" }, Items(form.ListBox3));
            Assert.Equal("Loaded: 2", form.Label7.Text);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            Ui.Run(() => Ui.Click(form.BunifuThinButton212), Ui.Choose(path));
            Assert.Equal(new[] { "b", "a" }, File.ReadAllLines(path));
        }

        [Fact]
        public void ToolsSayWhenNothingIsLoaded()
        {
            // Each tool button on an empty ListBox3 gives its own message; the texts are matched
            // exactly, spelling and capitals included.
            Assert.Equal(new[] { "There's nothing to Randommize!" }, Ui.Run(() => Ui.Click(form.BunifuThinButton29)));
            Assert.Equal(new[] { "Load a text file first" }, Ui.Run(() => Ui.Click(form.BunifuThinButton210)));
            Assert.Equal(new[] { "There's nothing to Order!" }, Ui.Run(() => Ui.Click(form.BunifuThinButton28)));
            Assert.Equal(new[] { "Load a text file First!" }, Ui.Run(() => Ui.Click(form.BunifuThinButton27)));
            Assert.Equal(new[] { "There's nothing to Clear!" }, Ui.Run(() => Ui.Click(form.BunifuThinButton211)));
            Assert.Equal(new[] { "There's nothing to save!" }, Ui.Run(() => Ui.Click(form.BunifuThinButton212)));
        }

        [Fact]
        public void RandomizeKeepsTheSameItems()
        {
            var items = Enumerable.Range(1, 20).Select(i => "item" + i).ToArray();
            form.ListBox3.Items.AddRange(items);
            Assert.Equal(new[] { "Randomized Successfully!" }, Ui.Run(() => Ui.Click(form.BunifuThinButton29)));
            // The shuffled order is random, so sorted copies are compared to show that the same
            // items survive.
            Assert.Equal(items.OrderBy(i => i), Items(form.ListBox3).OrderBy(i => i));
        }

        [Fact]
        public void EmailToUserStripsTheDomain()
        {
            // Everything from "@" onward is removed; "plain" has no "@" and stays whole.
            form.ListBox3.Items.AddRange(new object[] { "bob@mail.com", "ann.lee@sub.example.org", "plain" });
            Assert.Equal(new[] { "Converted Successfully!" }, Ui.Run(() => Ui.Click(form.BunifuThinButton210)));
            Assert.Equal(new[] { "bob", "ann.lee", "plain" }, Items(form.ListBox3));
        }

        [Fact]
        public void OrderSortsOnceThenSaysAlreadyOrderedUntilRandomized()
        {
            form.ListBox3.Items.AddRange(new object[] { "c", "a", "b" });
            // A second click must answer "Already Ordered!", and randomizing must turn
            // ListBox.Sorted back off; otherwise the shuffled items would be sorted again.
            Assert.Equal(new[] { "Ordered Successfully!" }, Ui.Run(() => Ui.Click(form.BunifuThinButton28)));
            Assert.Equal(new[] { "a", "b", "c" }, Items(form.ListBox3));
            Assert.Equal(new[] { "Already Ordered!" }, Ui.Run(() => Ui.Click(form.BunifuThinButton28)));
            Ui.Run(() => Ui.Click(form.BunifuThinButton29));
            Assert.False(form.ListBox3.Sorted);
        }

        [Fact]
        public void RemoveDuplicatesKeepsFirstOccurrencesInOrder()
        {
            // Duplicates are found case-sensitively, so "A" stays: six items become four, shown in
            // Label8.
            form.ListBox3.Items.AddRange(new object[] { "b", "a", "b", "c", "a", "A" });
            Ui.Click(form.BunifuThinButton27);
            Assert.Equal(new[] { "b", "a", "c", "A" }, Items(form.ListBox3));
            Assert.Equal("Remained: 4", form.Label8.Text);
        }

        [Fact]
        public void ToolsClearEmptiesTheList()
        {
            form.ListBox3.Items.AddRange(new object[] { "a", "b" });
            // A tool clear resets both the loaded and the remained counters to 0.
            Ui.Click(form.BunifuThinButton211);
            Assert.Empty(form.ListBox3.Items);
            Assert.Equal("Loaded: 0", form.Label7.Text);
            Assert.Equal("Remained: 0", form.Label8.Text);
        }

        [Fact]
        public void TheWindowIsDraggedMinimizedAndClosed()
        {
            form.Show();
            form.Location = new Point(100, 100);
            var mouse = typeof(Control).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance);
            // The mouse handlers are protected on Control, so they are found by name and invoked
            // with left-button events. Dragging from (10,10) to (40,30) moves the form by (30,20),
            // from (100,100) to (130,120).
            Action<string, int, int> send = (name, x, y) => mouse.First(m => m.Name == name).Invoke(form, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
            send("OnMouseDown", 10, 10);
            send("OnMouseMove", 40, 30);
            send("OnMouseUp", 40, 30);
            Assert.Equal(new Point(130, 120), form.Location);
            Ui.Click(form.BunifuCustomLabel2);
            // The minimize is not expected to happen at once after the click, so messages are
            // pumped up to 40 times with 50 ms sleeps, about 2 s, until WindowState changes.
            for (int i = 0; i < 40 && form.WindowState != FormWindowState.Minimized; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.Equal(FormWindowState.Minimized, form.WindowState);
            // The form was shown modelessly, so when a click on Head closes it, it is disposed,
            // which the last assertion checks.
            Ui.Click(form.Head);
            Assert.True(form.IsDisposed);
        }
    }
}
