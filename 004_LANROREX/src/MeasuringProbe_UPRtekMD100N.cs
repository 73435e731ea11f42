/*
 * Binds functions of the native mkusb library and uses them to drive one spectrometer. UPRtekProxy
 * holds only static P/Invoke declarations and the data-type ids passed to mk_GetData, and its
 * Dispose releases nothing. The probe class keeps the device name given to its constructor and the
 * library's device id, where -1 means not open. Open fills that id, and DoMeasureXYZ, SetChannelId
 * and Close all pass it to the library, so Open has to come first. MeasureXYZ goes through
 * MeasurementExecutor, which is given this probe and the constant 5.
 */
namespace LANROREX
{
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;

public class UPRtekProxy : IDisposable
{
    /// <summary>
    /// Maps to the Windows SetDllDirectory call, which adds a folder to the DLL search path. It
    /// helps locate mkusb.dll only if called before the first mk_ call, because the platform loads
    /// that library on first use.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "SetDllDirectory", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern bool SetDllDirectoryProxy(string lpPathName);

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern uint    mk_version();

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern bool    mk_Init(int isMonitor, int msec);

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern void    mk_Close();

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern bool    mk_IsUpdate();

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern bool    mk_SpDevScan();

    /// <summary>
    /// The native side fills the StringBuilder arguments, so the caller must give them enough
    /// capacity for the returned text.
    /// </summary>
    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern bool    mk_FindFirst(StringBuilder name);

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern bool    mk_FindNext(StringBuilder name);

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern bool    mk_FindClose();

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern int     mk_GetDeviceCnt();

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern int     mk_GetOptSnByName(StringBuilder name, StringBuilder sn);

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern int     mk_OpenSpDev(string name);

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern int     mk_OpenSpDev_OptSn(string sn);

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern bool    mk_CloseSpDev(int i);

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern bool    mk_Msr_AutoDarkCtrl(int i, uint ctl);

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern bool    mk_Msr_SetMaxExpTime(int i, uint maxtime);

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern bool    mk_Msr_SetExpMode(int i, uint mode);

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern bool    mk_Msr_Capture(int i, ushort isAuto, ushort ExpTime);

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern bool    mk_Msr_Dark(int i);

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public unsafe static extern bool    mk_GetData(int i, int type, float* data);

    [DllImport("mkusb.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern bool    mk_Msr_SetCorrMatrixCH(int i, uint ch);

    /// <summary>
    /// Selectors for the type argument of mk_GetData; DoMeasureXYZ reads DATA_CIE_X, DATA_CIE_Y and
    /// DATA_CIE_Z.
    /// </summary>
    public static int DATA_CLR_BASE = 0;
    public static int DATA_CIE1931_x = 1;
    public static int DATA_CIE1931_y = 2;
    public static int DATA_CIE_X = 3;
    public static int DATA_CIE_Y = 4;
    public static int DATA_CIE_Z = 5;
    public static int DATA_CIE1964_x10 = 6;
    public static int DATA_CIE1964_y10 = 7;
    public static int DATA_CIE1964_X10 = 8;
    public static int DATA_CIE1964_Y10 = 9;
    public static int DATA_CIE1964_Z10 = 10;

    #region IDisposable Support
    /// <summary>
    /// The proxy owns no instance resources, so both paths do nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
public class MeasuringProbe_UPRtekMD100N : IMeasuringProbe, IDisposable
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

    /// <summary>
    /// __nameSerialNum is the device name handed to mk_OpenSpDev; __probeId is the id that call
    /// returned, or -1 while the device is closed.
    /// </summary>
    private string __nameSerialNum;
    private int __probeId;

    public virtual unsafe int MeasureXYZ(Tone_Info* pToneInfo, QDCMTYPES.Probe_Output* pResult)
    {
        return MeasurementExecutor.ExecuteDoMeasureXYZ(this, pToneInfo, pResult, 5);
    }

    /// <summary>
    /// Opens the device by the name the explorer found; the library's id (negative when it fails)
    /// is kept for the measurements and Close.
    /// </summary>
    public virtual int Open()
    {
        __probeId = UPRtekProxy.mk_OpenSpDev(__nameSerialNum);
        return __probeId >= 0 ? 1 : 0;
    }

    /// <summary>
    /// This overload returns the reading as a PointDouble3D through MeasurementExecutor instead of
    /// filling a Probe_Output.
    /// </summary>
    public virtual PointDouble3D MeasureXYZ()
    {
        return MeasurementExecutor.ExecuteMeasureXYZ(this);
    }

    /// <summary>
    /// One capture with automatic exposure, then the CIE 1931 X, Y and Z of it.
    /// </summary>
    public virtual unsafe int DoMeasureXYZ(Tone_Info* pToneInfo, QDCMTYPES.Probe_Output* pResult)
    {
        float x = 0f;
        float y = 0f;
        float z = 0f;
        pResult->nBad = 0;
        pResult->XYZ_status2 = 0;
        pResult->XYZ_status = -1;
        // The || chain stops at the first failing call. A failed capture therefore skips all
        // reads, and the result keeps status -1 with a return of 0. The arguments 1 and 0 go to
        // isAuto and ExpTime.
        if (!UPRtekProxy.mk_Msr_Capture(__probeId, 1, 0) ||
            !UPRtekProxy.mk_GetData(__probeId, UPRtekProxy.DATA_CIE_X, &x) ||
            !UPRtekProxy.mk_GetData(__probeId, UPRtekProxy.DATA_CIE_Y, &y) ||
            !UPRtekProxy.mk_GetData(__probeId, UPRtekProxy.DATA_CIE_Z, &z))
        {
            return 0;
        }
        // Only the XYZ fields are set, widened from float; the Yxy fields are left unchanged.
        pResult->XYZ.X = x;
        pResult->XYZ.Y = y;
        pResult->XYZ.Z = z;
        pResult->XYZ_status = 0;
        pResult->XYZ_status2 = 1;
        return 1;
    }

    public virtual unsafe int SetIntegrationMode(QDCMTYPES.Integration_Control* integrationControl)
    {
        return 1;
    }

    public virtual void Close()
    {
        // The device and the library are closed only when an id is held. Resetting the id to -1
        // makes a second Close do nothing, for example Dispose after an explicit Close.
        int probeId = __probeId;
        if (probeId >= 0)
        {
            UPRtekProxy.mk_CloseSpDev(probeId);
            UPRtekProxy.mk_Close();
        }
        __probeId = -1;
    }

    public virtual List<ParamDescr> GetParamDescrs()
    {
        var descrs = new List<ParamDescr>();
        descrs.Add(new ParamDescr("Channel", 0, 0, 19));
        return descrs;
    }

    public virtual int SetParamValues(List<ParamValue> paramValues)
    {
        // Every entry must be the Channel integer parameter; otherwise 0 is returned and later
        // entries stay unapplied. An empty list returns 1.
        foreach (var paramValue in paramValues)
        {
            if (paramValue.GetParam() == new Param("Channel", Param.Type.INT))
                SetChannelId((int)paramValue.GetValueINT());
            else
                return 0;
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

    public MeasuringProbe_UPRtekMD100N(string nameSerialNum)
    {
        // The uid is fixed text, not derived from the name, and the id starts at -1, so Close
        // before Open does not touch the library.
        SetUid("UPRtek MD100N");
        __nameSerialNum = nameSerialNum;
        __probeId = -1;
    }

    #region IDisposable Support
    protected virtual void Dispose(bool disposing)
    {
        // Both paths close the device, since the native device id is the only resource held.
        if (disposing)
        {
            Close();
        }
        else { Close(); }
    }

    private void SetChannelId(int id)
    {
        // Ids outside 0..19 are dropped with no error, so 25 leaves the correction-matrix channel
        // unchanged.
        if (id >= 0 && id <= 19)
            UPRtekProxy.mk_Msr_SetCorrMatrixCH(__probeId, (uint)id);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
}
