using System.Windows.Forms;

namespace MultiTool
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public partial class MultiTool : Form
    {
        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.OpenFileDialog OpenFileDialog1;
        internal System.Windows.Forms.ListBox ListBox1;
        internal System.Windows.Forms.ListBox ListBox2;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.TextBox TextBox1;
        internal System.Windows.Forms.TextBox TextBox2;
        internal System.Windows.Forms.TextBox TextBox3;
        internal Bunifu.Framework.UI.BunifuDragControl BunifuDragControl1;
        internal Bunifu.Framework.UI.BunifuThinButton2 BunifuThinButton21;
        internal Bunifu.Framework.UI.BunifuThinButton2 BunifuThinButton22;
        internal Bunifu.Framework.UI.BunifuThinButton2 BunifuThinButton23;
        internal Bunifu.Framework.UI.BunifuThinButton2 BunifuThinButton24;
        internal Bunifu.Framework.UI.BunifuCustomLabel BunifuCustomLabel2;
        internal Bunifu.Framework.UI.BunifuCustomLabel Head;
        internal System.Windows.Forms.Label Label4;
        internal Bunifu.Framework.UI.BunifuThinButton2 BunifuThinButton25;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.TextBox TextBox5;
        internal System.Windows.Forms.TextBox TextBox4;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.GroupBox GroupBox2;
        internal Bunifu.Framework.UI.BunifuThinButton2 BunifuThinButton26;
        internal System.ComponentModel.BackgroundWorker BackgroundWorker1;
        internal System.Windows.Forms.ListBox ListBox3;
        internal System.Windows.Forms.OpenFileDialog OpenFileDialog2;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.Label Label8;
        internal Bunifu.Framework.UI.BunifuThinButton2 BunifuThinButton212;
        internal Bunifu.Framework.UI.BunifuThinButton2 BunifuThinButton211;
        internal Bunifu.Framework.UI.BunifuThinButton2 BunifuThinButton210;
        internal Bunifu.Framework.UI.BunifuThinButton2 BunifuThinButton29;
        internal Bunifu.Framework.UI.BunifuThinButton2 BunifuThinButton28;
        internal Bunifu.Framework.UI.BunifuThinButton2 BunifuThinButton27;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiTool));
            this.Label1 = new System.Windows.Forms.Label();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ListBox1 = new System.Windows.Forms.ListBox();
            this.ListBox2 = new System.Windows.Forms.ListBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.TextBox1 = new System.Windows.Forms.TextBox();
            this.BunifuDragControl1 = new Bunifu.Framework.UI.BunifuDragControl(this.components);
            this.BunifuThinButton21 = new Bunifu.Framework.UI.BunifuThinButton2();
            this.BunifuThinButton22 = new Bunifu.Framework.UI.BunifuThinButton2();
            this.BunifuThinButton23 = new Bunifu.Framework.UI.BunifuThinButton2();
            this.BunifuThinButton24 = new Bunifu.Framework.UI.BunifuThinButton2();
            this.Head = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.BunifuCustomLabel2 = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.Label4 = new System.Windows.Forms.Label();
            this.BunifuThinButton25 = new Bunifu.Framework.UI.BunifuThinButton2();
            this.TextBox4 = new System.Windows.Forms.TextBox();
            this.TextBox5 = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.BunifuThinButton212 = new Bunifu.Framework.UI.BunifuThinButton2();
            this.BunifuThinButton211 = new Bunifu.Framework.UI.BunifuThinButton2();
            this.BunifuThinButton210 = new Bunifu.Framework.UI.BunifuThinButton2();
            this.BunifuThinButton29 = new Bunifu.Framework.UI.BunifuThinButton2();
            this.BunifuThinButton28 = new Bunifu.Framework.UI.BunifuThinButton2();
            this.BunifuThinButton27 = new Bunifu.Framework.UI.BunifuThinButton2();
            this.Label7 = new System.Windows.Forms.Label();
            this.ListBox3 = new System.Windows.Forms.ListBox();
            this.BunifuThinButton26 = new Bunifu.Framework.UI.BunifuThinButton2();
            this.BackgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.OpenFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.ForeColor = System.Drawing.Color.SteelBlue;
            this.Label1.Location = new System.Drawing.Point(17, 76);
            this.Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(92, 20);
            this.Label1.TabIndex = 4;
            this.Label1.Text = "Loaded: 0";
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.FileName = "OpenFileDialog1";
            // 
            // ListBox1
            // 
            this.ListBox1.BackColor = System.Drawing.Color.Silver;
            this.ListBox1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListBox1.FormattingEnabled = true;
            this.ListBox1.ItemHeight = 22;
            this.ListBox1.Location = new System.Drawing.Point(11, 108);
            this.ListBox1.Margin = new System.Windows.Forms.Padding(4);
            this.ListBox1.Name = "ListBox1";
            this.ListBox1.Size = new System.Drawing.Size(576, 224);
            this.ListBox1.TabIndex = 6;
            // 
            // ListBox2
            // 
            this.ListBox2.BackColor = System.Drawing.Color.Silver;
            this.ListBox2.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListBox2.FormattingEnabled = true;
            this.ListBox2.ItemHeight = 22;
            this.ListBox2.Location = new System.Drawing.Point(595, 108);
            this.ListBox2.Margin = new System.Windows.Forms.Padding(4);
            this.ListBox2.Name = "ListBox2";
            this.ListBox2.Size = new System.Drawing.Size(576, 224);
            this.ListBox2.TabIndex = 7;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label2.ForeColor = System.Drawing.Color.SteelBlue;
            this.Label2.Location = new System.Drawing.Point(252, 76);
            this.Label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(111, 20);
            this.Label2.TabIndex = 8;
            this.Label2.Text = "Extracted: 0";
            // 
            // TextBox1
            // 
            this.TextBox1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBox1.Location = new System.Drawing.Point(499, 30);
            this.TextBox1.Margin = new System.Windows.Forms.Padding(4);
            this.TextBox1.Name = "TextBox1";
            this.TextBox1.Size = new System.Drawing.Size(270, 30);
            this.TextBox1.TabIndex = 9;
            // 
            // BunifuDragControl1
            // 
            this.BunifuDragControl1.Fixed = true;
            this.BunifuDragControl1.Horizontal = true;
            this.BunifuDragControl1.TargetControl = this;
            this.BunifuDragControl1.Vertical = true;
            // 
            // BunifuThinButton21
            // 
            this.BunifuThinButton21.ActiveBorderThickness = 1;
            this.BunifuThinButton21.ActiveCornerRadius = 20;
            this.BunifuThinButton21.ActiveFillColor = System.Drawing.Color.Black;
            this.BunifuThinButton21.ActiveForecolor = System.Drawing.Color.White;
            this.BunifuThinButton21.ActiveLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton21.BackColor = System.Drawing.Color.Black;
            this.BunifuThinButton21.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BunifuThinButton21.BackgroundImage")));
            this.BunifuThinButton21.ButtonText = "Load";
            this.BunifuThinButton21.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BunifuThinButton21.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BunifuThinButton21.ForeColor = System.Drawing.Color.SeaGreen;
            this.BunifuThinButton21.IdleBorderThickness = 1;
            this.BunifuThinButton21.IdleCornerRadius = 20;
            this.BunifuThinButton21.IdleFillColor = System.Drawing.Color.White;
            this.BunifuThinButton21.IdleForecolor = System.Drawing.Color.Black;
            this.BunifuThinButton21.IdleLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton21.Location = new System.Drawing.Point(11, 24);
            this.BunifuThinButton21.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.BunifuThinButton21.Name = "BunifuThinButton21";
            this.BunifuThinButton21.Size = new System.Drawing.Size(109, 46);
            this.BunifuThinButton21.TabIndex = 11;
            this.BunifuThinButton21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BunifuThinButton21.Click += new System.EventHandler(this.BunifuThinButton21_Click);
            // 
            // BunifuThinButton22
            // 
            this.BunifuThinButton22.ActiveBorderThickness = 1;
            this.BunifuThinButton22.ActiveCornerRadius = 20;
            this.BunifuThinButton22.ActiveFillColor = System.Drawing.Color.Black;
            this.BunifuThinButton22.ActiveForecolor = System.Drawing.Color.White;
            this.BunifuThinButton22.ActiveLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton22.BackColor = System.Drawing.Color.Black;
            this.BunifuThinButton22.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BunifuThinButton22.BackgroundImage")));
            this.BunifuThinButton22.ButtonText = "Save";
            this.BunifuThinButton22.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BunifuThinButton22.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BunifuThinButton22.ForeColor = System.Drawing.Color.SeaGreen;
            this.BunifuThinButton22.IdleBorderThickness = 1;
            this.BunifuThinButton22.IdleCornerRadius = 20;
            this.BunifuThinButton22.IdleFillColor = System.Drawing.Color.White;
            this.BunifuThinButton22.IdleForecolor = System.Drawing.Color.Black;
            this.BunifuThinButton22.IdleLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton22.Location = new System.Drawing.Point(133, 24);
            this.BunifuThinButton22.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.BunifuThinButton22.Name = "BunifuThinButton22";
            this.BunifuThinButton22.Size = new System.Drawing.Size(109, 46);
            this.BunifuThinButton22.TabIndex = 12;
            this.BunifuThinButton22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BunifuThinButton22.Click += new System.EventHandler(this.BunifuThinButton22_Click);
            // 
            // BunifuThinButton23
            // 
            this.BunifuThinButton23.ActiveBorderThickness = 1;
            this.BunifuThinButton23.ActiveCornerRadius = 20;
            this.BunifuThinButton23.ActiveFillColor = System.Drawing.Color.Black;
            this.BunifuThinButton23.ActiveForecolor = System.Drawing.Color.White;
            this.BunifuThinButton23.ActiveLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton23.BackColor = System.Drawing.Color.Black;
            this.BunifuThinButton23.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BunifuThinButton23.BackgroundImage")));
            this.BunifuThinButton23.ButtonText = "Clear";
            this.BunifuThinButton23.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BunifuThinButton23.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BunifuThinButton23.ForeColor = System.Drawing.Color.SeaGreen;
            this.BunifuThinButton23.IdleBorderThickness = 1;
            this.BunifuThinButton23.IdleCornerRadius = 20;
            this.BunifuThinButton23.IdleFillColor = System.Drawing.Color.White;
            this.BunifuThinButton23.IdleForecolor = System.Drawing.Color.Black;
            this.BunifuThinButton23.IdleLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton23.Location = new System.Drawing.Point(256, 24);
            this.BunifuThinButton23.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.BunifuThinButton23.Name = "BunifuThinButton23";
            this.BunifuThinButton23.Size = new System.Drawing.Size(109, 46);
            this.BunifuThinButton23.TabIndex = 13;
            this.BunifuThinButton23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BunifuThinButton23.Click += new System.EventHandler(this.BunifuThinButton23_Click);
            // 
            // BunifuThinButton24
            // 
            this.BunifuThinButton24.ActiveBorderThickness = 1;
            this.BunifuThinButton24.ActiveCornerRadius = 20;
            this.BunifuThinButton24.ActiveFillColor = System.Drawing.Color.Black;
            this.BunifuThinButton24.ActiveForecolor = System.Drawing.Color.White;
            this.BunifuThinButton24.ActiveLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton24.BackColor = System.Drawing.Color.Black;
            this.BunifuThinButton24.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BunifuThinButton24.BackgroundImage")));
            this.BunifuThinButton24.ButtonText = "Extract";
            this.BunifuThinButton24.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BunifuThinButton24.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BunifuThinButton24.ForeColor = System.Drawing.Color.SeaGreen;
            this.BunifuThinButton24.IdleBorderThickness = 1;
            this.BunifuThinButton24.IdleCornerRadius = 20;
            this.BunifuThinButton24.IdleFillColor = System.Drawing.Color.White;
            this.BunifuThinButton24.IdleForecolor = System.Drawing.Color.Black;
            this.BunifuThinButton24.IdleLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton24.Location = new System.Drawing.Point(379, 24);
            this.BunifuThinButton24.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.BunifuThinButton24.Name = "BunifuThinButton24";
            this.BunifuThinButton24.Size = new System.Drawing.Size(109, 46);
            this.BunifuThinButton24.TabIndex = 14;
            this.BunifuThinButton24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BunifuThinButton24.Click += new System.EventHandler(this.BunifuThinButton24_Click);
            // 
            // Head
            // 
            this.Head.AutoSize = true;
            this.Head.BackColor = System.Drawing.Color.Transparent;
            this.Head.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Head.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.Head.ForeColor = System.Drawing.Color.SteelBlue;
            this.Head.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Head.Location = new System.Drawing.Point(1153, 10);
            this.Head.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Head.Name = "Head";
            this.Head.Size = new System.Drawing.Size(23, 24);
            this.Head.TabIndex = 15;
            this.Head.Text = "X";
            this.Head.Click += new System.EventHandler(this.Head_Click);
            // 
            // BunifuCustomLabel2
            // 
            this.BunifuCustomLabel2.AutoSize = true;
            this.BunifuCustomLabel2.BackColor = System.Drawing.Color.Transparent;
            this.BunifuCustomLabel2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BunifuCustomLabel2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.BunifuCustomLabel2.ForeColor = System.Drawing.Color.SteelBlue;
            this.BunifuCustomLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BunifuCustomLabel2.Location = new System.Drawing.Point(1124, 10);
            this.BunifuCustomLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.BunifuCustomLabel2.Name = "BunifuCustomLabel2";
            this.BunifuCustomLabel2.Size = new System.Drawing.Size(21, 24);
            this.BunifuCustomLabel2.TabIndex = 16;
            this.BunifuCustomLabel2.Text = "_";
            this.BunifuCustomLabel2.Click += new System.EventHandler(this.BunifuCustomLabel2_Click);
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label4.ForeColor = System.Drawing.Color.SteelBlue;
            this.Label4.Location = new System.Drawing.Point(10, 9);
            this.Label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(244, 25);
            this.Label4.TabIndex = 17;
            this.Label4.Text = "MultiTool by Skylark#1234";
            // 
            // BunifuThinButton25
            // 
            this.BunifuThinButton25.ActiveBorderThickness = 1;
            this.BunifuThinButton25.ActiveCornerRadius = 20;
            this.BunifuThinButton25.ActiveFillColor = System.Drawing.Color.Black;
            this.BunifuThinButton25.ActiveForecolor = System.Drawing.Color.White;
            this.BunifuThinButton25.ActiveLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton25.BackColor = System.Drawing.Color.Black;
            this.BunifuThinButton25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BunifuThinButton25.BackgroundImage")));
            this.BunifuThinButton25.ButtonText = "Replace";
            this.BunifuThinButton25.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BunifuThinButton25.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BunifuThinButton25.ForeColor = System.Drawing.Color.SeaGreen;
            this.BunifuThinButton25.IdleBorderThickness = 1;
            this.BunifuThinButton25.IdleCornerRadius = 20;
            this.BunifuThinButton25.IdleFillColor = System.Drawing.Color.White;
            this.BunifuThinButton25.IdleForecolor = System.Drawing.Color.Black;
            this.BunifuThinButton25.IdleLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton25.Location = new System.Drawing.Point(1062, 24);
            this.BunifuThinButton25.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.BunifuThinButton25.Name = "BunifuThinButton25";
            this.BunifuThinButton25.Size = new System.Drawing.Size(109, 46);
            this.BunifuThinButton25.TabIndex = 18;
            this.BunifuThinButton25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BunifuThinButton25.Click += new System.EventHandler(this.BunifuThinButton25_Click);
            // 
            // TextBox4
            // 
            this.TextBox4.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBox4.Location = new System.Drawing.Point(777, 30);
            this.TextBox4.Margin = new System.Windows.Forms.Padding(4);
            this.TextBox4.Name = "TextBox4";
            this.TextBox4.Size = new System.Drawing.Size(133, 30);
            this.TextBox4.TabIndex = 19;
            // 
            // TextBox5
            // 
            this.TextBox5.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBox5.Location = new System.Drawing.Point(918, 30);
            this.TextBox5.Margin = new System.Windows.Forms.Padding(4);
            this.TextBox5.Name = "TextBox5";
            this.TextBox5.Size = new System.Drawing.Size(133, 30);
            this.TextBox5.TabIndex = 20;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label3.ForeColor = System.Drawing.Color.SteelBlue;
            this.Label3.Location = new System.Drawing.Point(496, 76);
            this.Label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(165, 20);
            this.Label3.TabIndex = 10;
            this.Label3.Text = "Input Regex Above";
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label5.ForeColor = System.Drawing.Color.SteelBlue;
            this.Label5.Location = new System.Drawing.Point(773, 76);
            this.Label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(82, 20);
            this.Label5.TabIndex = 21;
            this.Label5.Text = "Find text";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label6.ForeColor = System.Drawing.Color.SteelBlue;
            this.Label6.Location = new System.Drawing.Point(914, 76);
            this.Label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(117, 20);
            this.Label6.TabIndex = 22;
            this.Label6.Text = "Replace with";
            // 
            // GroupBox1
            // 
            this.GroupBox1.AccessibleName = "";
            this.GroupBox1.Controls.Add(this.BunifuThinButton21);
            this.GroupBox1.Controls.Add(this.Label5);
            this.GroupBox1.Controls.Add(this.Label6);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.ListBox1);
            this.GroupBox1.Controls.Add(this.BunifuThinButton22);
            this.GroupBox1.Controls.Add(this.BunifuThinButton25);
            this.GroupBox1.Controls.Add(this.TextBox5);
            this.GroupBox1.Controls.Add(this.BunifuThinButton23);
            this.GroupBox1.Controls.Add(this.TextBox4);
            this.GroupBox1.Controls.Add(this.BunifuThinButton24);
            this.GroupBox1.Controls.Add(this.TextBox1);
            this.GroupBox1.Controls.Add(this.ListBox2);
            this.GroupBox1.ForeColor = System.Drawing.Color.SteelBlue;
            this.GroupBox1.Location = new System.Drawing.Point(5, 37);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(1188, 336);
            this.GroupBox1.TabIndex = 23;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Tag = "";
            this.GroupBox1.Text = "Regex Extract Data";
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.Label8);
            this.GroupBox2.Controls.Add(this.BunifuThinButton212);
            this.GroupBox2.Controls.Add(this.BunifuThinButton211);
            this.GroupBox2.Controls.Add(this.BunifuThinButton210);
            this.GroupBox2.Controls.Add(this.BunifuThinButton29);
            this.GroupBox2.Controls.Add(this.BunifuThinButton28);
            this.GroupBox2.Controls.Add(this.BunifuThinButton27);
            this.GroupBox2.Controls.Add(this.Label7);
            this.GroupBox2.Controls.Add(this.ListBox3);
            this.GroupBox2.Controls.Add(this.BunifuThinButton26);
            this.GroupBox2.ForeColor = System.Drawing.Color.SteelBlue;
            this.GroupBox2.Location = new System.Drawing.Point(5, 379);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(1188, 109);
            this.GroupBox2.TabIndex = 24;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Tools";
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label8.ForeColor = System.Drawing.Color.SteelBlue;
            this.Label8.Location = new System.Drawing.Point(738, 76);
            this.Label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(114, 20);
            this.Label8.TabIndex = 28;
            this.Label8.Text = "Remained: 0";
            // 
            // BunifuThinButton212
            // 
            this.BunifuThinButton212.ActiveBorderThickness = 1;
            this.BunifuThinButton212.ActiveCornerRadius = 20;
            this.BunifuThinButton212.ActiveFillColor = System.Drawing.Color.Black;
            this.BunifuThinButton212.ActiveForecolor = System.Drawing.Color.White;
            this.BunifuThinButton212.ActiveLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton212.BackColor = System.Drawing.Color.Black;
            this.BunifuThinButton212.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BunifuThinButton212.BackgroundImage")));
            this.BunifuThinButton212.ButtonText = "Save";
            this.BunifuThinButton212.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BunifuThinButton212.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BunifuThinButton212.ForeColor = System.Drawing.Color.SeaGreen;
            this.BunifuThinButton212.IdleBorderThickness = 1;
            this.BunifuThinButton212.IdleCornerRadius = 20;
            this.BunifuThinButton212.IdleFillColor = System.Drawing.Color.White;
            this.BunifuThinButton212.IdleForecolor = System.Drawing.Color.Black;
            this.BunifuThinButton212.IdleLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton212.Location = new System.Drawing.Point(1062, 24);
            this.BunifuThinButton212.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.BunifuThinButton212.Name = "BunifuThinButton212";
            this.BunifuThinButton212.Size = new System.Drawing.Size(109, 46);
            this.BunifuThinButton212.TabIndex = 23;
            this.BunifuThinButton212.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BunifuThinButton212.Click += new System.EventHandler(this.BunifuThinButton212_Click);
            // 
            // BunifuThinButton211
            // 
            this.BunifuThinButton211.ActiveBorderThickness = 1;
            this.BunifuThinButton211.ActiveCornerRadius = 20;
            this.BunifuThinButton211.ActiveFillColor = System.Drawing.Color.Black;
            this.BunifuThinButton211.ActiveForecolor = System.Drawing.Color.White;
            this.BunifuThinButton211.ActiveLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton211.BackColor = System.Drawing.Color.Black;
            this.BunifuThinButton211.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BunifuThinButton211.BackgroundImage")));
            this.BunifuThinButton211.ButtonText = "Clear";
            this.BunifuThinButton211.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BunifuThinButton211.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BunifuThinButton211.ForeColor = System.Drawing.Color.SeaGreen;
            this.BunifuThinButton211.IdleBorderThickness = 1;
            this.BunifuThinButton211.IdleCornerRadius = 20;
            this.BunifuThinButton211.IdleFillColor = System.Drawing.Color.White;
            this.BunifuThinButton211.IdleForecolor = System.Drawing.Color.Black;
            this.BunifuThinButton211.IdleLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton211.Location = new System.Drawing.Point(939, 24);
            this.BunifuThinButton211.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.BunifuThinButton211.Name = "BunifuThinButton211";
            this.BunifuThinButton211.Size = new System.Drawing.Size(109, 46);
            this.BunifuThinButton211.TabIndex = 23;
            this.BunifuThinButton211.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BunifuThinButton211.Click += new System.EventHandler(this.BunifuThinButton211_Click);
            // 
            // BunifuThinButton210
            // 
            this.BunifuThinButton210.ActiveBorderThickness = 1;
            this.BunifuThinButton210.ActiveCornerRadius = 20;
            this.BunifuThinButton210.ActiveFillColor = System.Drawing.Color.Black;
            this.BunifuThinButton210.ActiveForecolor = System.Drawing.Color.White;
            this.BunifuThinButton210.ActiveLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton210.BackColor = System.Drawing.Color.Black;
            this.BunifuThinButton210.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BunifuThinButton210.BackgroundImage")));
            this.BunifuThinButton210.ButtonText = "Email to User";
            this.BunifuThinButton210.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BunifuThinButton210.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BunifuThinButton210.ForeColor = System.Drawing.Color.SeaGreen;
            this.BunifuThinButton210.IdleBorderThickness = 1;
            this.BunifuThinButton210.IdleCornerRadius = 20;
            this.BunifuThinButton210.IdleFillColor = System.Drawing.Color.White;
            this.BunifuThinButton210.IdleForecolor = System.Drawing.Color.Black;
            this.BunifuThinButton210.IdleLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton210.Location = new System.Drawing.Point(291, 24);
            this.BunifuThinButton210.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.BunifuThinButton210.Name = "BunifuThinButton210";
            this.BunifuThinButton210.Size = new System.Drawing.Size(159, 46);
            this.BunifuThinButton210.TabIndex = 27;
            this.BunifuThinButton210.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BunifuThinButton210.Click += new System.EventHandler(this.BunifuThinButton210_Click);
            // 
            // BunifuThinButton29
            // 
            this.BunifuThinButton29.ActiveBorderThickness = 1;
            this.BunifuThinButton29.ActiveCornerRadius = 20;
            this.BunifuThinButton29.ActiveFillColor = System.Drawing.Color.Black;
            this.BunifuThinButton29.ActiveForecolor = System.Drawing.Color.White;
            this.BunifuThinButton29.ActiveLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton29.BackColor = System.Drawing.Color.Black;
            this.BunifuThinButton29.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BunifuThinButton29.BackgroundImage")));
            this.BunifuThinButton29.ButtonText = "Randomize";
            this.BunifuThinButton29.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BunifuThinButton29.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BunifuThinButton29.ForeColor = System.Drawing.Color.SeaGreen;
            this.BunifuThinButton29.IdleBorderThickness = 1;
            this.BunifuThinButton29.IdleCornerRadius = 20;
            this.BunifuThinButton29.IdleFillColor = System.Drawing.Color.White;
            this.BunifuThinButton29.IdleForecolor = System.Drawing.Color.Black;
            this.BunifuThinButton29.IdleLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton29.Location = new System.Drawing.Point(133, 24);
            this.BunifuThinButton29.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.BunifuThinButton29.Name = "BunifuThinButton29";
            this.BunifuThinButton29.Size = new System.Drawing.Size(144, 46);
            this.BunifuThinButton29.TabIndex = 26;
            this.BunifuThinButton29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BunifuThinButton29.Click += new System.EventHandler(this.BunifuThinButton29_Click);
            // 
            // BunifuThinButton28
            // 
            this.BunifuThinButton28.ActiveBorderThickness = 1;
            this.BunifuThinButton28.ActiveCornerRadius = 20;
            this.BunifuThinButton28.ActiveFillColor = System.Drawing.Color.Black;
            this.BunifuThinButton28.ActiveForecolor = System.Drawing.Color.White;
            this.BunifuThinButton28.ActiveLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton28.BackColor = System.Drawing.Color.Black;
            this.BunifuThinButton28.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BunifuThinButton28.BackgroundImage")));
            this.BunifuThinButton28.ButtonText = "Alphabitical order";
            this.BunifuThinButton28.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BunifuThinButton28.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BunifuThinButton28.ForeColor = System.Drawing.Color.SeaGreen;
            this.BunifuThinButton28.IdleBorderThickness = 1;
            this.BunifuThinButton28.IdleCornerRadius = 20;
            this.BunifuThinButton28.IdleFillColor = System.Drawing.Color.White;
            this.BunifuThinButton28.IdleForecolor = System.Drawing.Color.Black;
            this.BunifuThinButton28.IdleLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton28.Location = new System.Drawing.Point(464, 24);
            this.BunifuThinButton28.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.BunifuThinButton28.Name = "BunifuThinButton28";
            this.BunifuThinButton28.Size = new System.Drawing.Size(212, 46);
            this.BunifuThinButton28.TabIndex = 25;
            this.BunifuThinButton28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BunifuThinButton28.Click += new System.EventHandler(this.BunifuThinButton28_Click);
            // 
            // BunifuThinButton27
            // 
            this.BunifuThinButton27.ActiveBorderThickness = 1;
            this.BunifuThinButton27.ActiveCornerRadius = 20;
            this.BunifuThinButton27.ActiveFillColor = System.Drawing.Color.Black;
            this.BunifuThinButton27.ActiveForecolor = System.Drawing.Color.White;
            this.BunifuThinButton27.ActiveLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton27.BackColor = System.Drawing.Color.Black;
            this.BunifuThinButton27.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BunifuThinButton27.BackgroundImage")));
            this.BunifuThinButton27.ButtonText = "Remove Duplicates";
            this.BunifuThinButton27.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BunifuThinButton27.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BunifuThinButton27.ForeColor = System.Drawing.Color.SeaGreen;
            this.BunifuThinButton27.IdleBorderThickness = 1;
            this.BunifuThinButton27.IdleCornerRadius = 20;
            this.BunifuThinButton27.IdleFillColor = System.Drawing.Color.White;
            this.BunifuThinButton27.IdleForecolor = System.Drawing.Color.Black;
            this.BunifuThinButton27.IdleLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton27.Location = new System.Drawing.Point(690, 24);
            this.BunifuThinButton27.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.BunifuThinButton27.Name = "BunifuThinButton27";
            this.BunifuThinButton27.Size = new System.Drawing.Size(235, 46);
            this.BunifuThinButton27.TabIndex = 24;
            this.BunifuThinButton27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BunifuThinButton27.Click += new System.EventHandler(this.BunifuThinButton27_Click);
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label7.ForeColor = System.Drawing.Color.SteelBlue;
            this.Label7.Location = new System.Drawing.Point(17, 76);
            this.Label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(92, 20);
            this.Label7.TabIndex = 23;
            this.Label7.Text = "Loaded: 0";
            // 
            // ListBox3
            // 
            this.ListBox3.BackColor = System.Drawing.Color.Silver;
            this.ListBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ListBox3.FormattingEnabled = true;
            this.ListBox3.ItemHeight = 18;
            this.ListBox3.Location = new System.Drawing.Point(1080, 26);
            this.ListBox3.Margin = new System.Windows.Forms.Padding(4);
            this.ListBox3.Name = "ListBox3";
            this.ListBox3.Size = new System.Drawing.Size(76, 22);
            this.ListBox3.TabIndex = 23;
            this.ListBox3.Visible = false;
            // 
            // BunifuThinButton26
            // 
            this.BunifuThinButton26.ActiveBorderThickness = 1;
            this.BunifuThinButton26.ActiveCornerRadius = 20;
            this.BunifuThinButton26.ActiveFillColor = System.Drawing.Color.Black;
            this.BunifuThinButton26.ActiveForecolor = System.Drawing.Color.White;
            this.BunifuThinButton26.ActiveLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton26.BackColor = System.Drawing.Color.Black;
            this.BunifuThinButton26.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BunifuThinButton26.BackgroundImage")));
            this.BunifuThinButton26.ButtonText = "Load";
            this.BunifuThinButton26.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BunifuThinButton26.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BunifuThinButton26.ForeColor = System.Drawing.Color.SeaGreen;
            this.BunifuThinButton26.IdleBorderThickness = 1;
            this.BunifuThinButton26.IdleCornerRadius = 20;
            this.BunifuThinButton26.IdleFillColor = System.Drawing.Color.White;
            this.BunifuThinButton26.IdleForecolor = System.Drawing.Color.Black;
            this.BunifuThinButton26.IdleLineColor = System.Drawing.Color.Black;
            this.BunifuThinButton26.Location = new System.Drawing.Point(10, 24);
            this.BunifuThinButton26.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.BunifuThinButton26.Name = "BunifuThinButton26";
            this.BunifuThinButton26.Size = new System.Drawing.Size(109, 46);
            this.BunifuThinButton26.TabIndex = 23;
            this.BunifuThinButton26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BunifuThinButton26.Click += new System.EventHandler(this.BunifuThinButton26_Click);
            // 
            // OpenFileDialog2
            // 
            this.OpenFileDialog2.FileName = "OpenFileDialog2";
            // 
            // MultiTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1195, 498);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.BunifuCustomLabel2);
            this.Controls.Add(this.Head);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.Label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "MultiTool";
            this.Text = "Extract Data Using Regex By Skylark";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
