// Stand-in for DarkUI (not served by any package registry): a form in the dark theme.
using System.Drawing;
using System.Windows.Forms;

namespace DarkUI.Forms
{
    public class DarkForm : Form
    {
        public DarkForm()
        {
            BackColor = Color.FromArgb(60, 63, 65);
            ForeColor = Color.Gainsboro;
        }
    }
}
