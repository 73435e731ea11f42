/*
 * Measuring probe backed by a native colorimeter object that the constructor builds from a
 * colon-separated resource string and Dispose(true) destroys. Measurements go to
 * MeasurementExecutor with the constant 10.
 */
namespace LANROREX
{
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Runtime.InteropServices;

internal partial class MeasuringProbe_Hyperion : IMeasuringProbe, IDisposable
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

    private unsafe HyperionColorimeter* __pHyperionColorimeter;

    public virtual unsafe int MeasureXYZ(Tone_Info* pToneInfo, QDCMTYPES.Probe_Output* pResult)
    {
        return MeasurementExecutor.ExecuteDoMeasureXYZ(this, pToneInfo, pResult, 10);
    }

    public virtual List<ParamDescr> GetParamDescrs()
    {
        var descrs = new List<ParamDescr>();
        descrs.Add(new ParamDescr("Channel", 0, 0, 30));
        return descrs;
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

    public unsafe MeasuringProbe_Hyperion(string descRsrc)
    {
        // Empty fields are dropped before indexing, so the string needs at least four non-empty
        // fields or tokens[3] throws; for "a:b:c:42" the uid becomes "admesy SN42".
        string[] tokens = descRsrc.Split(new char[]{ ':' }, StringSplitOptions.RemoveEmptyEntries);
        SetUid("admesy SN" + tokens[3]);
        // The whole resource string, not only the extracted field, is copied into unmanaged ANSI
        // memory and handed to the native factory as an sbyte pointer.
        IntPtr p0 = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(descRsrc);
        var p = (sbyte*)p0.ToPointer();

        __pHyperionColorimeter = __CreateHyperionColorimeter(p);
    }

    #region IDisposable Support
    protected virtual unsafe void Dispose(bool disposing)
    {
        // Only the disposing path destroys the native object; Dispose(false) leaves it alone.
        if (disposing)
        {
            __DestroyHyperionColorimeter(__pHyperionColorimeter);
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
