/*
 * Dark-styled form whose constructor only builds the designer-defined Extras window.
 */
using DarkUI.Forms;

namespace MultiTool
{
    public partial class Form2 : DarkForm
    {
        public Form2()
        {
            InitializeComponent();
        }
    }
}
