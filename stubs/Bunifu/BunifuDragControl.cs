// Stand-in for the Bunifu controls (not served by any package registry): drags the form of its
// TargetControl with the mouse, along the axes that Horizontal and Vertical allow.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Bunifu.Framework.UI
{
    public class BunifuDragControl : Component
    {
        private Control target;
        private Point grab;
        private bool dragging;

        public BunifuDragControl(IContainer container)
        {
            container.Add(this);
        }

        public bool Fixed { get; set; }
        public bool Horizontal { get; set; }
        public bool Vertical { get; set; }

        public Control TargetControl
        {
            get { return target; }
            set
            {
                if (target != null)
                {
                    target.MouseDown -= TargetMouseDown;
                    target.MouseMove -= TargetMouseMove;
                    target.MouseUp -= TargetMouseUp;
                }
                target = value;
                if (target != null)
                {
                    target.MouseDown += TargetMouseDown;
                    target.MouseMove += TargetMouseMove;
                    target.MouseUp += TargetMouseUp;
                }
            }
        }

        private void TargetMouseDown(object sender, MouseEventArgs e)
        {
            dragging = e.Button == MouseButtons.Left;
            grab = e.Location;
        }

        private void TargetMouseMove(object sender, MouseEventArgs e)
        {
            if (!dragging)
                return;
            Control moved = target.FindForm() ?? target;
            moved.Location = new Point(
                moved.Left + (Horizontal ? e.X - grab.X : 0),
                moved.Top + (Vertical ? e.Y - grab.Y : 0));
        }

        private void TargetMouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }
    }
}
