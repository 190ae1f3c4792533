// Stand-in for DarkUI (not served by any package registry): a flat button in the dark theme.
using System.Drawing;
using System.Windows.Forms;

namespace DarkUI.Controls
{
    public class DarkButton : Button
    {
        public DarkButton()
        {
            FlatStyle = FlatStyle.Flat;
            BackColor = Color.FromArgb(69, 73, 74);
            ForeColor = Color.Gainsboro;
            FlatAppearance.BorderColor = Color.FromArgb(81, 81, 81);
        }
    }
}
