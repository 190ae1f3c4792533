using DarkUI.Forms;
using System;
using System.IO;

namespace MultiTool
{
    /// <summary>
    /// The MSM Creator dialog: loads one of the .msm files under &lt;exe&gt;\msm_creator\msm_files,
    /// lists its groups and adds an entry through msm_generatorcs.
    /// </summary>
    public partial class msm_interface : DarkForm
    {
        msm_generatorcs generator = new msm_generatorcs();
        int loadedData = 0;

        public msm_interface()
        {
            InitializeComponent();
            comboBox1.SelectedIndex = 0;
            comboBox2.SelectedIndex = 0;
        }

        // Loads the chosen file as hair data (0) or shape data (1) and lists its groups.
        private void darkButton1_Click(object sender, EventArgs e)
        {
            loadedData = comboBox2.SelectedIndex;
            generator.LoadMSMFile(comboBox1.SelectedIndex, loadedData);
            ShowGroups();
        }

        // SaveEntry rewrites the loaded file with the new group and reloads it.
        private void darkButton2_Click(object sender, EventArgs e)
        {
            generator.SaveEntry(textBox1.Text, textBox2.Text, textBox3.Text, textBox4.Text);
            ShowGroups();
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only shape data has a SpecialPath.
            textBox4.Enabled = comboBox2.SelectedIndex == 1;
        }

        private void ShowGroups()
        {
            listBox1.Items.Clear();
            string file = generator.HairDataPack[0].sSelectedFile;
            // An entry can only be added to a file that was found.
            darkButton2.Enabled = File.Exists(file);
            if (!darkButton2.Enabled)
            {
                label7.Text = "File does not exist: " + file;
                return;
            }

            if (loadedData == 0)
            {
                for (int i = 0; i < generator.HairDataPack[0].sHairDataCount; i++)
                    listBox1.Items.Add(generator.HairDataPack[i].sGroup.Trim());
            }
            else
            {
                for (int i = 0; i < generator.ShapeDataPack[0].sShapeDataCount; i++)
                    listBox1.Items.Add(generator.ShapeDataPack[i].sGroup.Trim());
            }
            label7.Text = Path.GetFileName(file) + ": " + listBox1.Items.Count + " groups";
        }
    }
}
