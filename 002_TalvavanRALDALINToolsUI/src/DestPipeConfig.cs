using System;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The destination (panel) side of the display pipe; sent with the source side to the device.
    /// </summary>
    [Serializable]
    class DestPipeConfig
    {
    }
}
