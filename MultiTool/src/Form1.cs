/*
 * Main window. On load it creates one PrintDebug over richTextBox1 and hands it to MapSorter and
 * Accumulation, so both write to the same log box. Each button forwards to one of those helpers.
 * Otherwise it hides this window while a modal form (msm_interface or Form2) is open and shows it
 * again once that form closes. Buttons 1, 2, 3 and 5 start disabled at load, which leaves MSM
 * Creator enabled.
 */
using DarkUI.Controls;
using DarkUI.Forms;
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Windows.Forms;
using MyDebug;

namespace MultiTool
{
    public partial class Form1 : DarkForm
    {
        PrintDebug Dbg = null;
        MapSorter mapSorter = null;
        Accumulation accumulation = null;
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Created in Load rather than in the constructor, because PrintDebug calls
            // Control.Invoke, which needs the box's window handle, and that handle exists by the
            // time Load fires.
            Dbg = new PrintDebug(richTextBox1);
            mapSorter = new MapSorter(Dbg);
            accumulation = new Accumulation(Dbg);
            darkButton1.Enabled = false;
            darkButton2.Enabled = false;
            darkButton3.Enabled = false;
            darkButton5.Enabled = false;
        }

        public string LogText
        {
            get
            {
                return richTextBox1.Text;
            }
            set
            {
                richTextBox1.Text = value;
            }
        }

 
        // Call the MapSorter function
        private void darkButton1_Click(object sender, EventArgs e)
        {

            // The button stays disabled while MapSorterMain runs synchronously on the UI thread.
            // The log is cleared first so only this run's output shows.
            darkButton1.Enabled = false;
            richTextBox1.Text = string.Empty;
            MessageBox.Show("Select ymir folder");
            mapSorter.MapSorterMain();
            MessageBox.Show("Map packed successfully");
            darkButton1.Enabled = true;
            Dbg.DebugTxtDone("Map packed successfully");
        }



        // Call the Accumulation function
        private void darkButton2_Click(object sender, EventArgs e)
        {
            accumulation.Accu_Reader();

        }

        // Call the getHwID function
        private void darkButton3_Click(object sender, EventArgs e)
        {
            mapSorter.getHwID();
        }

        private void darkCheckBox1_CheckedChanged(object sender, EventArgs e)
        {

        }


        // Call the MSM creator interface
        private void darkButton4_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until msm_interface closes, so Show runs only afterwards.
            Hide();
            msm_interface msmi = new msm_interface();
            msmi.ShowDialog();
            Show();
        }

        // extra button, opens the extras form for approved users
        private void darkButton5_Click(object sender, EventArgs e)
        {
            List<string> approved_Id_List = new List<string>();
            approved_Id_List.Clear();
            // Only a Windows account whose SID string exactly equals one of these opens Form2; for
            // any other account the click does nothing.
            String m_sid1 = "S-1-5-21-2099435237-2233200378-1435409328-2249";
            String m_sid2 = "S-1-5-21-696591937-3945488054-2058463632-1001";
            String m_sid3 = "S-1-5-21-1730402413-2041811912-1545543020-1001";
            approved_Id_List.Add(m_sid1);
            approved_Id_List.Add(m_sid2);
            approved_Id_List.Add(m_sid3);
            // User.Value is the SID of the account running this process, as a string.
            String user_Id = System.Security.Principal.WindowsIdentity.GetCurrent().User.Value;
            if (!approved_Id_List.Contains(user_Id))
            {
            }
            else
            {
                Hide();
                Form2 fox = new Form2();
                fox.ShowDialog();
                Show();
            }
        }






        public void ChooseFolderMapSorter()
        {


            // The chosen folder is left in folderBrowserDialog1.SelectedPath.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
            }
        }

        private void folderBrowserDialog1_HelpRequest(object sender, EventArgs e)
        {

        }

        private void darkTextBox2_TextChanged(object sender, EventArgs e)
        {

        }

        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {
            // Keeps the latest log output in view, since appending leaves the caret at the end.
            richTextBox1.ScrollToCaret();
        }
    }
}
