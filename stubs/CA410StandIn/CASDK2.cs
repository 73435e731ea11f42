// STAND-IN for the CA-410 probe's SDK (CA-SDK2, CASDK2Net.dll; README "Stand-ins"); it is not the
// maker's code. The core's CASDK2NetProxy loads this assembly and calls, by reflection, only the
// members below; they are written from what the proxy and MeasuringProbe_CA410 expect of them.
// Every call returns 0 on success, else:
//   1  the probe is not connected (before AutoConnect, after AutoDisconnect),
//   2  Measure found no display in front of the probe (no simulated display selected),
//   3  a setting out of range (a negative mode or frequency, a memory channel outside 0..99).
//
// The probe is held against the centre of the first display of the simulated display the program
// has selected (stubs/DisplayStandIn, SimulatedDisplay.Selected). Measure takes the 10-bit codes
// that pixel shows at that moment (the pattern the core set, through what was uploaded, rendered
// as a frame capture renders it) and turns them into XYZ in cd/m2 through this plain panel model:
//   primaries (CIE xy)   red (0.680, 0.320), green (0.265, 0.690), blue (0.150, 0.060)
//   white (CIE xy)       (0.3127, 0.3290)
//   peak white           600 cd/m2 (all codes 1023), at any window size and backlight level
//   black level          0.05 cd/m2 (all codes 0), of the white's chromaticity
//   response             each channel's light is its code / 1023 to the power 2.2
// so XYZ = black + (peak - black) * (the primaries' matrix, white Y = 1) * (r^2.2, g^2.2, b^2.2).
// The sync, display, averaging and brightness-unit settings are kept; they do not change the
// model's reading, which is always X, Y, Z in cd/m2.
using DisplayStandIn;

namespace CASDK2
{
    /// <summary>
    /// The SDK's entry object: connects the one probe the stand-in simulates and hands out its Ca.
    /// </summary>
    public class CASDK2Ca200
    {
        private CASDK2Ca mCa;

        public int AutoConnect()
        {
            mCa = new CASDK2Ca();
            return 0;
        }

        public int get_SingleCa(out CASDK2Ca ca)
        {
            ca = mCa;
            return ca == null ? 1 : 0;
        }

        public int AutoDisconnect()
        {
            if (mCa == null)
                return 1;
            mCa.Probe.Connected = false;
            mCa = null;
            return 0;
        }
    }

    /// <summary>
    /// The connected instrument: zero calibration, measuring, its settings and its memory channel.
    /// </summary>
    public class CASDK2Ca
    {
        private const string SERIAL = "SIM-CA410-0001";
        private const double PEAK = 600.0;
        private const double BLACK = 0.05;
        private const double GAMMA = 2.2;
        private static readonly double[,] PRIMARIES = { { 0.680, 0.320 }, { 0.265, 0.690 }, { 0.150, 0.060 } };
        private const double WHITE_X = 0.3127, WHITE_Y = 0.3290;
        private static readonly double[,] TO_XYZ = PrimariesMatrix();

        private readonly CASDK2Memory mMemory = new CASDK2Memory();
        private int mBrightnessUnit;

        public CASDK2Ca()
        {
            Probe = new CASDK2Probe();
        }

        internal CASDK2Probe Probe { get; private set; }

        public int get_SingleProbe(out CASDK2Probe probe)
        {
            probe = Probe;
            return Probe.Connected ? 0 : 1;
        }

        public int get_Memory(out CASDK2Memory memory)
        {
            memory = mMemory;
            return Probe.Connected ? 0 : 1;
        }

        public int get_SerialNO(out string serial)
        {
            serial = SERIAL;
            return Probe.Connected ? 0 : 1;
        }

        /// <summary>
        /// Zero calibration: the probe's zero is taken afresh (get_ZeroCalStatus then reads 0).
        /// </summary>
        public int CalZero()
        {
            if (!Probe.Connected)
                return 1;
            Probe.ZeroCalStatus = 0;
            return 0;
        }

        /// <summary>
        /// One reading of the colour the simulated display shows at the centre of its first
        /// display, through the panel model above, into the probe's X, Y and Z.
        /// </summary>
        public int Measure()
        {
            if (!Probe.Connected)
                return Probe.Result = 1;
            SimulatedDisplay display = SimulatedDisplay.Selected;
            if (display == null)
                return Probe.Result = 2;

            uint id = display.GetDisplayIds()[0];
            var size = display.GetPanel(id).Resolution;
            int[] codes = display.GetShownCodes(id, (int)size.width / 2, (int)size.height / 2);
            double[] xyz = new double[3];
            for (int c = 0; c < 3; c++)
            {
                double light = System.Math.Pow(codes[c] / 1023.0, GAMMA);
                for (int row = 0; row < 3; row++)
                    xyz[row] += TO_XYZ[row, c] * light;
            }
            double blackX = WHITE_X / WHITE_Y, blackZ = (1.0 - WHITE_X - WHITE_Y) / WHITE_Y;
            Probe.X = BLACK * blackX + (PEAK - BLACK) * xyz[0];
            Probe.Y = BLACK + (PEAK - BLACK) * xyz[1];
            Probe.Z = BLACK * blackZ + (PEAK - BLACK) * xyz[2];
            return Probe.Result = 0;
        }

        public int put_SyncMode(int mode, double frequency) { return Probe.put_SyncMode(mode, frequency); }
        public int put_DisplayMode(int mode) { return Probe.put_DisplayMode(mode); }
        public int put_AveragingMode(int mode) { return Probe.put_AveragingMode(mode); }

        public int put_BrightnessUnit(int unit)
        {
            return Probe.Set(unit >= 0, () => mBrightnessUnit = unit);
        }

        /// <summary>
        /// Each column is a primary's XYZ (Y = 1) scaled so that the three add up to the white
        /// with Y = 1.
        /// </summary>
        private static double[,] PrimariesMatrix()
        {
            var m = new double[3, 3];
            for (int c = 0; c < 3; c++)
            {
                double x = PRIMARIES[c, 0], y = PRIMARIES[c, 1];
                m[0, c] = x / y;
                m[1, c] = 1.0;
                m[2, c] = (1.0 - x - y) / y;
            }
            double[] white = { WHITE_X / WHITE_Y, 1.0, (1.0 - WHITE_X - WHITE_Y) / WHITE_Y };
            double[] s = Solve(m, white);
            for (int row = 0; row < 3; row++)
                for (int c = 0; c < 3; c++)
                    m[row, c] *= s[c];
            return m;
        }

        /// <summary>The solution of m * s = v, by Cramer's rule.</summary>
        private static double[] Solve(double[,] m, double[] v)
        {
            double det = Det(m);
            var s = new double[3];
            for (int c = 0; c < 3; c++)
            {
                var mc = (double[,])m.Clone();
                for (int row = 0; row < 3; row++)
                    mc[row, c] = v[row];
                s[c] = Det(mc) / det;
            }
            return s;
        }

        private static double Det(double[,] m)
        {
            return m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1])
                 - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0])
                 + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);
        }
    }

    /// <summary>
    /// The probe head: whether it is connected, its zero calibration, its settings and the last
    /// reading.
    /// </summary>
    public class CASDK2Probe
    {
        private int mSyncMode, mDisplayMode, mAveragingMode;
        private double mSyncFrequency;

        internal bool Connected = true;
        /// <summary>1 until CalZero has run since connecting.</summary>
        internal int ZeroCalStatus = 1;
        /// <summary>What the last Measure returned (see the codes at the top).</summary>
        internal int Result = 1;
        internal double X, Y, Z;

        public int get_ConnectionStatus(out bool connected)
        {
            connected = Connected;
            return 0;
        }

        public int get_ZeroCalStatus(out int status)
        {
            status = ZeroCalStatus;
            return Connected ? 0 : 1;
        }

        /// <summary>The last reading; 1 (with a value of 0) until a Measure gave one.</summary>
        public int get_X(out double x) { x = X; return Reading(); }
        public int get_Y(out double y) { y = Y; return Reading(); }
        public int get_Z(out double z) { z = Z; return Reading(); }

        /// <summary>The state of the last reading: what its Measure returned.</summary>
        public int get_RD(out int state)
        {
            state = Result;
            return Connected ? 0 : 1;
        }

        public int put_SyncMode(int mode, double frequency)
        {
            return Set(mode >= 0 && frequency >= 0, () => { mSyncMode = mode; mSyncFrequency = frequency; });
        }

        public int put_DisplayMode(int mode) { return Set(mode >= 0, () => mDisplayMode = mode); }
        public int put_AveragingMode(int mode) { return Set(mode >= 0, () => mAveragingMode = mode); }

        private int Reading()
        {
            return Connected && Result == 0 ? 0 : 1;
        }

        internal int Set(bool valid, System.Action keep)
        {
            if (!Connected)
                return 1;
            if (!valid)
                return 3;
            keep();
            return 0;
        }
    }

    /// <summary>
    /// The probe's calibration memory: the channel it measures with (0..99).
    /// </summary>
    public class CASDK2Memory
    {
        internal int Channel;

        public int put_ChannelNO(int channel)
        {
            if (channel < 0 || channel > 99)
                return 3;
            Channel = channel;
            return 0;
        }
    }
}
