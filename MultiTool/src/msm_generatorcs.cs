/*
 * Reads and extends one of ten .msm text files kept in the executable's msm_creator\msm_files
 * folder, in hair mode (0) or shape mode (1). LoadMSMFile scans the file line by line and, through
 * checkEntry, stores each group's header number, entries and line offsets in HairDataPack or
 * ShapeDataPack. It also records in slot 0 where the enclosing block closes and where the count
 * line sits. SaveEntry uses those positions to insert a new group before that closing brace with
 * lineChanger, rewrites the count with lineChangerOverride, then reloads so the stored positions
 * match the edited text. Mode, file choice and path are set by LoadMSMFile, so a load must come
 * before any save.
 */
namespace MultiTool
{
    using System;

    public class msm_generatorcs
    {
        /// <summary>
        /// Parsed hair groups in file order, one per slot; slot 0 also carries the file-wide values
        /// LoadMSMFile writes and SaveEntry reads. The packs are never cleared, so slots past the
        /// current group count keep data from earlier loads.
        /// </summary>
        public HairData[] HairDataPack = new HairData[15000];
        /// <summary>
        /// 0 selects hair mode and 1 shape mode; any other value makes checkEntry, the parsing
        /// loops and SaveEntry do nothing. Static, like the next three fields, so every instance
        /// shares it.
        /// </summary>
        private static int gSelectedData;
        /// <summary>
        /// Index into LoadMSMFile's list of ten names; SaveEntry passes it back when it reloads.
        /// </summary>
        private static int gSelectedMSM;
        /// <summary>
        /// After SaveEntry's scans these hold the highest HairIndex or ShapeIndex and the highest
        /// group number, each plus one.
        /// </summary>
        private static int HighIndex = 0;
        private static int HighDataNum = 0;
        public ShapeData[] ShapeDataPack = new ShapeData[15000];

        /// <summary>
        /// Files one group line into slot position of the pack chosen by gSelectedData. Each key is
        /// an independent substring test, so one line can match several keys. startLine is the
        /// offset inside the group, with 1 for the line right after the header.
        /// </summary>
        public void checkEntry(string entry, int position, int startLine)
        {
            // Clamps a negative shape TargetSkinCount to 0 before it can be used as an index; it
            // runs in both modes and leaves zero or higher unchanged.
            if (this.ShapeDataPack[position].TargetSkinCount < 1)
            {
                this.ShapeDataPack[position].TargetSkinCount = 0;
            }
            if (gSelectedData == 0)
            {
                if (!string.IsNullOrEmpty(entry))
                {
                    if (entry.IndexOf("HairIndex") > -1)
                    {
                        // RemoveSubString drops tabs, the key and quotes, so a line of tabs,
                        // HairIndex, tabs and 12 becomes "12"; any other leftover text except
                        // surrounding whitespace makes int.Parse throw.
                        this.HairDataPack[position].sHairIndex = int.Parse(this.RemoveSubString(entry, "HairIndex"));
                        this.HairDataPack[position].sHairIndexPos = startLine;
                    }
                    if (entry.IndexOf("Model") > -1)
                    {
                        // The whole line is kept, tabs and quotes included; later Model lines in
                        // the same group overwrite it.
                        this.HairDataPack[position].sModel = entry;
                        this.HairDataPack[position].sModelPos = startLine;
                    }
                    if (entry.IndexOf("SourceSkin") > -1)
                    {
                        // Allocated once per slot with room for 20 lines; the count is the next
                        // free index, and LoadMSMFile zeroes it when the group closes.
                        if (this.HairDataPack[position].sSourceSkin == null)
                        {
                            this.HairDataPack[position].sSourceSkin = new string[20];
                        }
                        this.HairDataPack[position].sSourceSkin[this.HairDataPack[position].SourceSkinCount] = entry;
                        this.HairDataPack[position].SourceSkinCount++;
                        // Only the first SourceSkin offset is kept, because offsets start at 1 and
                        // later matches see a value that is already set.
                        if (this.HairDataPack[position].sSourceSkinPos < 1)
                        {
                            this.HairDataPack[position].sSourceSkinPos = startLine;
                        }
                    }
                    if (entry.IndexOf("TargetSkin") > -1)
                    {
                        if (this.HairDataPack[position].sTargetSkin == null)
                        {
                            this.HairDataPack[position].sTargetSkin = new string[20];
                        }
                        this.HairDataPack[position].sTargetSkin[this.HairDataPack[position].TargetSkinCount] = entry;
                        this.HairDataPack[position].TargetSkinCount++;
                        if (this.HairDataPack[position].sTargetSkinPos < 1)
                        {
                            this.HairDataPack[position].sTargetSkinPos = startLine;
                        }
                    }
                }
            }
            if (gSelectedData == 1)
            {
                // Same scheme as the hair branch, with SpecialPath added; ShapeIndex, Model and
                // SpecialPath keep the last matching line.
                if (!string.IsNullOrEmpty(entry))
                {
                    if (entry.IndexOf("ShapeIndex") > -1)
                    {
                        this.ShapeDataPack[position].sShapeIndexPos = startLine;
                        this.ShapeDataPack[position].sShapeIndex = int.Parse(this.RemoveSubString(entry, "ShapeIndex"));
                    }
                    if (entry.IndexOf("Model") > -1)
                    {
                        this.ShapeDataPack[position].sModelPos = startLine;
                        this.ShapeDataPack[position].sModel = entry;
                    }
                    if (entry.IndexOf("SourceSkin") > -1)
                    {
                        if (this.ShapeDataPack[position].sSourceSkin == null)
                        {
                            this.ShapeDataPack[position].sSourceSkin = new string[20];
                        }
                        this.ShapeDataPack[position].sSourceSkin[this.ShapeDataPack[position].SourceSkinCount] = entry;
                        this.ShapeDataPack[position].SourceSkinCount++;
                        if (this.ShapeDataPack[position].sSourceSkinPos < 1)
                        {
                            this.ShapeDataPack[position].sSourceSkinPos = startLine;
                        }
                    }
                    if (entry.IndexOf("TargetSkin") > -1)
                    {
                        if (this.ShapeDataPack[position].sTargetSkin == null)
                        {
                            this.ShapeDataPack[position].sTargetSkin = new string[20];
                        }
                        this.ShapeDataPack[position].sTargetSkin[this.ShapeDataPack[position].TargetSkinCount] = entry;
                        this.ShapeDataPack[position].TargetSkinCount++;
                        if (this.ShapeDataPack[position].sTargetSkinPos < 1)
                        {
                            this.ShapeDataPack[position].sTargetSkinPos = startLine;
                        }
                    }
                    if (entry.IndexOf("SpecialPath") > -1)
                    {
                        this.ShapeDataPack[position].sSpecialPathPos = startLine;
                        this.ShapeDataPack[position].sSpecialPath = entry;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts NewText so it becomes line LineToEdit (1-based) and every later line moves down
        /// one. For lines a, b, c and LineToEdit 2: i=0 copies a, i=1 puts NewText in slot 1 and b
        /// in slot 2, i=2 puts c in slot 3, giving a, NewText, b, c. The whole file is read and
        /// rewritten on each call.
        /// </summary>
        public void lineChanger(string NewText, string FileName, int LineToEdit)
        {
            int inserted = 0;
            string[] src = System.IO.File.ReadAllLines(FileName);
            string[] contents = new string[src.Length + 1];
            for (int i = 0; i < src.Length; i++)
            {
                if ((i != (LineToEdit - 1)) && (inserted == 0))
                {
                    contents[i] = src[i];
                }
                // If LineToEdit is outside 1 to src.Length nothing is inserted and the extra last
                // slot stays null.
                if ((i == (LineToEdit - 1)) && (inserted == 0))
                {
                    inserted = 1;
                    contents[i] = NewText;
                }
                // Runs in the same pass as the insertion, so the target source line is shifted
                // down, not dropped.
                if (inserted == 1)
                {
                    contents[i + 1] = src[i];
                }
            }
            System.IO.File.WriteAllLines(FileName, contents);
        }

        /// <summary>
        /// Replaces line LineToEdit (1-based) in place, so the line count and every stored position
        /// stay valid; 0 or a value past the end throws IndexOutOfRangeException.
        /// </summary>
        public void lineChangerOverride(string NewText, string FileName, int LineToEdit)
        {
            string[] contents = System.IO.File.ReadAllLines(FileName);
            contents[LineToEdit - 1] = NewText;
            System.IO.File.WriteAllLines(FileName, contents);
        }

        /// <summary>
        /// Parses the chosen file into the pack for SelectedData. SelectedMSM indexes the ten names
        /// below, so only 0 to 9 are valid.
        /// </summary>
        public void LoadMSMFile(int SelectedMSM, int SelectedData)
        {
            gSelectedMSM = SelectedMSM;
            gSelectedData = SelectedData;
            // A new file starts its own numbering: the highest index and group number are taken
            // from it on the next SaveEntry.
            HighIndex = 0;
            HighDataNum = 0;
            string directoryName = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string[] msmFiles = new string[] { "assassin_m.msm", "assassin_w.msm", "warrior_m.msm", "warrior_w.msm", "sura_m.msm", "sura_w.msm", "shaman_m.msm", "shaman_w.msm", "lycan_m.msm", "lycan_w.msm" };
            // The path is kept on HairDataPack[0] in both modes; the shape branch of SaveEntry
            // also reads it from there.
            this.HairDataPack[0].sSelectedFile = directoryName + @"\msm_creator\msm_files\" + msmFiles[SelectedMSM];
            // groupHeaders counts header lines, groupCount parsed groups, groupLine the offset in
            // the current group, and groupClosed marks that a group has just ended.
            int groupHeaders = 0;
            int lineNumber = 0;
            int groupClosed = 0;
            int groupCount = 0;
            int groupLine = 0;
            // Zeroed so a file with no closed group leaves no hair insertion point from an earlier
            // load; lineChanger then inserts nothing.
            this.HairDataPack[0].sLastLine = 0;
            if (System.IO.File.Exists(this.HairDataPack[0].sSelectedFile))
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(this.HairDataPack[0].sSelectedFile))
                {
                    string entry;
                    string line;
                    if (SelectedData == 0)
                    {
                        while ((line = reader.ReadLine()) != null)
                        {
                            lineNumber++;
                            // Only outer lines reach this test, because group bodies are read by
                            // the inner loop. After a group closes, the next outer line with a
                            // closing brace is taken as the end of the enclosing block, and
                            // SaveEntry inserts new groups at its line number.
                            if ((line.IndexOf("}") > -1) && (groupClosed == 1))
                            {
                                this.HairDataPack[0].sLastLine = lineNumber;
                                this.HairDataPack[0].sHairDataCount = groupCount;
                                groupClosed = 0;
                                groupLine = 0;
                            }
                            // The last matching line's number is kept so SaveEntry can rewrite the
                            // count in place.
                            if (line.IndexOf("HairDataCount") > -1)
                            {
                                this.HairDataPack[0].sHairDataCountPos = lineNumber;
                            }
                            // The first header is only counted; each later one fills slot
                            // groupHeaders-1, so the second header fills slot 0.
                            if (line.IndexOf("Group HairData") > -1)
                            {
                                groupLine = 0;
                                if (groupHeaders > 0)
                                {
                                    // All digits on the header line are joined, so Group
                                    // HairData12 gives 12; a header without digits makes int.Parse
                                    // throw on an empty string.
                                    string pattern = "[0-9]";
                                    System.Text.RegularExpressions.MatchCollection digits = new System.Text.RegularExpressions.Regex(pattern).Matches(line);
                                    string number = string.Empty;
                                    for (int j = 0; j < digits.Count; j++)
                                    {
                                        number = number + digits[j].Value;
                                    }
                                    this.HairDataPack[groupHeaders - 1].sHairDataNum = int.Parse(number);
                                    groupCount++;
                                    this.HairDataPack[groupHeaders - 1].sStartLine = lineNumber;
                                    this.HairDataPack[groupHeaders - 1].sGroup = line;
                                    // Reads the body until a line with a closing brace or the end
                                    // of the file. lineNumber keeps absolute positions while
                                    // groupLine counts from 1; empty lines are counted but not
                                    // passed to checkEntry.
                                    do
                                    {
                                        entry = reader.ReadLine();
                                        groupLine++;
                                        lineNumber++;
                                        if (!string.IsNullOrEmpty(entry))
                                        {
                                            this.checkEntry(entry, groupHeaders - 1, groupLine);
                                            if (entry.IndexOf("}") > -1)
                                            {
                                                // Zeroing the counts makes a later reload write this
                                                // slot's skins from index 0 again instead of
                                                // appending to the stored arrays.
                                                this.HairDataPack[groupHeaders - 1].SourceSkinCount = 0;
                                                this.HairDataPack[groupHeaders - 1].TargetSkinCount = 0;
                                                groupClosed = 1;
                                                break;
                                            }
                                        }
                                    }
                                    while (entry != null);
                                }
                                groupHeaders++;
                            }
                        }
                    }
                    // Same scan for ShapeData groups, but it returns at the enclosing block's
                    // closing brace, so nothing after it is read.
                    if (SelectedData == 1)
                    {
                        while ((line = reader.ReadLine()) != null)
                        {
                            lineNumber++;
                            if ((line.IndexOf("}") > -1) && (groupClosed == 1))
                            {
                                this.ShapeDataPack[0].sLastLine = lineNumber;
                                groupClosed = 0;
                                groupLine = 0;
                                this.ShapeDataPack[0].sShapeDataCount = groupCount;
                                reader.Close();
                                return;
                            }
                            if (line.IndexOf("ShapeDataCount") > -1)
                            {
                                this.ShapeDataPack[0].sShapeDataCountPos = lineNumber;
                            }
                            if (line.IndexOf("Group ShapeData") > -1)
                            {
                                groupLine = 0;
                                if (groupHeaders > 0)
                                {
                                    string pattern = "[0-9]";
                                    System.Text.RegularExpressions.MatchCollection digits = new System.Text.RegularExpressions.Regex(pattern).Matches(line);
                                    string number = string.Empty;
                                    for (int j = 0; j < digits.Count; j++)
                                    {
                                        number = number + digits[j].Value;
                                    }
                                    this.ShapeDataPack[groupHeaders - 1].sShapeDataNum = int.Parse(number);
                                    groupCount++;
                                    this.ShapeDataPack[groupHeaders - 1].sStartLine = lineNumber;
                                    this.ShapeDataPack[groupHeaders - 1].sGroup = line;
                                    do
                                    {
                                        entry = reader.ReadLine();
                                        groupLine++;
                                        lineNumber++;
                                        if (!string.IsNullOrEmpty(entry))
                                        {
                                            this.checkEntry(entry, groupHeaders - 1, groupLine);
                                            if (entry.IndexOf("}") > -1)
                                            {
                                                this.ShapeDataPack[groupHeaders - 1].SourceSkinCount = 0;
                                                this.ShapeDataPack[groupHeaders - 1].TargetSkinCount = 0;
                                                groupClosed = 1;
                                                break;
                                            }
                                        }
                                    }
                                    while (entry != null);
                                }
                                groupHeaders++;
                            }
                        }
                    }
                    reader.Close();
                }
            }
            else
            {
                // Nothing is parsed and groupCount stays 0; the packs keep their earlier contents.
                Console.WriteLine("File Does not exist: " + this.HairDataPack[0].sSelectedFile);
            }
            // Reached in hair mode, when the file is missing, or in shape mode when no enclosing
            // brace followed a group; in hair mode it sets the shape count to the hair group
            // count.
            this.ShapeDataPack[0].sShapeDataCount = groupCount;
        }

        /// <summary>
        /// Strips every tab, every occurrence of StringToRemove and every double quote; spaces are
        /// left in place.
        /// </summary>
        private string RemoveSubString(string StringToEdit, string StringToRemove)
        {
            string str = StringToEdit;
            str = str.Replace("\t", "");
            str = str.Replace(StringToRemove, "");
            return str.Replace("\"", "");
        }

        /// <summary>
        /// Appends one group built from the arguments to the loaded file, then reloads it. The
        /// path, the insertion point sLastLine, the group count and the count-line position all
        /// come from slot 0 of the packs, so LoadMSMFile must have run first.
        /// </summary>
        public void SaveEntry(string ModelName, string SourceSkin, string TargetSkin, string SpecialPath)
        {
            if (gSelectedData == 0)
            {
                // Only the first sHairDataCount slots are scanned, so stale slots past the count
                // are ignored; indices 3, 9 and 5 give a new HairIndex of 10.
                for (int i = 0; i < this.HairDataPack[0].sHairDataCount; i++)
                {
                    if (HighIndex < this.HairDataPack[i].sHairIndex)
                    {
                        HighIndex = this.HairDataPack[i].sHairIndex;
                    }
                }
                // Group numbers 2, 7 and 4 give a new header Group HairData8.
                for (int j = 0; j < this.HairDataPack[0].sHairDataCount; j++)
                {
                    if (HighDataNum < this.HairDataPack[j].sHairDataNum)
                    {
                        HighDataNum = this.HairDataPack[j].sHairDataNum;
                    }
                }
                HighIndex++;
                HighDataNum++;
                this.lineChanger("\tGroup HairData" + HighDataNum, this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sLastLine);
                this.HairDataPack[0].sLastLine++;
                this.HairDataPack[0].sHairDataCount++;
                this.lineChanger("\t{", this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sLastLine);
                this.HairDataPack[0].sLastLine++;
                this.lineChanger("\t\tHairIndex\t\t\t" + HighIndex, this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sLastLine);
                this.HairDataPack[0].sLastLine++;
                // Hair values get a hair/ prefix inside the quotes; the shape branch writes them
                // as given.
                this.lineChanger("\t\tModel\t\t\t\t\"hair/" + ModelName + "\"", this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sLastLine);
                this.HairDataPack[0].sLastLine++;
                this.lineChanger("\t\tSourceSkin\t\t\t\"hair/" + SourceSkin + "\"", this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sLastLine);
                this.HairDataPack[0].sLastLine++;
                this.lineChanger("\t\tTargetSkin\t\t\t\"hair/" + TargetSkin + "\"", this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sLastLine);
                this.HairDataPack[0].sLastLine++;
                this.lineChanger("\t}", this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sLastLine);
                this.HairDataPack[0].sLastLine++;
                // sHairDataCountPos is used as recorded, which matches the file only if the count
                // line lies above the inserted block.
                this.lineChangerOverride("\tHairDataCount\t\t\t" + this.HairDataPack[0].sHairDataCount, this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sHairDataCountPos);
                // Reloading zeroes HighIndex and HighDataNum and re-reads every position, so the
                // next SaveEntry works on the edited file.
                this.LoadMSMFile(gSelectedMSM, gSelectedData);
            }
            if (gSelectedData == 1)
            {
                for (int i = 0; i < this.ShapeDataPack[0].sShapeDataCount; i++)
                {
                    if (HighIndex < this.ShapeDataPack[i].sShapeIndex)
                    {
                        HighIndex = this.ShapeDataPack[i].sShapeIndex;
                    }
                }
                for (int j = 0; j < this.ShapeDataPack[0].sShapeDataCount; j++)
                {
                    if (HighDataNum < this.ShapeDataPack[j].sShapeDataNum)
                    {
                        HighDataNum = this.ShapeDataPack[j].sShapeDataNum;
                    }
                }
                HighIndex++;
                HighDataNum++;
                // The path comes from HairDataPack[0] because LoadMSMFile stores it only there;
                // the insertion point and count come from ShapeDataPack[0].
                this.lineChanger("\tGroup ShapeData" + HighDataNum, this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                this.ShapeDataPack[0].sLastLine++;
                this.ShapeDataPack[0].sShapeDataCount++;
                this.lineChanger("\t{", this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                this.ShapeDataPack[0].sLastLine++;
                // When given, SpecialPath comes first in the new group, making it eight lines
                // instead of seven.
                if (SpecialPath != "")
                {
                    this.lineChanger("\t\tSpecialPath\t\t\t\"" + SpecialPath + "\"", this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                    this.ShapeDataPack[0].sLastLine++;
                }
                this.lineChanger("\t\tShapeIndex\t\t\t" + HighIndex, this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                this.ShapeDataPack[0].sLastLine++;
                this.lineChanger("\t\tModel\t\t\t\t\"" + ModelName + "\"", this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                this.ShapeDataPack[0].sLastLine++;
                this.lineChanger("\t\tSourceSkin\t\t\t\"" + SourceSkin + "\"", this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                this.ShapeDataPack[0].sLastLine++;
                this.lineChanger("\t\tTargetSkin\t\t\t\"" + TargetSkin + "\"", this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                this.ShapeDataPack[0].sLastLine++;
                this.lineChanger("\t}", this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                this.ShapeDataPack[0].sLastLine++;
                this.lineChangerOverride("\tShapeDataCount\t\t\t" + this.ShapeDataPack[0].sShapeDataCount, this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sShapeDataCountPos);
                this.LoadMSMFile(gSelectedMSM, gSelectedData);
            }
        }

        /// <summary>
        /// One parsed hair group per slot. sHairDataCount, sHairDataCountPos, sLastLine and
        /// sSelectedFile are read only from slot 0.
        /// </summary>
        public struct HairData
        {
            public int sHairDataNum;
            /// <summary>
            /// Absolute 1-based line number of the group's header.
            /// </summary>
            public int sStartLine;
            public int sHairDataCount;
            public int sHairDataCountPos;
            public string sGroup;
            public int sHairIndex;
            public string sModel;
            public string[] sSourceSkin;
            public string[] sTargetSkin;
            /// <summary>
            /// 1-based line of the enclosing closing brace, where SaveEntry inserts.
            /// </summary>
            public int sLastLine;
            public string sSelectedFile;
            public int SourceSkinCount;
            public int TargetSkinCount;
            /// <summary>
            /// Offsets inside the group, with 1 for the line after the header; they stay at their
            /// previous value until a matching line is seen in that slot.
            /// </summary>
            public int sHairIndexPos;
            public int sModelPos;
            public int sSourceSkinPos;
            public int sTargetSkinPos;
        }

        /// <summary>
        /// Shape counterpart of HairData, with SpecialPath added; the file path is not stored here.
        /// </summary>
        public struct ShapeData
        {
            public int sShapeDataNum;
            public int sStartLine;
            public int sShapeDataCount;
            public int sShapeDataCountPos;
            public string sGroup;
            public int sShapeIndex;
            public string sModel;
            public string[] sSourceSkin;
            public string[] sTargetSkin;
            public string sSpecialPath;
            /// <summary>
            /// Slot 0 only: the shape insertion point, which LoadMSMFile does not zero before
            /// parsing.
            /// </summary>
            public int sLastLine;
            public int SourceSkinCount;
            public int TargetSkinCount;
            public int sSpecialPathPos;
            public int sShapeIndexPos;
            public int sModelPos;
            public int sSourceSkinPos;
            public int sTargetSkinPos;
        }
    }
}
