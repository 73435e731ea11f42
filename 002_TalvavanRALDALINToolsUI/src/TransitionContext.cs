/*
 * Pairs an incoming and outgoing control with style and shift numbers.
 */
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    class TransitionContext
    {
        public Control ControlIn = null;
        public Control ControlOut = null;
        public int Style = 0;
        public int Shift = 10;
    }
}
