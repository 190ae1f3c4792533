using MyDebug;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;

namespace MultiTool
{
    /// <summary>
    /// Packs a map: every file under the chosen ymir folder is copied, in sorted order, into
    /// &lt;exe&gt;\MapSorter\&lt;folder name&gt;, keeping the folder layout.
    /// </summary>
    class MapSorter
    {
        private PrintDebug _Dbg = null;
        public MapSorter(PrintDebug Output)
        {
            Dbg = Output;
        }

        private PrintDebug Dbg
        {
            get { return _Dbg; }
            set { if (value != null) _Dbg = value; }
        }

        public void MapSorterMain()
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                    return;

                string source_dir = folderBrowserDialog.SelectedPath;
                string caller_dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string pack_dir = caller_dir + "\\MapSorter\\" + Path.GetFileName(source_dir);
                List<string> map_files = Directory.GetFiles(source_dir, "*", SearchOption.AllDirectories).OrderBy(f => f).ToList();
                for (int i = 0; i < map_files.Count(); i++)
                {
                    string dest_file = pack_dir + map_files[i].Substring(source_dir.Length);
                    Directory.CreateDirectory(Path.GetDirectoryName(dest_file));
                    File.Copy(map_files[i], dest_file, true);
                    Dbg.DebugTxt(dest_file);
                }
            }
        }

        /// <summary>
        /// Logs the current Windows account's SID, the id that the Extras check compares.
        /// </summary>
        public void getHwID()
        {
            Dbg.DebugTxtDone(WindowsIdentity.GetCurrent().User.Value);
        }
    }
}
