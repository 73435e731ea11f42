using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LANROREX
{
    internal partial class MeasuringProbe_CA : IMeasuringProbe, IDisposable
    {
        private string __uid;
        private unsafe CaPtr* __pPtrCa;
        private unsafe ProbePtr* __pPtrProbe;

        unsafe public virtual int MeasureXYZ(Tone_Info* pToneInfo, QDCMTYPES.Probe_Output* pResult)
        {
            return MeasurementExecutor.ExecuteDoMeasureXYZ(this, pToneInfo, pResult, 3);
        }

        /// <summary>
        /// The argument is ignored and 1 is returned, so no integration setting reaches this probe.
        /// </summary>
        unsafe public virtual int SetIntegrationMode(QDCMTYPES.Integration_Control* A_0)
        {
            return 1;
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
            // The name "Channel" must match the Param that SetParamValues compares against in the
            // probe classes.
            list.Add(new ParamDescr("Channel", 0, 0, 99));
            return list;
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

        private void CloseDevice()
        {
            Close();
        }

        private void InjectedFinalizer()
        {
            Close();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Even on the finalizer path the device is closed, so a probe that is collected
            // without being disposed still releases it.
            if (!A_0)
            {
                InjectedFinalizer();
                return;
            }
            {
                CloseDevice();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
