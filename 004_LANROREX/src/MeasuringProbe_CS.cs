/*
 * Serial-port measuring probe that hands XYZ measurements to MeasurementExecutor and has one
 * integer parameter, stored multiplied by 1000. Integration mode requests are accepted without any
 * action, and Dispose closes the probe before releasing the port.
 */
namespace LANROREX
{
using System;
using System.Collections.Generic;
using System.IO.Ports;

internal partial class MeasuringProbe_CS : IMeasuringProbe, IDisposable
{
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
    private int __syncDelay;

    /// <summary>
    /// Passes this probe and the constant 3 to MeasurementExecutor and returns the executor's
    /// result unchanged.
    /// </summary>
    public virtual unsafe int MeasureXYZ(Tone_Info* toneInfo, QDCMTYPES.Probe_Output* pResult)
    {
        return MeasurementExecutor.ExecuteDoMeasureXYZ(this, toneInfo, pResult, 3);
    }

    public virtual unsafe int SetIntegrationMode(QDCMTYPES.Integration_Control* integrationControl)
    {
        return 1;
    }

    public virtual List<ParamDescr> GetParamDescrs()
    {
        var descrs = new List<ParamDescr>();
        descrs.Add(new ParamDescr("SyncDelay", 2, 2, 100));
        return descrs;
    }

    /// <summary>
    /// Every entry must be the SyncDelay integer parameter, whose value is multiplied by 1000, so 2
    /// becomes 2000. Any other entry returns 0 at once: earlier entries stay applied and later ones
    /// are skipped. An empty list returns 1.
    /// </summary>
    public virtual int SetParamValues(List<ParamValue> paramValues)
    {
        foreach (var paramValue in paramValues)
        {
            if (paramValue.GetParam() == new Param("SyncDelay", Param.Type.INT))
                SetSyncDelay((int)(paramValue.GetValueINT() * 1000));
            else
                return 0;
        }
        return 1;
    }

    public virtual int DoesSimulateMeasurements()
    {
        return 0;
    }

    public virtual void SetSyncDelay(int delay)
    {
        __syncDelay = delay;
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
            // The finally releases the serial port even when Close throws.
            try { Close(); } finally { __serialPort.Dispose(); }
        }
        else { Close(); }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
}
