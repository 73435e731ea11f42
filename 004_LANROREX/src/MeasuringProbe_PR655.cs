/*
 * Drives a spectroradiometer over a serial port by sending single-character commands with 250 ms
 * pauses and parsing comma-separated reply lines. MeasureXYZ hands this probe and the constant 2
 * to MeasurementExecutor, and DoMeasureXYZ does the actual exchange, filling only the status and
 * Yxy fields of the result. On units whose uid contains "PR-740", an aperture parameter sets the
 * aperture and sensitivity mode, and the aperture in __probeSettings sets a minimum luminance
 * below which a reading is rejected.
 */
namespace LANROREX
{
using QDCMTYPES;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;

internal partial class MeasuringProbe_PR655 : IMeasuringProbe, IDisposable
{
    [DllImport("kernel32.dll")]
    private static extern void Sleep(uint dwMilliseconds);

    private string __uid;

    public virtual string GetUid()
    {
        return __uid;
    }

    public virtual void SetUid(string val)
    {
        __uid = val;
    }

    private SerialPort __serialPort;

    private ProbeSettings __probeSettings;

    public virtual unsafe int MeasureXYZ(Tone_Info* toneInfo, QDCMTYPES.Probe_Output* pResult)
    {
        return MeasurementExecutor.ExecuteDoMeasureXYZ(this, toneInfo, pResult, 2);
    }

    public virtual unsafe int DoMeasureXYZ(Tone_Info* pToneInfo, QDCMTYPES.Probe_Output* pResult)
    {
        // Status -1 is set first, so every early return leaves the result marked as not accepted.
        pResult->nBad = 0;
        pResult->XYZ_status2 = 0;
        pResult->XYZ_status = -1;
        // Discarding both buffers keeps bytes from an earlier exchange from being read as this
        // reply.
        __serialPort.DiscardInBuffer();
        __serialPort.DiscardOutBuffer();
        // The command goes out one character at a time with a 250 ms pause after each, so at least
        // 750 ms pass before the read.
        __serialPort.Write("M");
        Sleep(250);
        __serialPort.Write("2");
        Sleep(250);
        __serialPort.Write("\r");
        Sleep(250);
        string rbuf;
        int save_ReadTimeout;
        save_ReadTimeout = __serialPort.ReadTimeout;
        // The reply arrives only after the measurement ends, so the read timeout is raised to
        // 480000 ms (8 minutes) for this one line and restored afterwards.
        __serialPort.ReadTimeout = 480000;
        rbuf = __serialPort.ReadLine();
        __serialPort.ReadTimeout = save_ReadTimeout;
        string[] rtokens = rbuf.Split(new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries);
        // The reply must have exactly five non-empty fields: status, an unused field, x, luminance
        // and y. They are parsed with the invariant culture, so a '.' decimal point works under
        // any locale.
        if (rtokens.GetLength(0) != 5) return 0;
        pResult->XYZ_status = Convert.ToInt32(rtokens[0]);
        pResult->AbsYxy_x = Convert.ToDouble(rtokens[2], CultureInfo.InvariantCulture);
        pResult->AbsYxy_luminance = Convert.ToDouble(rtokens[3], CultureInfo.InvariantCulture);
        pResult->AbsYxy_y = Convert.ToDouble(rtokens[4], CultureInfo.InvariantCulture);
        // With aperture ONE the threshold is 0.0000685, so a status-0 reading with luminance
        // 0.00005 becomes status -8 and is not accepted.
        if (GetUid().Contains("PR-740") && 0 == pResult->XYZ_status && GetSensitivity(__probeSettings.GetAperture()) > pResult->AbsYxy_luminance)
        {
            pResult->XYZ_status = -8 /*err*/;
        }
        if (0 == pResult->XYZ_status)
        {
            pResult->XYZ_status2 = 1 /*accepted*/;
            return 1 /*accepted*/;
        }
        return 0;
    }

    public virtual unsafe int SetIntegrationMode(QDCMTYPES.Integration_Control* integrationControl)
    {
        return 1;
    }

    public virtual List<ParamDescr> GetParamDescrs()
    {
        return new List<ParamDescr>();
    }

    public virtual int SetParamValues(List<ParamValue> paramValues)
    {
        foreach (var paramValue in paramValues)
        {
            // Only the "Aperture Select" integer parameter on a PR-740 is acted on; other entries
            // are skipped without failing, and an empty list returns 1.
            if (paramValue.GetParam() == new Param("Aperture Select", Param.Type.INT) &&
                GetUid().Contains("PR-740"))
            {
                if (!SetProbeAperture(MapAperture(paramValue.GetValueINT())))
                    return 0;
                // Sensitivity mode is on only for aperture id 0, which maps to Aperture.TWO on a
                // PR-740. A failed aperture or mode call returns 0 and leaves later entries
                // unapplied.
                byte sensMode = (byte)(paramValue.GetValueINT() == 0 ? 1 : 0);
                if (!SetSensitivityMode(sensMode > 0))
                    return 0;
                }
        }
        return 1;
    }

    public virtual int DoesSimulateMeasurements()
    {
        return 0;
    }

    public virtual void StartWatchingForRepeatedColor()
    {
        MeasurementExecutor.StartWatchingForRepeatedColor();
    }

    public virtual void StopWatchingForRepeatedColor()
    {
        MeasurementExecutor.StopWatchingForRepeatedColor();
    }

    #region IDisposable Support
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            try { Close(); } finally { __serialPort.Dispose(); }
        }
        else { Close(); }
    }

    /// <summary>
    /// Sends the D111 query with the same pacing and returns the second reply field. The first
    /// field is parsed as an integer and discarded, so a non-numeric first field throws, and a
    /// reply with fewer than two fields fails on indexing.
    /// </summary>
    private string GetProbeName()
    {
        __serialPort.DiscardInBuffer();
        __serialPort.DiscardOutBuffer();
        __serialPort.Write("D");
        Sleep(250);
        __serialPort.Write("1");
        Sleep(250);
        __serialPort.Write("1");
        Sleep(250);
        __serialPort.Write("1");
        Sleep(250);
        __serialPort.Write("\r");
        Sleep(250);
        string rbuf = __serialPort.ReadLine();
        string[] rtokens = rbuf.Split(new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries);
        /* Status = */ Convert.ToInt32(rtokens[0]);
        return Convert.ToString(rtokens[1]);
    }

    /// <summary>
    /// Luminance thresholds per aperture, for the PR-740 only; each halving of the aperture raises
    /// the threshold about fourfold (0.0000685 to 0.0002741). ONE_EIGHTH and other models hit an
    /// assert and get 0.0, which no non-negative luminance falls below.
    /// </summary>
    private double GetSensitivity(ProbeSettings.Aperture a)
    {
        if (GetUid().Contains("PR-740"))
            switch(a)
            {
                case ProbeSettings.Aperture.TWO: return 0.0000171;
                case ProbeSettings.Aperture.ONE: return 0.0000685;
                case ProbeSettings.Aperture.ONE_HALF: return 0.0002741;
                case ProbeSettings.Aperture.ONE_QUARTER: return 0.0010964;
                default:
                    DBG.Assert(false, "Invalid Aperture setting for PR-740");
                    return 0.0;
            }
        DBG.Assert(false, "GetSensitivity only supported for PR-740");
        return 0.0;
    }

    /// <summary>
    /// Converts an aperture to the device's numeric id: the PR-740 counts from TWO at 0, and the
    /// PR-655/670 from ONE at 0. Unmapped values and other models assert and return -1.
    /// </summary>
    private int MapAperture(ProbeSettings.Aperture val)
    {
        if (GetUid().Contains("PR-740"))
            switch(val)
            {
                case ProbeSettings.Aperture.TWO: return 0;
                case ProbeSettings.Aperture.ONE: return 1;
                case ProbeSettings.Aperture.ONE_HALF: return 2;
                case ProbeSettings.Aperture.ONE_QUARTER: return 3;
                case ProbeSettings.Aperture.ONE_EIGHTH: return 4;
                default:
                    DBG.Assert(false, "Invalid Aperture setting for PR-740");
                    return -1;
            }
        if (GetUid().Contains("PR-670") || GetUid().Contains("PR-655"))
            switch(val)
            {
                case ProbeSettings.Aperture.ONE: return 0;
                case ProbeSettings.Aperture.ONE_HALF: return 1;
                case ProbeSettings.Aperture.ONE_QUARTER: return 2;
                case ProbeSettings.Aperture.ONE_EIGHTH: return 3;
                default:
                    DBG.Assert(false, "Invalid Aperture setting for PR-655/670");
                    return -1;
            }
        else
        {
            DBG.Assert(false, "MapAperture: Unsupported probe" + GetUid());
            return -1;
        }
    }

    /// <summary>
    /// Reverses the aperture-to-id mapping with the same model-dependent tables. Out-of-range ids
    /// and other models assert and return Aperture.UNKNOWN.
    /// </summary>
    private ProbeSettings.Aperture MapAperture(int val)
    {
        if (GetUid().Contains("PR-740"))
            switch(val)
            {
                case 0: return ProbeSettings.Aperture.TWO;
                case 1: return ProbeSettings.Aperture.ONE;
                case 2: return ProbeSettings.Aperture.ONE_HALF;
                case 3: return ProbeSettings.Aperture.ONE_QUARTER;
                case 4: return ProbeSettings.Aperture.ONE_EIGHTH;
                default:
                    DBG.Assert(false, "Invalid Aperture ID for PR-740");
                    return ProbeSettings.Aperture.UNKNOWN;
            }
        if (GetUid().Contains("PR-670") || GetUid().Contains("PR-655"))
            switch(val)
            {
                case 0: return ProbeSettings.Aperture.ONE;
                case 1: return ProbeSettings.Aperture.ONE_HALF;
                case 2: return ProbeSettings.Aperture.ONE_QUARTER;
                case 3: return ProbeSettings.Aperture.ONE_EIGHTH;
                default:
                    DBG.Assert(false, "Invalid Aperture ID for PR-655/670");
                    return ProbeSettings.Aperture.UNKNOWN;
            }
        else
        {
            DBG.Assert(false, "MapAperture: Unsupported probe " + GetUid());
            return ProbeSettings.Aperture.UNKNOWN;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
}
