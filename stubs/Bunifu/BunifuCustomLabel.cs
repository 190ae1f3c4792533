// Stand-in for the Bunifu controls (not served by any package registry): a plain label.
using System.Windows.Forms;

namespace Bunifu.Framework.UI
{
    public class BunifuCustomLabel : Label
    {
    }
}
