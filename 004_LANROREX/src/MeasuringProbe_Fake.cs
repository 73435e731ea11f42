/*
 * Stands in for a real probe. Most calls return 1 and touch no hardware. The tone-based MeasureXYZ
 * passes itself to MeasurementExecutor. DoMeasureXYZ writes a fixed all-zero reading.
 * SetParamValues accepts only three fake parameter names. Watching for repeated colours is
 * delegated to MeasurementExecutor's static methods, so that state is not held per probe.
 */
using System;
using System.Collections.Generic;


namespace LANROREX
{
    /// <summary>
    /// Simulated probe: every call reports success, and MeasurementExecutor computes each reading
    /// from the tone asked for, so the calibration flow can run without hardware.
    /// </summary>
    class MeasuringProbe_Fake: IMeasuringProbe
    {
        /// <summary>
        /// Null until SetUid is called.
        /// </summary>
        private string __uid;

        public virtual int Open()
        {
            return 1;
        }

        /// <summary>
        /// Forwards this probe, the tone and the output pointer with a final argument of 1, and
        /// returns whatever code the executor gives back.
        /// </summary>
        public virtual unsafe int MeasureXYZ(Tone_Info* __unnamed000, QDCMTYPES.Probe_Output* pResult)
        {
            return MeasurementExecutor.ExecuteDoMeasureXYZ(this, __unnamed000, pResult, 1);
        }

        /// <summary>
        /// The parameterless overload trips the DBG assertion and then returns a default point.
        /// </summary>
        public virtual PointDouble3D MeasureXYZ()
        {
            DBG.Assert(false);
            return new PointDouble3D();
        }

        /// <summary>
        /// Ignores the tone. It reports status 1 in both status fields, a bad count of 0 and X, Y
        /// and Z all at 0.0, then returns 1.
        /// </summary>
        public virtual unsafe int DoMeasureXYZ(Tone_Info* pToneInfo, QDCMTYPES.Probe_Output* pResult)
        {
            pResult->XYZ_status = 1;
            pResult->XYZ_status2 = 1;
            pResult->nBad = 0;
            pResult->XYZ.Z = 0.0;
            pResult->XYZ.Y = 0.0;
            pResult->XYZ.X = 0.0;
            return 1;
        }

        public virtual unsafe int SetIntegrationMode(QDCMTYPES.Integration_Control* A_0)
        {
            return 1;
        }

        public virtual void Close()
        {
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

        /// <summary>
        /// Returns 0 at the first value whose Param matches none of FakeInt, FakeFloat or
        /// FakeString, and values after it are not examined. An empty list returns 1. Matched
        /// values are read in their type and then discarded.
        /// </summary>
        public virtual int SetParamValues(List<ParamValue> paramValues)
        {
            List<ParamValue>.Enumerator enumerator = paramValues.GetEnumerator();

            while (enumerator.MoveNext())
            {
                ParamValue current = enumerator.Current;
                // The comparisons use Param's == operator against objects built fresh on each
                // pass.
                Param param = new Param("FakeInt", Param.Type.INT);

                if (current.GetParam() == param)
                {
                    current.GetValueINT();
                }
                else
                {
                    Param param2 = new Param("FakeFloat", Param.Type.FLOAT);

                    if (current.GetParam() == param2)
                    {
                        current.GetValueFLOAT();
                    }
                    else
                    {
                        Param param3 = new Param("FakeString", Param.Type.STRING);

                        if (!(current.GetParam() == param3))
                        {
                            return 0;
                        }

                        current.GetValueSTRING();
                    }
                }
            }

            return 1;
        }

        /// <summary>
        /// Returns 1 on every call, with no condition.
        /// </summary>
        public virtual int DoesSimulateMeasurements()
        {
            return 1;
        }

        public virtual void StartWatchingForRepeatedColor()
        {
            MeasurementExecutor.StartWatchingForRepeatedColor();
        }

        public virtual void StopWatchingForRepeatedColor()
        {
            MeasurementExecutor.StopWatchingForRepeatedColor();
        }
    }
}
