/*
 * Drives a meter through a COM automation server created from its ProgID, calling each member
 * late-bound by name. Open creates the server, connects it, and walks from it to its Ca object and
 * then to that object's probe. DoMeasureXYZ triggers a measurement on the Ca object and reads X, Y
 * and Z from the probe, while SetParamValues selects a memory channel. Close and both Dispose
 * paths only drop the two references.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LANROREX
{
    public partial class MeasuringProbe_CA : IMeasuringProbe, IDisposable
    {
        private string __uid;
        /// <summary>
        /// The CA-SDK's Ca and Probe objects (COM), called by name as CASDK2NetProxy calls the
        /// SDK2's. Null until Open.
        /// </summary>
        private object __pPtrCa;
        /// <summary>
        /// Read from __pPtrCa in Open, so normally both fields are set together.
        /// </summary>
        private object __pPtrProbe;

        /// <summary>
        /// Creates the CA-SDK's Ca200 server through COM and connects it. Without the SDK nothing is
        /// created and 0 is returned; a runtime without COM (Mono) throws here.
        /// </summary>
        public virtual int Open()
        {
            Type ca200Type = Type.GetTypeFromProgID("CA200Srvr.Ca200");
            if (ca200Type == null)
            {
                return 0;
            }
            object ca200 = Activator.CreateInstance(ca200Type);
            // Order matters: the server connects first, then SingleCa is read from it, then
            // SingleProbe from that. An exception at a later step leaves the earlier fields set;
            // for example, a failing SingleProbe leaves __pPtrCa set and the probe null.
            Call(ca200, "AutoConnect", BindingFlags.InvokeMethod);
            __pPtrCa = Call(ca200, "SingleCa", BindingFlags.GetProperty);
            __pPtrProbe = Call(__pPtrCa, "SingleProbe", BindingFlags.GetProperty);
            return 1;
        }

        public virtual void Close()
        {
            __pPtrProbe = null;
            __pPtrCa = null;
        }

        public virtual PointDouble3D MeasureXYZ()
        {
            return MeasurementExecutor.ExecuteMeasureXYZ(this);
        }

        unsafe public virtual int DoMeasureXYZ(Tone_Info* pToneInfo, QDCMTYPES.Probe_Output* pResult)
        {
            // The result is marked failed (status -1) before any device call, so an early return
            // on a closed probe reports a failed reading rather than a stale one.
            pResult->nBad = 0;
            pResult->XYZ_status2 = 0;
            pResult->XYZ_status = -1;
            if (__pPtrCa == null)
            {
                return 0;
            }
            Call(__pPtrCa, "Measure", BindingFlags.InvokeMethod);
            pResult->XYZ.X = Convert.ToDouble(Call(__pPtrProbe, "X", BindingFlags.GetProperty));
            pResult->XYZ.Y = Convert.ToDouble(Call(__pPtrProbe, "Y", BindingFlags.GetProperty));
            pResult->XYZ.Z = Convert.ToDouble(Call(__pPtrProbe, "Z", BindingFlags.GetProperty));
            pResult->XYZ_status = 0;
            pResult->XYZ_status2 = 1;
            return 1;
        }

        /// <summary>
        /// Stops at the first parameter that is not the int "Channel" and returns 0; a channel
        /// selects the SDK's memory channel.
        /// </summary>
        public virtual int SetParamValues(List<ParamValue> paramValues)
        {
            foreach (ParamValue current in paramValues)
            {
                // A new Param is compared by value. An empty list returns 1, and a mixed list can
                // apply some channels before it returns 0.
                if (current.GetParam() != new Param("Channel", Param.Type.INT))
                {
                    return 0;
                }
                // Memory is fetched again for each channel entry, and this needs Open to have set
                // __pPtrCa.
                object memory = Call(__pPtrCa, "Memory", BindingFlags.GetProperty);
                Call(memory, "ChannelNO", BindingFlags.SetProperty, current.GetValueINT());
            }
            return 1;
        }

        private static object Call(object target, string name, BindingFlags kind, params object[] args)
        {
            // Late-bound wrapper over Type.InvokeMember. The kind argument chooses a method call,
            // a property get or a property set, and args are the call's arguments or the value to
            // assign.
            return target.GetType().InvokeMember(name, kind, null, target, args);
        }

        unsafe public virtual int MeasureXYZ(Tone_Info* pToneInfo, QDCMTYPES.Probe_Output* pResult)
        {
            return MeasurementExecutor.ExecuteDoMeasureXYZ(this, pToneInfo, pResult, 3);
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
            List<ParamDescr> list = new List<ParamDescr>();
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
