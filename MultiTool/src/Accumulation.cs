/*
 * Mirrors the folder tree of Accumulation\monster_client under Accumulation\monster_server beside
 * the executable, then reports motion values for each .gr2 file found there. Accu_Reader starts
 * from the executable's directory. createAllDirs collects the .gr2 paths and their mirrored
 * folders as two lists kept in step by index. getAllmsaAndGr2Files derives the matching .msa
 * paths, readAllmsaFiles prints the MotionDuration and Accumulation lines of each existing .msa,
 * and readAllGrannyFiles asks the native CppFunctions.dll for two values per .gr2. All output goes
 * to the PrintDebug passed to the constructor.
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
using System.Security.Cryptography;
using System.Runtime.InteropServices;


namespace MultiTool
{
    class Accumulation
    {
        /// <summary>
        /// Native cdecl export that takes a file path marshalled as an ANSI string and returns a
        /// float, which readAllGrannyFiles prints.
        /// </summary>
        [DllImport("CppFunctions.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float gr2_getmotionDuration([MarshalAs(UnmanagedType.LPStr)]string lpString);

        [DllImport("CppFunctions.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float gr2_getAccumulation([MarshalAs(UnmanagedType.LPStr)]string lpString);


        private PrintDebug _Dbg = null;
        public Accumulation(PrintDebug Output)
        {
            Dbg = Output;
        }

        private PrintDebug Dbg
        {
            get { return _Dbg; }
            // A null value is ignored, so a null constructor argument leaves _Dbg null.
            set { if (value != null) _Dbg = value; }
        }

        public void Accu_Reader()
        {
            // Location is the path of the running assembly file, so the Accumulation folder is
            // looked up next to the executable.
            string source_dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            createAllDirs(source_dir);
        }


        public void createAllDirs(string dir)
        {
            List<string> gr2Files = new List<string>();
            List<string> newPathGr2 = new List<string>();
            List<string> destFile_msa_list = new List<string>();
            List<string> msaSourcePath = new List<string>();

            string gr2Dir_source = dir + "\\Accumulation\\monster_client";
            string gr2Dir_replacement = dir + "\\Accumulation\\monster_server";


            // The search is recursive, and Directory.GetFiles throws DirectoryNotFoundException if
            // monster_client does not exist.
            foreach (string file in Directory.GetFiles(gr2Dir_source, "*.gr2", SearchOption.AllDirectories))
            {
                // A path is added once, and its mirrored folder is added in the same step, so
                // gr2Files[i] and newPathGr2[i] always describe the same file.
                if (!gr2Files.Contains(file))
                {
                    gr2Files.Add(file);
                    string dirName = Path.GetDirectoryName(file);
                    // Stripping the source root leaves the relative folder:
                    // <dir>\Accumulation\monster_client\wolf becomes \wolf, then
                    // <dir>\Accumulation\monster_server\wolf. Replace is case-sensitive and
                    // replaces every occurrence.
                    dirName = dirName.Replace(gr2Dir_source, "");
                    dirName = gr2Dir_replacement + dirName;
                    newPathGr2.Add(dirName);
                    if (!Directory.Exists(dirName))
                        Directory.CreateDirectory(dirName);
                }
            }

            // The .msa lists are filled here before readAllmsaFiles reads them; the .gr2 pass only
            // needs gr2Files.
            getAllmsaAndGr2Files(gr2Files, newPathGr2, destFile_msa_list, msaSourcePath);
            readAllmsaFiles(msaSourcePath);
            readAllGrannyFiles(gr2Files, destFile_msa_list);


        }

        public void getAllmsaAndGr2Files(List<string> gr2Files, List<string> newPathGr2, List<string> destFile_msa_list, List<string> msaSourcePath)
        {
            // Both counts are printed, and they match because createAllDirs fills the two lists
            // together.
            Dbg.DebugTxtDone(gr2Files.Count().ToString());
            Dbg.DebugTxtDone(newPathGr2.Count().ToString());
            for (int i = 0; i < gr2Files.Count(); i++)
            {
                string m_filename = Path.GetFileName(gr2Files[i]);
                string filepath = Path.GetDirectoryName(gr2Files[i]);
                // The .msa shares the .gr2 base name, so "run.gr2" and "run.GR2" become "run.msa".
                m_filename = Path.ChangeExtension(m_filename, ".msa");

                // Example: monster_client\wolf\run.gr2 gives source monster_client\wolf\run.msa
                // and destination monster_server\wolf\run.msa.
                string sourceFile_msa = Path.Combine(filepath, m_filename);

                string destFile_msa = Path.Combine(newPathGr2[i], m_filename);

                // The destination path is recorded whether or not the source .msa exists. Only
                // existing sources go to msaSourcePath.
                if (!destFile_msa_list.Contains(destFile_msa))
                    destFile_msa_list.Add(destFile_msa);

                if (File.Exists(sourceFile_msa))
                {
                    if (!msaSourcePath.Contains(sourceFile_msa))
                        msaSourcePath.Add(sourceFile_msa);
                }
            }
        }

        public void readAllmsaFiles(List<string> msaSourcePath)
        {
            for (int i = 0; i < msaSourcePath.Count(); i++)
            { 
                if (File.Exists(msaSourcePath[i]))
                {
                    using (StreamReader streamReader = new StreamReader(msaSourcePath[i]))
                    {
                        string strLine;
                        while ((strLine = streamReader.ReadLine()) != null)
                        {
                            // A matching line loses the keyword and its surrounding blanks, so "
                            // MotionDuration 1.5" prints "1.5". The Accumulation check below runs
                            // on the line as already changed here.
                            if (strLine.IndexOf("MotionDuration") > -1)
                            {
                                strLine = strLine.Replace("MotionDuration", "");
                                strLine = strLine.Trim();
                                Dbg.DebugTxt(strLine);

                            }

                            if (strLine.IndexOf("Accumulation") > -1)
                            {
                                strLine = strLine.Replace("Accumulation", "");
                                strLine = strLine.Trim();
                                Dbg.DebugTxt(strLine);
                            }


                        }


                        streamReader.Close();
                        streamReader.Dispose();
                    }
                }
            }

        }

        public void readAllGrannyFiles(List<string> gr2Files, List<string> destFile_msa_list)
        {

            for (int i = 0; i < gr2Files.Count(); i++)
            {
                // Makes two separate native calls per file with the same .gr2 path, and prints the
                // floats with the current culture's number format.
                float motionDuration = gr2_getmotionDuration(gr2Files[i]);
                float accumulationDuration = gr2_getAccumulation(gr2Files[i]);

                Dbg.DebugTxt(motionDuration.ToString());
                Dbg.DebugTxt(accumulationDuration.ToString());
            }
        }




    }
}
