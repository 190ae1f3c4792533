using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;

namespace MyApplication
{
    [GeneratedCode("MyTemplate", "8.0.0.0")]
    internal class MyApplication : WindowsFormsApplicationBase
    {
        [STAThread]
        [DebuggerHidden]
        static internal void Main(string[] Args)
        {
            Application.SetCompatibleTextRenderingDefault(UseCompatibleTextRendering);
            MyApplication app = new MyApplication();
            app.Run(Args);
        }

        protected override void OnCreateMainForm()
        {
            MainForm = new global::MultiTool.MultiTool();
        }
    }
}
