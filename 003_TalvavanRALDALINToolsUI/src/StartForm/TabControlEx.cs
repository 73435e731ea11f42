/*
 * Tab control that answers the adjust-rectangle message with a rectangle grown by 5 pixels on
 * every side, so the default handler works from a larger area.
 */
using System;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Forms;
using System.Security;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Runtime.InteropServices;

namespace StartForm
{
    public class TabControlEx : TabControl
    {
        #region const

        private const Int32 TCM_FIRST = 0x1300;
        private const Int32 TCM_ADJUSTRECT = TCM_FIRST + 40;

        #endregion

        #region ovveride

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == TCM_ADJUSTRECT)
            {
                // The struct is copied out of lParam, edited and written back so base.WndProc sees
                // the new values; wParam is not checked, so both conversion directions are
                // affected.
                RECT rect = (RECT)m.GetLParam(typeof(RECT));
                rect.Left -= 5;
                rect.Right += 5;
                rect.Top -= 5;
                rect.Bottom += 5;
                System.Runtime.InteropServices.Marshal.StructureToPtr(rect, m.LParam, true);
            }

            base.WndProc(ref m);
        }

        #endregion

        #region private struct

        private struct RECT
        {
            public Int32 Left;
            public Int32 Top;
            public Int32 Right;
            public Int32 Bottom;
        }

        #endregion
    }
}
