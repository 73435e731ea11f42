/*
 * Keeps one lazily created MainFrame whose construction starts a FrameService, and holds a timer
 * lock flag that callers set with LockTimer and clear with UnLockTimer.
 */
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.Framework
{
    public sealed class MainFrame
    {
        private static MainFrame sInstance = null;

        private bool mTimerLock = false;

        private MainFrame()
        {
            Initialize();
        }
        /// <summary>
        /// Only the first call builds the instance, and so starts the service; later calls return
        /// that same object.
        /// </summary>
        public static MainFrame Get()
        {
            if (sInstance == null)
            {
                sInstance = new MainFrame();
            }
            return sInstance;
        }

        private void Initialize()
        {
            // The service is kept only in this local variable after Start.
            FrameService frameSvc = new FrameService();
            frameSvc.Start();
        }

        public bool TimerLock
        {
            get { return mTimerLock; }
        }

        public void LockTimer()
        {
            mTimerLock = true;
        }

        public void UnLockTimer()
        {
            mTimerLock = false;
        }
    }
    
}
