/*
 * Lazily created single instance that wraps an int value as a named INT parameter and sends it to
 * a measuring probe.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Drawing.Imaging;
using QDCMTYPES;

namespace LANROREX
{
  public class QdcmAdapter
  {
    static QdcmAdapter __instance = null;
    public static QdcmAdapter Get()
    {
      // Builds the instance on the first call and returns that same object afterwards.
      return __instance != null ? __instance : (__instance = new QdcmAdapter());
    }

    private QdcmAdapter()
    {
    }

    public void ConfigProbe(IMeasuringProbe probe, string name, object data)
    {
      var paramValues = new List<ParamValue>();
      // Only an exact boxed int matches, so other numeric types are ignored, and null data throws
      // here.
      if (data.GetType() == typeof(int))
      {
        int val = (int)data;
        var param = new ParamValue(new Param(name, Param.Type.INT), val);
        paramValues.Add(param);
      }
      // The probe is called only when a value was built, so non-int data leaves it unchanged.
      if (paramValues.Count > 0)
      {
        probe.SetParamValues(paramValues);
      }
    }

  }
}
