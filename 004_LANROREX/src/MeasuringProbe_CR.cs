/*
 * Measuring probe that talks to its meter over a serial port. Text commands go out through
 * SendCommand, and measurements are delegated to MeasurementExecutor with this probe as the
 * target. It describes no parameters and accepts none. The explicit Dispose closes the device and
 * then disposes the port, in that order.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LANROREX
{
    internal partial class MeasuringProbe_CR : IMeasuringProbe, IDisposable
    {
        private string __uid;
        /// <summary>
        /// Readonly, so it cannot be replaced after construction; Dispose(true) disposes it.
        /// </summary>
        private readonly SerialPort __serialPort;
        private int __syncDelay;

        unsafe public virtual int MeasureXYZ(Tone_Info* pToneInfo, QDCMTYPES.Probe_Output* pResult)
        {
            return MeasurementExecutor.ExecuteDoMeasureXYZ(this, pToneInfo, pResult, 2);
        }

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
            return new List<ParamDescr>();
        }

        public virtual int SetParamValues(List<ParamValue> paramValues)
        {
            // Rejects every list, the empty one included, because the probe has no parameters.
            return 0;
        }

        public virtual int DoesSimulateMeasurements()
        {
            return 0;
        }

        public virtual void SetSyncDelay(int delay)
        {
            // Stored without any range check.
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

        private void CloseDevice()
        {
            Close();
        }

        private void InjectedFinalizer()
        {
            Close();
        }

        private void SendCommand(string cmd)
        {
            // Environment.NewLine is added here, and SerialPort.WriteLine then appends the port's
            // own NewLine value, so the device receives both.
            cmd += Environment.NewLine;
            __serialPort.WriteLine(cmd);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // The finalizer path only closes the device and leaves the SerialPort alone. The
            // explicit path disposes the port in finally, so the port is released even if closing
            // the device throws.
            if (!A_0)
            {
                InjectedFinalizer();
                return;
            }
            try
            {
                CloseDevice();
            }
            finally
            {
                ((IDisposable)__serialPort).Dispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
