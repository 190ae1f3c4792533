namespace MultiTool
{
    using System;

    public class msm_generatorcs
    {
        public HairData[] HairDataPack = new HairData[0x3a98];
        private static int gSelectedData;
        private static int gSelectedMSM;
        private static int HighNum = 0;
        private static int HighNum2 = 0;
        public ShapeData[] ShapeDataPack = new ShapeData[0x3a98];

        public void checkEntry(string entry, int position, int startLine)
        {
            if (this.ShapeDataPack[position].TargetSkinCount < 1)
            {
                this.ShapeDataPack[position].TargetSkinCount = 0;
            }
            if (gSelectedData == 0)
            {
                if (!string.IsNullOrEmpty(entry))
                {
                    int num;
                    if (entry.IndexOf("HairIndex") > -1)
                    {
                        num = int.Parse(this.RemoveSubString(entry, "HairIndex"));
                        this.HairDataPack[position].sHairIndex = num;
                        this.HairDataPack[position].sHairIndexPos = startLine;
                    }
                    if (entry.IndexOf("Model") > -1)
                    {
                        this.HairDataPack[position].sModel = entry;
                        this.HairDataPack[position].sModelPos = startLine;
                    }
                    if (entry.IndexOf("SourceSkin") > -1)
                    {
                        if (this.HairDataPack[position].sSourceSkin == null)
                        {
                            this.HairDataPack[position].sSourceSkin = new string[20];
                        }
                        this.HairDataPack[position].sSourceSkin[this.HairDataPack[position].SourceSkinCount] = entry;
                        this.HairDataPack[position].SourceSkinCount++;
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
                if (!string.IsNullOrEmpty(entry))
                {
                    int num2;
                    if (entry.IndexOf("ShapeIndex") > -1)
                    {
                        num2 = int.Parse(this.RemoveSubString(entry, "ShapeIndex"));
                        this.ShapeDataPack[position].sShapeIndexPos = startLine;
                        this.ShapeDataPack[position].sShapeIndex = num2;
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

        public void lineChanger(string NewText, string FileName, int LineToEdit)
        {
            int num = 0;
            string[] src = System.IO.File.ReadAllLines(FileName);
            string[] contents = new string[src.Length + 1];
            for (int i = 0; i < src.Length; i++)
            {
                if ((i != (LineToEdit - 1)) && (num == 0))
                {
                    contents[i] = src[i];
                }
                if ((i == (LineToEdit - 1)) && (num == 0))
                {
                    num = 1;
                    contents[i] = NewText;
                }
                if (num == 1)
                {
                    contents[i + 1] = src[i];
                }
            }
            System.IO.File.WriteAllLines(FileName, contents);
        }

        public void lineChangerOverrride(string NewText, string FileName, int LineToEdit)
        {
            string[] contents = System.IO.File.ReadAllLines(FileName);
            contents[LineToEdit - 1] = NewText;
            System.IO.File.WriteAllLines(FileName, contents);
        }

        public void LoadMSMFile(int SelectedMSM, int SelectedData)
        {
            gSelectedMSM = SelectedMSM;
            gSelectedData = SelectedData;
            // A new file starts its own numbering: the highest index and group number are taken
            // from it on the next SaveEntry.
            HighNum = 0;
            HighNum2 = 0;
            string directoryName = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string[] strArray = new string[] { "assassin_m.msm", "assassin_w.msm", "warrior_m.msm", "warrior_w.msm", "sura_m.msm", "sura_w.msm", "shaman_m.msm", "shaman_w.msm", "lycan_m.msm", "lycan_w.msm" };
            this.HairDataPack[0].sSelectedFile = directoryName + @"\msm_creator\msm_files\" + strArray[SelectedMSM];
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            int num4 = 0;
            int num5 = 0;
            this.HairDataPack[0].sLastLine = 0;
            if (System.IO.File.Exists(this.HairDataPack[0].sSelectedFile))
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(this.HairDataPack[0].sSelectedFile))
                {
                    string str;
                    string str2;
                    if (SelectedData == 0)
                    {
                        while ((str2 = reader.ReadLine()) != null)
                        {
                            num2++;
                            if ((str2.IndexOf("}") > -1) && (num3 == 1))
                            {
                                this.HairDataPack[0].sLastLine = num2;
                                this.HairDataPack[0].sHairDataCount = num4;
                                num3 = 0;
                                num5 = 0;
                            }
                            if (str2.IndexOf("HairDataCount") > -1)
                            {
                                this.HairDataPack[0].sHairDataCountPos = num2;
                            }
                            if (str2.IndexOf("Group HairData") > -1)
                            {
                                num5 = 0;
                                if (num > 0)
                                {
                                    string pattern = "[0-9]";
                                    System.Text.RegularExpressions.MatchCollection matchs = new System.Text.RegularExpressions.Regex(pattern).Matches(str2);
                                    string s = string.Empty;
                                    for (int j = 0; j < matchs.Count; j++)
                                    {
                                        s = s + matchs[j].Value;
                                    }
                                    int num9 = int.Parse(s);
                                    this.HairDataPack[num - 1].sHairDataNum = num9;
                                    num4++;
                                    this.HairDataPack[num - 1].sStartLine = num2;
                                    this.HairDataPack[num - 1].sGroup = str2;
                                    do
                                    {
                                        str = reader.ReadLine();
                                        num5++;
                                        num2++;
                                        if (!string.IsNullOrEmpty(str))
                                        {
                                            this.checkEntry(str, num - 1, num5);
                                            if (str.IndexOf("}") > -1)
                                            {
                                                this.HairDataPack[num - 1].SourceSkinCount = 0;
                                                this.HairDataPack[num - 1].TargetSkinCount = 0;
                                                num3 = 1;
                                                break;
                                            }
                                        }
                                    }
                                    while (str != null);
                                }
                                num++;
                            }
                        }
                    }
                    if (SelectedData == 1)
                    {
                        while ((str2 = reader.ReadLine()) != null)
                        {
                            num2++;
                            if ((str2.IndexOf("}") > -1) && (num3 == 1))
                            {
                                this.ShapeDataPack[0].sLastLine = num2;
                                num3 = 0;
                                num5 = 0;
                                this.ShapeDataPack[0].sShapeDataCount = num4;
                                reader.Close();
                                return;
                            }
                            if (str2.IndexOf("ShapeDataCount") > -1)
                            {
                                this.ShapeDataPack[0].sShapeDataCountPos = num2;
                            }
                            if (str2.IndexOf("Group ShapeData") > -1)
                            {
                                num5 = 0;
                                if (num > 0)
                                {
                                    string str4 = "[0-9]";
                                    System.Text.RegularExpressions.MatchCollection matchs = new System.Text.RegularExpressions.Regex(str4).Matches(str2);
                                    string s = string.Empty;
                                    for (int j = 0; j < matchs.Count; j++)
                                    {
                                        s = s + matchs[j].Value;
                                    }
                                    int num9 = int.Parse(s);
                                    this.ShapeDataPack[num - 1].sShapeDataNum = num9;
                                    num4++;
                                    this.ShapeDataPack[num - 1].sStartLine = num2;
                                    this.ShapeDataPack[num - 1].sGroup = str2;
                                    do
                                    {
                                        str = reader.ReadLine();
                                        num5++;
                                        num2++;
                                        if (!string.IsNullOrEmpty(str))
                                        {
                                            this.checkEntry(str, num - 1, num5);
                                            if (str.IndexOf("}") > -1)
                                            {
                                                this.ShapeDataPack[num - 1].SourceSkinCount = 0;
                                                this.ShapeDataPack[num - 1].TargetSkinCount = 0;
                                                num3 = 1;
                                                break;
                                            }
                                        }
                                    }
                                    while (str != null);
                                }
                                num++;
                            }
                        }
                    }
                    reader.Close();
                }
            }
            else
            {
                Console.WriteLine("File Does not exist: " + this.HairDataPack[0].sSelectedFile);
            }
            this.ShapeDataPack[0].sShapeDataCount = num4;
        }

        private string RemoveSubString(string StringToEdit, string StringToRemove)
        {
            string str = StringToEdit;
            char ch = '\t';
            str = str.Replace(ch.ToString(), "");
            str = str.Replace(StringToRemove, "");
            return str.Replace("\"", "");
        }

        public void SaveEntry(string ModelName, string SourceSkin, string TargetSkin, string SpecialPath)
        {
            if (gSelectedData == 0)
            {
                for (int i = 0; i < this.HairDataPack[0].sHairDataCount; i++)
                {
                    if (HighNum < this.HairDataPack[i].sHairIndex)
                    {
                        HighNum = this.HairDataPack[i].sHairIndex;
                    }
                }
                for (int j = 0; j < this.HairDataPack[0].sHairDataCount; j++)
                {
                    if (HighNum2 < this.HairDataPack[j].sHairDataNum)
                    {
                        HighNum2 = this.HairDataPack[j].sHairDataNum;
                    }
                }
                HighNum++;
                HighNum2++;
                this.lineChanger("\tGroup HairData" + HighNum2, this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sLastLine);
                this.HairDataPack[0].sLastLine++;
                this.HairDataPack[0].sHairDataCount++;
                this.lineChanger("\t{", this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sLastLine);
                this.HairDataPack[0].sLastLine++;
                this.lineChanger("\t\tHairIndex\t\t\t" + HighNum, this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sLastLine);
                this.HairDataPack[0].sLastLine++;
                this.lineChanger("\t\tModel\t\t\t\t\"hair/" + ModelName + "\"", this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sLastLine);
                this.HairDataPack[0].sLastLine++;
                this.lineChanger("\t\tSourceSkin\t\t\t\"hair/" + SourceSkin + "\"", this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sLastLine);
                this.HairDataPack[0].sLastLine++;
                this.lineChanger("\t\tTargetSkin\t\t\t\"hair/" + TargetSkin + "\"", this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sLastLine);
                this.HairDataPack[0].sLastLine++;
                this.lineChanger("\t}", this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sLastLine);
                this.HairDataPack[0].sLastLine++;
                this.lineChangerOverrride("\tHairDataCount\t\t\t" + this.HairDataPack[0].sHairDataCount, this.HairDataPack[0].sSelectedFile, this.HairDataPack[0].sHairDataCountPos);
                this.LoadMSMFile(gSelectedMSM, gSelectedData);
            }
            if (gSelectedData == 1)
            {
                for (int i = 0; i < this.ShapeDataPack[0].sShapeDataCount; i++)
                {
                    if (HighNum < this.ShapeDataPack[i].sShapeIndex)
                    {
                        HighNum = this.ShapeDataPack[i].sShapeIndex;
                    }
                }
                for (int j = 0; j < this.ShapeDataPack[0].sShapeDataCount; j++)
                {
                    if (HighNum2 < this.ShapeDataPack[j].sShapeDataNum)
                    {
                        HighNum2 = this.ShapeDataPack[j].sShapeDataNum;
                    }
                }
                HighNum++;
                HighNum2++;
                this.lineChanger("\tGroup ShapeData" + HighNum2, this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                this.ShapeDataPack[0].sLastLine++;
                this.ShapeDataPack[0].sShapeDataCount++;
                this.lineChanger("\t{", this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                this.ShapeDataPack[0].sLastLine++;
                if (SpecialPath != "")
                {
                    this.lineChanger("\t\tSpecialPath\t\t\t\"" + SpecialPath + "\"", this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                    this.ShapeDataPack[0].sLastLine++;
                }
                this.lineChanger("\t\tShapeIndex\t\t\t" + HighNum, this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                this.ShapeDataPack[0].sLastLine++;
                this.lineChanger("\t\tModel\t\t\t\t\"" + ModelName + "\"", this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                this.ShapeDataPack[0].sLastLine++;
                this.lineChanger("\t\tSourceSkin\t\t\t\"" + SourceSkin + "\"", this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                this.ShapeDataPack[0].sLastLine++;
                this.lineChanger("\t\tTargetSkin\t\t\t\"" + TargetSkin + "\"", this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                this.ShapeDataPack[0].sLastLine++;
                this.lineChanger("\t}", this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sLastLine);
                this.ShapeDataPack[0].sLastLine++;
                this.lineChangerOverrride("\tShapeDataCount\t\t\t" + this.ShapeDataPack[0].sShapeDataCount, this.HairDataPack[0].sSelectedFile, this.ShapeDataPack[0].sShapeDataCountPos);
                this.LoadMSMFile(gSelectedMSM, gSelectedData);
            }
        }

        public struct HairData
        {
            public int sHairDataNum;
            public int sStartLine;
            public int sHairDataCount;
            public int sHairDataCountPos;
            public string sGroup;
            public int sHairIndex;
            public string sModel;
            public string[] sSourceSkin;
            public string[] sTargetSkin;
            public int sLastLine;
            public string sSelectedFile;
            public int SourceSkinCount;
            public int TargetSkinCount;
            public int sHairIndexPos;
            public int sModelPos;
            public int sSourceSkinPos;
            public int sTargetSkinPos;
        }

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
