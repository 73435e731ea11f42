using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The two user32 calls PopForm makes to let the system drag a borderless form by its own
    /// title bar, done in managed code: under Mono there is no user32.
    /// </summary>
    static class Win32
    {
        const int WM_NCLBUTTONDOWN = 0xA1;
        const int HT_CAPTION = 0x2;

        /// <summary>
        /// The control holding the mouse capture lets it go; false when none holds it.
        /// </summary>
        public static bool ReleaseCapture()
        {
            foreach (Form form in Application.OpenForms)
            {
                Control c = FindCapture(form);
                if (c != null)
                {
                    c.Capture = false;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A caption press (WM_NCLBUTTONDOWN with HT_CAPTION) runs the move loop: the form follows
        /// the pointer until the left button is released. Any other message goes to the window's
        /// WndProc.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            Control window = Control.FromHandle(hWnd);
            if (window == null)
                return IntPtr.Zero;

            if (msg == WM_NCLBUTTONDOWN && wParam == HT_CAPTION)
            {
                Form form = window.FindForm();
                Point start = Cursor.Position;
                Point origin = form.Location;
                // As the system's drag detection does, the move starts only once the pointer leaves
                // the drag rectangle; a press released before that stays a click for the control.
                Rectangle still = new Rectangle(start.X - SystemInformation.DragSize.Width / 2,
                    start.Y - SystemInformation.DragSize.Height / 2,
                    SystemInformation.DragSize.Width, SystemInformation.DragSize.Height);
                bool moving = false;
                try
                {
                    while ((Control.MouseButtons & MouseButtons.Left) != 0 && form.Visible)
                    {
                        Application.DoEvents();
                        Point now = Cursor.Position;
                        if (!moving && !still.Contains(now))
                        {
                            moving = true;
                            form.Capture = true;
                        }
                        if (moving)
                            form.Location = new Point(origin.X + now.X - start.X, origin.Y + now.Y - start.Y);
                        System.Threading.Thread.Sleep(10);
                    }
                }
                finally
                {
                    form.Capture = false;
                }
                return IntPtr.Zero;
            }

            Message m = Message.Create(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam);
            object[] args = { m };
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, args);
            return ((Message)args[0]).Result;
        }

        static Control FindCapture(Control parent)
        {
            if (parent.Capture)
                return parent;
            foreach (Control c in parent.Controls)
            {
                Control found = FindCapture(c);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
