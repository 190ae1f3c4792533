/*
 * Gives the form's buttons their behavior as two separate workflows over text lines held in list
 * boxes. The upper group loads a file's lines into ListBox1, runs the regex typed in TextBox1 over
 * each line to fill ListBox2 with matches, edits ListBox2 by literal find and replace, and saves
 * it. The lower group loads lines into the hidden ListBox3 and offers shuffling, sorting,
 * duplicate removal, stripping of "@domain" parts and saving. All state lives in the list boxes
 * and counter labels, so each action works on whatever earlier actions left; replace, for example,
 * needs an extraction first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MultiTool
{
    public partial class MultiTool
    {
        public MultiTool()
        {
            // Creates the controls and attaches the click handlers below to their buttons and
            // labels.
            InitializeComponent();
        }

        private void BunifuThinButton21_Click(object sender, EventArgs e)
        {
            OpenFileDialog1.Filter = "Text files|*.txt";
            OpenFileDialog1.Title = "Import Text";
            // The lists are replaced only on OK, so a cancelled dialog keeps the previous content.
            // Each line from File.ReadAllLines becomes one item, blank lines included.
            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ListBox1.Items.Clear();
                ListBox1.Items.AddRange(File.ReadAllLines(OpenFileDialog1.FileName));
                Label1.Text = "Loaded: " + ListBox1.Items.Count.ToString();
                if (ListBox1.Items.Count > 0)
                    ListBox1.SelectedIndex = 0;
            }
        }

        private void BunifuThinButton22_Click(object sender, EventArgs e)
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Text files|*.txt";
            saveFileDialog.Title = "Save Text";
            if (ListBox2.Items.Count == 0)
                MessageBox.Show("There's nothing to save!", "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // StreamWriter(path) overwrites an existing file, and Close flushes the buffered
                // lines before the file is released.
                var file = new StreamWriter(saveFileDialog.FileName);
                for (int i = 0; i < ListBox2.Items.Count; i++)
                    file.WriteLine(ListBox2.Items[i]);
                file.Close();
            }
        }

        private void BunifuThinButton23_Click(object sender, EventArgs e)
        {
            // The check looks at ListBox1 only, but both lists are cleared together because the
            // extracted lines belong to the loaded source.
            if (ListBox1.Items.Count == 0)
                MessageBox.Show("There's nothing to Clear!", "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                ListBox1.Items.Clear();
                ListBox2.Items.Clear();
                Label1.Text = "Loaded: " + ListBox1.Items.Count.ToString();
                Label2.Text = "Extracted: " + ListBox2.Items.Count.ToString();
            }
        }

        private void BunifuThinButton24_Click(object sender, EventArgs e)
        {
            ListBox2.Items.Clear();
            List<object> matches = new List<object>();
            object match;
            var pattern = TextBox1.Text;
            if (ListBox1.Items.Count == 0)
                MessageBox.Show("Load a text file first", "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Error);

            try
            {
                for (int i = 0; i < ListBox1.Items.Count; i++)
                {
                    // Regex.Match yields only the first match in each line, and a line without one
                    // gives an empty Match whose ToString is "". For the lines "id=42" and "none"
                    // with pattern \d+, the list first receives "42" and "".
                    match = Regex.Match(Conversions.ToString(ListBox1.Items[i]), pattern);
                    matches.Add(match);
                }
            }
            catch (ArgumentException ex)
            {
                // A malformed pattern is reported and nothing is extracted.
                MessageBox.Show(ex.Message, "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (matches.Count > 0)
            {
                ListBox2.Items.Clear();
                for (int i = 0; i < matches.Count; i++)
                {
                    ListBox2.Items.Add(matches[i].ToString());
                    // The backward scan removes the empty strings left by lines that did not
                    // match, and going from the end keeps the remaining indices valid after
                    // RemoveAt. In the example "" is dropped and Label2 shows "Extracted: 1".
                    for (int j = ListBox2.Items.Count - 1; j >= 0; j--)
                    {
                        if (string.IsNullOrEmpty(Conversions.ToString(ListBox2.Items[j])))
                            ListBox2.Items.RemoveAt(j);
                    }
                    Label2.Text = "Extracted: " + ListBox2.Items.Count.ToString();
                }

                // An empty list at this point means the pattern matched no line.
                if (ListBox2.Items.Count == 0)
                    MessageBox.Show("Could not extract data!", "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    MessageBox.Show("Extracted Successfully!", "Information!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void BunifuCustomLabel2_Click(object sender, EventArgs e)
        {
            // The form has no border, so this label takes the place of the title bar's minimize
            // button.
            WindowState = FormWindowState.Minimized;
        }

        private void Head_Click(object sender, EventArgs e)
        {
            // Closing the main form ends the application.
            Close();
        }

        private void BunifuThinButton25_Click(object sender, EventArgs e)
        {
            var findText = TextBox4.Text;
            var replaceText = TextBox5.Text;
            if (ListBox2.Items.Count == 0)
                MessageBox.Show("Extract Data First!", "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (TextBox4.Text.Length == 0)
                MessageBox.Show("Define a string to find.", "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                for (int i = 0; i < ListBox2.Items.Count; i++)
                {
                    // Contains and Replace compare ordinally and case-sensitively, and every
                    // occurrence in a line is replaced. Finding "a" and replacing it with "o"
                    // turns "banana" into "bonono".
                    if (ListBox2.Items[i].ToString().Contains(findText))
                        ListBox2.Items[i] = ListBox2.Items[i].ToString().Replace(findText, replaceText);
                }
            }
        }

        private void BunifuThinButton26_Click(object sender, EventArgs e)
        {
            OpenFileDialog2.Filter = "Text files|*.txt";
            OpenFileDialog2.Title = "Import Text";
            if (OpenFileDialog2.ShowDialog() == DialogResult.OK)
            {
                ListBox3.Items.Clear();
                ListBox3.Items.AddRange(File.ReadAllLines(OpenFileDialog2.FileName));
                Label7.Text = "Loaded: " + ListBox3.Items.Count.ToString();
                if (ListBox3.Items.Count > 0)
                    ListBox3.SelectedIndex = 0;
            }
        }

        private void BunifuThinButton29_Click(object sender, EventArgs e)
        {
            if (ListBox3.Items.Count == 0)
                MessageBox.Show("There's nothing to Randommize!", "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                try
                {
                    int j = 0;
                    int i;
                    var val = "";
                    // Sorted must be off, or Add would put each moved item back into its sorted
                    // position and the shuffle would have no effect.
                    ListBox3.Sorted = false;
                    ListBox3.BeginUpdate();

                    do
                    {
                        int cnt = ListBox3.Items.Count;
                        for (i = 0; i < cnt; i++)
                        {
                            // Without an argument, Randomize reseeds the generator from the system
                            // timer.
                            VBMath.Randomize();
                            // Rnd returns a value in [0,1), so index lies in 0..i and is always a
                            // valid position. For example, i = 4 with Rnd 0.6 gives
                            // Math.Round(2.4) = 2. The chosen item moves to the end of the list,
                            // and three passes of cnt moves each mix the order.
                            int index = (int)Math.Round(i * VBMath.Rnd());
                            val = Conversions.ToString(ListBox3.Items[index]);
                            ListBox3.Items.RemoveAt(index);
                            ListBox3.Items.Add(val);
                        }

                        j = j + 1;
                    }
                    while (!(j == 3));
                    ListBox3.EndUpdate();
                }
                catch (Exception ex)
                {
                    Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly);
                }

                MessageBox.Show("Randomized Successfully!", "Information!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void BunifuThinButton210_Click(object sender, EventArgs e)
        {
            List<object> converted = new List<object>();
            if (ListBox3.Items.Count == 0)
                MessageBox.Show("Load a text file first", "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Error);

            object match;
            for (int i = 0; i < ListBox3.Items.Count; i++)
            {
                match = Regex.Replace(Conversions.ToString(ListBox3.Items[i]), "@([-\\w]+(?:\\.[-\\w]+)*)\\.([A-Za-z]{2,4})\\b", "", RegexOptions.IgnorePatternWhitespace);
                converted.Add(match);
            }

            if (converted.Count > 0)
            {
                ListBox3.Items.Clear();
                for (int i = 0; i < converted.Count; i++)
                    ListBox3.Items.Add(converted[i].ToString());
                MessageBox.Show("Converted Successfully!", "Information!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void BunifuThinButton28_Click(object sender, EventArgs e)
        {
            if (ListBox3.Items.Count == 0)
                MessageBox.Show("There's nothing to Order!", "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (ListBox3.Sorted)
                MessageBox.Show("Already Ordered!", "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                // Setting Sorted sorts the existing items in place. The flag also serves as the
                // "already ordered" marker, and shuffling clears it.
                ListBox3.Sorted = true;
                MessageBox.Show("Ordered Successfully!", "Information!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void BunifuThinButton27_Click(object sender, EventArgs e)
        {
            if (ListBox3.Items.Count == 0)
                MessageBox.Show("Load a text file First!", "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                var rst = new object[ListBox3.Items.Count];
                ListBox3.Items.CopyTo(rst, 0);
                ListBox3.Items.Clear();
                // Distinct keeps each item's first occurrence in its original order and compares
                // items with Equals. Lines read from a file are strings, so duplicates are exact,
                // case-sensitive text matches.
                ListBox3.Items.AddRange(rst.Distinct().ToArray());
                Label8.Text = "Remained: " + ListBox3.Items.Count.ToString();
            }
        }

        private void BunifuThinButton211_Click(object sender, EventArgs e)
        {
            if (ListBox3.Items.Count == 0)
                MessageBox.Show("There's nothing to Clear!", "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                // Both the loaded and the remaining counters drop to 0 together.
                ListBox3.Items.Clear();
                Label7.Text = "Loaded: " + ListBox3.Items.Count.ToString();
                Label8.Text = "Remained: " + ListBox3.Items.Count.ToString();
            }
        }

        private void BunifuThinButton212_Click(object sender, EventArgs e)
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Text files|*.txt";
            saveFileDialog.Title = "Save Text";
            if (ListBox3.Items.Count == 0)
                MessageBox.Show("There's nothing to save!", "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Like the upper save, this overwrites the chosen file and writes each item on its
                // own line.
                var file = new StreamWriter(saveFileDialog.FileName);
                for (int i = 0; i < ListBox3.Items.Count; i++)
                    file.WriteLine(ListBox3.Items[i]);
                file.Close();
            }
        }
    }
}
