/*
 * Collects the texture files referenced by the .mse files under MSE\MSE_FILES next to the
 * executable and copies them into MSE\_MSE_Textures_. grabMse lists the .mse files and passes one
 * shared list to get_mse_Textures, which fills it with paths taken from the .mse text.
 * get_mse_Textures then lets get_mde_Textures add the first texture path found in each referenced
 * mesh file, and lets search_files_in_ymir add paths found by file name under d:\ymir work.
 * move_files_to_dir copies each listed file that exists, and grabMse prints the list. Missing
 * .mse, mesh and texture files are logged and skipped.
 */
using DarkUI.Controls;
using DarkUI.Forms;
using MyDebug;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Linq;
using System;

namespace MultiTool
{
    public class mse_grabber
    {
        private PrintDebug _Dbg = null;
        public mse_grabber(PrintDebug Output)
        {
            Dbg = Output;
        }

        private PrintDebug Dbg
        {
            get { return _Dbg; }
            // A null value is ignored, leaving _Dbg unchanged.
            set { if (value != null) _Dbg = value; }
        }

        public void grabMse()
        {
            string caller_dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string mse_dir = caller_dir + "\\MSE\\MSE_FILES";

            List<string> valid_mse_file = new List<string>();
            List<string> assets_to_move = new List<string>();

            foreach (string file in Directory.EnumerateFiles(mse_dir, "*.mse", SearchOption.AllDirectories).ToList())
            {
                using (StreamReader sr = new StreamReader(file))
                {
                    // Each .mse path is added once.
                    if (!valid_mse_file.Contains(file))
                        valid_mse_file.Add(file);
                }
            }

            get_mse_Textures(valid_mse_file, assets_to_move);
            move_files_to_dir(assets_to_move);

            Dbg.DebugTxt("------------------------------------------------------------------");
            Dbg.DebugTxt("\tMoved files");
            Dbg.DebugTxt("------------------------------------------------------------------");
            for (int i = 0; i < assets_to_move.Count(); i++)
            {
                Dbg.DebugTxt(assets_to_move[i]);
            }
            assets_to_move.Clear();
        }

        public void get_mse_Textures(List<string> mse_files_list, List<string> files_to_move)
        {
            List<string> mde_files = new List<string>();
            List<string> ymir_searchFile_names = new List<string>();
            for (int i = 0; i < mse_files_list.Count(); i++)
            {
                string ymir_path;
                if (File.Exists(mse_files_list[i]))
                {
                    using (StreamReader sr = new StreamReader(mse_files_list[i]))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            // The first MeshFileName is removed, quotes are dropped, and the rest
                            // is trimmed and lowercased. A value containing "ymir work" is taken
                            // as a full path and goes to both lists if new. Any other value is
                            // joined to the .mse file's own folder, so tree.msh in <dir>\a\b.mse
                            // becomes <dir>\a\tree.msh, and that path is only scanned for
                            // textures.
                            if (line.IndexOf("MeshFileName") > -1)
                            {
                                string value = "MeshFileName";
                                line = line.Remove(line.IndexOf(value), value.Length);
                                line = line.Replace("\"", string.Empty);
                                line = line.Trim();
                                line = line.ToLower();
                                if (line.IndexOf("ymir work") > -1)
                                {
                                    if (!files_to_move.Contains(line))
                                    {
                                        files_to_move.Add(line);
                                        mde_files.Add(line);
                                    }
                                }
                                else
                                {
                                    ymir_path = Path.GetDirectoryName(mse_files_list[i]);
                                    ymir_path = ymir_path + "\\" + line;
                                    mde_files.Add(ymir_path);
                                }
                            }

                            if (line.IndexOf("List TextureFiles") > -1)
                            {
                                // The line right after the header is skipped and the next one is
                                // taken as the texture entry, so only that one entry is read per
                                // list. Full ymir work paths are queued directly, while bare names
                                // are queued for a search by name.
                                line = sr.ReadLine();
                                line = sr.ReadLine();
                                line = line.Replace("\"", string.Empty);
                                line = line.Trim();
                                line = line.ToLower();
                                if (line.IndexOf("ymir work") > -1)
                                {
                                    if (!files_to_move.Contains(line))
                                    {
                                        files_to_move.Add(line);
                                    }
                                }
                                else
                                {
                                    if (!ymir_searchFile_names.Contains(line))
                                    {
                                        ymir_searchFile_names.Add(line);
                                    }

                                }
                            }
                        }
                    }
                }
                else
                {
                    Dbg.DebugTxt("MSE_R - MISSING FILE:\t" + mse_files_list[i]);
                }


            }
            // Order sets the output order: paths named directly in .mse files come first, then
            // mesh textures, then search results.
            get_mde_Textures(files_to_move, mde_files);
            search_files_in_ymir(ymir_searchFile_names, files_to_move);
        }

        public void get_mde_Textures(List<string> files_to_move, List<string> mde_files_list)
        {
            Dbg.DebugTxt("------------------------------------------------------------------");
            for (int i = 0; i < mde_files_list.Count(); i++)
            {
                byte[] buffer = null;
                if (File.Exists(mde_files_list[i]))
                {
                    using (FileStream fs = new FileStream(mde_files_list[i], FileMode.Open, FileAccess.Read))
                    {
                        // The whole file is read into memory and decoded with Encoding.Default so
                        // the regex can scan it as text.
                        buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, (int)fs.Length);
                    }
                    string mesh_text;
                    mesh_text = System.Text.Encoding.Default.GetString(buffer);
                    // Lazy, case-insensitive match from d:\ymir work to the nearest .dds or .tga
                    // on the same line, so "D:\Ymir Work\tree\bark.dds" is taken with its original
                    // casing. Only the first match per mesh file is added, and with no duplicate
                    // check.
                    string pattern = @"(d:\\ymir work.*?)(\.dds|\.tga)";
                    System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(mesh_text, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (match.Success)
                    {
                        files_to_move.Add(match.Value);
                    }
                }
                else
                {
                    Dbg.DebugTxt("MDE_R - MISSING FILE:\t" + mde_files_list[i]);
                }
            }
        }

        public void search_files_in_ymir(List<string> search_names, List<string> files_to_move)
        {
            string ymir_path = @"d:\ymir work";

            for (int i = 0; i < search_names.Count(); i++)
            {
                // Each name is used as a search pattern over the whole tree. The break keeps only
                // the first hit, and a name with no hit adds nothing. EnumerateFiles throws if
                // d:\ymir work does not exist.
                foreach (string file in Directory.EnumerateFiles(ymir_path, search_names[i], SearchOption.AllDirectories))
                {
                    files_to_move.Add(file);
                    break;
                }
            }

        }

        public void move_files_to_dir(List<string> files_to_move)
        {
            string caller_dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            for (int i = 0; i < files_to_move.Count(); i++)
            {
                if (File.Exists(files_to_move[i]))
                {
                    // Example: d:\ymir work\tree\bark.dds is lowercased and loses its d:\ymir work
                    // prefix to give \tree\bark.dds. It is then copied to <exe
                    // dir>\MSE\_MSE_Textures_\tree\bark.dds.
                    string lower_file = files_to_move[i].ToLower();
                    lower_file = Path.Combine(Path.GetDirectoryName(lower_file), Path.GetFileName(lower_file));
                    string file_name = lower_file.Replace(@"d:\ymir work", "");
                    string path = caller_dir + "\\MSE\\_MSE_Textures_" + file_name;
                    string dirName = Path.GetDirectoryName(path);
                    // CreateDirectory does nothing if the folder already exists.
                    Directory.CreateDirectory(dirName);
                    // An existing copy is never overwritten, so repeated runs keep the first copy.
                    if (!System.IO.File.Exists(dirName + "\\" + Path.GetFileName(lower_file)))
                        System.IO.File.Copy(lower_file, dirName + "\\" + Path.GetFileName(lower_file));
                }
                else
                {
                    Dbg.DebugTxt("MOV - MISSING FILE:\t" + files_to_move[i]);
                }
            }
        }



    }
}
