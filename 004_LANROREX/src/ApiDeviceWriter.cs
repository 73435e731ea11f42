/*
 * Result codes for a device write: success, or a failure saving the mode or the warm/cool LUT on
 * the device.
 */
using System.Windows.Forms;

namespace LANROREX
{
    public class ApiDeviceWriter
    {
        public enum WRITE_RESULT
        {
            SUCCESS = 0,
            FAILURE_CANNOT_SAVE_MODE_ON_DEVICE = 1,
            FAILURE_CANNOT_SAVE_WARM_COOL_LUT_ON_DEVICE = 2,
        }
    }
}
