/*
 * Declares a measuring probe with open and close calls, XYZ measurement in pointer and managed
 * forms, integration and parameter settings, an identity, and start and stop watching for repeated
 * colour. The pointer overloads need the unsafe modifier on the interface.
 */
using System;
using System.Collections.Generic;

namespace LANROREX
{
	public unsafe interface IMeasuringProbe
	{
		int Open();

		int MeasureXYZ(
						Tone_Info* pToneInfo,
						QDCMTYPES.Probe_Output* pResult);

		PointDouble3D MeasureXYZ();

		int DoMeasureXYZ(
						Tone_Info* pToneInfo,
						QDCMTYPES.Probe_Output* pResult);

		int SetIntegrationMode(QDCMTYPES.Integration_Control* pIntgrCtrl);

		void Close();

		String GetUid();

		void SetUid(String val);

		List<ParamDescr> GetParamDescrs();

		int SetParamValues(List<ParamValue> paramValues);

		int DoesSimulateMeasurements();

		void StartWatchingForRepeatedColor();

		void StopWatchingForRepeatedColor();

	}

	
}
