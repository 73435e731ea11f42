using System;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The source side of the display pipe: the colour space of the content.
    /// </summary>
    [Serializable]
    class SourcePipeConfig
    {
        public PipeColorSpace ColorSpace { get; set; } = PipeColorSpace.P3;
    }
}
