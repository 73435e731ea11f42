/*
 * Measuring probe that works through a shared CASDK2NetProxy. The constructor fetches the proxy's
 * Ca and probe objects, and Open asks the probe whether it is connected. DoMeasureXYZ measures and
 * reads X, Y and Z, and SetParamValues selects a memory channel through the proxy. Close
 * disconnects the whole proxy, while both Dispose paths do nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LANROREX
{
    public class MeasuringProbe_CA410 : IMeasuringProbe, IDisposable
    {
        private string __uid;
        /// <summary>
        /// Neither Dispose path touches the proxy; only Close disconnects it.
        /// </summary>
        private CASDK2NetProxy __pCaSdk2Proxy;

        unsafe public virtual int MeasureXYZ(Tone_Info* pToneInfo, QDCMTYPES.Probe_Output* pResult)
        {
            return MeasurementExecutor.ExecuteDoMeasureXYZ(this, pToneInfo, pResult, 5);
        }

        /// <summary>
        /// The proxy is already connected (see the constructor); the probe is open when the SDK
        /// reports it connected.
        /// </summary>
        public virtual int Open()
        {
            bool isConnected = false;
            // A nonzero SDK result is an error and reports the probe closed, whatever isConnected
            // holds.
            if (__pCaSdk2Proxy.CASDK2Probe_get_ConnectionStatus(ref isConnected) != 0)
            {
                return 0;
            }
            return isConnected ? 1 : 0;
        }

        public virtual PointDouble3D MeasureXYZ()
        {
            return MeasurementExecutor.ExecuteMeasureXYZ(this);
        }

        /// <summary>
        /// One SDK measurement; the SDK's 0 means success, and its X, Y, Z become the reading.
        /// </summary>
        unsafe public virtual int DoMeasureXYZ(Tone_Info* pToneInfo, QDCMTYPES.Probe_Output* pResult)
        {
            pResult->nBad = 0;
            pResult->XYZ_status2 = 0;
            // XYZ_status carries the SDK's raw result, so a failure code stays visible to the
            // caller. XYZ is left unwritten on failure.
            pResult->XYZ_status = __pCaSdk2Proxy.CASDK2Ca_Measure();
            if (pResult->XYZ_status != 0)
            {
                return 0;
            }
            double x = 0.0;
            double y = 0.0;
            double z = 0.0;
            // The status codes of these reads are ignored; only the Measure result decides
            // success.
            __pCaSdk2Proxy.CASDK2Probe_get_X(ref x);
            __pCaSdk2Proxy.CASDK2Probe_get_Y(ref y);
            __pCaSdk2Proxy.CASDK2Probe_get_Z(ref z);
            pResult->XYZ.X = x;
            pResult->XYZ.Y = y;
            pResult->XYZ.Z = z;
            pResult->XYZ_status2 = 1;
            return 1;
        }

        unsafe public virtual int SetIntegrationMode(QDCMTYPES.Integration_Control* A_0)
        {
            return 1;
        }

        public virtual void Close()
        {
            // AutoDisconnect clears every object the proxy holds, so after Close this probe cannot
            // measure. The constructor's getters must run again against a reconnected proxy.
            __pCaSdk2Proxy.CASDK2Ca200_AutoDisconnect();
        }

        public virtual string GetUid()
        {
            return __uid;
        }

        public virtual void SetUid(string val)
        {
            __uid = val;
        }

        public virtual List<ParamDescr> GetParamDescrs()
        {
            List<ParamDescr> list = new List<ParamDescr>();
            list.Add(new ParamDescr("Channel", 0, 0, 99));
            return list;
        }

        public virtual int SetParamValues(List<ParamValue> paramValues)
        {
            foreach (ParamValue current in paramValues)
            {
                // An empty list returns 1. A non-channel entry stops the loop with 0, after any
                // channels before it have already been applied.
                if (!(current.GetParam() == new Param("Channel", Param.Type.INT)))
                {
                    return 0;
                }
                SetChannelId(current.GetValueINT());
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

        public MeasuringProbe_CA410(CASDK2NetProxy pCaSdk2Proxy)
        {
            SetUid("CA-410");
            __pCaSdk2Proxy = pCaSdk2Proxy;
            // Order matters: get_SingleProbe reads the Ca object stored by get_SingleCa. Both
            // result codes are ignored here.
            pCaSdk2Proxy.CASDK2Ca200_get_SingleCa();
            __pCaSdk2Proxy.CASDK2Ca_get_SingleProbe();
        }

        private void DestructMeasuringProbe_CA410()
        {
        }

        private void InjectedFinalizer()
        {
        }

        private void SetChannelId(int id)
        {
            // Memory is fetched again before each channel set because put_ChannelNO acts on the
            // proxy's memory object. With a null proxy, the channel is ignored.
            CASDK2NetProxy proxy = __pCaSdk2Proxy;
            if (proxy != null)
            {
                proxy.CASDK2Ca_get_Memory();
                __pCaSdk2Proxy.CASDK2Memory_put_ChannelNO(id);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Both paths end in empty routines, so disposing neither disconnects nor releases the
            // proxy.
            if (!A_0)
            {
                InjectedFinalizer();
                return;
            }
            {
                DestructMeasuringProbe_CA410();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
