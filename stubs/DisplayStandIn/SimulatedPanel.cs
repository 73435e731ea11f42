// STAND-IN: part of the simulated display (see SimulatedDisplay.cs and README "Stand-ins"); it is
// not the product's code. One display (panel) of the simulated device: what was uploaded to it.
using System.Collections.Generic;
using LANROREX;
using QDCMTYPES;

namespace DisplayStandIn
{
    /// <summary>
    /// The state one display id of the simulated device keeps. Arrays are the device's own copies,
    /// so a caller changing its arrays after an upload does not change the display.
    /// </summary>
    public class SimulatedPanel
    {
        public SimulatedPanel(uint id, uint width, uint height)
        {
            Id = id;
            Resolution = new DisplayResolution(width, height);
            Enabled = new Dictionary<string, bool>();
            MemoryColors = new Dictionary<string, PA_MEM_COL_ADJS>();
            PendingModes = new List<string>();
            SavedModes = new List<string>();
        }

        public uint Id { get; private set; }
        public DisplayResolution Resolution { get; private set; }

        /// <summary>Hardware block enable bits, keyed by block name (GC, PCC, IGC, GM, DITHER, PA, ...).</summary>
        public Dictionary<string, bool> Enabled { get; private set; }

        public bool EngagedForCalibration { get; set; }
        public bool EngagedForTuning { get; set; }
        public uint BacklightLevel { get; set; }
        public float BrightnessLevel { get; set; }

        public ushort[] IgcR { get; set; }
        public ushort[] IgcG { get; set; }
        public ushort[] IgcB { get; set; }
        public uint IgcDitherStrength { get; set; }
        public bool IgcDitherEnable { get; set; }

        public ushort[] GcR { get; set; }
        public ushort[] GcG { get; set; }
        public ushort[] GcB { get; set; }
        public GC_ROUNDING GcRounding { get; set; }

        public PCCM Pccm { get; set; }

        public GAMUTMAPEntry[] GamutMap { get; set; }
        public GAMUTMAPEntry[] GamutMapCoarse { get; set; }

        public short PaHue { get; set; }
        public float PaSaturation { get; set; }
        public float PaSaturationThreshold { get; set; }
        public float PaContrast { get; set; }
        public float PaValue { get; set; }
        /// <summary>PA values kept by the SaveToTarget calls, in the order HUE, SAT, SAT_THRESH, CONT, VAL.</summary>
        public float[] PaSaved { get; } = new float[5];

        /// <summary>Memory colours keyed SKIN, SKY and FOL.</summary>
        public Dictionary<string, PA_MEM_COL_ADJS> MemoryColors { get; private set; }

        public int[] SixZoneHue { get; set; }
        public int[] SixZoneSaturation { get; set; }
        public int[] SixZoneValue { get; set; }
        public PA_SIX_ZONE_THRESHOLDS SixZoneThresholds { get; set; }

        public uint[] DitherDepths { get; set; }
        public uint DitherTemporal { get; set; }
        public uint[] DitherMatrix { get; set; }
        public DITHER_MODE DitherMode { get; set; }

        public uint PaDitherStrength { get; set; }
        public uint PaDitherOffset { get; set; }
        public uint[] PaDitherMatrix { get; set; }

        public QSEED3Config Qseed3 { get; set; }
        public uint Qseed3DeBlend { get; set; }

        public ColorPattern Pattern { get; set; }
        public float[] WarmCoolLut { get; set; }
        public string HdrInfoBlob { get; set; }
        public string GameBlob { get; set; }

        /// <summary>Modes named between StartSaveModesProc and StopSaveModesProc.</summary>
        public List<string> PendingModes { get; private set; }
        public uint PendingModeCount { get; set; }
        public bool SavingModes { get; set; }
        /// <summary>Modes the last StopSaveModesProc wrote to the target.</summary>
        public List<string> SavedModes { get; private set; }

        /// <summary>The last CaptureFrame's pixels, in the byte layout GetCapturedFramePixels hands out.</summary>
        public byte[] CapturedFrame { get; set; }

        public bool IsEnabled(string block)
        {
            return Enabled.ContainsKey(block) && Enabled[block];
        }
    }
}
