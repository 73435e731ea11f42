/*
 * Measuring probe for a spectrocolorimeter driven through the static CMA01Proxy entry points. Open
 * enables the meter and keeps the returned id. DoMeasureXYZ reads chromaticity x, y and luminance
 * Y and converts them to XYZ, and Close disables the meter. __probeId is the state these share: -1
 * means not enabled, and Close and both Dispose paths depend on it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LANROREX
{
    public class MeasuringProbe_CMA01 : IMeasuringProbe, IDisposable
    {
        private string __uid;
        private string __nameSerialNum;
        /// <summary>
        /// Stays -1 until Open succeeds and returns to -1 after Close. Close calls the library's
        /// disable only while this is non-negative, so repeated Close calls disable the meter at
        /// most once.
        /// </summary>
        private int __probeId;

        unsafe public virtual int MeasureXYZ(Tone_Info* pToneInfo, QDCMTYPES.Probe_Output* pResult)
        {
            return MeasurementExecutor.ExecuteDoMeasureXYZ(this, pToneInfo, pResult, 5);
        }

        /// <summary>
        /// Enables the meter; the id the library returns (-1 when none) is kept for Close.
        /// </summary>
        public virtual int Open()
        {
            __probeId = CMA01Proxy.ESpectro_EnableColorMeter();
            // Any non-negative id counts as success, including 0.
            return __probeId >= 0 ? 1 : 0;
        }

        public virtual PointDouble3D MeasureXYZ()
        {
            return MeasurementExecutor.ExecuteMeasureXYZ(this);
        }

        /// <summary>
        /// The meter reads xyY; the reading is turned into XYZ as CMA01Proxy describes. A reading
        /// with y = 0 is rejected.
        /// </summary>
        unsafe public virtual int DoMeasureXYZ(Tone_Info* pToneInfo, QDCMTYPES.Probe_Output* pResult)
        {
            double x = 0.0;
            double y = 0.0;
            double Y = 0.0;
            pResult->nBad = 0;
            pResult->XYZ_status2 = 0;
            // XYZ_status holds the library's return code without a check; success is decided by y
            // alone.
            pResult->XYZ_status = CMA01Proxy.ESpectro_ColorMeter_GetxyY(&x, &y, &Y);
            // Guards the divisions below, where y = 0 would make X and Z infinite or NaN. In that
            // case XYZ is left unwritten and 0 is returned.
            if (y == 0.0)
            {
                return 0;
            }
            // xyY converts to XYZ as X = xY/y and Z = (1 - x - y)Y/y. For x = 0.3127, y = 0.3290
            // and Y = 100, X ≈ 95.05 and Z ≈ 108.91.
            pResult->XYZ.X = x * Y / y;
            pResult->XYZ.Y = Y;
            pResult->XYZ.Z = (1.0 - x - y) * Y / y;
            pResult->XYZ_status2 = 1;
            return 1;
        }

        unsafe public virtual int SetIntegrationMode(QDCMTYPES.Integration_Control* A_0)
        {
            return 1;
        }

        public virtual void Close()
        {
            if (__probeId >= 0)
            {
                CMA01Proxy.ESpectro_DisableColorMeter();
            }
            __probeId = -1;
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
            list.Add(new ParamDescr("Channel", 0, 0, 19));
            return list;
        }

        public virtual int SetParamValues(List<ParamValue> paramValues)
        {
            foreach (ParamValue current in paramValues)
            {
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

        public MeasuringProbe_CMA01(string nameSerialNum)
        {
            SetUid("CM-A01");
            __nameSerialNum = nameSerialNum;
            __probeId = -1;
        }

        private void DestructMeasuringProbe_CMA01()
        {
            Close();
        }

        private void InjectedFinalizer()
        {
            Close();
        }

        /// <summary>
        /// Empty, so channel values are accepted and dropped, and SetParamValues returns 1 for any
        /// list made only of Channel entries.
        /// </summary>
        private void SetChannelId(int id)
        {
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
                DestructMeasuringProbe_CMA01();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
